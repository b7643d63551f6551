/*
 * Maps the "latest-version" JSON field onto a string property for deserialization.
 */
using Newtonsoft.Json;

namespace ArgEditor.Features.Application.About
{
    public class LatestVersionClass
    {
        [JsonProperty("latest-version")]
        public string LatestVersion { get; set; }
    }
}
