using System.Collections.Generic;
using System.Linq;

namespace Measurement
{
    /// <summary>
    ///     Returns a list of supported API versions.
    ///     Default Input => "No Parameters are required"
    /// </summary>
    public class SAPICmdGetAPIVersions : SAPIMsg
    {
        public SAPICmdGetAPIVersions()
        {
            _commnadID = 1;
            // The list is only ever appended to, so parsing twice on one instance adds the
            // versions again.
            _supportedApiVersions = new List<string>();
        }

        #region Variables

        private List<string> _supportedApiVersions;
        private string _defaultMsg = string.Empty;
        private const string APIVersionKey = "Version:";
        #endregion

        #region ISAPICmdGetApiVersions Members

        /// <summary>
        /// Parameters will be sent to server
        /// </summary>
        public string DefaultMsg
        {
            get { return _defaultMsg; }
        }
        /// <summary>
        /// supported API versions
        /// </summary>
        public List<string> SupportedAPIVersion
        {
            get { return _supportedApiVersions;}
        }

        /// <summary>
        /// Will sent as defaul "" - this function wont change anyting
        /// as there is not parameters required.
        /// </summary>
        public override string GetParams { get { return DefaultMsg; } }

        /// <summary>
        /// Comma seperated values are received
        /// in the form --> "Version:2008-10, Version:2008-11, Version:2008-12" etc
        /// See SAPI documenation 
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }

            var lines = parameters.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None);
            var linesCount = lines.Count();
            if(linesCount == 0)
            {
                return false;
            }
            
            // Only a single-line reply that starts with the key is accepted. A line break
            // anywhere, trailing ones included, fails the parse.
            if (linesCount == 1 && lines[0].StartsWith(APIVersionKey))
            {
                var versions = lines[0].Split(',');
                if (versions.Count() > 0)
                {
                    foreach(var item in versions)
                    {
                        var trimmedItem = item.Trim();
                        // Example: "Version:2008-10, Version:2008-11" gives "2008-10" and
                        // "2008-11". The key is optional on later items.
                        var parsedItem = ParseForEndChar(trimmedItem.StartsWith(APIVersionKey) ? trimmedItem.Substring(APIVersionKey.Length) : trimmedItem);
                        if(!string.IsNullOrWhiteSpace(parsedItem))
                        {
                            _supportedApiVersions.Add(parsedItem);
                        }
                    }
                    // Returns true even when every item was blank and nothing was added.
                    return true;
                }
            }

            return false;   
        }
        #endregion
    }
}
