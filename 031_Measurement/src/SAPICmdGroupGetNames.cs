using Foundation;
using Foundation.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Measurement
{
    /// <summary>
    /// Command retrived the names of all matching Groups in 
    /// the current measurement. You can specify whether you 
    /// want a list of Measurement or Reference groups
    /// </summary>
    public class SAPICmdGroupGetNames : SAPIMsg, ISAPICmdGroupGetNames
    {
        #region Variables
        private SAPI_GROUP_TYPE _groupTypeInput;
        private List<string> _groupNames;
        private const int NumLines = 3;
        #endregion

        public SAPICmdGroupGetNames()
        {
            // Defaults to INPUT until a caller or a parsed reply sets another type.
            _groupTypeInput = SAPI_GROUP_TYPE.INPUT;
            _commnadID = 100;
            _groupNames = new List<string>();
        }

        #region ISAPICmdGroupGetNames Members
        /// <summary>
        /// Determins INPUT or REFERENCE group types.
        /// </summary>
        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }
        /// <summary>
        /// Return the paramaters that will be sent to server.
        /// @"Type:0" where value is 0 for INPUT or 1 for REFERENCE
        /// </summary>
        public override string GetParams
        {
            get
            {
                return string.Format(@"Type:{0}", (int)GroupTypeInput);
            }
        }
        /// <summary>
        /// Return back from this API call, a set of gourp names 
        /// are received
        /// </summary>
        public List<string> GroupNamesOutput
        {
            get { return _groupNames; }
        }
        /// <summary>
        /// Parameters to retrive Group Names - as defined in SAPI document
        /// from Line1, Type:0|1 and Line2 Num:<members_count> and Line3 
        /// Memebers:"Name1","Name2"....(above lines tells how much values
        /// are we going to receive in last line)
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

            var groupType = SAPI_GROUP_TYPE.INPUT;
            // The Type line is optional. When it is missing or unparsable, the current type stays.
            if (SAPIHelper.TryParseGroupType(lines, out groupType))
            {
                GroupTypeInput = groupType;
            }

            int memberCount = 0;
            // A missing Num line leaves the count at 0. A Members line always splits into at least
            // one item, so the parse then fails.
            SAPIHelper.TryParseNumbersKey(lines, out memberCount);

            string[] groupNamesStrings = new string[0];
            // The member count must equal Num exactly. Example: "Num:2" with "Members:\"A\",\"B\""
            // gives A and B without quotes.
            if (
                SAPIHelper.TryParseMemeberKey(lines, out groupNamesStrings) &&
                groupNamesStrings != null && groupNamesStrings.Count() == memberCount
                )
            {
                foreach (var item in groupNamesStrings)
                {
                    var parsedItem = ParseForEndChar(item);
                    // Names are appended, so reusing the instance for another reply keeps the
                    // earlier names.
                    _groupNames.Add(parsedItem.Replace("\"", ""));
                }
                return true;
            }

            return false;
        }
        #endregion
    }
}
