/*
 * Stores one virtual device as a preset: a buffer whose first 32 bytes hold sixteen 2-byte
 * offsets, each pointing at a file made of a 2-byte length counting the bytes after it, a type
 * byte and a payload, with the first zero offset ending the table. SerializeVirtualDevice appends
 * the files in a fixed order, and CreateVirtualDevice hands them to the matching Parse methods in
 * table order. Later files are read by walking the objects that the object config file created, so
 * writer and reader must visit objects and state variables in the same order. Subscription edits
 * rebuild a device and serialize it again.
 */
using System;
using System.Collections;
using System.Xml;
using VALVAVEL.telvero.Common;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces;
using Utilities;

namespace VALVAVEL.telvero.UberRack
{
    /// <summary>
    /// Presets sort by Index through CompareTo, and the name is cached from the VD attributes file
    /// whenever the data is loaded from bytes.
    /// </summary>
    public class Preset : IComparable
    {
        public const int FILE_VERSION = 1;

        /// <summary>
        /// Each value is the single type byte that follows a file's length field, and it selects
        /// the parser in CreateVirtualDevice.
        /// </summary>
        public enum VDFileTypes : byte
        {
            ObjectConfig = 0,
            SVCurrentValues = 1,
            SVAttributes = 2,
            ObjectAttributes = 3,
            VDAttributes = 4,
            SVSubscriptions = 5,
            DSPManagerVDInfo = 6,
            UtilManagerVDInfo = 7,
            NodeManagerAttributes = 8,
            VenueTable = 9,
            IORouting = 10
        }

        #region Data masks

        // Masks for flags passed to ParseVDAttributes
        const byte VD_ATTR_NAME_MASK = 0x01;
        const byte VD_ATTR_CONFIG_STATE_MASK = 0x02;

        // Masks for flags passed to ParseObjectAttributes
        const byte OBJ_ATTR_NAME_MASK = 0x01;

        // Masks for flags passed to ParseSVAttributes
        const byte SV_ATTR_NAME_MASK = 0x01;
        /// <summary>
        /// When one of these bits is set, its field follows the flag byte, in the order name, max,
        /// min, access rights, flags. ParseSVAttributes reads the fields in that order, and
        /// WriteSVAttributes writes them in that order using the literal values 0x01 to 0x10.
        /// </summary>
        const byte SV_ATTR_MAX_MASK = 0x02;
        const byte SV_ATTR_MIN_MASK = 0x04;
        const byte SV_ATTR_ACCESS_RIGHTS_MASK = 0x08;
        const byte SV_ATTR_FLAGS_MASK = 0x10;

        #endregion

        /// <summary>
        /// Sort key only; neither SerializeVirtualDevice nor ToXml writes it into the data.
        /// </summary>
        int _Index;
        string _Name = "";
        /// <summary>
        /// Holds the 32-byte offset table followed by the files. It starts empty, so a preset made
        /// with the default constructor has no table, and GetNameFromData or CreateVirtualDevice
        /// throws on it until FromXml fills it.
        /// </summary>
        BufferedPacket _Data = new BufferedPacket(1024);

        public Preset() { }

        /// <summary>
        /// Creates a new preset with the data received in data
        /// </summary>
        /// <param name="data">Byte array containing the preset data (from disk or network)</param>
        public Preset(byte[] data)
        {
            // Copies the bytes into the buffer and reads the name at once, so data shorter than 32
            // bytes, or with a table entry pointing outside the data, throws ArgumentException
            // here.
            _Data.AddToBack(data.Length);
            _Data.WriteByteArray(0, data);
            _Name = this.GetNameFromData();
        }

		/// <summary>
		/// Stores the device's current values rather than its store-light values.
		/// </summary>
		public Preset(UberRackVirtualDevice vd)
			: this(vd, false)
			{}

        /// <summary>
        /// The name comes from the device object, not the serialized data, so it stays the device
        /// name even when WriteVDAttributes writes an empty attributes file for a default name.
        /// </summary>
        public Preset( UberRackVirtualDevice vd, bool storeLightMode )
        {
            _Name = vd.Name;
            _Data = SerializeVirtualDevice(vd, storeLightMode);
        }

        /// <summary>
        /// Keeps a reference to the given packet as its data, so later changes to that packet
        /// change this preset. The name is parsed immediately, with the same checks as the
        /// byte-array constructor.
        /// </summary>
        public Preset(BufferedPacket packet)
        {
            _Data = packet;
            _Name = this.GetNameFromData();
        }
        
        /// <summary>
        /// Creates a new preset from a command packet.  The packet must contain only one preset.
        /// </summary>
        /// <param name="packet">Command packet containing single preset</param>
        /// <returns>The new preset</returns>
        public static Preset CreatePresetFromNetwork(BufferedPacket packet)
        {
            // Packet input is a run of files, each prefixed by its 2-byte length, which is the
            // layout CreatePacketForNetwork produces. The packet is consumed as it is read, so it
            // is empty on success. Example: one 5-byte file whose length field is 3 gives table
            // slot 0 the value 32 and is appended unchanged after the table.
            Preset preset = new Preset();
            int i;
            // Zeroed table: unused slots stay zero, and a zero slot ends the table for
            // GetNameFromData, FindFile, CreateVirtualDevice and WriteTo.
            preset._Data.AddToBack(32);
            for (i = 0; i < 32; i++)
                preset._Data.WriteByte(i, 0);

            i = 0;
            while (packet.Size > 0)
            {
                ushort fileLen;

                // Sixteen 2-byte slots fill the 32-byte table, so a seventeenth file has nowhere
                // to go.
                if (i >= 16)
                    throw new ArgumentException("Packet contains more files than the preset file table can hold.", "packet");
                if (packet.Size < 2)
                    throw new ArgumentException("Packet ends inside a file length field.", "packet");

                // Set the file offset in the file table.
                preset._Data.WriteUshort(i * 2, (ushort)preset._Data.Size, true);
                // The slot was set to the current end of the data before anything was appended, so
                // it points at where this file's length field is about to go.
                i++;

                // Grab the file length
                fileLen = packet.ReadUshort(0, true);
                packet.RemoveFromFront(2);
                if (fileLen > packet.Size)
                    throw new ArgumentException("File length exceeds the data remaining in the packet.", "packet");
                if (fileLen > 0)
                {
                    byte[] fileData;

                    // Add the file length to the preset data.
                    preset._Data.AddToBack(2);
                    // Negative offsets address the bytes counted back from the end, here the two
                    // bytes the preceding AddToBack just reserved.
                    preset._Data.WriteUshort(-2, fileLen, true);

                    // Copy the rest of the file from the command packet to the preset
                    // data.
                    fileData = packet.ReadByteArray(0, (int)fileLen);
                    packet.RemoveFromFront((int)fileLen);
                    preset._Data.AddToBack((int)fileLen);
                    preset._Data.WriteByteArray(-fileLen, fileData);
                }
            }

            // The name is taken from the rebuilt table, so it is empty when no VD attributes file
            // with a payload arrived.
            preset._Name = preset.GetNameFromData();
            return preset;
        }

