using System;
using System.Collections.Generic;
using System.Text;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The programs a new DriveRack starts with, in the preset format Preset reads: a table of
	/// sixteen little-endian file offsets (32 bytes), then the files, each a little-endian length
	/// (type byte and data), its VDFileTypes byte and its data. The shipped factory programs (their
	/// modules and settings) are not in the tree; each program here is in its plainest working form:
	/// an ObjectConfig file with the modules the code reaches by column and row (at their table
	/// defaults) and a VDAttributes file holding the program's name (bit 0 of the attribute set, a
	/// big-endian byte count and big-endian UTF-16). A DSP program has the RTA (column 1), four
	/// input routers (2), four input delays (7), a one-way crossover per output (10), eight output
	/// delays (13) and the eight outputs (14); the utility program has the preset recall range
	/// (column 2, row 1), the meters (5), mute/solo (7) and the device settings (10), where the node
	/// looks for them (UberRackNode.METER_OBJ_COLUMN, MUTE_OBJ_COLUMN).
	/// </summary>
	public static class FactoryTable
	{
		/// <summary>The ten factory DSP programs one after another.</summary>
		public static readonly byte[] FACTORY_DSP_PROGRAMS;

		/// <summary>Where each of the ten programs starts in FACTORY_DSP_PROGRAMS.</summary>
		public static readonly int[] FACTORY_DSP_PROGRAM_INDEXES = new int[10];

		/// <summary>The utility program (virtual device 2).</summary>
		public static readonly byte[] FACTORY_UTILITY_PROGRAM = MakeProgram("Utility", new[] {
			Module(UberRackTables.eObjTypes.ObjClassPresetMinMax4800, 2, 1),
			Module(UberRackTables.eObjTypes.ObjClassIOMeter4x8, (byte)UberRackModIDNodeManager.NodeMeters, 0),
			Module(UberRackTables.eObjTypes.ObjClassMute4800, (byte)UberRackModIDNodeManager.MuteSolo, 0),
			Module(UberRackTables.eObjTypes.ObjClassDeviceSettings4800, (byte)UberRackModIDNodeManager.DeviceSettings, 0) });

		/// <summary>The program of a preset slot that holds nothing.</summary>
		public static readonly byte[] EMPTY_DSP_PROGRAM = MakeProgram("Empty", DspModules());

		static FactoryTable()
		{
			List<byte> all = new List<byte>();
			for (int i = 0; i < FACTORY_DSP_PROGRAM_INDEXES.Length; i++)
			{
				FACTORY_DSP_PROGRAM_INDEXES[i] = all.Count;
				all.AddRange(MakeProgram("Program " + (i + 1), DspModules()));
			}
			FACTORY_DSP_PROGRAMS = all.ToArray();
		}

		/// <summary>A module of a program: its class id and grid position.</summary>
		private static ushort[] Module(UberRackTables.eObjTypes type, byte column, byte row)
		{
			return new ushort[] { (ushort)type, column, row };
		}

		private static ushort[][] DspModules()
		{
			List<ushort[]> modules = new List<ushort[]>();
			modules.Add(Module(UberRackTables.eObjTypes.ObjClassUberRTA, (byte)UberRackModIDProgramManager.AboutDevice, 0));
			for (byte row = 0; row < 4; row++)
			{
				modules.Add(Module(UberRackTables.eObjTypes.ObjClassInputRouter, 2, row));
				modules.Add(Module(UberRackTables.eObjTypes.ObjClass680InDelayMono, 7, row));
			}
			for (byte row = 0; row < 8; row++)
			{
				modules.Add(Module(UberRackTables.eObjTypes.ObjClassXover1x1, 10, row));
				modules.Add(Module(UberRackTables.eObjTypes.ObjClass85DelayMono, 13, row));
				modules.Add(Module(UberRackTables.eObjTypes.ObjClassOutput_1, 14, row));
			}
			return modules.ToArray();
		}

		private static byte[] MakeProgram(string name, ushort[][] modules)
		{
			List<byte> data = new List<byte>(new byte[32]);

			// ObjectConfig: the object count, then per object its address (little-endian, column
			// and row in the low bytes), class id (little-endian) and unconnected in/out objects.
			data[0] = 32;
			int length = 1 + 1 + 8 * modules.Length;
			data.Add((byte)(length & 0xff));
			data.Add((byte)(length >> 8));
			data.Add((byte)Preset.VDFileTypes.ObjectConfig);
			data.Add((byte)modules.Length);
			foreach (ushort[] m in modules)
			{
				data.AddRange(new byte[] { (byte)m[2], (byte)m[1], 0, 0 });
				data.Add((byte)(m[0] & 0xff));
				data.Add((byte)(m[0] >> 8));
				data.Add(255);
				data.Add(255);
			}

			int offset = data.Count;
			data[2] = (byte)(offset & 0xff);
			data[3] = (byte)(offset >> 8);
			byte[] text = Encoding.BigEndianUnicode.GetBytes(name);
			length = 1 + 1 + 2 + text.Length;	// type, attribute set, name size, name
			data.Add((byte)(length & 0xff));
			data.Add((byte)(length >> 8));
			data.Add((byte)Preset.VDFileTypes.VDAttributes);
			data.Add(0x01);
			data.Add((byte)(text.Length >> 8));
			data.Add((byte)(text.Length & 0xff));
			data.AddRange(text);
			return data.ToArray();
		}
	}
}
