using Foundation;
using System;
using System.Globalization;
using System.Linq;

namespace Measurement
{
    /// <summary>
    /// Publishes common strings and code to avoid redundancies
    /// </summary>
    public class SAPIHelper
    {
        private const short CHANNEL_NAME_INDEX = 2;
        private const short MEASUREMENT_TYPE_INDEX = 3;

        /// <summary>
        /// These are static fields, not constants, and are read on every call, so reassigning one
        /// changes every parser below.
        /// </summary>
        public static string TypeKey = "Type:";
        public static string GroupKey = "Group:";
        public static string NumKey = "Num:";
        public static string MembersKey = "Members:";
        public static string RunningMemKey = "Running:";
        public static string StateKey = "State:";
        public static string MeasKey = "Meas:";
        public static string CalOffsetKey = "CalOffset:";
        public static string BandKey = "Band:";
        public static string FFTKey = "FFT:";
        public static string AvgKey = "Avg:";
        public static string WindowKey = "Window:";
        public static string SampleRateKey = "SR:";
        public static string BitDepthKey = "BD:";
        public static string DeviceMeaKey = "DevMea:";
        public static string ChannelMeaKey = "ChMea:";
        public static string DeviceRefKey = "DevRef:";
        public static string ChannelRefKey = "ChRef:";
        public static string DelayKey = "Delay:";
        public static string TrackStateKey = "Track:";
        public static string MagThresKey = "MagThresh:";
        public static string AvgFormKey = "AvgForm:";
        public static string MagSmoothKey = "SmoothMag:";
        public static string PhaseSmoothKey = "SmoothPhs:";
        public static string ResolutionKey = "Resolution:";
        public static string InvalidKey = "Invalid:";
        public static string TimestampKey = "Timestamp:";
        public static string InstantKey = "Inst:";
        public static string CohWeightKey = "CohWeight:";
        public static string NoiseKey = "Noise:";
        public static string GainKey = "Gain:";

        /// <summary>
        /// Removes the end char '\0' from parsing line.
        /// This function is required for as some lines are 
        /// contain '\0'. See SAPI documentation.
        /// </summary>
        /// <param name="inputText">Text to parse</param>
        /// <returns>Parsed Text</returns>
        public static string ParseForEndChar(string inputText)
        {
            // Whitespace-only input comes back as an empty string.
            if (string.IsNullOrWhiteSpace(inputText))
            {
                return string.Empty;
            }

            // Drops exactly one character from the end when a '\0' occurs; the '\0' is expected to
            // be last. Example: "Num:3\0" becomes "Num:3".
            if (inputText.Contains('\0'))
            {
                return inputText.Substring(0, inputText.Length - 1);
            }

            return inputText;
        }