        /// <summary>
        /// Create a new preset from a tlv table
        /// </summary>
        /// <param name="packet">TLV table with a single preset</param>
        /// <returns>The new preset</returns>
        public static Preset CreatePresetFromTable(BufferedPacket packet)
        {
            // The packet becomes the preset's data as it is and must already start with the
            // 32-byte offset table.
            return new Preset(packet);
        }
        
        /// <summary>
        /// Create a command packet containing everything we would need to make a completely
        /// accurate clone of this preset.
        /// </summary>
        /// <param name="vdIndex">Index in the command of the virtual device in the preset</param>
        public BufferedPacket CreatePacketForNetwork(int vdIndex)
        {
            // Drops the 32-byte offset table and returns the files back to back, each still
            // carrying its own length prefix, which is the layout CreatePresetFromNetwork rebuilds
            // a table from.
            BufferedPacket packet = new BufferedPacket(_Data.Size + 100, 50);
            packet.AddToBack(_Data.Size - 32);
            packet.WriteByteArray(0, _Data.ReadByteArray(32, _Data.Size - 32));
            return packet;
        }

        /// <summary>
        /// Gets the name of the preset
        /// </summary>
        public string Name { get { return _Name; } }

        /// <summary>
        /// Gets the raw data that makes up this preset
        /// </summary>
        public byte[] Data { get { return _Data.ReadByteArray(0, _Data.Size); } }

        /// <summary>
        /// Gets the data size of this preset.
        /// </summary>
        public int Size { get { return _Data.Size; } }

        /// <summary>
        /// Gets or sets the machine readable index of the preset.
        /// </summary>
        public int Index { get { return _Index; } set { _Index = value; } }

        #region Preset operation methods.
        
        /// <summary>
        /// Get the name stored in this preset.
        /// </summary>
        /// <returns>The name of the virtual device in this preset</returns>
        private string GetNameFromData()
        {
            // Gets the name by parsing the first VD attributes file with a non-empty payload into
            // a throwaway device and reading back its Name. Returns an empty string when the table
            // has no such file, and throws when the data is shorter than the table or an entry
            // fails FileFits.
            ushort[] offsetTable;
            int i;

            if (_Data.Size < 32)
                throw new ArgumentException("Preset is not large enough to contain a file structure.", "this");

            offsetTable = new ushort[16];
            // All sixteen slots are read up front; the loop below stops at the first zero.
            for (i = 0; i < offsetTable.Length; i++)
                offsetTable[i] = _Data.ReadUshort(i * 2, true);
            for (i = 0; i < offsetTable.Length && offsetTable[i] != 0; i++)
            {
                if (!FileFits(offsetTable[i]))
                    throw new ArgumentException("Preset file table refers to data outside the preset.", "this");
                // The stored length counts the type byte, so one less is the payload size. For a
                // name file of stored length 12, the parser gets 11 bytes starting just past the
                // type byte.
                ushort fileSize = (ushort)(_Data.ReadUshort(offsetTable[i], true) - 1);
                if ( _Data.ReadByte( offsetTable[i] + 2 ) == (byte) VDFileTypes.VDAttributes && fileSize > 0 )
                {
                    // The device exists only to receive the parsed name and is disposed before
                    // returning.
                    IVenueElementKey key = VenueElementKeyFactory.Instance.MakeNewKey(VenueElementKeyType.UberRackSRC);
                    UberRackVirtualDevice vd = new UberRackVirtualDevice(0, 0, (Node)null, key);
                    ParseVDAttributes(_Data, offsetTable[i] + 3, fileSize, vd);
                    string strRet = vd.Name;
                    vd.Dispose();
                    return strRet;

                }
            }

            return "";
        }

        /// <summary>
        /// True when the offset lies past the table, its 3-byte header lies inside the data, and
        /// the stored length plus the 2-byte length field still ends inside the data. Example:
        /// offset 32 with stored length 5 needs a Size of at least 39.
        /// </summary>
        private bool FileFits(int offset)
        {
            return offset >= 32 && offset + 3 <= _Data.Size
                && offset + 2 + _Data.ReadUshort(offset, true) <= _Data.Size;
        }

        /// <summary>
        /// Returns the offset of the first file of the given type, or 0 when there is none.
        /// Scanning stops at the first zero slot or at an entry that fails FileFits, and the Size
        /// check keeps a buffer shorter than the table from being read past its end.
        /// </summary>
        public int FindFile( VDFileTypes type )
        {
            for (int i = 0; i < 16 && i * 2 + 2 <= _Data.Size; i++)
            {
                ushort offset = _Data.ReadUshort(i * 2, true);
                if (offset == 0 || !FileFits(offset))
                    break;

                if (_Data.ReadByte(offset + 2) == (byte)type)
                    return offset;
            }
            return 0;
        }

