using System;
using System.Collections;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces;

namespace VALVAVEL.telvero.UberRack
{
    [Serializable]
    public class UberRackSV : StateVariable, ISVBuddies, IHiddenProperties
    {
        #region CLASS VARIABLES
        public enum Order { Ascending, Descending };
        /// <summary>State variables read by id across module classes: the input router's route source leads it.</summary>
        public enum eStateVariableID : ushort { kInputRouteIndex = 0 };

        static UberRackSV()
        {
            // This maps each class ID to its position in SvTypes, which indexes SvDataTypes and
            // the SvMinMax pairs. A class ID listed twice in SvTypes makes Hashtable.Add throw
            // here, which fails the type initializer.
            _ClassIdIndexTable = new Hashtable(2 * UberRackTables.SvTypes.Length);
            for (int i = 0; i < UberRackTables.SvTypes.Length; i++)
            {
                _ClassIdIndexTable.Add(UberRackTables.SvTypes[i], i);
            }
        }

        public Order _UnitValueOrder = Order.Ascending;
        [NonSerialized]
        private static Hashtable _ClassIdIndexTable;
        public const double ZERO_DBU_VOLTAGE = 0.774596669;
        #endregion CLASS VARIABLES

        #region FACTORY METHODS
        /// <summary>
        /// Creates a new ssv from the specified parameters and then calls the base constructor.
        /// </summary>
        /// <param name="parent">owning parent</param>
        /// <param name="classID">state variable class's unique ID</param>
        /// <param name="svID">state variable ID</param>
        /// <param name="type">type of data the sv will hold</param>
        /// <param name="name">text name of sv</param>
        /// <param name="min">minimum value of the sv</param>
        /// <param name="max">maximum value of the sv</param>
        /// <param name="defaultVal">default value that the ssv will be set to when power cycled or reset</param>
        /// <param name="flags">bit mask of flags</param>
        public UberRackSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
            : base((ushort)classID, parent, null)
        {
            this.ID = svID;
            this.DataType = type;
            this.Flags = (SVFLAGS)flags;
            if (name == null || name == "")
                this.Name = "";
            else
                this.Name = name;
            this.Max = max;
            this.Min = min;
            // Sensor variables always default to 0, whatever the table says. Value is still set to
            // the table default below.
            if (IsSensor)
                this.DefaultValue = 0;
            else
                this.DefaultValue = defaultVal;
            Value = defaultVal;
        }

        /// <summary>
        /// Creates a new UberRackSV using the inherited copy constructor.
        /// </summary>
        /// <param name="sv"></param>
        public UberRackSV(UberRackSV sv)
            : base(sv)
        {
            this.ID = sv.ID;
            this._UnitValueOrder = sv._UnitValueOrder;
        }

        public override void Assign(StateVariable sv)
        {
            base.Assign(sv);
        }