        /// <summary>
        /// Parses a measurement type from the remaining lines 
        /// of header notification.
        /// </summary>
        /// <param name="parameterLines">lines comming after header</param>
        /// <param name="measType">parsed SAPI_MEAS_TYPE</param>
        public static bool TryGetMeasurementType(string[] parameterLines, out SAPI_MEAS_TYPE measType)
        {
            // Index 3 is read, so at least four lines are needed. On this path the out value is
            // FREQUENCY_RESPONSE.
            if (parameterLines == null || parameterLines.Count() <= MEASUREMENT_TYPE_INDEX)
            {
                measType = SAPI_MEAS_TYPE.FREQUENCY_RESPONSE;
                return false;
            }

            // Lines are taken by position, and the key prefix is cut off by its length only; the
            // key text itself is not checked.
            var channelName = parameterLines[CHANNEL_NAME_INDEX].Substring(SAPIHelper.MeasKey.Length);
            channelName = SAPIHelper.ParseForEndChar(channelName);

            // Enum.TryParse accepts a member name or its number, case-sensitively. On failure
            // measType holds the enum's default.
            if (!Enum.TryParse(SAPIHelper.ParseForEndChar(parameterLines[MEASUREMENT_TYPE_INDEX].Substring(SAPIHelper.TypeKey.Length)), out measType))
            {
                return false;
            }

            // The name is checked after the type, so a blank name returns false with measType
            // already parsed.
            if (string.IsNullOrWhiteSpace(channelName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries to parse SAPI Group Type from lines 
        /// received on Meas notification header
        /// </summary>
        /// <param name="lines">Notification lines</param>
        /// <param name="groupType">SAPI group type</param>
        /// <returns>True if parsable</returns>
        public static bool TryParseGroupType(string[] lines, out SAPI_GROUP_TYPE groupType)
        {
            groupType = SAPI_GROUP_TYPE.INPUT;
            // The first line starting with "Type:" wins. TryParseMeasType reads that same line
            // into a different enum.
            var groupTypeKeyLine = lines.FirstOrDefault(d => d.StartsWith(TypeKey));
            if (groupTypeKeyLine != null)
            {
                var groupTypeString = groupTypeKeyLine.Substring(TypeKey.Length);
                groupTypeString = ParseForEndChar(groupTypeString);
                if (
                    string.IsNullOrWhiteSpace(groupTypeString) ||
                    !Enum.TryParse(groupTypeString, out groupType)
                    )
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries to parse SAPI Meas Type from lines 
        /// received on Meas notification header
        /// </summary>
        /// <param name="lines">Notification lines</param>
        /// <param name="measType">SAPI meas type</param>
        /// <returns>True if parsable</returns>
        public static bool TryParseMeasType(string[] lines, out SAPI_MEAS_TYPE measType)
        {
            measType = SAPI_MEAS_TYPE.TRANSFER_FUNCTION;
            var typeKeyLine = lines.FirstOrDefault(d => d.StartsWith(TypeKey));
            if (typeKeyLine != null)
            {
                var typeString = typeKeyLine.Substring(TypeKey.Length);
                typeString = ParseForEndChar(typeString);
                if (
                    string.IsNullOrWhiteSpace(typeString) ||
                    !Enum.TryParse(typeString, out measType)
                    )
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses for groups num keyword
        /// </summary>
        /// <param name="lines">Lines returned by Sapi exe</param>
        /// <param name="num">SAPI members count</param>
        /// <returns>True if found and parsable</returns>
        public static bool TryParseNumbersKey(string[] lines, out int num)
        {
            num = 0;
            var members = lines.FirstOrDefault(d => d.StartsWith(NumKey));
            // Example: "Num:3\0" gives 3. A missing line or a non-number returns false with num 0.
            if (members == null ||
                !int.TryParse(ParseForEndChar(members.Substring(NumKey.Length)), out num)
                )
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Parses for groups members keyword
        /// </summary>
        /// <param name="lines">Lines returned by Sapi exe</param>
        /// <param name="members">SAPI members</param>
        /// <returns>True if member contains</returns>
        public static bool TryParseMemeberKey(string[] lines, out string[] members)
        {
            members = new string[0];
            var membersLine = lines.FirstOrDefault(d => d.StartsWith(MembersKey));
            if (membersLine != null)
            {
                var membersString = ParseForEndChar(membersLine.Substring(MembersKey.Length));
                // Split always yields at least one element, so any Members line, even "Members:",
                // returns true with one blank entry.
                members = membersString.Split(',');
                if (members != null && members.Count() > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Parses group name from sapi lines received
        /// </summary>
        /// <param name="lines">Lines to parse</param>
        /// <param name="groupName">Group name</param>
        /// <returns>True if found</returns>
        public static bool TryParseGroupNameKey(string[] lines, out string groupName)
        {
            groupName = string.Empty;
            var groupNameLine = lines.FirstOrDefault(d => d.StartsWith(GroupKey));
            if (groupNameLine != null)
            {
                // Unlike TryParseMeasKey, an empty name still returns true. Quotes are stripped:
                // "Group:\"Main\"" gives Main.
                groupName = groupNameLine.Substring(GroupKey.Length);
                groupName = SAPIHelper.ParseForEndChar(groupName);
                groupName = groupName.Replace("\"", "");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses for running group members keyword
        /// </summary>
        /// <param name="lines">Lines returned by Sapi exe</param>
        /// <param name="runningMem">running members</param>
        /// <returns>True if member contains</returns>
        public static bool TryParseRunningMemebersKey(string[] lines, out string[] runningMem)
        {
            runningMem = new string[0];
            var runningLine = lines.FirstOrDefault(d => d.StartsWith(RunningMemKey));
            if (runningLine == null)
            {
                return false;
            }

            var runningMembersString = ParseForEndChar(runningLine.Substring(RunningMemKey.Length));
            // As with Members, an empty Running line yields one blank entry and returns true.
            runningMem = runningMembersString.Split(',');
            if (runningMem != null && runningMem.Count() > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses measurement name from sapi lines received
        /// </summary>
        /// <param name="lines">Lines to parse</param>
        /// <param name="measName">measurement name</param>
        /// <returns>True if found</returns>
        public static bool TryParseMeasKey(string[] lines, out string measName)
        {
            measName = string.Empty;
            var measNameLine = lines.FirstOrDefault(d => d.StartsWith(MeasKey));
            if (measNameLine == null)
            {
                return false;
            }

            measName = measNameLine.Substring(MeasKey.Length);
            measName = SAPIHelper.ParseForEndChar(measName);
            measName = measName.Replace("\"", "");
            // A name that is blank once quotes are removed counts as not found.
            if (string.IsNullOrWhiteSpace(measName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses Sapi average value from sapi lines received
        /// </summary>
        /// <param name="lines">Lines to parse</param>
        /// <param name="avgVal">SAPI average value</param>
        /// <returns>True if found</returns>
        public static bool TryParseAvgKey(string[] lines, out SAPI_AVERAGE avgVal)
        {
            avgVal = SAPI_AVERAGE.AVG_OFF;
            string avgLine = lines.FirstOrDefault(d => d.StartsWith(AvgKey));
            if (avgLine == null)
            {
                return false;
            }

            var average = avgLine.Substring(AvgKey.Length);
            average = SAPIHelper.ParseForEndChar(average);
            // Case-sensitive. Names and numeric values are both accepted, and avgVal is the enum's
            // default on failure.
            if (string.IsNullOrWhiteSpace(average) || !Enum.TryParse(average, out avgVal))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses sapi delay key
        /// </summary>
        /// <param name="lines">Lines to parse</param>
        /// <param name="delay">delay value</param>
        /// <returns>True if found</returns>
        public static bool TryParseDelayKey(string[] lines, out float delay)
        {
            delay = 0.0F;
            string delayLine = lines.FirstOrDefault(d => d.StartsWith(SAPIHelper.DelayKey));
            if (delayLine == null)
            {
                return false;
            }

            var delayString = delayLine.Substring(SAPIHelper.DelayKey.Length);
            delayString = SAPIHelper.ParseForEndChar(delayString);
            // Invariant culture makes "1.5" parse the same under any system locale.
            // NumberStyles.Float allows a sign and an exponent.
            if (string.IsNullOrWhiteSpace(delayString) || !float.TryParse(delayString, NumberStyles.Float, CultureInfo.InvariantCulture, out delay))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries to parse gain from lines received
        /// </summary>
        /// <param name="lines">Notification lines</param>
        /// <param name="gain">gain key</param>
        /// <returns>True if found </returns>
        public static bool TryParseGainKey(string[] lines, out float gain)
        {
            gain = 0.0F;
            string gainLine = lines.FirstOrDefault(d => d.StartsWith(SAPIHelper.GainKey));
            if (gainLine == null)
            {
                return false;
            }

            var gainString = gainLine.Substring(SAPIHelper.GainKey.Length);
            gainString = SAPIHelper.ParseForEndChar(gainString);
            // Same rules as TryParseDelayKey. For example, "Gain:-3.5" gives -3.5.
            if (string.IsNullOrWhiteSpace(gainString) || !(float.TryParse(gainString, NumberStyles.Float, CultureInfo.InvariantCulture, out gain)))
            {
                return false;
            }

            return true;
        }
    }
}
