using System;
using System.Xml;
using CrownBenelux;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace CybeVel
{
    /// <summary>
    /// Base of the PPA/SRX powered-speaker nodes. Its device model file is not in the tree, so the
    /// node manager's SVs are built here from what the PPA code uses: two output channels (the
    /// panel's XOver/OutEQ/OutDelay/Limit icons 1 and 2), an input strip per channel with a fader
    /// from -100 to 0 dB, mute and polarity (InputModulePPA), sensitivity (line, consumer, mic),
    /// clip and meters, the output strip of ProductFormPPA (fader from -100 to +12 dB, mute,
    /// polarity, clip, meters, gain reduction, ready, limit, thermal and fault), and the node's
    /// presets. The SV ids are numbered here (the tree gives none): per channel n, 100n + 1..7;
    /// the output strip 301..311; presets from 1000.
    /// </summary>
    public partial class CybeVelBase : CrownBeneluxBase
    {
        public const int PresetCount = 4;
        public const ushort OutputSVBase = 300;
        const ushort LastPresetSVID = 1000;
        const ushort PresetNameBase = 1001;
        const ushort PresetDataBase = 1101;

        public CybeVelBase(UInt16 address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public CybeVelBase(UInt16 address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        /// <summary>Subwoofer models say so (they have no high-frequency way).</summary>
        public virtual bool IsSub { get { return false; } }

        public int OutputChannels { get { return 2; } }

        public override void InitializeNodeManager(bool online)
        {
            NodeManager nm = NodeManager;
            for (byte ch = 1; ch <= OutputChannels; ch++)
            {
                ushort b = (ushort)(100 * ch);
                AddSV(nm, (ushort)(b + 1), "Ch " + ch + " Input Level", eSvValueTypes.SvtFloat, -100f, 0f, 0f, true);
                AddSV(nm, (ushort)(b + 2), "Ch " + ch + " Mute", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0, true);
                AddSV(nm, (ushort)(b + 3), "Ch " + ch + " Polarity", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0, true);
                AddSV(nm, (ushort)(b + 4), "Ch " + ch + " Sensitivity", eSvValueTypes.SvtByte, (byte)0, (byte)2, (byte)0, true);
                AddSV(nm, (ushort)(b + 5), "Ch " + ch + " Input Clip", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0, false);
                AddSV(nm, (ushort)(b + 6), "Ch " + ch + " Input Peak", eSvValueTypes.SvtFloat, -60f, 0f, -60f, false);
                AddSV(nm, (ushort)(b + 7), "Ch " + ch + " Input RMS", eSvValueTypes.SvtFloat, -60f, 0f, -60f, false);
            }
            AddSV(nm, OutputSVBase + 1, "Output Level", eSvValueTypes.SvtFloat, -100f, 12f, 0f, true);
            AddSV(nm, OutputSVBase + 2, "Output Mute", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0, true);
            AddSV(nm, OutputSVBase + 3, "Output Polarity", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0, true);
            AddSV(nm, OutputSVBase + 4, "Output Clip", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0, false);
            AddSV(nm, OutputSVBase + 5, "Output RMS", eSvValueTypes.SvtFloat, -60f, 0f, -60f, false);
            AddSV(nm, OutputSVBase + 6, "Output Peak", eSvValueTypes.SvtFloat, -60f, 0f, -60f, false);
            AddSV(nm, OutputSVBase + 7, "Gain Reduction", eSvValueTypes.SvtFloat, -60f, 0f, 0f, false);
            AddSV(nm, OutputSVBase + 8, "Ready", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)1, false);
            AddSV(nm, OutputSVBase + 9, "Limit", eSvValueTypes.SvtFloat, -80f, 0f, 0f, false);
            AddSV(nm, OutputSVBase + 10, "Thermal", eSvValueTypes.SvtByte, (byte)0, (byte)255, (byte)0, false);
            AddSV(nm, OutputSVBase + 11, "Fault", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0, false);
            AddSV(nm, LastPresetSVID, "Last Preset", eSvValueTypes.SvtByte, (byte)1, (byte)PresetCount, (byte)1, false);
            for (ushort p = 1; p <= PresetCount; p++)
            {
                AddSV(nm, (ushort)(PresetNameBase + p - 1), "Preset " + p + " Name", eSvValueTypes.SvtString, null, null, "Preset " + p, false);
                AddSV(nm, (ushort)(PresetDataBase + p - 1), "Preset " + p + " Data", eSvValueTypes.SvtBlob, null, null, new byte[2], false);
            }
            PresetObj = nm;
            base.InitializeNodeManager(online);
        }

        static void AddSV(NodeManager nm, ushort id, string name, eSvValueTypes type, object min, object max, object value, bool inPreset)
        {
            CrownBaseSV sv = new CrownBaseSV(id, nm);
            sv.ID = id;
            sv.Name = name;
            sv.DataType = type;
            sv.Min = min;
            sv.Max = max;
            sv.DefaultValue = value;
            sv.AccessRights = 3;
            sv.IncludeInPreset = inPreset;
            sv.Value = value;
            nm.StateVariables.Add(sv);
        }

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
    }
}