        /// <summary>
        /// This method is a STATIC FACTORY used to construct the a TelveroSV hierarchy.
        /// </summary>
        /// <param name="parent">The parent to which the created SV is to be attached.</param>
        /// <param name="classID">The ID of the SV's class.</param>
        /// <param name="svID">The ID of the SV.</param>
        /// <returns>The SV for the given ID.</returns>
        public static UberRackSV GetInstance(TELTANEX.VALRIBEX.Storage.Object parent, ushort classID, ushort svID)
        {
            UberRackTables.eSvTypes type = (UberRackTables.eSvTypes)classID;
            // An unknown class ID makes the cast on the next line throw on null, whether or not
            // the assert stops execution.
            TelnetLog.Assert(_ClassIdIndexTable[type] != null, "SV Class ID couldn't be mapped to an index in the UberRackTables.");
            int index = (int)_ClassIdIndexTable[type];
            eSvValueTypes dataType = UberRackTables.SvDataTypes[index];
            // The name, default and flags rows are looked up by the parent's Index and then by
            // svID; both must be in range for the tables.
            string name = UberRackTables.ObjSvNames[((UberRackObject)parent).Index][svID];
            // SvMinMax holds interleaved pairs, so class index 3 uses entries 6 (min) and 7 (max).
            object min = UberRackTables.SvMinMax[index * 2];
            object max = UberRackTables.SvMinMax[index * 2 + 1];
            object def = UberRackTables.ObjSvVals[((UberRackObject)parent).Index][svID];
            byte flags = UberRackTables.ObjSvFlags[((UberRackObject)parent).Index][svID];
            switch (type)
            {
                // float meters
                case UberRackTables.eSvTypes.SVClassFloatInMeter:
                case UberRackTables.eSvTypes.SVClassFloatOutMeter:
                    return new FloatMeterSV(parent, type, svID, dataType, name, min, max, def, flags);
                // mix gain
                case UberRackTables.eSvTypes.SVClassGain:
                case UberRackTables.eSvTypes.SVClassMixGain:
                    return new MixGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // geq gains
                case UberRackTables.eSvTypes.SVClassGEQGain:
                case UberRackTables.eSvTypes.SVClassGEQGain2:
                    return new GEQGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // hp freq
                case UberRackTables.eSvTypes.SVClassHPFreq:
                    return new HPFreqSV(parent, type, svID, dataType, name, min, max, def, flags);
                // peq freqs
                case UberRackTables.eSvTypes.SVClassPEQLowShelfFreq:
                case UberRackTables.eSvTypes.SVClassPEQHighShelfFreq:
                case UberRackTables.eSvTypes.SVClassPEQFreq:
                case UberRackTables.eSvTypes.SVClassNotchFreq:
                    return new PEQFreqSV(parent, type, svID, dataType, name, min, max, def, flags);
                // peq q
                case UberRackTables.eSvTypes.SVClassPEQQ:
                    return new PEQQSV(parent, type, svID, dataType, name, min, max, def, flags);
                // peq slopes
                case UberRackTables.eSvTypes.SVClassPEQShelfSlope:
                    return new PEQSlopeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // peq gains
                case UberRackTables.eSvTypes.SVClassPEQLevel:
                case UberRackTables.eSvTypes.SVClassPEQLevelRestore:
                    return new PEQGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // peq shelf type
                case UberRackTables.eSvTypes.SVClassPEQShelfType:
                    return new PEQShelfTypeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // xover LP freqs
                case UberRackTables.eSvTypes.SVClassXoverLPFreq:
                    return new XoverLPFreqSV(parent, type, svID, dataType, name, min, max, def, flags);
                // xover HP freqs
                case UberRackTables.eSvTypes.SVClassXoverHPFreq:
                    return new XoverHPFreqSV(parent, type, svID, dataType, name, min, max, def, flags);
                // xover slopes
                case UberRackTables.eSvTypes.SVClassXoverLPSlope:
                case UberRackTables.eSvTypes.SVClassXoverHPSlope:
                    return new XoverSlopeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // phase alignment
                case UberRackTables.eSvTypes.SVClassPhaseAdj:
                    return new PhaseAdjSV(parent, type, svID, dataType, name, min, max, def, flags);
                // delay units
                case UberRackTables.eSvTypes.SVClassDelayUnits:
                    return new DelayUnitsSV(parent, type, svID, dataType, name, min, max, def, flags);
                // delays
                case UberRackTables.eSvTypes.SVClassDelayLength0:
                    return new DelayLength0SV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassDelayLength85:
                    return new DelayLength85SV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassDelayLength170:
                    return new DelayLength170SV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassDelayLength340:
                    return new DelayLength340SV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassDelayLength680:
                    return new DelayLength680SV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassDelayLength1360:
                    return new DelayLength1360SV(parent, type, svID, dataType, name, min, max, def, flags);
                // AGC targets
                case UberRackTables.eSvTypes.SVClassAGCTarget:
                    return new AGCTargetSV(parent, type, svID, dataType, name, min, max, def, flags);
                // AGC gains
                case UberRackTables.eSvTypes.SVClassAGCGain:
                    return new AGCGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // AGC low thresholds
                case UberRackTables.eSvTypes.SVClassAGCLowThreshold:
                    return new AGCThresholdSV(parent, type, svID, dataType, name, min, max, def, flags);
                // AGC windows
                case UberRackTables.eSvTypes.SVClassAGCWindow:
                    return new AGCWindowSV(parent, type, svID, dataType, name, min, max, def, flags);
                // AGC attacks
                case UberRackTables.eSvTypes.SVClassAGCAttack:
                    return new AGCAttackSV(parent, type, svID, dataType, name, min, max, def, flags);
                // AGC releases
                case UberRackTables.eSvTypes.SVClassAGCRelease:
                    return new AGCReleaseSV(parent, type, svID, dataType, name, min, max, def, flags);
                // thresholds
                case UberRackTables.eSvTypes.SVClassThreshold:
                case UberRackTables.eSvTypes.SVClassLimThreshold:
                    return new ThresholdSV(parent, type, svID, dataType, name, min, max, def, flags);
                // comp attacks
                case UberRackTables.eSvTypes.SVClassCompAttack:
                case UberRackTables.eSvTypes.SVClassGateAttack:
                    return new CompAttackSV(parent, type, svID, dataType, name, min, max, def, flags);
                // comp holds
                case UberRackTables.eSvTypes.SVClassCompHold:
                case UberRackTables.eSvTypes.SVClassGateHold:
                    return new CompHoldSV(parent, type, svID, dataType, name, min, max, def, flags);
                // comp releases
                case UberRackTables.eSvTypes.SVClassCompRelease:
                case UberRackTables.eSvTypes.SVClassGateRelease:
                    return new CompReleaseSV(parent, type, svID, dataType, name, min, max, def, flags);
                // ratio
                case UberRackTables.eSvTypes.SVClassRatio:
                    return new RatioSV(parent, type, svID, dataType, name, min, max, def, flags);
                // comp gain
                case UberRackTables.eSvTypes.SVClassCompGain:
                    return new CompGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // gate thresholds
                case UberRackTables.eSvTypes.SVClassGateThreshold:
                    return new GateThresholdSV(parent, type, svID, dataType, name, min, max, def, flags);
                // gate ratio
                case UberRackTables.eSvTypes.SVClassGateRatio:
                    return new GateRatioSV(parent, type, svID, dataType, name, min, max, def, flags);
                // gate atten
                case UberRackTables.eSvTypes.SVClassGateMaxAtten:
                    return new MaxAttenuationSV(parent, type, svID, dataType, name, min, max, def, flags);
                // limiter overshoot compenstion
                case UberRackTables.eSvTypes.SVClassLimOvershoot:
                    return new LimOvershootSV(parent, type, svID, dataType, name, min, max, def, flags);
                // auto warm threshold
                case UberRackTables.eSvTypes.SVClassAWarmThresh:
                    return new AutoWarmThreshSV(parent, type, svID, dataType, name, min, max, def, flags);
                // auto warm input level
                case UberRackTables.eSvTypes.SVClassAWarmAmount:
                    return new AutoWarmAmountSV(parent, type, svID, dataType, name, min, max, def, flags);
                // pink noise level
                case UberRackTables.eSvTypes.SVClassPinkNoiseLevel:
                    return new PinkNoiseLevelSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassZCLevel:
                    return new ZCLevelSV(parent, type, svID, dataType, name, min, max, def, flags);
                // notch settings
                case UberRackTables.eSvTypes.SVClassNotchLevel:
                    return new NotchGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // notch q
                case UberRackTables.eSvTypes.SVClassNotchQ:
                    return new NotchQSV(parent, type, svID, dataType, name, min, max, def, flags);
                // downshift hp freqs
                case UberRackTables.eSvTypes.SVClassDSHPFreq:
                    return new DSHPFreqSV(parent, type, svID, dataType, name, min, max, def, flags);
                // downshift hp ranges
                case UberRackTables.eSvTypes.SVClassDSRange:
                    return new DSRangeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // downshift hp types
                case UberRackTables.eSvTypes.SVClassDSType:
                    return new DSTypeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // downshift hp q
                case UberRackTables.eSvTypes.SVClassDSQ:
                    return new DSQSV(parent, type, svID, dataType, name, min, max, def, flags);
                // SubH gains
                case UberRackTables.eSvTypes.SVClassSubHMasterGain:
                case UberRackTables.eSvTypes.SVClassSubHBand1Gain:
                case UberRackTables.eSvTypes.SVClassSubHBand2Gain:
                    return new SubHGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs modes
                case UberRackTables.eSvTypes.SVClassAFSMode:
                    return new AFSModeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs types
                case UberRackTables.eSvTypes.SVClassAFSType:
                    return new AFSTypeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs live lift lime
                case UberRackTables.eSvTypes.SVClassAFSLiveLiftTime:
                    return new AFSLiftAfterTimeSV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs virtual hps
                case UberRackTables.eSvTypes.SVClassAFSVirtualHP:
                    return new AFSHighPassSV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs sensitivity
                case UberRackTables.eSvTypes.SVClassAFSSensitivity:
                    return new AFSSensitivitySV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs filt cut gains
                case UberRackTables.eSvTypes.SVClassAFSFiltCutDepth:
                    return new AFSGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs filt freqs
                case UberRackTables.eSvTypes.SVClassAFSFiltP:
                    return new AFSFreqSV(parent, type, svID, dataType, name, min, max, def, flags);
                // afs filt qs
                case UberRackTables.eSvTypes.SVClassAFSFiltQ:
                    return new AFSQSV(parent, type, svID, dataType, name, min, max, def, flags);
                // input routers
                case UberRackTables.eSvTypes.SVClassMixInput:
                    return new MidRouteSrcSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassInputSelect:
                    return new InputRouteSrcSV(parent, type, svID, dataType, name, min, max, def, flags);
                // clock source
                case UberRackTables.eSvTypes.SVClassClockSource:
                case UberRackTables.eSvTypes.SVClassCurrentClockSource:
                    return new ClockSourceSV(parent, type, svID, dataType, name, min, max, def, flags);
                // sample rate
                case UberRackTables.eSvTypes.SVClassCurrentSampleRate:
                    return new SampleRateSV(parent, type, svID, dataType, name, min, max, def, flags);
                // analog in gain
                case UberRackTables.eSvTypes.SVClassAnalogInGain:
                    return new AnalogInSV(parent, type, svID, dataType, name, min, max, def, flags);
                // analog out gain
                case UberRackTables.eSvTypes.SVClassAnalogOutGain:
                    return new AnalogOutSV(parent, type, svID, dataType, name, min, max, def, flags);
                // analog RTA gain
                case UberRackTables.eSvTypes.SVClassAnalogRtaGain:
                    return new AnalogRTASV(parent, type, svID, dataType, name, min, max, def, flags);
                // boolean on/offs
                case UberRackTables.eSvTypes.SVClassOnOff:
                case UberRackTables.eSvTypes.SVClassEQOnOff:
                case UberRackTables.eSvTypes.SVClassCompAutoOnOff:
                case UberRackTables.eSvTypes.SVClassDelayOnOff:
                case UberRackTables.eSvTypes.SVClassAFSLiveLiftOnOff:
                case UberRackTables.eSvTypes.SVClassAFSOnOff:
                case UberRackTables.eSvTypes.SVClassSrcOnOff:
                case UberRackTables.eSvTypes.SVClassCurrentSrcState:
                    return new OnOffSV(parent, type, svID, dataType, name, min, max, def, flags);
                // EQ meter contrast
                case UberRackTables.eSvTypes.SVClassContrast:
                    return new ContrastSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassRTAInput:
                    return new RTAInputSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassRTAGain:
                    return new RTAGainSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassRTARate:
                    return new RTARateSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassRTAScale:
                    return new RTAScaleSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassRTAMeter:
                    return new RTAMeterSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassPresetMin:
                case UberRackTables.eSvTypes.SVClassPresetMax:
                    return new PresetSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassFloatGRMeter:
                    return new GRMeterSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassOutputTrim:
                    return new OutputTrimSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassOutputTrimMin:
                    return new OutputTrimMinSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassOutputTrimMax:
                    return new OutputTrimMaxSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassClip:
                    return new ClipSV(parent, type, svID, dataType, name, min, max, def, flags);
                case UberRackTables.eSvTypes.SVClassFrontPanelLock:
                    return new FrontPanelLockSV(parent, type, svID, dataType, name, min, max, def, flags);
                default:
                    //In general, the switch should cover all classes, but as a safety, create the generic if nothing specific is found.
                    return new UberRackSV(parent, type, svID, dataType, name, min, max, def, flags);
            }
        }
        /// <summary>
        /// This method is a STATIC FACTORY used to construct a copy of an existing state variable.
        /// </summary>
        /// <param name="sv">The template state variable to be copied.</param>
        /// <returns>A copy of the specified state variable.</returns>
        public static StateVariable Copy(UberRackSV sv)
        {
            // The cast in each case assumes the variable was built by GetInstance with the same
            // class ID, so its runtime type matches. Otherwise it throws InvalidCastException.
            switch ((UberRackTables.eSvTypes)sv.ClassID)
            {
                // float meters
                case UberRackTables.eSvTypes.SVClassFloatInMeter:
                case UberRackTables.eSvTypes.SVClassFloatOutMeter:
                    return new FloatMeterSV((FloatMeterSV)sv);
                // mix gains
                case UberRackTables.eSvTypes.SVClassGain:
                case UberRackTables.eSvTypes.SVClassMixGain:
                    return new MixGainSV((MixGainSV)sv);
                // geq gains
                case UberRackTables.eSvTypes.SVClassGEQGain:
                case UberRackTables.eSvTypes.SVClassGEQGain2:
                    return new GEQGainSV((GEQGainSV)sv);
                // hp freq
                case UberRackTables.eSvTypes.SVClassHPFreq:
                    return new HPFreqSV((HPFreqSV)sv);
                // peq freqs
                case UberRackTables.eSvTypes.SVClassPEQLowShelfFreq:
                case UberRackTables.eSvTypes.SVClassPEQHighShelfFreq:
                case UberRackTables.eSvTypes.SVClassPEQFreq:
                case UberRackTables.eSvTypes.SVClassNotchFreq:
                    return new PEQFreqSV((PEQFreqSV)sv);
                // peq qs
                case UberRackTables.eSvTypes.SVClassPEQQ:
                    return new PEQQSV((PEQQSV)sv);
                // peq slopes
                case UberRackTables.eSvTypes.SVClassPEQShelfSlope:
                    return new PEQSlopeSV((PEQSlopeSV)sv);
                // peq gains
                case UberRackTables.eSvTypes.SVClassPEQLevel:
                case UberRackTables.eSvTypes.SVClassPEQLevelRestore:
                    return new PEQGainSV((PEQGainSV)sv);
                // peq shelf type
                case UberRackTables.eSvTypes.SVClassPEQShelfType:
                    return new PEQShelfTypeSV((PEQShelfTypeSV)sv);
                // xover LP freqs
                case UberRackTables.eSvTypes.SVClassXoverLPFreq:
                    return new XoverLPFreqSV((XoverLPFreqSV)sv);
                // xover HP freqs
                case UberRackTables.eSvTypes.SVClassXoverHPFreq:
                    return new XoverHPFreqSV((XoverHPFreqSV)sv);
                // xover slopes
                case UberRackTables.eSvTypes.SVClassXoverLPSlope:
                case UberRackTables.eSvTypes.SVClassXoverHPSlope:
                    return new XoverSlopeSV((XoverSlopeSV)sv);
                // phase alignment
                case UberRackTables.eSvTypes.SVClassPhaseAdj:
                    return new PhaseAdjSV((PhaseAdjSV)sv);
                // delay units
                case UberRackTables.eSvTypes.SVClassDelayUnits:
                    return new DelayUnitsSV((DelayUnitsSV)sv);
                // delays
                case UberRackTables.eSvTypes.SVClassDelayLength0:
                    return new DelayLength0SV((DelayLength0SV)sv);
                case UberRackTables.eSvTypes.SVClassDelayLength85:
                    return new DelayLength85SV((DelayLength85SV)sv);
                case UberRackTables.eSvTypes.SVClassDelayLength170:
                    return new DelayLength170SV((DelayLength170SV)sv);
                case UberRackTables.eSvTypes.SVClassDelayLength340:
                    return new DelayLength340SV((DelayLength340SV)sv);
                case UberRackTables.eSvTypes.SVClassDelayLength680:
                    return new DelayLength680SV((DelayLength680SV)sv);
                case UberRackTables.eSvTypes.SVClassDelayLength1360:
                    return new DelayLength1360SV((DelayLength1360SV)sv);
                // AGC targets
                case UberRackTables.eSvTypes.SVClassAGCTarget:
                    return new AGCTargetSV((AGCTargetSV)sv);
                // AGC gains
                case UberRackTables.eSvTypes.SVClassAGCGain:
                    return new AGCGainSV((AGCGainSV)sv);
                // AGC low thresholds
                case UberRackTables.eSvTypes.SVClassAGCLowThreshold:
                    return new AGCThresholdSV((AGCThresholdSV)sv);
                // AGC windows
                case UberRackTables.eSvTypes.SVClassAGCWindow:
                    return new AGCWindowSV((AGCWindowSV)sv);
                // AGC attacks
                case UberRackTables.eSvTypes.SVClassAGCAttack:
                    return new AGCAttackSV((AGCAttackSV)sv);
                // AGC releases
                case UberRackTables.eSvTypes.SVClassAGCRelease:
                    return new AGCReleaseSV((AGCReleaseSV)sv);
                // thresholds
                case UberRackTables.eSvTypes.SVClassThreshold:
                case UberRackTables.eSvTypes.SVClassLimThreshold:
                    return new ThresholdSV((ThresholdSV)sv);
                // comp attacks
                case UberRackTables.eSvTypes.SVClassCompAttack:
                case UberRackTables.eSvTypes.SVClassGateAttack:
                    return new CompAttackSV((CompAttackSV)sv);
                // comp holds
                case UberRackTables.eSvTypes.SVClassCompHold:
                case UberRackTables.eSvTypes.SVClassGateHold:
                    return new CompHoldSV((CompHoldSV)sv);
                // comp releases
                case UberRackTables.eSvTypes.SVClassCompRelease:
                case UberRackTables.eSvTypes.SVClassGateRelease:
                    return new CompReleaseSV((CompReleaseSV)sv);
                // ratio
                case UberRackTables.eSvTypes.SVClassRatio:
                    return new RatioSV((RatioSV)sv);
                // comp gain
                case UberRackTables.eSvTypes.SVClassCompGain:
                    return new CompGainSV((CompGainSV)sv);
                // gate thresholds
                case UberRackTables.eSvTypes.SVClassGateThreshold:
                    return new GateThresholdSV((GateThresholdSV)sv);
                // gate ratio
                case UberRackTables.eSvTypes.SVClassGateRatio:
                    return new GateRatioSV((GateRatioSV)sv);
                // gate atten
                case UberRackTables.eSvTypes.SVClassGateMaxAtten:
                    return new MaxAttenuationSV((MaxAttenuationSV)sv);
                // limiter overshoot compenstion
                case UberRackTables.eSvTypes.SVClassLimOvershoot:
                    return new LimOvershootSV((LimOvershootSV)sv);
                // auto warm threshold
                case UberRackTables.eSvTypes.SVClassAWarmThresh:
                    return new AutoWarmThreshSV((AutoWarmThreshSV)sv);
                // auto warm input level
                case UberRackTables.eSvTypes.SVClassAWarmAmount:
                    return new AutoWarmAmountSV((AutoWarmAmountSV)sv);
                // pink noise level
                case UberRackTables.eSvTypes.SVClassPinkNoiseLevel:
                    return new PinkNoiseLevelSV((PinkNoiseLevelSV)sv);
                case UberRackTables.eSvTypes.SVClassZCLevel:
                    return new ZCLevelSV((ZCLevelSV)sv);
                // notch settings
                case UberRackTables.eSvTypes.SVClassNotchLevel:
                    return new NotchGainSV((NotchGainSV)sv);
                // notch q
                case UberRackTables.eSvTypes.SVClassNotchQ:
                    return new NotchQSV((NotchQSV)sv);
                // downshift hp freqs
                case UberRackTables.eSvTypes.SVClassDSHPFreq:
                    return new DSHPFreqSV((DSHPFreqSV)sv);
                // downshift hp ranges
                case UberRackTables.eSvTypes.SVClassDSRange:
                    return new DSRangeSV((DSRangeSV)sv);
                // downshift hp types
                case UberRackTables.eSvTypes.SVClassDSType:
                    return new DSTypeSV((DSTypeSV)sv);
                // downshift hp q
                case UberRackTables.eSvTypes.SVClassDSQ:
                    return new DSQSV((DSQSV)sv);
                // subH gains
                case UberRackTables.eSvTypes.SVClassSubHMasterGain:
                case UberRackTables.eSvTypes.SVClassSubHBand1Gain:
                case UberRackTables.eSvTypes.SVClassSubHBand2Gain:
                    return new SubHGainSV((SubHGainSV)sv);                
                // afs modes
                case UberRackTables.eSvTypes.SVClassAFSMode:
                    return new AFSModeSV((AFSModeSV)sv);
                // afs types
                case UberRackTables.eSvTypes.SVClassAFSType:
                    return new AFSTypeSV((AFSTypeSV)sv);
                // afs live lift lime
                case UberRackTables.eSvTypes.SVClassAFSLiveLiftTime:
                    return new AFSLiftAfterTimeSV((AFSLiftAfterTimeSV)sv);
                // afs virtual hps
                case UberRackTables.eSvTypes.SVClassAFSVirtualHP:
                    return new AFSHighPassSV((AFSHighPassSV)sv);
                // afs sensitivity
                case UberRackTables.eSvTypes.SVClassAFSSensitivity:
                    return new AFSSensitivitySV((AFSSensitivitySV)sv);
                // afs filt cut gains
                case UberRackTables.eSvTypes.SVClassAFSFiltCutDepth:
                    return new AFSGainSV((AFSGainSV)sv);
                // afs filt freqs
                case UberRackTables.eSvTypes.SVClassAFSFiltP:
                    return new AFSFreqSV((AFSFreqSV)sv);
                // afs filt qs
                case UberRackTables.eSvTypes.SVClassAFSFiltQ:
                    return new AFSQSV((AFSQSV)sv);
                // input routers
                case UberRackTables.eSvTypes.SVClassMixInput:
                    return new MidRouteSrcSV((MidRouteSrcSV)sv);
                case UberRackTables.eSvTypes.SVClassInputSelect:
                    return new InputRouteSrcSV((InputRouteSrcSV)sv);
                // clock source
                case UberRackTables.eSvTypes.SVClassClockSource:
                case UberRackTables.eSvTypes.SVClassCurrentClockSource:
                    return new ClockSourceSV((ClockSourceSV)sv);
                // sample rate
                case UberRackTables.eSvTypes.SVClassCurrentSampleRate:
                    return new SampleRateSV((SampleRateSV)sv);
                // analog in gain
                case UberRackTables.eSvTypes.SVClassAnalogInGain:
                    return new AnalogInSV((AnalogInSV)sv);
                // analog out gain
                case UberRackTables.eSvTypes.SVClassAnalogOutGain:
                    return new AnalogOutSV((AnalogOutSV)sv);
                // analog RTA gain
                case UberRackTables.eSvTypes.SVClassAnalogRtaGain:
                    return new AnalogRTASV((AnalogRTASV)sv);
                // boolean on/offs
                case UberRackTables.eSvTypes.SVClassOnOff:
                case UberRackTables.eSvTypes.SVClassEQOnOff:
                case UberRackTables.eSvTypes.SVClassCompAutoOnOff:
                case UberRackTables.eSvTypes.SVClassDelayOnOff:
                case UberRackTables.eSvTypes.SVClassAFSLiveLiftOnOff:
                case UberRackTables.eSvTypes.SVClassAFSOnOff:
                case UberRackTables.eSvTypes.SVClassSrcOnOff:
                case UberRackTables.eSvTypes.SVClassCurrentSrcState:
                    return new OnOffSV((OnOffSV)sv);
                // EQ meter contrast
                case UberRackTables.eSvTypes.SVClassContrast:
                    return new ContrastSV((ContrastSV)sv);
                // rta
                case UberRackTables.eSvTypes.SVClassRTAInput:
                    return new RTAInputSV((RTAInputSV)sv);
                case UberRackTables.eSvTypes.SVClassRTAGain:
                    return new RTAGainSV((RTAGainSV)sv);
                case UberRackTables.eSvTypes.SVClassRTARate:
                    return new RTARateSV((RTARateSV)sv);
                case UberRackTables.eSvTypes.SVClassRTAScale:
                    return new RTAScaleSV((RTAScaleSV)sv);
                case UberRackTables.eSvTypes.SVClassRTAMeter:
                    return new RTAMeterSV((RTAMeterSV)sv);
                // preset limits
                case UberRackTables.eSvTypes.SVClassPresetMin:
                case UberRackTables.eSvTypes.SVClassPresetMax:
                    return new PresetSV((PresetSV)sv);
                case UberRackTables.eSvTypes.SVClassFloatGRMeter:
                    return new GRMeterSV((GRMeterSV)sv);
                case UberRackTables.eSvTypes.SVClassOutputTrim:
                    return new OutputTrimSV((OutputTrimSV)sv);
                case UberRackTables.eSvTypes.SVClassOutputTrimMin:
                    return new OutputTrimMinSV((OutputTrimMinSV)sv);
                case UberRackTables.eSvTypes.SVClassOutputTrimMax:
                    return new OutputTrimMaxSV((OutputTrimMaxSV)sv);
                case UberRackTables.eSvTypes.SVClassClip:
                    return new ClipSV((ClipSV)sv);
                case UberRackTables.eSvTypes.SVClassFrontPanelLock:
                    return new FrontPanelLockSV((FrontPanelLockSV)sv);
                default:
                    //In general, the switch should cover all classes, but as a safety, create the generic if nothing specific is found.
                    return new UberRackSV(sv);
            }
        }
        #endregion FACTORY METHODS

