using System;
using System.Globalization;

namespace Utilities
{
    /// <summary>
    /// Identifies a device panel by the address of the object it shows: node, virtual device and
    /// object. Equal ids (Equals or ==) name the same panel; the text form is "node.vd.obj" in hex.
    /// </summary>
    [Serializable]
    public class FormId
    {
        /// <summary>Panel numbers a product form launches its own panels under (the low byte of the panel's object address).</summary>
        public const int frmSignalGenerator = 1;
        public const int frmAmpInfo = 2;

        public ushort node;
        public byte vd;
        public uint obj;

        public FormId(ushort node, byte vd, uint obj)
        {
            this.node = node;
            this.vd = vd;
            this.obj = obj;
        }

        /// <summary>The same node, virtual device and object as an IQ network address.</summary>
        public static explicit operator IQNetAddress(FormId id)
        {
            return new IQNetAddress(id.node, id.vd, id.obj);
        }

        /// <summary>The object address (obj), as some parts spell it.</summary>
        public uint Obj
        {
            get { return obj; }
            set { obj = value; }
        }

        public bool IsEmpty
        {
            get { return node == 0 && vd == 0 && obj == 0; }
        }

        /// <summary>Reads the text form written by ToString.</summary>
        public static FormId Parse(string text)
        {
            string[] parts = text.Split('.');
            return new FormId(ushort.Parse(parts[0], NumberStyles.HexNumber), byte.Parse(parts[1], NumberStyles.HexNumber),
                uint.Parse(parts[2], NumberStyles.HexNumber));
        }

        public override bool Equals(object o)
        {
            FormId f = o as FormId;
            return f != null && f.node == node && f.vd == vd && f.obj == obj;
        }

        public static bool operator ==(FormId a, FormId b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(FormId a, FormId b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return (node << 16) ^ (vd << 24) ^ (int)obj;
        }

        public override string ToString()
        {
            return string.Format("{0:X4}.{1:X2}.{2:X6}", node, vd, obj);
        }
    }
}
