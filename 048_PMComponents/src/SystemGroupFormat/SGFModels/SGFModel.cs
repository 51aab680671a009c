/*
 * Root of the deserialized file: the header and the list of groups, which SGFPMModel wraps one by
 * one.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFModel
    {
        #region Properties

        [JsonProperty("fileinfo")]
        public SGFFileInfo FileInfo { get; set; }

        [JsonProperty("groups")]
        public List<SGFGroup> Groups { get; set; } = new List<SGFGroup>();

        #endregion
    }
}
