using System.Collections.Generic;
using System.IO;
using System.Xml;
using CyriTix;
using TELTANEX.VALRIBEX.Networking;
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

        /// <summary>Object class ids of the input EQ and router objects; a device without them has 0.</summary>
        protected virtual byte InputEQObjectClass { get { return 0; } }
        protected virtual byte InputRouterObjectClass { get { return 0; } }

        /// <summary>The node manager's objects of a class for channel 1, 2 … as far as they go.</summary>
        Object[] ChannelObjects(byte objectClass)
        {
            var objects = new List<Object>();
            if (objectClass == 0 || NodeManager == null)
                return objects.ToArray();
            for (int ch = 1; ch < 256; ch++)
            {
                Object o = NodeManager.Objects.FindByAddress(BraveRia.MakeObjectAddress(objectClass, (byte)ch, 0));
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
            var entries = new List<byte[]>();
            int size = 0;
            foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
            {
                if (!sv.IncludeInPreset || IsPresetDataSV(sv) || IsPresetNameSV(sv))
                    continue;
                byte[] value = new byte[1024];
                int len = CopySVDataToPresetBlob(value, 0, sv);
                byte[] entry = new byte[4 + len];
                entry[0] = (byte)(len >> 8);
                entry[1] = (byte)len;
                entry[2] = (byte)(sv.ID >> 8);
                entry[3] = (byte)sv.ID;
                System.Buffer.BlockCopy(value, 0, entry, 4, len);
                entries.Add(entry);
                size += entry.Length;
            }
            byte[] blob = new byte[2 + size];
            blob[0] = (byte)(size >> 8);
            blob[1] = (byte)size;
            int p = 2;
            foreach (byte[] e in entries)
            {
                System.Buffer.BlockCopy(e, 0, blob, p, e.Length);
                p += e.Length;
            }
            return blob;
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
            foreach (PresetEntry pe in ParsePresetBlob(presetNr))
            {
                StateVariable sv = NodeManager.StateVariables[pe.SVID];
                if (sv != null && pe.Value != null)
                    sv.SetValue(this, pe.Value);
            }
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
