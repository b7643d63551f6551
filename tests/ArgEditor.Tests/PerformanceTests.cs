/*
 * Sets the thread culture to German, whose decimal separator is a comma, and checks that a
 * relative performance of 1 shows as empty while 1.015 shows as "+1.50%" with a dot.
 */
using System.Globalization;
using System.Threading;
using ArgEditor.Features.CarSet.DriverPerformance;
using Xunit;

namespace ArgEditor.Tests
{
    public class PerformanceTests
    {
        [Fact]
        public void RelativePerformanceIsShownAsPercentBehindTheBestInAnyCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(string.Empty, new DriverPerformanceItemViewModel { RelativePerformance = 1 }.RelativePerformanceText);
                Assert.Equal("+1.50%", new DriverPerformanceItemViewModel { RelativePerformance = 1.015 }.RelativePerformanceText);
            }
            finally
            {
                // Restored in finally so a failed assertion does not leave later tests on the
                // thread running in German.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
