/*
 * Builds the request for one group's status and parses Smaart's five-line reply into the group's
 * member and running channel lists. A caller sets GroupTypeInput and GroupNameInput, sends
 * GetParams, then passes the reply text to ParseParameters, which may overwrite both inputs with
 * the values echoed back. Each key is found through a SAPIHelper lookup, so the order of the reply
 * lines does not matter, only how many there are.
 */
using Foundation;
using Foundation.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Measurement
{
    /// <summary>
    /// Command retrives the status information for a specified group.
    /// </summary>
    public class SAPICmdGroupGetStatus : SAPIMsg, ISAPICmdGroupGetStatus
    {
        #region Variables
        private SAPI_GROUP_TYPE _groupTypeInput;
        private string _groupNameInput;
        private List<string> _channels;
        private List<string> _runningChannels;
        /// <summary>
        /// Exact number of reply lines that ParseParameters accepts; any other count fails the
        /// parse before any key is read.
        /// </summary>
        private const int NumLines = 5;
        #endregion

        /// <summary>
        /// SAPI Command Ctor
        /// </summary>
        public SAPICmdGroupGetStatus()
        {
            // Must match the id that SAPIMsgFactory maps to this class.
            _commnadID = 101;
            _channels = new List<string>();
            _runningChannels = new List<string>();
        }

        #region ISAPICmdGroupGetStatus Members
        /// <summary>
        /// Determins INPUT or REFERENCE group types.
        /// </summary>
        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }
        /// <summary>
        /// textual representation of the chanel or group
        /// </summary>        
        public string GroupNameInput
        {
            get { return _groupNameInput; }
            set { _groupNameInput = value; }
        }

        /// <summary>
        /// Paramters to be sent to Smaart to query group names
        /// </summary>        
        public override string GetParams
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // AppendLine ends each line with Environment.NewLine, and the enum goes out as its
                // integer value, e.g. a REFERENCE group named Mics gives Type:1 and Group:Mics on
                // separate lines.
                sb.AppendLine(string.Format(@"Type:{0}", (int)GroupTypeInput));
                sb.AppendLine(string.Format(@"Group:{0}", GroupNameInput));

                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns the member channels of the group
        /// </summary>
        public List<string> Channels
        {
            get { return _channels; }
        }

        public List<string> RunningChannels
        {
            get { return _runningChannels; }
        }

        /// <summary>
        /// Parse paramters returned by this API
        /// Line1 – Num:<active_members>
        /// Line2 – Members:<active member1>,<active member2>,...
        /// Line3 – Running:<running member1>,<running member2>,...
        /// Line4 – Group:”<text>”
        /// Line5 – TYPE:0 | 1
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }

            var lines = parameters.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None);
            // A reply that ends with a newline splits into one extra empty element, so five lines
            // plus a trailing line break give six and fail here.
            if(lines.Count() != NumLines)
            {
                return false;
            }

            #region Parse Group
            string groupName = string.Empty;
            // Group and Type are optional; when either key is missing, the value the caller set is
            // kept.
            if (SAPIHelper.TryParseGroupNameKey(lines, out groupName))
            {
                GroupNameInput = groupName;
            }
            #endregion

            #region Parse Type
            var groupType = SAPI_GROUP_TYPE.INPUT;
            if (SAPIHelper.TryParseGroupType(lines, out groupType))
            {
                GroupTypeInput = groupType;
            }
            #endregion

            #region Parse num
            int numVal = 0;
            // Num is the only key whose absence fails the parse at once, and its value bounds both
            // member lists below.
            if(!SAPIHelper.TryParseNumbersKey(lines, out numVal))
            {
                return false;
            }
            #endregion

            #region Members
            string[] members = new string[0];
            // When the Members count differs from Num, Channels stays empty, but parsing still
            // goes on to the Running line.
            if (
                SAPIHelper.TryParseMemeberKey(lines, out members) &&
                members != null && members.Count() == numVal
                )
            {
                // Names are added to the lists created in the constructor without clearing them
                // first, so parsing twice on one instance adds the names again.
                foreach (var item in members)
                {
                    var parsedItem = ParseForEndChar(item);
                    _channels.Add(parsedItem.Replace("\"", ""));
                }
            }
            #endregion

            #region Running Members
            string[] runningMembers = new string[0];
            // Running may list fewer names than Num. An empty Running: value splits into one empty
            // name, so with Num:0 the count 1 exceeds 0 and the parse returns false, while with
            // Num:2 it passes and the empty name is skipped.
            if (
                SAPIHelper.TryParseRunningMemebersKey(lines, out runningMembers) &&
                runningMembers != null && runningMembers.Count() <= numVal
                )
            {
                foreach (var item in runningMembers)
                {
                    var parsedItem = ParseForEndChar(item);
                    parsedItem = parsedItem.Replace("\"", "");
                    if (!string.IsNullOrWhiteSpace(parsedItem))
                    {
                        _runningChannels.Add(parsedItem);
                    }
                }
                // The result depends only on Num and the Running line; a mismatched Members line
                // does not change it.
                return true;
            }
            #endregion
            return false;
        }
        #endregion
    }
}
