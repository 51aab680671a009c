using Foundation;
using Foundation.Interfaces;
using System.Linq;

namespace Measurement
{
    /// <summary>
    /// Holds key-value pairs - use them 
    /// statically.
    /// </summary>
    public class SAPIMsg : ISAPIMsg
    {
        #region Variables

        /// <summary>
        /// A value of -1 marks a message with no known command. Each subclass sets its own id in
        /// its constructor, and CommandID reports it read-only.
        /// </summary>
        protected int _commnadID = -1;
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string TypeKey = "Type:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string GroupKey = "Group:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string NumKey = "Num:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string MembersKey = "Members:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string RunningMemKey = "Running:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string MeasKey = "Meas:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string FFTKey = "FFT:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string AvgKey = "Avg:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string WindowKey = "Window:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string SampleRateKey = "SR:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string BitDepthKey = "BD:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string DeviceMeaKey = "DevMea:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string ChannelMeaKey = "ChMea:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string DeviceRefKey = "DevRef:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string ChannelRefKey = "ChRef:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string DelayKey = "Delay:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string TrackStateKey = "Track:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string MagThresKey = "MagThresh:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string AvgFormKey = "AvgForm:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string MagSmoothKey = "SmoothMag:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string PhaseSmoothKey = "SmoothPhs:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string DevOutKey = "DevOut:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string ChOut1Key = "ChOut1:";
        /// <summary>
        /// Key value for sapi message
        /// </summary>
        protected const string ChOut2Key = "ChOut2:";
        #endregion
        #region ISAPIMsg Members

        /// <summary>
        /// The command id
        /// </summary>
        public int CommandID { get { return _commnadID; } }
        /// <summary>
        /// Paramters that will be sent to Smaart server
        /// </summary>
        public virtual string GetParams { get { return string.Empty; } }
        /// <summary>
        /// Parameters returned by Smaart server.
        /// </summary>
        public virtual bool ParseParameters(string parameters)
        {
            // The base accepts any reply, null included, so a message of an unknown command always
            // parses as success.
            return true;
        }
        #endregion

        /// <summary>
        /// Removes the end char '\0' from parsing line.
        /// This function is required for as some lines are 
        /// contain '\0'. See SAPI documentation.
        /// </summary>
        /// <param name="inputText">Text to parse</param>
        /// <returns>Parsed Text</returns>
        protected string ParseForEndChar(string inputText)
        {
            // Same logic as SAPIHelper.ParseForEndChar; the command classes call this copy.
            // Whitespace-only text comes back empty.
            if (string.IsNullOrWhiteSpace(inputText))
            {
                return string.Empty;
            }

            if (inputText.Contains('\0'))
            {
                // Removes only the final character, so "Type:1\0" becomes "Type:1". The '\0' is
                // expected to be last.
                return inputText.Substring(0, inputText.Length - 1);
            }

            return inputText;
        }
    }
}
