using System;
using System.Linq;

namespace Measurement
{
    /// <summary>
    ///    Returns a string containing the build version of the
    ///    Smaart executable that the API is connected to.
    /// </summary>
    public class SAPICmdGetSmaartVersion : SAPIMsg
    {
        #region Constructor
        public SAPICmdGetSmaartVersion()
        {
            // Command id 2, matching SAPIMsgFactory.
            _commnadID = 2;
        }
        #endregion

        #region Variables
        private string _smaartVersion;
        private string _defaultMsg = string.Empty;
        private const string APIVersionKey = "Version:";

        #endregion
        #region ISAPICmdGetSmaartVersion Members

        /// <summary>
        /// Parameters will be sent to server
        /// </summary>
        public string DefaultMsg
        {
            get { return _defaultMsg; }
        }

        /// <summary>
        /// Smaart version
        /// </summary>
        public string SmaartVersion
        {
            get { return _smaartVersion; }
        }

        /// <summary>
        /// Will sent as defaul "" - this function wont change anyting
        /// as there is not parameters required.
        /// </summary>
        public override string GetParams { get { return DefaultMsg; } }

        /// <summary>
        /// Return in the form of 
        /// @"Version: 8.7.2 Build 13669";
        /// See the documentation for more info
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }

            var lines = parameters.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None);
            var linesCount = lines.Count();
            if (linesCount == 0)
            {
                return false;
            }

            // Single-line replies only; a trailing line break makes two lines and fails.
            if (linesCount == 1 && lines[0].StartsWith(APIVersionKey))
            {
                // Example: "Version: 8.7.2 Build 13669" yields "8.7.2 Build 13669" once the space
                // left after the key is trimmed.
                var versions = lines[0].Substring(APIVersionKey.Length);
                versions = ParseForEndChar(versions);
                if (!string.IsNullOrWhiteSpace(versions))
                {
                    _smaartVersion = versions.Trim();
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
