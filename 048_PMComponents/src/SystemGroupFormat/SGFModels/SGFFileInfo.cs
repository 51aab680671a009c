/*
 * Carries the file header from the "fileinfo" key, with the version and culture name both kept as
 * plain strings.
 */
using Newtonsoft.Json;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFFileInfo
    {
        #region Properties

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("cultureinfo")]
        public string CultureInfo { get; set; }

        #endregion
    }
}
