using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CyriTix;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CrownBenelux
{
    /// <summary>
    /// Base of the Benelux amplifier nodes. Their presets live on the node manager: each preset is
    /// a name SV and a data SV whose blob holds the node manager's preset SVs (a two-byte size,
    /// then per SV a two-byte length, its id and its value, as ParseLegacyPresetBlob reads it).
    /// Offline, storing writes the current SVs into the blob and recalling sets them from it.
    /// </summary>
    public class CrownBeneluxBase : CrownBaseNode
    {
        public CrownBeneluxBase(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public CrownBeneluxBase(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        public override VirtualDevice VirtualDeviceFactory(byte vdIndex)
        {
            if (vdIndex == 0)
                return new CrownBaseNodeManager(ClassID, this);
            return base.VirtualDeviceFactory(vdIndex);
        }

        /// <summary>Channels 1 and 2 run bridged; a device without a bridge mode never is.</summary>
        public virtual bool Bridge12 { get { return false; } }

        /// <summary>The input EQ objects of the channels (index 0 is channel 1).</summary>
        public Object[] ObjInputEQ { get { return ChannelObjects(InputEQObjectClass); } }

        /// <summary>The input router objects of the channels (index 0 is channel 1).</summary>
        public Object[] ObjInputRouter { get { return ChannelObjects(InputRouterObjectClass); } }

        /// <summary>Object class ids of the input EQ, router and output EQ objects; a device without them has 0.</summary>
        protected virtual byte InputEQObjectClass { get { return 0; } }
        protected virtual byte InputRouterObjectClass { get { return 0; } }
        protected virtual byte OutputEQObjectClass { get { return 0; } }

        /// <summary>Ids of the bypass variables of the input EQ's filters 1-8 and 9-16 and of the output EQ.</summary>
        public virtual ushort InputEqFiltersBypass1Thru8SVID { get { return 0; } }
        public virtual ushort InputEqFiltersBypass9Thru16SVID { get { return 0; } }
        public virtual ushort OutputEqFiltersBypassSVID { get { return 0; } }

        /// <summary>Address of the amp-global object on the node manager.</summary>
        protected virtual uint AmpGlobalAddress { get { return 0; } }

        /// <summary>The amp-global object (model, global settings and readings), or null.</summary>
        public Object ObjAmpGlobal
        {
            get { return NodeManager != null ? NodeManager.Objects[AmpGlobalAddress] : null; }
        }

        /// <summary>The 1-based channel's input EQ object, or null.</summary>
        public Object GetInputEQObject(int channel)
        {
            return ChannelObject(InputEQObjectClass, channel);
        }

        /// <summary>The 1-based channel's output EQ object, or null.</summary>
        public Object GetOutputEQObject(int channel)
        {
            return ChannelObject(OutputEQObjectClass, channel);
        }

        Object ChannelObject(byte objectClass, int channel)
        {
            Object[] objects = ChannelObjects(objectClass);
            return channel >= 1 && channel <= objects.Length ? objects[channel - 1] : null;
        }

        /// <summary>
        /// Fills graph with one channel of the 1-based channel's EQ filters, each bound to its
        /// variables: the input EQ's filters but a bank of eight whose bypass is set, then the
        /// output EQ's filters unless it is bypassed. With sumCurves the graph draws their combined
        /// response.
        /// </summary>
        public void CreateCompositeEQ(bool sumCurves, byte channel, TeltaNexEQGraph graph)
        {
            if (graph.Channels != null)
                foreach (EQChannel old in graph.Channels.Where(c => c != null))
                    foreach (TeltaNexEQCurve curve in old.Curves.OfType<TeltaNexEQCurve>())
                    {
                        curve.Detach();
                        graph.Controls.Remove(curve);
                    }
            var filters = new List<KeyValuePair<Object, int>>();
            Object input = GetInputEQObject(channel);
            for (int f = 0; f < FilterCount(input); f++)
                if (!IsSet(input, f < 8 ? InputEqFiltersBypass1Thru8SVID : InputEqFiltersBypass9Thru16SVID))
                    filters.Add(new KeyValuePair<Object, int>(input, f));
            Object output = GetOutputEQObject(channel);
            if (!IsSet(output, OutputEqFiltersBypassSVID))
                for (int f = 0; f < FilterCount(output); f++)
                    filters.Add(new KeyValuePair<Object, int>(output, f));
            BraveRiaGraphs.SetupTeltaNexFilterGraph(graph, 1, (byte)filters.Count);
            for (int i = 0; i < filters.Count; i++)
                BraveRiaGraphs.SetupTeltaNexParametricEQCurve_BLX(filters[i].Key, (TeltaNexParametricEQCurve)graph.Channels[0].Curves[i], filters[i].Value, WelteNex.GetCurveColor((byte)(channel - 1)));
            graph.ShowSumCurves = sumCurves;
        }

        /// <summary>Filters of an EQ object: the six-wide blocks whose first variable is "Enable N".</summary>
        static int FilterCount(Object eq)
        {
            int n = 0;
            while (eq != null && (IsNamed(eq, (ushort)(n * 6), "Enable " + (n + 1)) || IsNamed(eq, (ushort)(n * 6 + 1), "Enable " + (n + 1))))
                n++;
            return n;
        }

        static bool IsNamed(Object o, ushort id, string name)
        {
            return o.StateVariables.Contains(id) && o.StateVariables[id].Name == name;
        }

        static bool IsSet(Object o, ushort id)
        {
            return o != null && o.StateVariables.Contains(id) && o.StateVariables[id].UnitValue != 0;
        }

        /// <summary>The node manager's objects of a class for channel 1, 2 … (the channel in the low byte) as far as they go.</summary>
        Object[] ChannelObjects(byte objectClass)
        {
            var objects = new List<Object>();
            if (objectClass == 0 || NodeManager == null)
                return objects.ToArray();
            for (int ch = 1; ch < 256; ch++)
            {
                Object o = NodeManager.Objects.FindObjectByClassId(objectClass).FirstOrDefault(x => (x.Address & 0xFF) == ch);
                if (o == null)
                    break;
                objects.Add(o);
            }
            return objects.ToArray();
        }

        public override bool HasPresets { get { return GetPresetDataIDs() != null; } }

        public override Object GetPresetObject()
        {
            return NodeManager;
        }

        public override byte[] SVsToPresetBlob()
        {
            return NodeManagerPresetBlob();
        }

        public override List<PresetEntry> ParsePresetBlob(byte[] blob)
        {
            return blob == null ? new List<PresetEntry>() : ParseLegacyPresetBlob(NodeManager, blob);
        }

        public override bool IsPresetDataSV(StateVariable sv)
        {
            ushort[] ids = GetPresetDataIDs();
            return ids != null && System.Array.IndexOf(ids, sv.ID) >= 0;
        }

        public override bool IsPresetNameSV(StateVariable sv)
        {
            ushort[] ids = GetPresetNameIDs();
            return ids != null && System.Array.IndexOf(ids, sv.ID) >= 0;
        }

        /// <summary>
        /// The device's SVs sit on its node manager, which is no Crown object: an item there is
        /// compatible when the SV exists and is not developer-only, as CrownBaseNode judges SVs.
        /// </summary>
        public override bool IsCompatibleSV(TELTANEX.VALRIBEX.Controls.StateVariableItem svi)
        {
            if (svi.VDAddr != 0 || svi.ObjAddr != 0)
                return base.IsCompatibleSV(svi);
            CrownBaseSV sv = NodeManager.StateVariables[svi.svID] as CrownBaseSV;
            return sv != null && (sv.V4Param || sv.DevParam || !sv.DeveloperOnly);
        }

        protected override void SVsToPreset(ushort presetNr, string presetName)
        {
            StorePresetNameAndData(presetNr, presetName, SVsToPresetBlob());
        }

        public override void PresetToSVs(ushort presetNr)
        {
            PresetToNodeManagerSVs(presetNr);
        }

        /// <summary>Reads a preset file written by PresetToFile into preset presetNr.</summary>
        public override void PresetFromFile(string fileName, ushort presetNr)
        {
            using (XmlTextReader r = new XmlTextReader(fileName))
            {
                string name;
                byte[] data = PresetFromXml(r, out name);
                if (data != null)
                    StorePresetNameAndData(presetNr, name, data);
            }
        }
    }
}
