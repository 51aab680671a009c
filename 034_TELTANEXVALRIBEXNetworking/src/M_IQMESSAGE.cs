/*
 * Turns payloads into bytes and back by reflection, with no per-class code. ToByteArray and
 * FromByteArray walk the public instance fields in one fixed order (Fields) and hand each to
 * WriteValue or ReadValue, which pick an encoding from the field's declared type and recurse into
 * lists and nested records. One cursor runs through the buffer, so reading must see the fields in
 * the same order they were written. ReadValue asks the owning payload's NewNetInfo for the object
 * to read an INetInfo field into. Twiddle and ToString walk the same fields.
 */
namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Text;
	using Foundation.Interfaces;
	using Utilities;

	/// <summary>
	/// Base of every IQ message payload. A payload's public fields, in the order they are
	/// declared, are its wire layout: numbers big-endian, strings as a 2-byte byte count and
	/// UTF-16BE, byte arrays and lists as a 2-byte count and their items, a GUID as its 16 bytes,
	/// an address as node (2), virtual device (1) and object (3), an untyped value as a 1-byte
	/// TypeCode and the value. Classes that lay out fields by hand use the host-order helpers
	/// below followed by Twiddle, which swaps their numbers to network order (and back).
	/// </summary>
	public abstract class M_IQMESSAGE {
		/// <summary>
		/// Only public instance fields are on the wire; properties, private fields and static
		/// fields are skipped by GetFields with these flags.
		/// </summary>
		private const BindingFlags FIELDS = BindingFlags.Public | BindingFlags.Instance;

		/// <summary>Wire size of the payload in bytes.</summary>
		public virtual Int32 SizeOf() {
			// Serializes the whole payload just to measure it, so the size always matches what
			// ToByteArray writes, including overrides.
			return ToByteArray().Length;
		}

		public virtual Byte[] ToByteArray() {
			List<byte> bytes = new List<byte>();
			WriteRecord(bytes, this);
			return bytes.ToArray();
		}

		public virtual void FromByteArray(Byte[] array) {
			int c = 0;
			// A null array reads as empty. Bytes left after the last field are ignored; a buffer
			// that ends early throws IndexOutOfRangeException.
			ReadRecord(array ?? new byte[0], ref c, this);
		}

		/// <summary>The network info to read a payload's INetInfo field into; none by default.</summary>
		protected virtual INetInfo NewNetInfo() {
			// With no override, an INetInfo field reads as null and takes no bytes from the
			// buffer.
			return null;
		}

		/// <summary>Swaps the hand-laid numbers of nested payloads and network infos.</summary>
		public virtual void Twiddle() {
			// Numbers in this payload's own fields are left alone because WriteValue already
			// writes them big-endian; only nested objects with hand layouts are swapped. Strings
			// and byte arrays are IEnumerable but are not walked.
			foreach (FieldInfo f in Fields(GetType())) {
				object v = f.GetValue(this);
				IEnumerable list = v as IEnumerable;
				if (v is M_IQMESSAGE || v is INetInfo)
					TwiddleItem(v);
				else if (list != null && !(v is string) && !(v is byte[]))
					foreach (object o in list)
						TwiddleItem(o);
			}
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			// One "name = value" line per field, in wire order.
			foreach (FieldInfo f in Fields(GetType()))
				sb.Append(f.Name).Append(" = ").Append(Show(f.GetValue(this))).Append("\r\n");
			return sb.ToString();
		}

		#region hand layout helpers (host order)
		/// <summary>
		/// These use BitConverter, which follows the machine's byte order, so a hand-laid payload
		/// needs Twiddle before sending and after receiving.
		/// </summary>
		protected static void ToByteArray(Byte[] array, byte value, ref int c) { array[c++] = value; }
		protected static void ToByteArray(Byte[] array, ushort value, ref int c) { Put(array, BitConverter.GetBytes(value), ref c); }
		protected static void ToByteArray(Byte[] array, uint value, ref int c) { Put(array, BitConverter.GetBytes(value), ref c); }
		protected static void ToByteArray(Byte[] array, byte[] value, ref int c) { Put(array, value, ref c); }
		protected static void FromByteArray(Byte[] array, ref byte value, ref int c) { value = array[c++]; }
		protected static void FromByteArray(Byte[] array, ref ushort value, ref int c) { value = BitConverter.ToUInt16(array, c); c += 2; }
		protected static void FromByteArray(Byte[] array, ref uint value, ref int c) { value = BitConverter.ToUInt32(array, c); c += 4; }
		/// <summary>
		/// Fills the array the caller already allocated; its length decides how many bytes are
		/// read.
		/// </summary>
		protected static void FromByteArray(Byte[] array, ref byte[] value, ref int c) { Buffer.BlockCopy(array, c, value, 0, value.Length); c += value.Length; }
		/// <summary>
		/// Swaps the two bytes: 0x1234 becomes 0x3412; the cast drops the bits shifted above 16.
		/// </summary>
		protected static void Twiddle(ref ushort value) { value = (ushort)((value >> 8) | (value << 8)); }
		/// <summary>
		/// Reverses all four bytes: 0x11223344 becomes 0x44332211.
		/// </summary>
		protected static void Twiddle(ref uint value) { value = (value >> 24) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (value << 24); }

		private static void Put(byte[] array, byte[] b, ref int c) {
			Buffer.BlockCopy(b, 0, array, c, b.Length);
			c += b.Length;
		}
		#endregion

		#region field layout
		private static void TwiddleItem(object o) {
			if (o is M_IQMESSAGE)
				((M_IQMESSAGE)o).Twiddle();
			else if (o is INetInfo)
				((INetInfo)o).Twiddle();
		}

		private static IEnumerable<FieldInfo> Fields(Type t) {
			// GetFields gives no fixed order, so fields are sorted: base-class fields first (fewer
			// ancestors), then by MetadataToken, which follows declaration order within a class.
			// M_IQINFO_DISCO thus writes M_IQDATA_DISCO's Node, Cost, Guid and the rest in that
			// order.
			return t.GetFields(FIELDS).OrderBy(f => Depth(f.DeclaringType)).ThenBy(f => f.MetadataToken);
		}

		/// <summary>
		/// Counts the type and its ancestors: object is 1, M_IQMESSAGE 2, a direct payload class 3.
		/// </summary>
		private static int Depth(Type t) {
			int d = 0;
			for (; t != null; t = t.BaseType) d++;
			return d;
		}

		private static string Show(object v) {
			if (v is byte[]) return BitConverter.ToString((byte[])v);
			IEnumerable list = v as IEnumerable;
			if (list != null && !(v is string)) {
				StringBuilder sb = new StringBuilder("[");
				// Line breaks of an item's text become "; " so each list stays on one line.
				foreach (object o in list) sb.Append(" {").Append(Show(o).Replace("\r\n", "; ")).Append("}");
				return sb.Append(" ]").ToString();
			}
			// Plain records from outside System are expanded field by field; nested payloads use
			// their own ToString, and GUIDs and addresses their own text.
			if (v != null && !(v is M_IQMESSAGE) && v.GetType().IsClass && v.GetType().Namespace != "System" && !(v is GUID_BLOCK_TYPE) && !(v is IQNetAddress)) {
				StringBuilder sb = new StringBuilder();
				foreach (FieldInfo f in Fields(v.GetType()))
					sb.Append(f.Name).Append("=").Append(Show(f.GetValue(v))).Append("; ");
				return sb.ToString();
			}
			return v == null ? "null" : v.ToString();
		}

		private static void WriteRecord(List<byte> bytes, object record) {
			foreach (FieldInfo f in Fields(record.GetType()))
				WriteValue(bytes, f.FieldType, f.GetValue(record));
		}

		/// <summary>
		/// Most significant byte first, keeping only the low size bytes: 0x0102 with size 2 gives
		/// 01 02.
		/// </summary>
		private static void WriteBig(List<byte> bytes, ulong v, int size) {
			for (int i = size - 1; i >= 0; i--)
				bytes.Add((byte)(v >> (8 * i)));
		}

		private static void WriteValue(List<byte> bytes, Type t, object v) {
			if (t.IsEnum) t = Enum.GetUnderlyingType(t);
			if (t == typeof(object)) {
				// A null value writes only the Empty tag. A byte array is tagged Object; other
				// values carry their TypeCode, so an int 5 becomes the Int32 tag then 00 00 00 05.
				TypeCode code = v == null ? TypeCode.Empty : (v is byte[] ? TypeCode.Object : Type.GetTypeCode(v.GetType()));
				bytes.Add((byte)code);
				if (v != null) WriteValue(bytes, v is byte[] ? typeof(byte[]) : v.GetType(), v);
			}
			else if (t == typeof(bool)) bytes.Add((byte)((bool)v ? 1 : 0));
			else if (t == typeof(byte)) bytes.Add((byte)v);
			else if (t == typeof(sbyte)) bytes.Add((byte)(sbyte)v);
			else if (t == typeof(ushort)) WriteBig(bytes, (ushort)v, 2);
			else if (t == typeof(short)) WriteBig(bytes, (ushort)(short)v, 2);
			else if (t == typeof(uint)) WriteBig(bytes, (uint)v, 4);
			else if (t == typeof(int)) WriteBig(bytes, (uint)(int)v, 4);
			else if (t == typeof(ulong)) WriteBig(bytes, (ulong)v, 8);
			else if (t == typeof(long)) WriteBig(bytes, (ulong)(long)v, 8);
			else if (t == typeof(float)) WriteBig(bytes, BitConverter.ToUInt32(BitConverter.GetBytes((float)v), 0), 4);
			else if (t == typeof(double)) WriteBig(bytes, (ulong)BitConverter.DoubleToInt64Bits((double)v), 8);
			else if (t == typeof(string)) {
				// A null string is written as empty. The count is in bytes, not characters: "AB"
				// gives 00 04 00 41 00 42.
				byte[] s = Encoding.BigEndianUnicode.GetBytes((string)v ?? "");
				WriteBig(bytes, (ulong)s.Length, 2);
				bytes.AddRange(s);
			}
			else if (t == typeof(GUID_BLOCK_TYPE)) bytes.AddRange(((GUID_BLOCK_TYPE)v ?? new GUID_BLOCK_TYPE()).Guid);
			else if (t == typeof(IQNetAddress)) {
				// Six bytes: node 2, virtual device 1, then only the low 3 bytes of obj.
				IQNetAddress a = (IQNetAddress)v ?? new IQNetAddress();
				WriteBig(bytes, a.node, 2);
				bytes.Add(a.vd);
				WriteBig(bytes, a.obj, 3);
			}
			else if (typeof(INetInfo).IsAssignableFrom(t)) {
				INetInfo n = (INetInfo)v;
				// No count prefix: the info's own SizeOf sets the length, and a null info writes
				// nothing.
				byte[] b = new byte[n == null ? 0 : n.SizeOf()];
				int c = 0;
				if (n != null) n.ToByteArray(b, ref c);
				bytes.AddRange(b);
			}
			else if (t.IsArray || typeof(IList).IsAssignableFrom(t)) {
				// A null list is written as a count of 0.
				IList list = (IList)v ?? new object[0];
				WriteBig(bytes, (ulong)list.Count, 2);
				Type item = ItemType(t);
				foreach (object o in list)
					WriteValue(bytes, item == typeof(object) && o != null ? o.GetType() : item, o);
			}
			else if (typeof(NetworkInfoInterfaceData).IsAssignableFrom(t)) {
				NetworkInfoInterfaceData n = (NetworkInfoInterfaceData)v;
				byte[] b = new byte[n.SizeOf()];
				int c = 0;
				n.ToByteArray(b, ref c);
				bytes.AddRange(b);
			}
			else
				WriteRecord(bytes, v ?? Activator.CreateInstance(t));
		}

		private static Type ItemType(Type t) {
			if (t.IsArray) return t.GetElementType();
			if (t.IsGenericType) return t.GetGenericArguments()[0];
			// An untyped list (ArrayList) of network interfaces is the only one the messages carry.
			return typeof(NetworkInfoInterfaceData);
		}

		/// <summary>
		/// The record is passed as owner so its INetInfo fields can use its NewNetInfo; nested
		/// records that are not payloads pass null.
		/// </summary>
		private static void ReadRecord(byte[] a, ref int c, object record) {
			foreach (FieldInfo f in Fields(record.GetType()))
				f.SetValue(record, ReadValue(a, ref c, f.FieldType, record as M_IQMESSAGE));
		}

		/// <summary>
		/// Reverses WriteBig: 01 02 reads as 0x0102.
		/// </summary>
		private static ulong ReadBig(byte[] a, ref int c, int size) {
			ulong v = 0;
			for (int i = 0; i < size; i++)
				v = (v << 8) | a[c++];
			return v;
		}

		private static object ReadValue(byte[] a, ref int c, Type t, M_IQMESSAGE owner) {
			Type e = t.IsEnum ? Enum.GetUnderlyingType(t) : t;
			object v;
			if (e == typeof(object)) {
				TypeCode code = (TypeCode)a[c++];
				if (code == TypeCode.Empty) return null;
				// The tag names the type: Int32 gives "System.Int32". Object stands for a byte
				// array.
				return ReadValue(a, ref c, code == TypeCode.Object ? typeof(byte[]) : Type.GetType("System." + code), null);
			}
			else if (e == typeof(bool)) v = a[c++] != 0;
			else if (e == typeof(byte)) v = a[c++];
			else if (e == typeof(sbyte)) v = (sbyte)a[c++];
			else if (e == typeof(ushort)) v = (ushort)ReadBig(a, ref c, 2);
			else if (e == typeof(short)) v = (short)ReadBig(a, ref c, 2);
			else if (e == typeof(uint)) v = (uint)ReadBig(a, ref c, 4);
			else if (e == typeof(int)) v = (int)ReadBig(a, ref c, 4);
			else if (e == typeof(ulong)) v = ReadBig(a, ref c, 8);
			else if (e == typeof(long)) v = (long)ReadBig(a, ref c, 8);
			else if (e == typeof(float)) v = BitConverter.ToSingle(BitConverter.GetBytes((uint)ReadBig(a, ref c, 4)), 0);
			else if (e == typeof(double)) v = BitConverter.Int64BitsToDouble((long)ReadBig(a, ref c, 8));
			else if (e == typeof(string)) {
				int n = (int)ReadBig(a, ref c, 2);
				v = Encoding.BigEndianUnicode.GetString(a, c, n);
				c += n;
			}
			else if (e == typeof(GUID_BLOCK_TYPE)) {
				// A GUID has no count; exactly GUID_BLOCK_TYPE.SIZE bytes are taken.
				byte[] g = new byte[GUID_BLOCK_TYPE.SIZE];
				Buffer.BlockCopy(a, c, g, 0, g.Length);
				c += g.Length;
				v = new GUID_BLOCK_TYPE(g);
			}
			else if (e == typeof(IQNetAddress)) {
				ushort node = (ushort)ReadBig(a, ref c, 2);
				byte vd = a[c++];
				v = new IQNetAddress(node, vd, (uint)ReadBig(a, ref c, 3));
			}
			else if (typeof(INetInfo).IsAssignableFrom(e)) {
				// The INetInfo reads its own length from the buffer, since no count precedes it.
				INetInfo n = owner == null ? null : owner.NewNetInfo();
				if (n != null) n.FromByteArray(a, ref c);
				v = n;
			}
			else if (typeof(NetworkInfoInterfaceData).IsAssignableFrom(e)) {
				NetworkInfoInterfaceData n = new NetworkInfoInterfaceData();
				n.FromByteArray(a, ref c);
				v = n;
			}
			else if (e.IsArray || typeof(IList).IsAssignableFrom(e)) {
				int n = (int)ReadBig(a, ref c, 2);
				Type item = ItemType(e);
				// Arrays are made at the read count; other list types are created empty and filled
				// with Add. Items are read with no owner, so an INetInfo inside a list reads as
				// null.
				IList list = e.IsArray ? (IList)Array.CreateInstance(item, n) : (IList)Activator.CreateInstance(e);
				for (int i = 0; i < n; i++) {
					object o = ReadValue(a, ref c, item, null);
					if (e.IsArray) list[i] = o; else list.Add(o);
				}
				v = list;
			}
			else {
				// Passing true lets a nested record with a non-public parameterless constructor be
				// created.
				object r = Activator.CreateInstance(e, true);
				ReadRecord(a, ref c, r);
				v = r;
			}
			// Enum fields were read as their underlying number and are turned back into the
			// declared enum here.
			return t.IsEnum ? Enum.ToObject(t, v) : v;
		}
		#endregion
	}
}