        #region EXTENDED PUBLIC METHODS
        /// <summary>
        /// Static method to get the index of an SV based on it's classID.
        /// </summary>
        /// <param name="classID">The Universal Class ID of an ssv.</param>
        /// <returns>The relative index of the class.</returns>
        [System.ComponentModel.Browsable(false)]
        public static int GetIndex(ushort classID)
        {
            // A class ID that is not in the table throws NullReferenceException on the unboxing
            // cast.
            return (int)_ClassIdIndexTable[(UberRackTables.eSvTypes)classID];
        }

        [System.ComponentModel.Browsable(false)]
        public int Index
        {
            get { return (int)_ClassIdIndexTable[(UberRackTables.eSvTypes)ClassID]; }
        }

        /// <summary>
        /// Used to find the discrete index associated with the passed in 
        /// unit's value.  If the found index is not an exact match, then 
        /// the index of the closest value is returned
        /// </summary>
        /// <param name="val">The value whose index is being sought.</param>
        /// <returns>The discrete index associated with the value passed in.</returns>
        protected override int ValueToIndex(double val)
        {
            // Ascending order uses a binary search; UnitValues must really be sorted ascending for
            // this branch, or the returned index is meaningless. Ties between two neighbours go to
            // the upper one here, because the check below uses a strict less-than.
            if (_UnitValueOrder == Order.Ascending)
            {
                int idx = Array.BinarySearch(UnitValues, val);
                // if exact match is found return it.
                if (idx >= 0)
                    return idx;
                // if BinarySearch could not find an exact match, it returned the bitwise 
                // complement of the index of the next larger value.
                idx = ~idx;
                // the value is smaller than all unit values, return the first index
                if (idx == 0)
                    return idx;
                // the value is larger than all unit values, return the last index
                if (idx == UnitValues.Length)
                    return idx - 1;
                // if we happen to get something inbetween, we need to try and 
                // find the closest match, knowing where the binary search ended up.
                // a lower neighbour of -infinity or an upper neighbour of +infinity cannot be compared, so take the infinite one
                if (double.IsNegativeInfinity(this.UnitValues[idx - 1]))
                    return idx - 1;
                // Reached only when val lies strictly between UnitValues[idx - 1] and
                // UnitValues[idx], so both neighbours exist. An infinite neighbour would make the
                // distance test below compare against infinity, so it is picked outright.
                if (double.IsPositiveInfinity(UnitValues[idx]))
                    return idx;
                // then compare our wanted value to the 2 indexes to find the closest match
                if (Math.Abs(val - UnitValues[idx - 1]) < Math.Abs(UnitValues[idx] - val))
                    return idx - 1;
                return idx;
            }

            // If the array is set to be descending (greatest to least) then have to 
            // manually do a linear search.
            for (int i = 0; i < UnitValues.Length; i++)
            {
                // Descending order walks from the largest value down and stops at the first entry
                // not above val. For example, with values {10, 5, 0} and val 7, i stops at 1
                // (value 5); |7 - 10| = 3 is more than |5 - 7| = 2, so index 1 is returned. Ties
                // go to the earlier, larger entry because of the less-or-equal test.
                if (UnitValues[i] <= val)
                {
                    if (i == 0)
                        return i;
                    // A -infinity entry is taken as soon as it is reached, with no distance test,
                    // since the subtraction below would give infinity.
                    if (double.IsNegativeInfinity(this.UnitValues[i]))
                        return i;
                    if (Math.Abs(val - this.UnitValues[i - 1]) <= Math.Abs(this.UnitValues[i] - val))
                        return i - 1;
                    return i;
                }
            }
            // Reached when val is below every entry or the array is empty; an empty array gives
            // -1.
            return UnitValues.Length-1; // if val is less than all unitValues, return the last (last should be minimum)
        }

