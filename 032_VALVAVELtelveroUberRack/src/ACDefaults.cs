using System;
using System.Collections.Generic;
using System.Xml;

using VALVAVEL.telvero.Common;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The device's access-control defaults: the rights (a state variable AccessRights byte) each
	/// module control group gives, kept as the device holds them (Data: per group its id, four
	/// bytes big-endian, and its rights byte), and which state variables of a module each group
	/// covers (GetSVList, in the module layouts of UberRackTables). A new set gives every group
	/// all rights.
	/// </summary>
	public class ACDefaults
	{
		private const int ENTRY_SIZE = 5;

		private static readonly Dictionary<uint, ushort[]> _SVLists = new Dictionary<uint, ushort[]>();

		static ACDefaults()
		{
			_SVLists[0x01010100u] = Range(0, 4);	// input mixer levels
			_SVLists[0x01010200u] = Range(4, 1);	// input mixer polarity
			_SVLists[0x01020100u] = Range(0, 1);	// input router source
			_SVLists[0x01020200u] = Range(1, 1);	// input router source on
			_SVLists[0x02000000u] = new ushort[0];	// graphic EQ before the crossover (rights only)
			_SVLists[0x03010000u] = new ushort[0];	// graphic EQ (rights only)
			_SVLists[0x04010100u] = Range(0, 5);	// AFS on, mode, type, live lift
			_SVLists[0x04010200u] = Range(5, 6);	// AFS frequency range, sensitivity, high pass, clear
			_SVLists[0x04010300u] = Range(11, 39);	// AFS filters
			_SVLists[0x05000000u] = new ushort[0];	// input delay (rights only)
			_SVLists[0x06010100u] = new ushort[] { 0 };	// mid mixer level
			_SVLists[0x06010200u] = new ushort[] { 1 };	// mid mixer polarity
			_SVLists[0x06020100u] = new ushort[] { 0 };	// mid router source
			_SVLists[0x06020200u] = new ushort[] { 1 };	// mid router source on
			_SVLists[0x07020000u] = new ushort[0];	// auto-warmth (rights only)
			_SVLists[(uint)eACDControlIds.kACDPEQ9BandHighPass] = Range(0, 2);
			for (int b = 0; b < 8; b++)
				_SVLists[(uint)eACDControlIds.kACDPEQ9BandBand1 + (uint)(b << 8)] = Range(2 + 5 * b, 5);
			_SVLists[(uint)eACDControlIds.kACDPEQ9BandLowPass] = Range(42, 5);
			_SVLists[(uint)eACDControlIds.kACDAGCTeloDSP] = Range(0, 3);
			_SVLists[(uint)eACDControlIds.kACDAGCMicrocompDSP] = Range(3, 3);
			_SVLists[(uint)eACDControlIds.kACDAGCOptionsGateCompExpDSP] = Range(6, 1);
			_SVLists[(uint)eACDControlIds.kACDAGCOptionsGateExpSidechainInternalDSP] = Range(7, 2);
			_SVLists[(uint)eACDControlIds.kACDAGCStartGroupDSP] = Range(0, 6);
			_SVLists[(uint)eACDControlIds.kACDAGCEndGroupDSP] = Range(6, 3);
			_SVLists[(uint)eACDControlIds.kACDIINotchGainDSP] = new ushort[] { 0, 2 };
			_SVLists[(uint)eACDControlIds.kACDIINotchFreqDSP] = new ushort[] { 1 };
			_SVLists[(uint)eACDControlIds.kACDIINotchDepthDSP] = new ushort[] { 3 };
			_SVLists[(uint)eACDControlIds.kACDIINotchQDSP] = new ushort[] { 4 };
			_SVLists[(uint)eACDControlIds.kACDIINotchAttackDSP] = new ushort[] { 5 };
			_SVLists[(uint)eACDControlIds.kACDIINotchReleaseDSP] = new ushort[] { 6 };
		}

		private static ushort[] Range(int first, int count)
		{
			ushort[] ids = new ushort[count];
			for (int i = 0; i < count; i++)
				ids[i] = (ushort)(first + i);
			return ids;
		}

		/// <summary>The state variables of a module that a control group covers; none for an unknown group.</summary>
		public static ushort[] GetSVList(uint controlId)
		{
			ushort[] list;
			return _SVLists.TryGetValue(controlId, out list) ? list : new ushort[0];
		}

		private BufferedPacket _Data;

		/// <summary>All rights for every group.</summary>
		public ACDefaults()
		{
			_Data = new BufferedPacket(_SVLists.Count * ENTRY_SIZE, 0);
			foreach (uint id in _SVLists.Keys)
			{
				_Data.AddToBack(ENTRY_SIZE);
				_Data.WriteUint(-ENTRY_SIZE, id, false);
				_Data.WriteByte(-1, 0xFF);
			}
		}

		/// <summary>The defaults as the device sent them.</summary>
		public ACDefaults(BufferedPacket data)
		{
			_Data = new BufferedPacket(data);
		}

		public ACDefaults(ACDefaults defaults)
		{
			_Data = new BufferedPacket(defaults._Data);
		}

		public BufferedPacket Data
		{
			get { return _Data; }
		}

		/// <summary>The rights a group gives; none for a group the defaults do not hold.</summary>
		public byte GetAccessRights(uint controlId)
		{
			for (int i = 0; i + ENTRY_SIZE <= _Data.Size; i += ENTRY_SIZE)
				if (_Data.ReadUint(i, false) == controlId)
					return _Data.ReadByte(i + 4);
			return (byte)SvAccess.None;
		}

		/// <summary>Writes one GROUP element (Id, Rights) per group.</summary>
		public void ToXml(XmlTextWriter w)
		{
			for (int i = 0; i + ENTRY_SIZE <= _Data.Size; i += ENTRY_SIZE)
			{
				w.WriteStartElement("GROUP");
				w.WriteAttributeString("Id", _Data.ReadUint(i, false).ToString());
				w.WriteAttributeString("Rights", _Data.ReadByte(i + 4).ToString());
				w.WriteEndElement();
			}
		}

		/// <summary>Reads the GROUP elements ToXml wrote, up to the end of the enclosing element.</summary>
		public void FromXml(XmlTextReader r)
		{
			_Data = new BufferedPacket(_SVLists.Count * ENTRY_SIZE, 0);
			if (r.IsEmptyElement)
				return;
			int depth = r.Depth;
			while (r.Read() && !(r.NodeType == XmlNodeType.EndElement && r.Depth == depth))
			{
				if (r.NodeType == XmlNodeType.Element && r.Name == "GROUP")
				{
					_Data.AddToBack(ENTRY_SIZE);
					_Data.WriteUint(-ENTRY_SIZE, XmlConvert.ToUInt32(r.GetAttribute("Id")), false);
					_Data.WriteByte(-1, XmlConvert.ToByte(r.GetAttribute("Rights")));
				}
			}
		}
	}
}
