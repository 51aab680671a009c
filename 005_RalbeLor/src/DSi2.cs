using System;
using System.Xml;
using CrownBenelux;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace RalbeLor
{
    /// <summary>
    /// The DSi2 four-channel amplifier node. Its device model file is not in the tree, so the node
    /// manager's SVs are built here from what its product panel (ProductFormDSi2) shows: per
    /// channel n the fader (-80 to 0 dB in 0.5 steps), mute, input and output meters (-40 to 0),
    /// clip, ready, limit, fault LEDs and the temperature (-150 to 120); the links 1+2, 2+3, 3+4,
    /// the bridge modes 1+2 and 3+4, the AES67 lock and network status, and the presets. No ids
    /// are in the tree: they are numbered here, per channel 100n + 1..12, the rest below 100,
    /// presets from 1000; the class id 0xFF17 is a placeholder beside NodeTypes' others. The
    /// settings (levels, mutes, links, bridge modes) go into presets, the readings do not.
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(0xFF17, "DSi2", "Crown", "DSi2", "", "", "", "")]
    public class DSi2 : CrownBeneluxBase
    {
        public const int Channels = 4;
        public const int PresetCount = 4;
        public const ushort Locked = 1, PrimaryStatus = 2, SecondaryStatus = 3;
        public const ushort Link12 = 11, Link23 = 12, Link34 = 13;
        public const ushort Bridge12Mode = 21, Bridge34Mode = 22;
        const ushort LastPresetSVID = 1000, PresetNameBase = 1001, PresetDataBase = 1101;

        /// <summary>The SVs of channel n are 100n + one of these.</summary>
        public enum ChannelSV : ushort { Level = 1, Mute, InputRMS, InputPeak, InputClip, OutputRMS, OutputPeak, OutputClip, Ready, Limit, Temperature, Fault }

        public DSi2(UInt16 address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public DSi2(UInt16 address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        public static ushort SVID(int channel, ChannelSV sv) { return (ushort)(100 * channel + (ushort)sv); }

        public override void InitializeNodeManager(bool online)
        {
            NodeManager nm = NodeManager;
            string[] offOn = { "Off", "On" };
            string[] connected = { "Not connected", "connected" };
            for (int ch = 1; ch <= Channels; ch++)
            {
                string c = "Ch " + ch + " ";
                AddSetting(nm, SVID(ch, ChannelSV.Level), c + "Level", eSvValueTypes.SvtFloat, -80f, 0f, 0f);
                AddSetting(nm, SVID(ch, ChannelSV.Mute), c + "Mute", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddMeter(nm, SVID(ch, ChannelSV.InputRMS), c + "Input RMS", eSvValueTypes.SvtFloat, -40f, 0f, -40f);
                AddMeter(nm, SVID(ch, ChannelSV.InputPeak), c + "Input Peak", eSvValueTypes.SvtFloat, -40f, 0f, -40f);
                AddMeter(nm, SVID(ch, ChannelSV.InputClip), c + "Input Clip", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddMeter(nm, SVID(ch, ChannelSV.OutputRMS), c + "Output RMS", eSvValueTypes.SvtFloat, -40f, 0f, -40f);
                AddMeter(nm, SVID(ch, ChannelSV.OutputPeak), c + "Output Peak", eSvValueTypes.SvtFloat, -40f, 0f, -40f);
                AddMeter(nm, SVID(ch, ChannelSV.OutputClip), c + "Output Clip", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddMeter(nm, SVID(ch, ChannelSV.Ready), c + "Ready", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddMeter(nm, SVID(ch, ChannelSV.Limit), c + "Limit", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddMeter(nm, SVID(ch, ChannelSV.Temperature), c + "Temperature", eSvValueTypes.SvtFloat, -150f, 120f, 25f);
                AddMeter(nm, SVID(ch, ChannelSV.Fault), c + "Fault", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            }
            AddSetting(nm, Link12, "Link Ch 1+2", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = new[] { "No Link", "Link Ch 1+2" };
            AddSetting(nm, Link23, "Link Ch 2+3", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = new[] { "No Link", "Link Ch 2+3" };
            AddSetting(nm, Link34, "Link Ch 3+4", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = new[] { "No Link", "Link Ch 3+4" };
            AddSetting(nm, Bridge12Mode, "Bridge Ch 1+2", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddSetting(nm, Bridge34Mode, "Bridge Ch 3+4", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddMeter(nm, Locked, "AES67 Locked", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = offOn;
            AddMeter(nm, PrimaryStatus, "AES67 Primary Status", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = connected;
            AddMeter(nm, SecondaryStatus, "AES67 Secondary Status", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = connected;
            AddModelSV(nm, LastPresetSVID, "Last Preset", eSvValueTypes.SvtByte, (byte)1, (byte)PresetCount, (byte)1).IncludeInPreset = false;
            for (ushort p = 1; p <= PresetCount; p++)
            {
                AddModelSV(nm, PresetNameID(p), "Preset " + p + " Name", eSvValueTypes.SvtString, null, null, "Preset " + p).IncludeInPreset = false;
                AddModelSV(nm, PresetDataID(p), "Preset " + p + " Data", eSvValueTypes.SvtBlob, null, null, new byte[2]).IncludeInPreset = false;
            }
            PresetObj = nm;
            base.InitializeNodeManager(online);
        }

        /// <summary>A setting of the amplifier: in presets.</summary>
        static CrownBaseSV AddSetting(NodeManager nm, ushort id, string name, eSvValueTypes type, object min, object max, object value)
        {
            CrownBaseSV sv = AddModelSV(nm, id, name, type, min, max, value);
            sv.IncludeInPreset = true;
            return sv;
        }

        /// <summary>A reading of the amplifier: in no preset.</summary>
        static CrownBaseSV AddMeter(NodeManager nm, ushort id, string name, eSvValueTypes type, object min, object max, object value)
        {
            CrownBaseSV sv = AddModelSV(nm, id, name, type, min, max, value);
            sv.IncludeInPreset = false;
            return sv;
        }

        public override bool Bridge12 { get { return Convert.ToByte(NodeManager.StateVariables[Bridge12Mode].Value) == 1; } }
        public bool Bridge34 { get { return Convert.ToByte(NodeManager.StateVariables[Bridge34Mode].Value) == 1; } }

        public override ushort GetLastPresetSVID() { return LastPresetSVID; }
        public override ushort PresetNameID(ushort presetNr) { return (ushort)(PresetNameBase + presetNr - 1); }
        public override ushort PresetDataID(ushort presetNr) { return (ushort)(PresetDataBase + presetNr - 1); }

        public override ushort[] GetPresetNameIDs()
        {
            ushort[] ids = new ushort[PresetCount];
            for (ushort p = 1; p <= PresetCount; p++) ids[p - 1] = PresetNameID(p);
            return ids;
        }

        public override ushort[] GetPresetDataIDs()
        {
            ushort[] ids = new ushort[PresetCount];
            for (ushort p = 1; p <= PresetCount; p++) ids[p - 1] = PresetDataID(p);
            return ids;
        }

        public override string[] GetPresetNames()
        {
            string[] names = new string[PresetCount];
            for (ushort p = 1; p <= PresetCount; p++) names[p - 1] = (string)NodeManager.StateVariables[PresetNameID(p)].Value;
            return names;
        }

        /// <summary>The product panel (object 0) is the DSi2 front panel; the node has no other panel.</summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            if (formId.obj != 0)
                return null;
            return new FormProxy(new ProductFormDSi2(this, formType), formId, new FormsAvailable(1), formType);
        }
    }
}