        /// <summary>
        /// This method converts a double value from a given unit to a desired unit.
        /// EU and volts are converted to and from decibels using the node's analog 
        /// sensitivity; a Q value can be converted to its rounded display value.
        /// </summary>
        /// <param name="dVal">The value to be converted</param>
        /// <param name="from">The unit of the given value</param>
        /// <param name="to">The desired unit</param>
        /// <returns>New value in desired unit</returns>
        public override double UnitConvert(double dVal, eSvUnits from, eSvUnits to)
        {
            // The conversion path below runs only when the unit set includes from or to and the
            // masked bits are not exactly Spots. Otherwise the base conversion handles it.
            if((UnitsSet & (from | to)) != eSvUnits.Spots)
            {
                double val = dVal;
                // convert from given unit to db if necessary
                if (from == eSvUnits.EU)
                {
                    // An EU value is a dB value offset by the node's analog sensitivity, so
                    // subtracting the sensitivity gives plain dB.
                    val = dVal - ((UberRackNode)((UberRackObject)this.Parent).Node).GetAnalogSensitivity(this); ;
                }
                else if (from == eSvUnits.Volts)
                {
                    // Volts go to dBu against ZERO_DBU_VOLTAGE, then the sensitivity is removed.
                    // For example, 0.7746 V gives 0 dBu; with a sensitivity of 4 that becomes -4
                    // dB. Zero volts gives -infinity, and negative volts give NaN.
                    val = 20.0 * Math.Log10(dVal / ZERO_DBU_VOLTAGE) - ((UberRackNode)((UberRackObject)this.Parent).Node).GetAnalogSensitivity(this);
                }
                // convert from dB back to EU or Volts
                if (to == eSvUnits.DB)
                {
                    return val;
                }
                else if (to == eSvUnits.EU)
                {
                    return (val + ((UberRackNode)((UberRackObject)this.Parent).Node).GetAnalogSensitivity(this));
                }
                else if (to == eSvUnits.Volts)
                {
                    // This is the inverse of the volts input path. For example, with val = -4 and
                    // a sensitivity of 4, the sum is 0, so 10^0 × 0.7746 gives 0.7746 V.
                    return Math.Pow(10.0, (val + ((UberRackNode)((UberRackObject)this.Parent).Node).GetAnalogSensitivity(this)) / 20.0) * ZERO_DBU_VOLTAGE;
                }
                // if going from Q to Spots, convert and round to four decimal places.
                else if (from == eSvUnits.Q && to == eSvUnits.Spots)
                    return Math.Round((10000.0 * Math.Pow(2.0, dVal * 0.5) / (Math.Pow(2.0, dVal) - 1.0))) / 10000.0;
            }
            // Falls through to the base conversion when no branch above returned, including Q to a
            // unit other than Spots.
            return base.UnitConvert(dVal, from, to);
        }     
        #endregion

