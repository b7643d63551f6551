/*
 * Holds one driver's row for a performance list: name, number, lap time, rank and a relative
 * performance factor, plus a percent string derived from that factor. Only the editing flag raises
 * change notification through SetProperty.
 */
using System;
using System.Globalization;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet.DriverPerformance
{
    public class DriverPerformanceItemViewModel : BaseViewModel
    {
        public string DriverName { get; set; }

        public double RelativePerformance { get; set; }

        private bool _isCurrentlyBeingEdited;

        public bool IsCurrentlyBeingEdited
        {
            get { return _isCurrentlyBeingEdited; }
            set { SetProperty(ref _isCurrentlyBeingEdited, value, () => IsCurrentlyBeingEdited); }
        }

        public byte Number { get; set; }

        public double LapTime { get; set; }

        public string RelativePerformanceText
        {
            get
            {
                // A factor of exactly 1 shows no text. Otherwise 1.0234 gives 102.34 - 100 = 2.34,
                // which is rounded to two places and formatted with en-US so the decimal mark is a
                // dot, giving "+2.34%".
                if (RelativePerformance.Equals(1))
                {
                    return string.Empty;
                }
                var calc = RelativePerformance * 100.0 - 100.0;
                var formatted = String.Format(new CultureInfo("en-US"), "{0:F}", Math.Round(calc, 2));
                return "+" + formatted + "%";
            }
        }

        public int Rank { get; set; }
    }
}
