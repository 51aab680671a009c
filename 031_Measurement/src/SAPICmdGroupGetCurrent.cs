using System.Linq;
using System.Text;
using Foundation;
using Foundation.Interfaces;

namespace Measurement
{
    /// <summary>
    /// Gets the name of the gourp thats marked current
    /// i.e., Current is for a group which a user selects in 
    /// Groups tab of Smaart and marks current. It could either
    /// be a input or reference group.
    /// </summary>
    public class SAPICmdGroupGetCurrent : SAPIMsg, ISAPICmdGroupGetCurrent
    {
        #region Variables
        private SAPI_GROUP_TYPE _groupTypeInput;
        private string _groupNameOutput = string.Empty;
        private const int NumLines = 2;
        #endregion

        #region SAPICmdGroupGetCurrent Ctor
        public SAPICmdGroupGetCurrent()
        {
            _commnadID = 103;
        }
        #endregion

        #region ISAPICmdGroupGetCurrent Members

        /// <summary>
        /// Determins INPUT or REFERENCE group types.
        /// </summary>
        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }
            
        /// <summary>
        /// Name of the current group returned by server
        /// </summary>
        public string CurrentGroupNameOutput
        {
            get { return _groupNameOutput; }
        }

        public override string GetParams
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // AppendLine ends the block with Environment.NewLine. SAPICmdGroupGetNames sends
                // its Type line without one.
                sb.AppendLine(string.Format(@"Type:{0}", (int)GroupTypeInput));

                return sb.ToString();
            }
        }

        /// <summary>
        /// Parse paramters returned by this API
        /// Line1 – Group:<group_name>
        /// Line2 – TYPE:0 | 1
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }

            var lines = parameters.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None);
            if(lines.Count() == 0)
            {
                return false;
            }

            var groupName = string.Empty;
            // The group line is required and checked first. Quotes around the name are stripped.
            if (!SAPIHelper.TryParseGroupNameKey(lines, out groupName))
            {
                return false;
            }

            // The name is stored before the type is checked, so a reply with a bad type still
            // updates it while returning false.
            _groupNameOutput = groupName;

            SAPI_GROUP_TYPE groupType = new SAPI_GROUP_TYPE();
            if (!SAPIHelper.TryParseGroupType(lines, out groupType))
            {
                return false;
            }

            // On success the type from the reply overwrites the type that was requested.
            GroupTypeInput = groupType;

            return true;
        }

        #endregion
    }
}
