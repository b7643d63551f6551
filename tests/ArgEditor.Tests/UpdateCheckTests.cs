/*
 * Checks VersionChecker's version comparison and its fetch of the latest version from a local
 * HttpListener that serves one JSON reply. A second fetch after the listener is closed finds no
 * server and must give an empty string.
 */
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ArgEditor.Features.Application.About;
using Xunit;

namespace ArgEditor.Tests
{
    public class UpdateCheckTests
    {
        [Fact]
        public void LatestVersionIsNewerOnlyWhenItsNumbersAreHigher()
        {
            var checker = new VersionChecker();

            // Parts compare as numbers, so 1.10 is newer than 1.2 although it sorts lower as text;
            // equal versions give false.
            Assert.True(checker.Compare("1.2.0.0", "1.10.0.0"));
            Assert.False(checker.Compare("1.2.0.0", "1.2.0.0"));
        }

        // The test assembly's App.config points LatestVersionUrl at this port.
        [Fact]
        public void UpdateCheckReadsTheLatestVersionFromTheServerOrGivesEmptyWhenItIsDown()
        {
            var listener = new HttpListener();
            // Must match the port the test App.config gives LatestVersionUrl.
            listener.Prefixes.Add("http://127.0.0.1:18731/");
            listener.Start();
            // The task answers exactly one request and ends, so only the first GetLatestVersion
            // call below is served.
            Task.Run(() =>
            {
                var context = listener.GetContext();
                var body = Encoding.UTF8.GetBytes("{ \"latest-version\": \"9.9.9.9\" }");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });

            string latest;
            try
            {
                latest = new VersionChecker().GetLatestVersion();
            }
            finally
            {
                // Closed in finally so the port is released even if the call throws, and closed
                // before the second call so that call finds no server.
                listener.Close();
            }

            Assert.Equal("9.9.9.9", latest);
            Assert.Equal(string.Empty, new VersionChecker().GetLatestVersion());
        }
    }
}
