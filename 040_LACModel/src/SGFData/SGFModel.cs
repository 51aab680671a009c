/*
 * Root of an SGF document: a file header built from the culture, and a list of groups.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace LACModel.SGFData
{
    public class SGFModel
    {
        public SGFModel() : this(string.Empty, null)
        {
        }

        public SGFModel(string culture, SGFGroup group)
        {
            FileInfo = new SGFFileInfo(culture);

            // A null group gives an empty list rather than a list holding null; otherwise the list
            // starts with exactly that group.
            if (group != null)
            {
                Groups = new List<SGFGroup> { group };
            }
            else
            {
                Groups = new List<SGFGroup>();
            }
        }

        [JsonProperty("fileinfo")]
        public SGFFileInfo FileInfo { get; set; }

        /// <summary>
        /// Contiene la información de el(los) grupo(s) para un SGF.
        /// </summary>
        [JsonProperty("groups")]
        public List<SGFGroup> Groups { get; set; } = new List<SGFGroup>();
    }
}
