using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace WelneTix
{
    /// <summary>
    /// The two-channel WelneTix (USP4) amplifier node. Its embedded model is absent, so its
    /// objects are built from the ids the panels use: each object named by the Obj* member
    /// that returns it, with the state variable ids those panels bind (0 up to the highest).
    /// </summary>
    public class WelneTixBase : CrownBaseNode
    {
        const int Channels = 2;
        bool delayCoefficientUpdate;

        public WelneTixBase(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public WelneTixBase(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        #region Objects

        public CrownBaseObj ObjAnalogInputs { get; private set; }
        public CrownBaseObj ObjAesInputs { get; private set; }
        public CrownBaseObj ObjCobraNetInputs { get; private set; }
        public CrownBaseObj ObjCobraNetGeneral { get; private set; }
        public CrownBaseObj ObjCobraNetTransmit { get; private set; }
        public CrownBaseObj ObjAmpGlobal { get; private set; }
        public CrownBaseObj ObjAmbientCommon { get; private set; }
        public CrownBaseObj ObjAuxPort { get; private set; }
        public CrownBaseObj ObjErrorReporting { get; private set; }
        public CrownBaseObj[] ObjInputRouter { get; private set; }
        public CrownBaseObj[] ObjAmbientLeveler { get; private set; }
        public CrownBaseObj[] ObjPilotToneDetector { get; private set; }
        public CrownBaseObj[] ObjIirCrossoverFilters { get; private set; }
        public CrownBaseObj[] ObjFirFilter { get; private set; }
        public CrownBaseObj[] ObjProcessingOutput { get; private set; }
        public CrownBaseObj[] ObjLimiterSuite { get; private set; }
        public CrownBaseObj[] ObjPeakLimiter { get; private set; }
        public CrownBaseObj[] ObjRMSLimiter { get; private set; }
        public CrownBaseObj[] ObjIocLimiter { get; private set; }
        public CrownBaseObj[] ObjSpeakerThermalLimiter { get; private set; }
        public CrownBaseObj[] ObjLoadSupervision { get; private set; }
        public CrownBaseObj[] ObjAmpOutput { get; private set; }
        public CrownBaseObj[] ObjAnalogOutputs { get; private set; }

        public override void InitializeNodeManager(bool online)
        {
            if (ObjAmpGlobal == null)
                BuildObjects();
            // Its two outputs are its channels, the ones the master panels bind.
            NodeManager.ChannelTable.Clear();
            for (int ch = 1; ch <= Channels; ch++)
                NodeManager.ChannelTable.Add(new Channel("Output" + ch, ch, eChannelType.Output));
            base.InitializeNodeManager(online);
        }

        /// <summary>
        /// The objects at address (panel, class, channel), panel and class numbered in the order
        /// below; per-channel objects at channels 1 and 2, the others at 0.
        /// </summary>
        void BuildObjects()
        {
            byte n = 0;
            ObjAnalogInputs = Add(++n, 0, 32);
            ObjAesInputs = Add(++n, 0, 28);
            ObjCobraNetInputs = Add(++n, 0, 28);
            ObjCobraNetGeneral = Add(++n, 0, 17);
            ObjCobraNetTransmit = Add(++n, 0, 10);
            ObjAmpGlobal = Add(++n, 0, 20);
            ObjAmbientCommon = Add(++n, 0, 2);
            ObjAuxPort = Add(++n, 0, 12);
            ObjErrorReporting = Add(++n, 0, 16);
            ObjInputRouter = AddPerChannel(++n, 44);
            ObjAmbientLeveler = AddPerChannel(++n, 15);
            foreach (CrownBaseObj leveler in ObjAmbientLeveler)
                Decibels(leveler, -80f, 0f, 3, 4);     // program gap and ambient sense thresholds
            ObjPilotToneDetector = AddPerChannel(++n, 16);
            ObjIirCrossoverFilters = AddPerChannel(++n, 12);
            ObjFirFilter = AddPerChannel(++n, 10);
            foreach (CrownBaseObj iir in ObjIirCrossoverFilters)
                Frequencies(iir, 1, 6);            // high-pass and low-pass edges
            foreach (CrownBaseObj fir in ObjFirFilter)
                Frequencies(fir, (ushort)FirFilterSV.Frequency);
            ObjProcessingOutput = AddPerChannel(++n, 17);
            ObjLimiterSuite = AddPerChannel(++n, 8);
            ObjPeakLimiter = AddPerChannel(++n, 8);
            ObjRMSLimiter = AddPerChannel(++n, 8);
            ObjIocLimiter = AddPerChannel(++n, 8);
            ObjSpeakerThermalLimiter = AddPerChannel(++n, 8);
            ObjLoadSupervision = AddPerChannel(++n, 9);
            ObjAmpOutput = AddPerChannel(++n, 21);
            ObjAnalogOutputs = AddPerChannel(++n, 8);
        }

        CrownBaseObj[] AddPerChannel(byte panel, int svCount)
        {
            CrownBaseObj[] objs = new CrownBaseObj[Channels];
            for (byte ch = 1; ch <= Channels; ch++)
                objs[ch - 1] = Add(panel, ch, svCount);
            return objs;
        }

        CrownBaseObj Add(byte panel, byte channel, int svCount)
        {
            CrownBaseObj obj = new CrownBaseObj(panel, BraveRia.MakeObjectAddress(panel, panel, channel), NodeManager);
            obj.Name = channel == 0 ? "Object " + panel : string.Format("Object {0} Ch {1}", panel, channel);
            for (ushort id = 0; id < svCount; id++)
                AddNewSV(obj, id, 0, "Parameter " + id, eSvValueTypes.SvtByte, SVFLAGS.DefaultFlag, (byte)0, (byte)255, (byte)0);
            NodeManager.Objects.Add(obj);
            return obj;
        }

        /// <summary>Makes parameters of an object frequencies in Hz, up to the 120 kHz the crossover panels write.</summary>
        void Frequencies(CrownBaseObj obj, params ushort[] ids)
        {
            foreach (ushort id in ids)
            {
                StateVariable sv = obj.StateVariables[id];
                sv.DataType = eSvValueTypes.SvtUInt32;
                sv.Min = 0u;
                sv.Max = 120000u;
                sv.DefaultValue = 0u;
                sv.SetValue(null, 0u);
            }
        }

        /// <summary>Makes parameters of an object levels in dB over a range.</summary>
        void Decibels(CrownBaseObj obj, float min, float max, params ushort[] ids)
        {
            foreach (ushort id in ids)
            {
                StateVariable sv = obj.StateVariables[id];
                sv.DataType = eSvValueTypes.SvtFloat;
                sv.UnitType = eSvUnits.DB;
                sv.Min = min;
                sv.Max = max;
                sv.DefaultValue = min;
                sv.SetValue(null, min);
            }
        }

        #endregion

        #region Filters and coefficients

        /// <summary>While set, the filter writes are a batch; clearing it tells the panels the batch is done.</summary>
        public bool DelayCoefficientUpdate
        {
            get { return delayCoefficientUpdate; }
            set
            {
                delayCoefficientUpdate = value;
                if (!value && DelayCoefficientUpdateEvent != null)
                    DelayCoefficientUpdateEvent(this, EventArgs.Empty);
            }
        }

        public event EventHandler DelayCoefficientUpdateEvent;

        /// <summary>Starts a batch of filter writes (DelayCoefficientUpdate = false ends it).</summary>
        public void DelayCoefficients()
        {
            delayCoefficientUpdate = true;
        }

        /// <summary>Sets a state variable of an object by id, as the panels' quick settings do.</summary>
        public void SetSVValue(Object obj, ushort svid, object value)
        {
            StateVariable sv = obj.StateVariables[svid];
            if (sv != null)
                sv.SetValue(null, value);
        }

        /// <summary>Whether channel 1 / channel 2 runs its FIR filter as a bandpass.</summary>
        public bool FIRBandpass { get { return IsFirBehaviour(0, FirBehaviour.BandPass); } }
        public bool FIRBandpass2 { get { return IsFirBehaviour(1, FirBehaviour.BandPass); } }

        /// <summary>Whether the FIR filter of a channel (0 or 1) is in use.</summary>
        public bool HasFIRFilter(int index)
        {
            return !IsFirBehaviour(index, FirBehaviour.Off);
        }

        bool IsFirBehaviour(int index, FirBehaviour behaviour)
        {
            return Convert.ToByte(ObjFirFilter[index].StateVariables[(ushort)FirFilterSV.Behaviour].Value) == (byte)behaviour;
        }

        /// <summary>
        /// Sets both FIR filters' latency to the least that the filter type needs at the
        /// frequency: the type's number of periods of that frequency, in milliseconds.
        /// </summary>
        public void SetMinimumLatencyForFrequency(FirTypes type, double frequency)
        {
            double ms = Math.Ceiling((int)type * 1000.0 / frequency);
            foreach (CrownBaseObj fir in ObjFirFilter)
                SetSVValue(fir, (ushort)FirFilterSV.Latency, (byte)Math.Min(255, ms));
        }

        /// <summary>The AES output sample rate, from the CobraNet general object.</summary>
        public SampleRates SampleRate
        {
            get { return (SampleRates)Convert.ToByte(ObjCobraNetGeneral.StateVariables[(ushort)CNetObj.CNetConfigGeneralStateID.AESOutSampleRate].Value); }
        }

        /// <summary>Speaker tuning is protected when the node has a protection key.</summary>
        public bool SpeakerTuningProtectionEnabled
        {
            get { return !string.IsNullOrEmpty(ProtectionKey); }
        }

        #endregion

        /// <summary>
        /// The panel of a form id (WelneTixPanels in its low byte, the output 1 or 2 in the next,
        /// 0 for both), or null. The tree has no product form for the node, so its device status
        /// panel stands as the product panel (object 0).
        /// </summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            WelneTixPanels panel = formId.obj == 0 ? WelneTixPanels.DeviceStatus : (WelneTixPanels)(formId.obj & 0xFF);
            int output = (int)(formId.obj >> 8) & 0xFF;
            Channel[] outputs = GetDeviceChannels().Where(c => output == 0 || c.Number == output).ToArray();
            if (outputs.Length == 0)
                return null;
            List<PanelNodeChannel> channels = new List<PanelNodeChannel> { new PanelNodeChannel(this, outputs) };
            Form form;
            switch (panel)
            {
                case WelneTixPanels.DeviceStatus: form = new DeviceStatus(this); break;
                case WelneTixPanels.AmbientLeveler: form = new AmbientLeveler(this); break;
                case WelneTixPanels.PilotToneDetector: form = new PilotToneDetector(this); break;
                case WelneTixPanels.XOver1x2: form = new XOver1x2(this); break;
                case WelneTixPanels.OutputConfig: form = new OutputConfig(this); break;
                case WelneTixPanels.MasterAmpSettings: form = new MasterAmpSettings(channels); break;
                case WelneTixPanels.MasterLimiter: form = new MasterLimiter(channels); break;
                case WelneTixPanels.MasterSourceRouting: form = new MasterSourceRouting(channels); break;
                case WelneTixPanels.MasterXOver1x2: form = new MasterXOver1x2(new List<PanelNode> { new PanelNode(this) }); break;
                default: return null;
            }
            return new FormProxy(form, formId, new FormsAvailable(1), formType);
        }
    }
}
