using System;
using System.Collections.Generic;
using System.Text;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The programs a new DriveRack starts with, in the preset format Preset reads: a table of
	/// sixteen little-endian file offsets (32 bytes), then the files, each a little-endian length
	/// (type byte and data), its VDFileTypes byte and its data. The shipped factory programs (their
	/// modules and settings) are not in the tree; each program here is in its plainest working form,
	/// a VDAttributes file holding the program's name (bit 0 of the attribute set, a big-endian
	/// byte count and big-endian UTF-16), and no modules.
	/// </summary>
	public static class FactoryTable
	{
		/// <summary>The ten factory DSP programs one after another.</summary>
		public static readonly byte[] FACTORY_DSP_PROGRAMS;

		/// <summary>Where each of the ten programs starts in FACTORY_DSP_PROGRAMS.</summary>
		public static readonly int[] FACTORY_DSP_PROGRAM_INDEXES = new int[10];

		/// <summary>The utility program (virtual device 2).</summary>
		public static readonly byte[] FACTORY_UTILITY_PROGRAM = MakeProgram("Utility");

		/// <summary>The program of a preset slot that holds nothing.</summary>
		public static readonly byte[] EMPTY_DSP_PROGRAM = MakeProgram("Empty");

		static FactoryTable()
		{
			List<byte> all = new List<byte>();
			for (int i = 0; i < FACTORY_DSP_PROGRAM_INDEXES.Length; i++)
			{
				FACTORY_DSP_PROGRAM_INDEXES[i] = all.Count;
				all.AddRange(MakeProgram("Program " + (i + 1)));
			}
			FACTORY_DSP_PROGRAMS = all.ToArray();
		}

		private static byte[] MakeProgram(string name)
		{
			byte[] text = Encoding.BigEndianUnicode.GetBytes(name);
			List<byte> data = new List<byte>(new byte[32]);
			data[0] = 32;	// one file, right after the table
			int length = 1 + 1 + 2 + text.Length;	// type, attribute set, name size, name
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