        [System.ComponentModel.Browsable(false)]
        public virtual object StoreLightValue
        {
            get { return this.Value; }
        }

        #region ISVBuddies Members
        // return this sv's friends index
        [System.ComponentModel.Browsable(false)]
        public int[] MySVBuddies
        {
            get { return ((UberRackObject)this.Parent).GetBuddyList(this.ID); }
        }
        // return this svs buddy group
        [System.ComponentModel.Browsable(false)]
        public TELTANEX.VALRIBEX.Storage.BuddyProcessingGroups MyBuddyGroup
        {
            get { return ((UberRackObject)this.Parent).BuddyProcessingGroup; }
        }
        // return the type of this svs buddies (everyone, close in or out of the SVPacket)
        [System.ComponentModel.Browsable(false)]
        public TELTANEX.VALRIBEX.Storage.BuddyType MyBuddyType
        {
            get { return ((UberRackObject)this.Parent).GetBuddyType(this.ID); }
        }
        #endregion

        #region IFlags
        [System.ComponentModel.Browsable(false)]
        public override SVFLAGS Flags
        {
            get
            {
                // kind of a hack, but for APIData v445, we're only locking COMPAUTOONOFF, and the only way we can do that while
                // retaining the same legacy lock/unlock functionality is to override all flags by lock flags.
                if (UberRackNode.LockOverride == true && (UberRackTables.ObjSvFlags[((UberRackObject)this.Parent).Index][this.ID] & (byte)UberRackTables.eFlags.Locked) == 0)
                    return (base.Flags & (SVFLAGS)(0xFFFF & ~(byte)UberRackTables.eFlags.Locked));
                return base.Flags; 
            }
        }

