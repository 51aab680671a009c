/*
 * File header data: a culture name and a version string, which both constructors set to "1.0". The
 * parameterless constructor uses an empty culture.
 */
using Newtonsoft.Json;

namespace LACModel.SGFData
{
    public class SGFFileInfo
    {
        public SGFFileInfo() : this(string.Empty)
        {
        }

        public SGFFileInfo(string cultureInfo)
        {
            CultureInfo = cultureInfo;
            Version = "1.0";
        }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("cultureinfo")]
        public string CultureInfo { get; set; }
    }
}
