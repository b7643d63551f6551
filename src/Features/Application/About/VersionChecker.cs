/*
 * Fetches the newest published version string over HTTP and decides whether it is newer than a
 * given one. GetLatestVersion downloads a JSON document, decodes it as UTF-8 and reads its
 * "latest-version" field into LatestVersionClass. Compare turns both dotted strings into a single
 * long each and compares them numerically.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace ArgEditor.Features.Application.About
{
    public class VersionChecker
    {
        public string GetLatestVersion()
        {
            using (var client = new WebClient())
            {
                try
                {
                    // An AppSettings entry named LatestVersionUrl overrides the built-in address.
                    var url = ConfigurationManager.AppSettings["LatestVersionUrl"] ?? "http://www.updates.example/downloads/argeditor/latest-version.json";
                    var data = client.DownloadData(url);
                    string json = Encoding.UTF8.GetString(data);

                    var latestVersionClass = JsonConvert.DeserializeObject<LatestVersionClass>(json);

                    return latestVersionClass.LatestVersion;
                }
                catch (Exception)
                {
                    // Any download or parse failure yields an empty string instead of an
                    // exception.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns true only when latestVersion is strictly greater; both strings need at least
        /// four dot-separated numeric parts.
        /// </summary>
        public bool Compare(string thisVersion, string latestVersion)
        {
            var thisVersionSplit = thisVersion.Split('.');
            long thisVersionNumber = Convert.ToInt64(VersionNumber(thisVersionSplit));

            var latestVersionSplit = latestVersion.Split('.');
            long latestVersionNumber = Convert.ToInt64(VersionNumber(latestVersionSplit));

            return latestVersionNumber > thisVersionNumber;
        }

        private string VersionNumber(string[] v)
        {
            return v[0] + v[1].PadLeft(5, '0') + v[2].PadLeft(5, '0') + v[3].PadLeft(5, '0');
        }
    }
}