        public void SetFlags(SVFLAGS flags) {
            SetFlagsWithoutNotifying(flags);
        }

        public SVFLAGS GetFlags()
        {
            return Flags;
        }

        public bool Locked {
            get { return !DeveloperIsReadable; }
            // allow from use to set it back to the initial API value for most svs, and FixedLock for TouchScreenLock
            // basically only allow the developer to unlock a locked sv.
            set {
                // Locking is always allowed. Unlocking is ignored for variables whose table flags
                // mark them Locked, so those stay locked once set.
                if (value)
                    DeveloperIsReadable = false; // lock if value is true
                else if((UberRackTables.ObjSvFlags[((UberRackObject)this.Parent).Index][this.ID] & (byte)UberRackTables.eFlags.Locked) == 0)
                    DeveloperIsReadable = true; // unlock if value is false and the initial value was false
            }
        }
        #endregion

        #region IHiddenProperties Members
        // properties we always want to hide
        [System.ComponentModel.Browsable(false)]
        public ArrayList HiddenProperties
        {
            get
            {
                return new ArrayList();
            }
        }
        // properties we want to hide only on the fly (For BTO this would happen when the user does not have access rights)
        [System.ComponentModel.Browsable(false)]
        public ArrayList DynamicHiddenProperties
        {
            get
            {
                ArrayList list = new ArrayList();
                // The Locked property is hidden whenever the node does not allow editing locks.
                if (!UberRackNode.LockEditable)
                    list.Add("Locked");
                return list;
            }
        }
        // properties that designer wants to have hidden but want to change dynamically
        // keep at least and empty arraylist, since we can have sensors that use factory hidden properties
        [System.ComponentModel.Browsable(false)]
        public ArrayList FactoryHiddenProperties
        {
            get
            {
                return new ArrayList();
            }
        }
        // utility method to see if a property is hidden via either of the above strategies
        public bool IsHiddenProperty(string propertyName)
        {
            // This always returns false, whatever the lists above contain.
            return false;
        }
        #endregion IHiddenProperties Members
    }
}
