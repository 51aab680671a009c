/*
 * Defines the SAPI command messages, each a SAPIMsg subclass whose constructor sets its numeric
 * command ID in _commnadID. GetParams builds the request text as "Key:value" lines, with enums
 * written as their integer values and floats formatted with the invariant culture. ParseParameters
 * takes the reply text, splits it into lines, looks up keys mostly through SAPIHelper, and returns
 * false when a required key is missing or malformed. Values from the reply are stored in private
 * fields behind read-only or shared properties. The status and data commands pick an IMeasData
 * class from the reply's measurement type and let that class parse the lines.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
using Foundation;
using Foundation.Interfaces;

namespace Measurement
{
    #region Group commands

    /// <summary>
    /// Command 102 sends a group type and name, and a successful reply overwrites both properties
    /// with the values it carries.
    /// </summary>
    public class SAPICmdGroupSetCurrent : SAPIMsg, ISAPICmdGroupSetCurrent
    {
        /// <summary>
        /// Holds the name that GetParams sends, and ParseParameters overwrites it when the reply
        /// contains a group name.
        /// </summary>
        private string _groupNameInOut = string.Empty;
        private SAPI_GROUP_TYPE _groupTypeInput;
        private const int NumLines = 2;

        public SAPICmdGroupSetCurrent()
        {
            _commnadID = 102;
        }

        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }

        public string CurrentGroupNameInOut
        {
            get { return _groupNameInOut; }
            set { _groupNameInOut = value; }
        }

        /// <summary>
        /// Produces two lines ended by AppendLine's newline; for example, a type whose underlying
        /// value is 1 and the name "G1" give "Type:1" and then "Group:G1".
        /// </summary>
        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Type:{0}", (int)GroupTypeInput));
                stringBuilder.AppendLine(string.Format("Group:{0}", CurrentGroupNameInOut));
                return stringBuilder.ToString();
            }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            // Splitting on Environment.NewLine and on a bare "\n" handles either line ending, and
            // StringSplitOptions.None keeps empty entries, so "Type:1\nGroup:A\n" gives three
            // elements with the last one empty.
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            if (lines.Count() == 0)
            {
                return false;
            }
            string groupName = string.Empty;
            // The name is parsed and stored before the type, so a reply whose type fails to parse
            // returns false with _groupNameInOut already replaced.
            if (!SAPIHelper.TryParseGroupNameKey(lines, out groupName))
            {
                return false;
            }
            _groupNameInOut = groupName;
            SAPI_GROUP_TYPE groupType;
            if (!SAPIHelper.TryParseGroupType(lines, out groupType))
            {
                return false;
            }
            GroupTypeInput = groupType;
            return true;
        }
    }

    #endregion Group commands

    #region Source Measurement Interface Commands

    /// <summary>
    /// Command 201 sends a group type and measurement name, and the reply fills separate output
    /// fields, leaving the input properties untouched.
    /// </summary>
    public class SAPICmdMeasStart : SAPIMsg, ISAPICmdMeasStart
    {
        private SAPI_GROUP_TYPE _groupTypeInput;
        private string _measNameInput;
        private SAPI_GROUP_TYPE _groupTypeOutput;
        private string _measNameOutput;
        private const int NumLines = 2;

        public SAPICmdMeasStart()
        {
            _commnadID = 201;
        }

        #region Input Parameters

        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }

        public string MeasNameInput
        {
            get { return _measNameInput; }
            set { _measNameInput = value; }
        }

        #endregion Input Parameters

        #region Output Parameters

        /// <summary>
        /// Has no setter and is assigned only by ParseParameters, so it keeps its default until a
        /// reply parses.
        /// </summary>
        public SAPI_GROUP_TYPE GroupTypeOutput
        {
            get { return _groupTypeOutput; }
        }

        public string MeasNameOutput
        {
            get { return _measNameOutput; }
        }

        #endregion Output Parameters

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Type:{0}", (int)GroupTypeInput));
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasNameInput));
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Parses the Type key and then the Meas key; if the Meas key fails, the method returns
        /// false but _groupTypeOutput already holds the newly parsed type.
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            if (lines.Count() == 0)
                return false;

            #region Type

            SAPI_GROUP_TYPE groupType;
            if (!SAPIHelper.TryParseGroupType(lines, out groupType))
            {
                return false;
            }
            _groupTypeOutput = groupType;

            #endregion Type

            #region Meas

            string measId = string.Empty;
            if (!SAPIHelper.TryParseMeasKey(lines, out measId))
            {
                return false;
            }
            _measNameOutput = measId;

            #endregion Meas

            return true;
        }
    }

    /// <summary>
    /// Command 200 uses the same request layout and reply parsing as the start command; only the
    /// command ID differs.
    /// </summary>
    public class SAPICmdMeasStop : SAPIMsg, ISAPICmdMeasStop
    {
        private SAPI_GROUP_TYPE _groupTypeInput;
        private string _measNameInput;
        private SAPI_GROUP_TYPE _groupTypeOutput;
        private string _measNameOutput;
        private const int NumLines = 2;

        public SAPICmdMeasStop()
        {
            _commnadID = 200;
        }

        #region Input Parameters

        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }

        public string MeasNameInput
        {
            get { return _measNameInput; }
            set { _measNameInput = value; }
        }

        #endregion Input Parameters

        #region Output Parameters

        public SAPI_GROUP_TYPE GroupTypeOutput
        {
            get { return _groupTypeOutput; }
        }

        public string MeasNameOutput
        {
            get { return _measNameOutput; }
        }

        #endregion Output Parameters

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Type:{0}", (int)GroupTypeInput));
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasNameInput));
                return stringBuilder.ToString();
            }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            if (lines.Count() == 0)
                return false;

            #region Type

            SAPI_GROUP_TYPE groupType;
            if (!SAPIHelper.TryParseGroupType(lines, out groupType))
            {
                return false;
            }
            _groupTypeOutput = groupType;

            #endregion Type

            #region Meas

            string measId = string.Empty;
            if (!SAPIHelper.TryParseMeasKey(lines, out measId))
            {
                return false;
            }
            _measNameOutput = measId;

            #endregion Meas

            return true;
        }
    }

    /// <summary>
    /// Command 202 sends type, group and measurement name lines and receives a status object chosen
    /// by measurement type.
    /// </summary>
    public class SAPICmdMeasGetStatus : SAPIMsg, ISAPICmdMeasGetStatus
    {
        private SAPI_GROUP_TYPE _groupTypeInput;
        private string _groupNameInput;
        private string _measNameInput;
        private IMeasData _meaStatusOutput;

        public SAPICmdMeasGetStatus()
        {
            _commnadID = 202;
        }

        #region Input Parameters

        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }

        public string GroupNameInput
        {
            get { return _groupNameInput; }
            set { _groupNameInput = value; }
        }

        public string MeasNameInput
        {
            get { return _measNameInput; }
            set { _measNameInput = value; }
        }

        #endregion Input Parameters

        #region Output Parameters

        public IMeasData MeaStatusOutput
        {
            get { return _meaStatusOutput; }
        }

        #endregion Output Parameters

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Type:{0}", (int)GroupTypeInput));
                stringBuilder.AppendLine(string.Format("Group:{0}", GroupNameInput));
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasNameInput));
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Returns false on a null or blank reply or when no measurement type can be read;
        /// otherwise the result is whatever the chosen object's ParseData returns.
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            // The field is replaced on every non-blank reply, and the new instance stays in
            // MeaStatusOutput even when ParseData then returns false.
            _meaStatusOutput = GetOutputInstance(lines);
            if (_meaStatusOutput == null)
                return false;

            return _meaStatusOutput.ParseData(lines);
        }

        #region Private methods

        /// <summary>
        /// Maps the four measurement types handled by the switch to their status classes, and
        /// returns null only when SAPIHelper cannot read a measurement type from the lines.
        /// </summary>
        private IMeasData GetOutputInstance(string[] outputParameters)
        {
            SAPI_MEAS_TYPE measType;
            if (SAPIHelper.TryGetMeasurementType(outputParameters, out measType))
            {
                switch (measType)
                {
                    case SAPI_MEAS_TYPE.SAPI_MEAS_SPEC:
                        return new LiveSpecMeasStatus();
                    case SAPI_MEAS_TYPE.SAPI_MEAS_XFER:
                        return new LiveXferMeasStatus();

                    case SAPI_MEAS_TYPE.SAPI_MEAS_SPEC_AVERAGE:
                        return new AvgSpecMeasStatus();

                    case SAPI_MEAS_TYPE.SAPI_MEAS_XFER_AVERAGE:
                        return new AvgXferMeasStatus();
                }
                // Any other measurement type value falls back to the live transfer status class
                // instead of failing.
                return new LiveXferMeasStatus();
            }
            return null;
        }

        #endregion Private methods
    }

    /// <summary>
    /// Command 203 requests measurement data, and its request lines depend on the group type.
    /// </summary>
    public class SAPICmdMeasGetData : SAPIMsg, ISAPICmdMeasGetData
    {
        private SAPI_GROUP_TYPE _groupTypeInput;
        private string _measNameInput;
        private SAPI_DATA_TYPE _dataTypeInput;
        private IMeasData _meaDataOutput;
        private SAPI_SMOOTH _magSmoothInput;
        private SAPI_SMOOTH _phaseSmoothInput;

        /// <summary>
        /// OutputBlocks starts as an empty list so callers can read or add to it without a null
        /// check; this class never fills it itself.
        /// </summary>
        public SAPICmdMeasGetData()
        {
            _commnadID = 203;
            _meaDataOutput = null;
            OutputBlocks = new List<IDataBlockStructure>();
        }

        #region Input Parameters

        public SAPI_GROUP_TYPE GroupTypeInput
        {
            get { return _groupTypeInput; }
            set { _groupTypeInput = value; }
        }

        public string MeasNameInput
        {
            get { return _measNameInput; }
            set { _measNameInput = value; }
        }

        public SAPI_DATA_TYPE DataTypeInput
        {
            get { return _dataTypeInput; }
            set { _dataTypeInput = value; }
        }

        public SAPI_SMOOTH MagSmoothInput
        {
            get { return _magSmoothInput; }
            set { _magSmoothInput = value; }
        }

        public SAPI_SMOOTH PhaseSmoothInput
        {
            get { return _phaseSmoothInput; }
            set { _phaseSmoothInput = value; }
        }
        /// <summary>
        /// Sent only when the group type is not XFER; IsAvgOutput on the next line is read by
        /// neither GetParams nor ParseParameters.
        /// </summary>
        public SAPI_BAND SpecBandInput { get; set; }
        public bool IsAvgOutput { get; set; }

        #endregion Input Parameters

        #region Output Parameters

        public IMeasData MeaDataOutput
        {
            get { return _meaDataOutput; }
        }

        public List<IDataBlockStructure> OutputBlocks { get; set; }

        #endregion Output Parameters

        /// <summary>
        /// An XFER group sends four lines, ending with SmoothMag and SmoothPhs as integers, while
        /// any other group sends three lines, ending with Band.
        /// </summary>
        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Type:{0}", (int)GroupTypeInput));
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasNameInput));

                if (GroupTypeInput == SAPI_GROUP_TYPE.SAPI_GROUP_XFER)
                {
                    stringBuilder.AppendLine(string.Format("SmoothMag:{0}", (int)MagSmoothInput));
                    stringBuilder.AppendLine(string.Format("SmoothPhs:{0}", (int)PhaseSmoothInput));
                }
                else
                {
                    stringBuilder.AppendLine(string.Format("Band:{0}", (int)SpecBandInput));
                }
                return stringBuilder.ToString();
            }
        }
        public override bool ParseParameters(string parameters)
        {
            // Null fails, while an exactly empty reply succeeds without touching _meaDataOutput,
            // which stays null or keeps the previous result; a whitespace-only reply goes on to be
            // split.
            if(parameters == null)
                return false;

            if(parameters.Equals(string.Empty))
                return true;

            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            // At least four elements are required; for example, "Type:1\nMeas:A\n" splits into
            // three elements and is rejected.
            if (lines.Count() == 0 || lines.Count()<4)
                return false;
            // The output object is replaced before ParseData runs, so MeaDataOutput keeps the new
            // instance even when parsing then fails.
            _meaDataOutput = GetOutputInstance(lines);
            if (_meaDataOutput == null)
                return false;
            return _meaDataOutput.ParseData(lines);
        }

        #region Private methods

        /// <summary>
        /// Uses the same type mapping as the status command but creates data classes, falling back
        /// to LiveXferMeasData for an unmatched type.
        /// </summary>
        private IMeasData GetOutputInstance(string[] outputParameters)
        {
            SAPI_MEAS_TYPE measType;
            if (SAPIHelper.TryGetMeasurementType(outputParameters,out measType))
            {
                switch (measType)
                {
                    case SAPI_MEAS_TYPE.SAPI_MEAS_SPEC:
                        return new LiveSpecMeasData();
                    case SAPI_MEAS_TYPE.SAPI_MEAS_XFER:
                        return new LiveXferMeasData();

                    case SAPI_MEAS_TYPE.SAPI_MEAS_SPEC_AVERAGE:
                        return new AvgSpecMeasData();

                    case SAPI_MEAS_TYPE.SAPI_MEAS_XFER_AVERAGE:
                        return new AvgXferMeasData();
                }
                return new LiveXferMeasData();
            }
            return null;
        }
        #endregion Private methods
    }

    #endregion Source Measurement Interface Commands

    #region Generator Interface Commands

    /// <summary>
    /// Command 503 sends no parameters, and its reply must contain a state line, a gain line and a
    /// noise line for the parse to succeed.
    /// </summary>
    public class SAPICmdGeneratorGetStatus : SAPIMsg, ISAPICmdGeneratorGetStatus
    {
        private const int NumLines = 6;
        private bool _isOnOutput;
        private float _gainOutput;
        private string _noiseNameOutput;

        public SAPICmdGeneratorGetStatus()
        {
            _commnadID = 503;
        }

        #region Output Parameters

        public bool IsOnOutput
        {
            get { return _isOnOutput; }
        }

        public float GainOutput
        {
            get { return _gainOutput; }
        }

        public string NoiseNameOutput
        {
            get { return _noiseNameOutput; }
        }

        #endregion Output Parameters

        public override string GetParams
        {
            get { return string.Empty; }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            if (lines.Count() == 0)
            {
                return false;
            }

            #region On or Off

            // Uses the first line that starts with the state key; the text after the key goes
            // through ParseForEndChar and must then parse as an integer.
            var stateString = (from p in lines
                               where p.StartsWith(SAPIHelper.StateKey)
                               select p).FirstOrDefault();
            if (stateString == null)
            {
                return false;
            }
            var stateStr = stateString.Substring(SAPIHelper.StateKey.Length);
            stateStr = ParseForEndChar(stateStr);
            int state;
            if (string.IsNullOrWhiteSpace(stateStr) || !Int32.TryParse(stateStr, out state))
            {
                return false;
            }
            // Only the value 1 means the generator is on; any other integer, such as 0 or 2, means
            // off.
            _isOnOutput = state == 1;

            #endregion On or Off

            #region Gain

            // The gain is parsed after _isOnOutput has been set, so a missing gain returns false
            // with the new on/off state already stored.
            float gain = 0.0f;
            if (!SAPIHelper.TryParseGainKey(lines, out gain))
            {
                return false;
            }
            _gainOutput = gain;

            #endregion Gain

            #region Noise

            // The noise name is the text after the noise key as returned by ParseForEndChar; a
            // missing or blank name fails the parse after state and gain are already stored.
            var noise = (from p in lines
                         where p.StartsWith(SAPIHelper.NoiseKey)
                         select p).FirstOrDefault();
            if (noise == null)
            {
                return false;
            }
            var noiseName = noise.Substring(SAPIHelper.NoiseKey.Length);
            noiseName = ParseForEndChar(noiseName);
            if (string.IsNullOrWhiteSpace(noiseName))
            {
                return false;
            }
            _noiseNameOutput = noiseName;

            #endregion Noise

            return true;
        }
    }

    /// <summary>
    /// Command 501 sends no parameters, and the reply counts as success only when it is null, empty
    /// or whitespace; any other text returns false.
    /// </summary>
    public class SAPICmdGeneratorStart : SAPIMsg, ISAPICmdGeneratorStart
    {
        public SAPICmdGeneratorStart()
        {
            _commnadID = 501;
        }

        public override string GetParams
        {
            get { return string.Empty; }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Command 500 follows the same rule as the start command: only an empty or blank reply counts
    /// as success.
    /// </summary>
    public class SAPICmdGeneratorStop : SAPIMsg, ISAPICmdGeneratorStop
    {
        public SAPICmdGeneratorStop()
        {
            _commnadID = 500;
        }

        public override string GetParams
        {
            get { return string.Empty; }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Command 502 sends the requested gain and reads back the gain reported in the reply.
    /// </summary>
    public class SAPICmdGeneratorSetLevel : SAPIMsg, ISAPICmdGeneratorSetLevel
    {
        private float _inputGain;
        private float _outputGain;

        public SAPICmdGeneratorSetLevel()
        {
            _commnadID = 502;
        }

        #region Input Parameters

        public float InputGain
        {
            get { return _inputGain; }
            set { _inputGain = value; }
        }

        #endregion Input Parameters

        #region Output Parameters

        public float OutputGain
        {
            get { return _outputGain; }
        }

        #endregion Output Parameters

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                // The gain is formatted with the invariant culture, like the delay value sent
                // elsewhere.
                stringBuilder.AppendLine(string.Format("Gain:{0}", InputGain.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Exactly one element is accepted after the split, so the reply must contain no line
        /// break; for example, "Gain:0.5\n" splits into two elements and returns false.
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            if (lines.Count() == 0)
            {
                return false;
            }
            if (lines.Count() == 1)
            {
                float gain = 0.0f;
                if (!SAPIHelper.TryParseGainKey(lines, out gain))
                {
                    return false;
                }
                _outputGain = gain;

                return true;
            }
            return false;
        }
    }

    #endregion Generator Interface Commands

    #region Delay Interface Commands

    /// <summary>
    /// Command 401 sends a measurement name and reads back the delay found for it.
    /// </summary>
    public class SAPICmdDelayFind : SAPIMsg, ISAPICmdDelayFind
    {
        private string _measNameInput;
        private float _delayOutput;

        public SAPICmdDelayFind()
        {
            _commnadID = 401;
        }

        #region Inputs

        public string MeasNameInput
        {
            get { return _measNameInput; }
            set { _measNameInput = value; }
        }

        #endregion Inputs

        #region Outputs

        public float DelayOutput
        {
            get { return _delayOutput; }
        }

        #endregion Outputs

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasNameInput));
                return stringBuilder.ToString();
            }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            // Exactly two elements are required, which means one line for each key with no
            // trailing line break.
            if (lines.Count() != 2)
            {
                return false;
            }
            string measId = string.Empty;
            if (!SAPIHelper.TryParseMeasKey(lines, out measId))
            {
                return false;
            }
            // The name from the reply overwrites MeasNameInput, so after a successful parse the
            // input property holds what the reply reported.
            _measNameInput = measId;

            float delay = 0.0f;
            if (!SAPIHelper.TryParseDelayKey(lines, out delay))
            {
                return false;
            }
            // This is reached only when both the measurement name and the delay parsed
            // successfully.
            _delayOutput = delay;
            return true;
        }
    }

    /// <summary>
    /// Command 402 uses the same two properties for the request it sends and for the reply it
    /// parses.
    /// </summary>
    public class sapiCmdDelayTrack : SAPIMsg, ISAPICmdDelayTrack
    {
        private string _measName;
        private bool _isTrackOn;

        public sapiCmdDelayTrack()
        {
            _commnadID = 402;
        }

        #region Parameters

        public string MeasName
        {
            get { return _measName; }
            set { _measName = value; }
        }

        public bool IsTrackOn
        {
            get { return _isTrackOn; }
            set { _isTrackOn = value; }
        }

        #endregion Parameters

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasName));
                // The flag is sent as 1 when tracking is on and as 0 when it is off.
                stringBuilder.AppendLine(string.Format("Track:{0}", IsTrackOn ? 1 : 0));
                return stringBuilder.ToString();
            }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            // Like the delay find command, the reply must split into exactly two elements.
            if (lines.Count() != 2)
            {
                return false;
            }
            string measId = string.Empty;
            if (!SAPIHelper.TryParseMeasKey(lines, out measId))
            {
                return false;
            }
            _measName = measId;

            var stateString = (from p in lines
                               where p.StartsWith(SAPIHelper.TrackStateKey)
                               select p).FirstOrDefault();
            if (stateString == null)
            {
                return false;
            }
            var stateStr = stateString.Substring(SAPIHelper.StateKey.Length);
            stateStr = ParseForEndChar(stateStr);
            int state;
            if (string.IsNullOrWhiteSpace(stateStr) || !Int32.TryParse(stateStr, out state))
            {
                return false;
            }
            // Only the value 1 turns tracking on; any other integer turns it off.
            _isTrackOn = state == 1;
            return true;
        }
    }

    /// <summary>
    /// Command 400 sends a measurement name and a delay, and the reply writes both values back into
    /// the same properties.
    /// </summary>
    public class SAPICmdDelaySet : SAPIMsg, ISAPICmdDelaySet
    {
        private string _measNameInput;
        private float _delayInOut;

        public SAPICmdDelaySet()
        {
            _commnadID = 400;
        }

        #region Inputs

        public string MeasNameInput
        {
            get { return _measNameInput; }
            set { _measNameInput = value; }
        }

        public float DelayInOut
        {
            get { return _delayInOut; }
            set { _delayInOut = value; }
        }

        #endregion Inputs

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasNameInput));
                // The invariant culture keeps the decimal point as a dot, so 2.5 is sent as
                // "Delay:2.5" even where the current culture uses a comma.
                stringBuilder.AppendLine(string.Format("Delay:{0}", DelayInOut.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                return stringBuilder.ToString();
            }
        }

        public override bool ParseParameters(string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
            {
                return false;
            }
            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            if (lines.Count() != 2)
            {
                return false;
            }
            string measId = string.Empty;
            if (!SAPIHelper.TryParseMeasKey(lines, out measId))
            {
                return false;
            }
            _measNameInput = measId;

            float delay = 0.0f;
            if (!SAPIHelper.TryParseDelayKey(lines, out delay))
            {
                return false;
            }
            // The name is stored before the delay is parsed, so a bad delay returns false with
            // MeasNameInput already replaced.
            _delayInOut = delay;
            return true;
        }
    }

    #endregion Delay Interface Commands

    #region Averaging Interface Commands

    /// <summary>
    /// Command 300 sends the group type, measurement name and averaging value, the last as its
    /// integer value.
    /// </summary>
    public class SAPICmdAvgSet : SAPIMsg, ISAPICmdAvgSet
    {
        private const int NumLines = 3;
        private SAPI_GROUP_TYPE _groupType;
        private string _measName;
        private SAPI_AVERAGE _averageValue;

        public SAPICmdAvgSet()
        {
            _commnadID = 300;
        }

        #region Parameters

        public SAPI_GROUP_TYPE GroupType
        {
            get { return _groupType; }
            set { _groupType = value; }
        }

        public string MeasName
        {
            get { return _measName; }
            set { _measName = value; }
        }

        public SAPI_AVERAGE AverageVal
        {
            get { return _averageValue; }
            set { _averageValue = value; }
        }

        #endregion Parameters

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Type:{0}", (int)GroupType));
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasName));
                stringBuilder.AppendLine(string.Format("Avg:{0}", (int)AverageVal));

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Null fails and an exactly empty reply succeeds with no change; otherwise Type, Meas and
        /// Avg are parsed in that order and each is stored as soon as it parses, so a later failure
        /// leaves the earlier values replaced.
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            if (parameters == null)
                return false;

            if (parameters.Equals(string.Empty))
                return true;

            var lines = parameters.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            if (lines.Count() == 0)
            {
                return false;
            }

            #region Type

            SAPI_GROUP_TYPE groupType;
            if (!SAPIHelper.TryParseGroupType(lines, out groupType))
            {
                return false;
            }
            GroupType = groupType;

            #endregion Type

            #region Meas

            string measId = string.Empty;
            if (!SAPIHelper.TryParseMeasKey(lines, out measId))
            {
                return false;
            }
            MeasName = measId;

            #endregion Meas

            #region Average

            SAPI_AVERAGE avgState;
            if (!SAPIHelper.TryParseAvgKey(lines, out avgState))
            {
                return false;
            }
            _averageValue = avgState;
            #endregion Average

            return true;
        }
    }

    /// <summary>
    /// Command 301 sends no parameters.
    /// </summary>
    public class SAPICmdAvgReset : SAPIMsg, ISAPICmdAvgReset
    {
        public SAPICmdAvgReset()
        {
            _commnadID = 301;
        }

        public override string GetParams
        {
            get { return string.Empty; }
        }

        public override bool ParseParameters(string parameters)
        {
            // Every reply is accepted, including null, so this command never reports a parse
            // failure.
            return true;
        }
    }

    #endregion Averaging Interface Commands

    /// <summary>
    /// Command 600 sends the group type, measurement name and capture trace name.
    /// </summary>
    public class SAPICmdTraceCapture : SAPIMsg, ISAPICmdTraceCapture
    {
        private SAPI_GROUP_TYPE _paramTypeInput;
        private string _measNameInput;
        private string _capTraceNameInput;

        public SAPICmdTraceCapture()
        {
            _commnadID = 600;
        }

        #region Inputs

        public SAPI_GROUP_TYPE ParamTypeInput
        {
            get { return _paramTypeInput; }
            set { _paramTypeInput = value; }
        }

        public string MeasNameInput
        {
            get { return _measNameInput; }
            set { _measNameInput = value; }
        }

        public string CapTraceNameInput
        {
            get { return _capTraceNameInput; }
            set { _capTraceNameInput = value; }
        }

        #endregion Inputs

        public override string GetParams
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("Type:{0}", (int)ParamTypeInput));
                stringBuilder.AppendLine(string.Format("Meas:{0}", MeasNameInput));
                stringBuilder.AppendLine(string.Format("Capture:{0}", CapTraceNameInput));

                return stringBuilder.ToString();
            }
        }

        public override bool ParseParameters(string parameters)
        {
            // The reply is not read, and parsing always reports success.
            return true;
        }
    }
}