        /// <summary>
        /// Gives the stored length (type byte plus payload) of the file at fileOffset. Offsets
        /// below 32, including the 0 that FindFile returns for a missing file, give 0.
        /// </summary>
        public int FindFileLength(int fileOffset)
        {
            if (fileOffset >= 32)
                return _Data.ReadUshort(fileOffset, true);
            return 0;
        }

        /// <summary>
        /// Returns the whole file including its 2-byte length and type byte, that is the stored
        /// length plus 2 bytes, or an empty array when the type is absent.
        /// </summary>
        public byte[] GetFileData( VDFileTypes type )
        {
            int offset = this.FindFile(type);
            if (offset > 0)
            {
                int size = _Data.ReadUshort(offset, true);
                return _Data.ReadByteArray(offset, size + 2);
            }
            return new byte[0];
        }

        /// <summary>
        /// Create a new virtual device from this preset's data.
        /// </summary>
        /// <param name="vdIndex">The Virtual Device index of the virtual device</param>
        /// <param name="node">Node that the virtual device will be deployed to</param>
        /// <returns>A new Virtual Device corresponding to this preset</returns>
        public UberRackVirtualDevice CreateVirtualDevice(byte vdIndex, Node node)
        {
            // Builds a device with the given index on node and fills it from the files in table
            // order. Files whose stored length is 2 or less are skipped, so the 3-byte files the
            // writers leave for a default name, unchanged attributes or no subscriptions leave the
            // device at its defaults.
            ushort[] offsetTable;
            int i;

            if (_Data.Size < 32)
                throw new ArgumentException("Preset is not large enough to contain a file structure.", "this");

            // Created with no venue key, unlike the throwaway device in GetNameFromData.
            UberRackVirtualDevice vd = new UberRackVirtualDevice(0, vdIndex, node, (IVenueElementKey)null);

            offsetTable = new ushort[16];
            for (i = 0; i < offsetTable.Length; i++)
                offsetTable[i] = _Data.ReadUshort(i * 2, true);
            // The SV values, SV attributes and object attributes parsers index into vd.Objects, so
            // the object config file must come earlier in the table, as SerializeVirtualDevice
            // arranges.
            for (i = 0; i < offsetTable.Length && offsetTable[i] != 0; i++)
            {
                if (!FileFits(offsetTable[i]))
                    throw new ArgumentException("Preset file table refers to data outside the preset.", "this");
                ushort fileSize = (ushort)(_Data.ReadUshort(offsetTable[i], true) - 1);
                if (fileSize > 1)
                {
                    // Each parser receives the payload start, just past the 3-byte header, and the
                    // payload size. NodeManagerAttributes, VenueTable, IORouting and unknown types
                    // have no case and are passed over.
                    switch ((VDFileTypes)_Data.ReadByte(offsetTable[i] + 2))
                    {
                        case VDFileTypes.ObjectConfig:
                            ParseObjectConfig(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                        case VDFileTypes.SVCurrentValues:
                            ParseSVCurrentValues(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                        case VDFileTypes.SVAttributes:
                            ParseSVAttributes(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                        case VDFileTypes.ObjectAttributes:
                            ParseObjectAttributes(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                        case VDFileTypes.VDAttributes:
                            ParseVDAttributes(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                        case VDFileTypes.SVSubscriptions:
                            ParseSVSubscriptions(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                        case VDFileTypes.DSPManagerVDInfo:
                            ParseDSPManagerVDInfo(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                        case VDFileTypes.UtilManagerVDInfo:
                            ParseUtilManagerVDInfo(_Data, offsetTable[i] + 3, fileSize, vd);
                            break;
                    }
                }
            }

            return vd;
        }

        #region Parse methods

        /// <summary>
        /// Payload is a 1-byte object count followed by 8-byte records: a 4-byte address, a 2-byte
        /// class id, and the in and out bytes. The objects are collected first and then appended to
        /// vd.Objects in file order, which is the order every later parser walks.
        /// </summary>
        public static void ParseObjectConfig(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            ArrayList objs = new ArrayList();
            byte objCount = packet.ReadByte(index++);
            // The bound is checked against the end of the whole buffer. Example: with the count
            // byte at 40, index becomes 41, and 3 objects need a Size of at least 65.
            if (index + objCount * 8 > packet.Size)
                throw new ArgumentException("Object count exceeds the data in the packet.", "packet");
            for (int i = 0; i < objCount; i++)
            {
                // The writer puts the device index in the top byte; masking keeps the 24-bit
                // object address, from which the column and row are derived.
                uint address = packet.ReadUint(index, true) & 0x00FFFFFF;
                ushort classId = packet.ReadUshort(index + 4, true);
                byte inObj = packet.ReadByte(index + 6);
                byte outObj = packet.ReadByte(index + 7);
                index += 8;

                UberRackObject obj = UberRackObject.GetInstance(classId, UberRackObject.GetColumn(address), UberRackObject.GetRow(address), vd);
                obj.InObject = inObj;
                obj.OutObject = outObj;
                objs.Add(obj);
            }
            for (int i = 0; i < objs.Count; i++)
                vd.Objects.Add((UberRackObject)objs[i]);
        }
        
        /// <summary>
        /// The leading 2-byte count is read and discarded. Values follow with no per-value header,
        /// one per state variable of each object in collection order, each sized by that SV's data
        /// type, so the device must already hold the same objects and SVs that were written.
        /// </summary>
        public static void ParseSVCurrentValues(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            packet.ReadUshort(index, true);
            index += 2;
            for (int i = 0; i < vd.Objects.Collection.Count; i++)
            {
                UberRackObject obj = (UberRackObject)vd.Objects.Collection[i];
                obj.SuspendSVValidation();
                for (ushort j = 0; j < obj.StateVariables.Count; j++)
                {
                    UberRackSV sv = (UberRackSV)obj.StateVariables[j];
                    int size = 0;
                    // Read-only values are still decoded so that index advances past them, but
                    // they are not assigned; WriteSVCurrentValues stores their default value in
                    // that slot.
                    if ((sv.Flags & Foundation.SVFLAGS.ReadOnly) == 0)
                        sv.Value = ParseSVValue(packet, index, sv.DataType, out size);
                    else
                        ParseSVValue(packet, index, sv.DataType, out size);
                    index += size;
                }
                obj.RestoreSVValidation();
            }
        }
        
        /// <summary>
        /// Decodes one value of the given type at index and reports its width in size. Unknown
        /// types return null with size 0, matching WriteSVValue, which writes nothing for them.
        /// Example: a Signed8 byte of 0xFF comes back as -1.
        /// </summary>
        private static object ParseSVValue(BufferedPacket packet, int index, Foundation.eSvValueTypes type, out int size)
        {
            switch (type)
            {
                case Foundation.eSvValueTypes.Signed8:
                    size = 1;
                    return (sbyte)packet.ReadByte(index);
                case Foundation.eSvValueTypes.Unsigned8:
                    size = 1;
                    return packet.ReadByte(index);
                case Foundation.eSvValueTypes.Signed16:
                    size = 2;
                    return packet.ReadShort(index, true);
                case Foundation.eSvValueTypes.Unsigned16:
                case Foundation.eSvValueTypes.StateSave16:
                case Foundation.eSvValueTypes.StateSaveRecall16:
                    size = 2;
                    return packet.ReadUshort(index, true);
                case Foundation.eSvValueTypes.Signed32:
                    size = 4;
                    return packet.ReadInt(index, true);
                case Foundation.eSvValueTypes.Unsigned32:
                    size = 4;
                    return packet.ReadUint(index, true);
                case Foundation.eSvValueTypes.Float32:
                    size = 4;
                    return packet.ReadFloat(index, true);
                case Foundation.eSvValueTypes.Float64:
                    size = 8;
                    return packet.ReadDouble(index, true);
                default:
                    size = 0;
                    return null;
            }
        }

        /// <summary>
        /// The leading 2-byte count is read and discarded, then each SV of each object has a flag
        /// byte followed only by the fields its bits select. A name field carries a 2-byte byte
        /// length that includes the writer's 2-byte terminator, so size / 2 UTF-16 units are read:
        /// 8 bytes and 4 units for a 3-character name.
        /// </summary>
        public static void ParseSVAttributes(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            packet.ReadUshort(index, true);
            index += 2;
            for (int i = 0; i < vd.Objects.Count; i++)
            {
                UberRackObject obj = (UberRackObject)vd.Objects.Collection[i];
                for (ushort j = 0; j < obj.StateVariables.Count; j++)
                {
                    UberRackSV sv = (UberRackSV)obj.StateVariables[j];
                    byte bitset = packet.ReadByte(index++);
                    if ((bitset & SV_ATTR_NAME_MASK) != 0)
                    {
                        int size = packet.ReadUshort(index);
                        sv.Name = packet.ReadUTF16(index + 2, size / 2);
                        index += size + 2;
                    }
                    if ((bitset & SV_ATTR_MAX_MASK) != 0)
                    {
                        int size = 0;
                        sv.Max = ParseSVValue(packet, index, sv.DataType, out size);
                        index += size;
                    }
                    if ((bitset & SV_ATTR_MIN_MASK) != 0)
                    {
                        int size = 0;
                        sv.Min = ParseSVValue(packet, index, sv.DataType, out size);
                        index += size;
                    }
                    if ((bitset & SV_ATTR_ACCESS_RIGHTS_MASK) != 0)
                    {
                        sv.AccessRights = packet.ReadByte(index++);
                    }
                    if ((bitset & SV_ATTR_FLAGS_MASK) != 0)
                    {
                        sv.SetFlags((Foundation.SVFLAGS)packet.ReadByte(index++));
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// Reads no more flag bytes than both the stored count and the device's object count allow.
        /// Only the name bit is defined, and a flag byte of 0 takes up a single byte.
        /// </summary>
        public static void ParseObjectAttributes(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            ushort objectCount = packet.ReadUshort(index, true);
            index += 2;
            for (int i = 0; i < vd.Objects.Count && i < objectCount; i++)
            {
                byte bitset = packet.ReadByte(index++);
                if ((bitset & OBJ_ATTR_NAME_MASK) != 0)
                {
                    int size = packet.ReadUshort(index);
                    ((UberRackObject)vd.Objects.Collection[i]).Name = packet.ReadUTF16(index + 2, size / 2);
                    index += size + 2;
                }
            }
        }
        
        /// <summary>
        /// Reads the flag byte, then the name if bit 0x01 is set. A config-state block under bit
        /// 0x02 is read only to step past it; its contents are not applied to the device.
        /// </summary>
        public static void ParseVDAttributes(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            byte bitset = packet.ReadByte(index++);
            if ((bitset & VD_ATTR_NAME_MASK) != 0)
            {
                int size = packet.ReadUshort(index);
                vd.Name = packet.ReadUTF16(index + 2, size / 2);
                index += size + 2;
            }
            if ((bitset & VD_ATTR_CONFIG_STATE_MASK) != 0)
            {
                int size = packet.ReadUshort(index);
                packet.ReadByteArray(index + 2, size);
                index += size + 2;
            }
        }

        /// <summary>
        /// Payload is a 2-byte count followed by 16 bytes per subscription: subscribee node, object
        /// and SV id, then subscriber node, object and SV id, taking 2, 4 and 2 bytes each. The
        /// result replaces any subscriptions the device had.
        /// </summary>
        public static void ParseSVSubscriptions(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            SubscriptionCollection subscriptions = new SubscriptionCollection();
            ushort numSubscriptions = packet.ReadUshort(index, true);
            index += 2;
            for (int i = 0; i < numSubscriptions; i++)
            {
                Subscription sub = new Subscription();
                sub.SubscribeeNode = packet.ReadUshort(index, true);
                sub.SubscribeeObject = packet.ReadUint(index + 2, true);
                sub.SubscribeeSVID = packet.ReadUshort(index + 6, true);
                index += 8;
                sub.SubscriberNode = packet.ReadUshort(index, true);
                sub.SubscriberObject = packet.ReadUint(index + 2, true);
                sub.SubscriberSVID = packet.ReadUshort(index + 6, true);
                index += 8;
                subscriptions.Add(sub);
            }
            vd.Subscriptions = subscriptions;
        }

        /// <summary>
        /// Only the first 2 payload bytes, the class id, are read; the two trailing bytes that
        /// WriteDSPManagerVDInfo adds are ignored.
        /// </summary>
        public static void ParseDSPManagerVDInfo(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            vd.ClassID = packet.ReadUshort(index, true);
        }

        public static void ParseUtilManagerVDInfo(BufferedPacket packet, int index, int length, UberRackVirtualDevice vd)
        {
            vd.ClassID = packet.ReadUshort(index, true);
        }

        #endregion

        /// <summary>
        /// Builds a zeroed 32-byte table, then appends each file, first writing p.Size, the start
        /// of the file about to be written, into the slot at offset. The order is manager info, VD
        /// attributes, object config, SV values, subscriptions (only when vd.Index is 2), SV
        /// attributes and object attributes, so 6 or 7 slots are used and the rest stay zero to end
        /// the table. The offsets are cast to ushort, so they hold only while the buffer stays
        /// under 65536 bytes.
        /// </summary>
        public static BufferedPacket SerializeVirtualDevice(UberRackVirtualDevice vd, bool storeLightMode)
        {
            BufferedPacket p = new BufferedPacket(1024);
            int i, offset;
            
            // Add the offset table
            p.AddToBack(32);
            for (i = 0; i < p.Size; i++)
                p.WriteByte(i, 0);

            // Add the manager info file
            offset = 0;
            p.WriteUshort(offset, (ushort)p.Size, true);
            // Index 1 gets the 7-byte DSP manager info file; any other index gets the 5-byte util
            // manager form.
            if (vd.Index == 1)
                WriteDSPManagerVDInfo(vd, p);
            else
                WriteUtilManagerVDInfo(vd, p);
            offset += 2;

            // Add the VD attributes file
            p.WriteUshort(offset, (ushort)p.Size, true);
            WriteVDAttributes(vd, p);
            offset += 2;

            // Add the object config file
            p.WriteUshort(offset, (ushort)p.Size, true);
            WriteObjectConfig(vd, p);
            offset += 2;

            // Add the current values file
            p.WriteUshort(offset, (ushort)p.Size, true);
            WriteSVCurrentValues(vd, p, storeLightMode);
            offset += 2;

            // SetSubscriptions, ClearSubscriptions and RemoveSubscriptions rebuild their device
            // with index 2 so that this file is written.
            if (vd.Index == 2)
            {
                // Add the subscriptions file
                p.WriteUshort(offset, (ushort)p.Size, true);
                WriteSVSubscriptions(vd, p);
                offset += 2;
            }

            // Add the SV attributes file
            p.WriteUshort(offset, (ushort)p.Size, true);
            WriteSVAttributes(vd, p);
            offset += 2;

            // Add the object attributes file
            p.WriteUshort(offset, (ushort)p.Size, true);
            WriteObjectAttributes(vd, p);
            offset += 2;

            return p;
        }
        
        /// <summary>
        /// Appends 7 bytes: stored length 5 (type byte, 2-byte class id and two more bytes), the
        /// type byte, the class id, and the fixed bytes 4 and 8.
        /// </summary>
        public static void WriteDSPManagerVDInfo(UberRackVirtualDevice vd, BufferedPacket packet)
        {
            packet.AddToBack(7);          // Length + Type + Length VD Type + VD Type
            packet.WriteUshort(-7, 5, true);
            packet.WriteByte(-5, (byte)VDFileTypes.DSPManagerVDInfo);
            packet.WriteUshort(-4, vd.ClassID, true);
            packet.WriteByte(-2, 4);
            packet.WriteByte(-1, 8);
        }
        
        /// <summary>
        /// Appends 5 bytes with stored length 3. The type byte is the DSPManagerVDInfo value, so on
        /// load the class id is read back through ParseDSPManagerVDInfo.
        /// </summary>
        public static void WriteUtilManagerVDInfo(UberRackVirtualDevice vd, BufferedPacket packet)
        {
            packet.AddToBack(5);         // Length + Type + Length VD Type
            packet.WriteUshort(-5, 3, true);
            packet.WriteByte(-3, (byte)VDFileTypes.DSPManagerVDInfo);
            packet.WriteUshort(-2, vd.ClassID, true);
        }

        public static void WriteVDAttributes(UberRackVirtualDevice vd, BufferedPacket packet)
        {
            // A name equal to the default is not stored. The result is a 3-byte file with stored
            // length 1, which CreateVirtualDevice skips, so the rebuilt device keeps its default
            // name and GetNameFromData returns an empty string.
            if (vd.Name == vd.DefaultName)
            {
                packet.AddToBack(3);      // Length + Type
                packet.WriteUshort(-3, 1, true); // Length
                packet.WriteByte(-1, (byte)VDFileTypes.VDAttributes);
                return;
            }

            // Example: a 3-character name gives bytelen 6 and appends 14 bytes. The stored length
            // is 12 (type, flag byte, 2-byte name length, 6 name bytes, 2-byte terminator), and
            // the name length is 8.
            int bytelen = vd.Name.Length * 2;
            packet.AddToBack(bytelen + 8);// Length + Type + Flags + Name
            packet.WriteUshort(-(bytelen + 8), (ushort)(bytelen + 6), true);       // Length
            packet.WriteByte(-(bytelen + 6), (byte)VDFileTypes.VDAttributes);

            packet.WriteByte(-(bytelen + 5), 0x01);         // Set name check
            packet.WriteUshort(-(bytelen + 4), (ushort)(bytelen + 2), false);              // Length of name string
            packet.WriteUTF16(-(bytelen + 2), vd.Name, false);        // Name string
            packet.WriteUshort(-2, 0x0000, false);  // String terminator
        }
        
        public static void WriteObjectConfig(UberRackVirtualDevice vd, BufferedPacket packet)
        {
            // The stored length is 2 + 8 × count, covering the type byte, the count byte and the
            // records. The count is a single byte, so only its low 8 bits are kept.
            int size = 4 + 8 * vd.Objects.Count;
            packet.AddToBack(4);      // Length + Type + Object count
            packet.WriteUshort(-4, (ushort)(size - 2), true); // Length
            packet.WriteByte(-2, 0); // Type
            packet.WriteByte(-1, (byte)vd.Objects.Count);
            for (int i = 0; i < vd.Objects.Count; i++)
            {
                UberRackObject obj = (UberRackObject)vd.Objects.Collection[i];
                packet.AddToBack(8);
                // The device index goes into the top byte above the object address; index 2 and
                // address 0x000103 give 0x02000103. ParseObjectConfig masks it off again.
                packet.WriteUint(-8, (((uint)vd.Index) << 24) + obj.Address, true);
                packet.WriteUshort(-4, obj.ClassID, true);
                packet.WriteByte(-2, obj.InObject);
                packet.WriteByte(-1, obj.OutObject);
            }
        }

        /// <summary>
        /// Reserves a 5-byte header (length, type, 2-byte SV count), appends one value per SV in
        /// object order, then fills in the header once the size is known. Read-only SVs store their
        /// default value; other SVs store their store-light value when storeLightMode is set,
        /// otherwise their current value. Example: two Float32 SVs add 13 bytes and give a stored
        /// length of 11.
        /// </summary>
        public static void WriteSVCurrentValues(UberRackVirtualDevice vd, BufferedPacket packet, bool storeLightMode)
        {
            int startOfNewSection = packet.Size;
            packet.AddToBack(5);      // Length + Type + SVCount
            ushort totalCount = 0;
            for (int i = 0; i < vd.Objects.Count; i++)
            {
                UberRackObject obj = (UberRackObject)vd.Objects.Collection[i];
                for (int j = 0; j < obj.StateVariables.Count; j++)
                {
                    UberRackSV sv = (UberRackSV)obj.StateVariables[(ushort)j];
					if ( ( sv.Flags & Foundation.SVFLAGS.ReadOnly ) != 0 )
						WriteSVValue( packet, sv.DataType, sv.DefaultValue );
					else if ( storeLightMode )
						WriteSVValue( packet, sv.DataType, sv.StoreLightValue );
					else
						WriteSVValue( packet, sv.DataType, sv.Value );

                    totalCount++;
                }
            }
            // The stored length covers everything after the 2-byte length field.
            packet.WriteUshort(startOfNewSection, (ushort)(packet.Size - 2 - startOfNewSection), true); // Length-2
            packet.WriteByte(startOfNewSection + 2, (byte)VDFileTypes.SVCurrentValues);
            packet.WriteUshort(startOfNewSection + 3, totalCount, true);
        }

        /// <summary>
        /// Appends one value of the given type. Convert throws when the value does not fit the type
        /// or cannot be converted, and unlisted types append nothing.
        /// </summary>
        public static void WriteSVValue(BufferedPacket packet, Foundation.eSvValueTypes type, object val)
        {
            switch (type)
            {
                case Foundation.eSvValueTypes.Signed8:
                    packet.AddToBack(1);
                    packet.WriteByte(-1, (byte)Convert.ToSByte(val));
                    break;
                case Foundation.eSvValueTypes.Unsigned8:
                    packet.AddToBack(1);
                    packet.WriteByte(-1, Convert.ToByte(val));
                    break;
                case Foundation.eSvValueTypes.Signed16:
                    packet.AddToBack(2);
                    packet.WriteShort(-2, Convert.ToInt16(val), true);
                    break;
                case Foundation.eSvValueTypes.Unsigned16:
                case Foundation.eSvValueTypes.StateSave16:
                case Foundation.eSvValueTypes.StateSaveRecall16:
                    packet.AddToBack(2);
                    packet.WriteUshort(-2, Convert.ToUInt16(val), true);
                    break;
                case Foundation.eSvValueTypes.Signed32:
                    packet.AddToBack(4);
                    packet.WriteInt(-4, Convert.ToInt32(val), true);
                    break;
                case Foundation.eSvValueTypes.Unsigned32:
                    packet.AddToBack(4);
                    packet.WriteUint(-4, Convert.ToUInt32(val), true);
                    break;
                case Foundation.eSvValueTypes.Float32:
                    packet.AddToBack(4);
                    packet.WriteFloat(-4, Convert.ToSingle(val), true);
                    break;
                case Foundation.eSvValueTypes.Float64:
                    packet.AddToBack(8);
                    packet.WriteDouble(-8, Convert.ToDouble(val), true);
                    break;
            }
        }
        
        public static void WriteSVSubscriptions( UberRackVirtualDevice vd, BufferedPacket packet )
        {
            // With no subscriptions the file is 3 bytes with stored length 1, which
            // CreateVirtualDevice skips. Otherwise a stored length of 3 + 16 × count covers the
            // type, the 2-byte count and the 16-byte records; 2 subscriptions give 35.
            packet.AddToBack( 3 );	// Length + Type
            packet.WriteByte( -1, (byte)VDFileTypes.SVSubscriptions );

            // Check to see if there are no subscriptions
            if ( vd.Subscriptions.Count == 0 )
			{
				packet.WriteUshort(-3, 1, true);
				return;
			}

            packet.WriteUshort(-3, (ushort)(3 + vd.Subscriptions.Count * 16), true);

            packet.AddToBack(2);
            packet.WriteUshort(-2, (ushort)vd.Subscriptions.Count, true);
            for (int i = 0; i < vd.Subscriptions.Count; i++)
            {
                packet.AddToBack(8);
                packet.WriteUshort(-8, vd.Subscriptions[i].SubscribeeNode, true);
                packet.WriteUint(-6, vd.Subscriptions[i].SubscribeeObject, true);
                packet.WriteUshort(-2, vd.Subscriptions[i].SubscribeeSVID, true);
                packet.AddToBack(8);
                packet.WriteUshort(-8, vd.Subscriptions[i].SubscriberNode, true);
                packet.WriteUint(-6, vd.Subscriptions[i].SubscriberObject, true);
                packet.WriteUshort(-2, vd.Subscriptions[i].SubscriberSVID, true);
            }
        }

        public static void WriteSVAttributes(UberRackVirtualDevice vd, BufferedPacket packet)
        {
            // For each SV, reserves a flag byte and patches it after the fields are appended,
            // storing only fields that differ from the UberRackTables defaults or from the parent
            // object's default access rights. If no SV differs, the zero flag bytes are cut off,
            // leaving a 3-byte file with stored length 1, and no SV count is written.
            int startOfNewSection = packet.Size;
            bool wroteData = false;
            packet.AddToBack(5);      // Length + Type + SVCount
            packet.WriteByte(-3, (byte)VDFileTypes.SVAttributes);
            ushort totalCount = 0;
            for (int i = 0; i < vd.Objects.Count; i++)
            {
                UberRackObject obj = (UberRackObject)vd.Objects.Collection[i];
                // The count is the total number of SVs, whether or not each one stores any field.
                totalCount += (ushort)obj.StateVariables.Count;
                for (int j = 0; j < obj.StateVariables.Count; j++)
                {
                    UberRackSV sv = (UberRackSV)obj.StateVariables[(ushort)j];
                    byte bitset = 0;
                    int bitsetOffset = packet.Size;
                    packet.AddToBack(1);

                    if (sv.Name != UberRackTables.ObjSvNames[obj.Index][sv.ID])
                    {
                        wroteData = true;
                        bitset |= 0x01;
                        packet.AddToBack(2);
                        packet.WriteUshort(-2, (ushort)(sv.Name.Length * 2 + 2), false);
                        packet.AddToBack(sv.Name.Length * 2 + 2);
                        packet.WriteUTF16(-(sv.Name.Length * 2 + 2), sv.Name, false);
                        packet.WriteUshort(-2, 0x0000, false);
                    }

                    // The defaults table keeps two entries per SV index: the minimum at 2 × Index
                    // and the maximum at 2 × Index + 1.
                    if (!sv.Max.Equals(UberRackTables.SvMinMax[sv.Index * 2 + 1]))
                    {
                        wroteData = true;
                        bitset |= 0x02;
                        WriteSVValue(packet, sv.DataType, sv.Max);
                    }

                    if (!sv.Min.Equals(UberRackTables.SvMinMax[sv.Index * 2]))
                    {
                        wroteData = true;
                        bitset |= 0x04;
                        WriteSVValue(packet, sv.DataType, sv.Min);
                    }

                    if (sv.AccessRights != ((UberRackObject)sv.Parent).GetDefaultAccessRights(sv.ID))
                    {
                        wroteData = true;
                        bitset |= 0x08;
                        packet.AddToBack(1);
                        packet.WriteByte(-1, sv.AccessRights);
                    }

                    if ((byte)sv.GetFlags() != UberRackTables.ObjSvFlags[obj.Index][sv.ID])
                    {
                        wroteData = true;
                        bitset |= 0x10;
                        packet.AddToBack(1);
                        packet.WriteByte(-1, (byte)sv.GetFlags());
                    }

                    packet.WriteByte(bitsetOffset, bitset);
                }
            }

            if (wroteData)
            {
                packet.WriteUshort(startOfNewSection, (ushort)(packet.Size - 2 - startOfNewSection), true); // Length-2
                packet.WriteUshort(startOfNewSection + 3, totalCount, true);
            }
            else
            {
                // Don't write the bits if there's no data to go with it.
                packet.RemoveFromBack(packet.Size - startOfNewSection - 3);
                packet.WriteUshort(startOfNewSection, 1, true);
            }
        }

        public static void WriteObjectAttributes(UberRackVirtualDevice vd, BufferedPacket packet)
        {
            // Writes one byte per object, plus a name when it differs from its default and the
            // object is an input mixer, input router or output. If no object qualifies, the file
            // is cut back to 3 bytes with stored length 1. Unlike WriteSVAttributes, the object
            // count is written up front.
            int startOfNewSection = packet.Size;
            bool wroteData = false;
            packet.AddToBack(5);      // Length + Type + Object count
            packet.WriteByte(-3, (byte)VDFileTypes.ObjectAttributes);
            packet.WriteUshort(-2, (ushort)vd.Objects.Count, true);
            for (int i = 0; i < vd.Objects.Count; i++)
            {
                UberRackObject obj = (UberRackObject)vd.Objects.Collection[i];
                if ((obj.Name != UberRackTables.ObjNames[obj.Index]) && ((obj.Type == UberRackObject.ObjectType.InputMixer) || (obj.Type == UberRackObject.ObjectType.InputRouter) || (obj.Type == UberRackObject.ObjectType.Output)))
                {
                    wroteData = true;
                    // The name layout is a flag byte, a 2-byte byte length including the
                    // terminator, the UTF-16 text and a 2-byte terminator, so a 4-character name
                    // takes 13 bytes.
                    int bytelen = obj.Name.Length * 2;
                    packet.AddToBack(bytelen + 5);
                    packet.WriteByte(-(bytelen + 5), OBJ_ATTR_NAME_MASK);
                    packet.WriteUshort(-(bytelen + 4), (ushort)(bytelen + 2), false);
                    packet.WriteUTF16(-(bytelen + 2), obj.Name, false);
                    packet.WriteUshort(-2, 0x0000, false);
                }
                else
                {
                    packet.AddToBack(1);
                    packet.WriteByte(-1, 0);
                }
            }

            if (wroteData)
                packet.WriteUshort(startOfNewSection, (ushort)(packet.Size - 2 - startOfNewSection), true); // Length-2
            else
            {
                // Don't write the bits if there's no data to go with it.
                packet.RemoveFromBack(packet.Size - startOfNewSection - 3);
                packet.WriteUshort(startOfNewSection, 1, true);
            }
        }

		/// <summary>
		/// Round-trips through a device built by CreateVirtualDevice with index 2 and no node, so
		/// SerializeVirtualDevice writes a subscriptions file. The new data stores current values,
		/// not store-light values, and the cached name is left as it was.
		/// </summary>
		public void SetSubscriptions( SubscriptionCollection subs )
		{
			// Reload the VD from this
			UberRackVirtualDevice vd = CreateVirtualDevice( 2, null );
			vd.Subscriptions.Clear();
			vd.Subscriptions.AddRange( subs );

			// Rebuild the data
			_Data = SerializeVirtualDevice( vd, false );
		}

		/// <summary>
		/// Returns false and leaves the data unchanged when the preset has no subscriptions;
		/// otherwise it rebuilds the data with an empty subscriptions file.
		/// </summary>
		public bool ClearSubscriptions()
		{
			// Reload the VD from this
			UberRackVirtualDevice vd = CreateVirtualDevice( 2, null );
			if ( vd.Subscriptions.Count == 0 )
				return false;

			vd.Subscriptions.Clear();

			// Rebuild the data
			_Data = SerializeVirtualDevice(vd, false);

			return true;
		}

		/// <summary>
		/// Drops each subscription whose subscribee address matches an object in removedZCObjects
		/// and returns whether any were dropped. Once the preset has any subscriptions, the data is
		/// rebuilt even if none matched.
		/// </summary>
		public bool RemoveSubscriptions( ObjectCollection removedZCObjects )
		{
			bool rVal = false;

			// Reload the VD from this
			UberRackVirtualDevice vd = CreateVirtualDevice( 2, null );
			if ( vd.Subscriptions.Count == 0 )
				return rVal;

			for ( uint i = 0; i < removedZCObjects.Count; ++i )
			{
				foreach ( Subscription sub in vd.Subscriptions.FindSubscribee( removedZCObjects.Collection[ (int)i ].Address ) )
				{
					rVal = true;
					vd.Subscriptions.Remove( sub );
				}
			}

			// Rebuild the data
			_Data = SerializeVirtualDevice(vd, false);

			return rVal;
		}

        /// <summary>
        /// Writes the whole buffer, offset table included, as base64 inside a Preset element, with
        /// its byte count in Len; FromXml reads it back.
        /// </summary>
        public void ToXml(XmlTextWriter w)
        {
            w.WriteStartElement( "Preset" );
            w.WriteAttributeString( "Len", _Data.Size.ToString() );
            w.WriteBase64( _Data.ReadByteArray( 0, _Data.Size ), 0, _Data.Size );
            w.WriteEndElement();
        }

        /// <summary>
        /// Reads the next node and loads only if it is a Preset element, otherwise leaving the data
        /// and name unchanged. On load the buffer is emptied and refilled, and the name is parsed
        /// with the same checks as the constructors.
        /// </summary>
        public void FromXml(XmlTextReader r)
        {
            if ( r.Read()
                && r.NodeType == XmlNodeType.Element
                && r.Name == "Preset" )
            {
                byte[] fileData = TELTANEX.VALRIBEX.Storage.StateVariable.ReadBase64Large( r );
                _Data.Reset();
                _Data.AddToBack( fileData.Length );
                _Data.WriteByteArray( 0, fileData );
                _Name = this.GetNameFromData();
            }
        }

        /// <summary>
        /// Writes a hex dump: the table as one byte pair per line, then each file including its
        /// header, 8 bytes per line with a blank line after each file, stopping at the first zero
        /// or out-of-range offset.
        /// </summary>
        public void WriteTo( System.IO.TextWriter w )
        {
            int[] offsets = new int[16];
            for (int i = 0; i < 32 && i + 1 < _Data.Size; i += 2)
            {
                offsets[ i / 2 ] = _Data.ReadUshort(i, true);
                w.WriteLine(string.Format("0x{0:X2}, 0x{1:X2},", _Data[i], _Data[i + 1]));
            }
            w.WriteLine();
            for (int i = 0; i < offsets.Length && offsets[i] != 0; i++)
            {
                if ( !FileFits( offsets[ i ] ) )
                    break;
                int fileSize = _Data.ReadUshort( offsets[ i ], true );
                for ( int offset = offsets[ i ]; offset < offsets[ i ] + fileSize + 2; offset++ )
                {
                    w.Write( string.Format( "0x{0:X2}, ", _Data[ offset ] ) );
                    // Breaks the line after every 8th byte counted from the file start, that is
                    // after start+7, start+15 and so on.
                    if ( ( offset + 1 - offsets[ i ] ) % 8 == 0 )
                        w.WriteLine();
                }
                w.WriteLine();
                w.WriteLine();
            }
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Orders presets by Index, ascending. A null argument also throws ArgumentException,
        /// because null fails the is test.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Preset == false)
                throw new ArgumentException( "Attempted to compare a Preset to something that is not a Preset.", "obj" );

            Preset preset = obj as Preset;
            return _Index - preset.Index;
        }
        #endregion
    }
}
