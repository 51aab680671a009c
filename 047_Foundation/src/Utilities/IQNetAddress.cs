using System;
using System.Globalization;

namespace Utilities
{
    /// <summary>
    /// An IQ network address: 16-bit node, 8-bit virtual device and 24-bit object. Equal when all
    /// three parts are equal, so it can key a dictionary. Text form "node.vd.obj" in hex, e.g.
    /// "0001.00.010100", which the string constructor reads back.
    /// </summary>
    public class IQNetAddress
    {
        public ushort node;
        public byte vd;
        public uint obj;

        public IQNetAddress()
        {
        }

        public IQNetAddress(ushort node)
        {
            this.node = node;
        }

        /// <summary>objAddress holds the virtual device in its top byte and the object below it.</summary>
        public IQNetAddress(ushort node, uint objAddress)
        {
            this.node = node;
            vd = (byte)(objAddress >> 24);
            obj = objAddress & 0xFFFFFF;
        }

        public IQNetAddress(ushort node, byte vd, uint obj)
        {
            this.node = node;
            this.vd = vd;
            this.obj = obj;
        }

        public IQNetAddress(IQNetAddress other)
        {
            node = other.node;
            vd = other.vd;
            obj = other.obj;
        }

        public IQNetAddress(string text)
        {
            string[] parts = text.Split('.');
            node = ushort.Parse(parts[0], NumberStyles.HexNumber);
            vd = byte.Parse(parts[1], NumberStyles.HexNumber);
            obj = uint.Parse(parts[2], NumberStyles.HexNumber);
        }

        /// <summary>The address of the object itself (node, virtual device and object).</summary>
        public IQNetAddress ObjectAddress
        {
            get { return new IQNetAddress(node, vd, obj); }
        }

        /// <summary>Virtual device and object as one 32-bit address.</summary>
        public uint Obj
        {
            get { return ((uint)vd << 24) | obj; }
        }

        /// <summary>The whole address as one number: node, virtual device, object.</summary>
        public ulong NodeObj
        {
            get { return ((ulong)node << 32) | Obj; }
            set
            {
                node = (ushort)(value >> 32);
                vd = (byte)(value >> 24);
                obj = (uint)value & 0xFFFFFF;
            }
        }

        public override bool Equals(object o)
        {
            IQNetAddress a = o as IQNetAddress;
            return a != null && a.node == node && a.vd == vd && a.obj == obj;
        }

        public override int GetHashCode()
        {
            return NodeObj.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0:X4}.{1:X2}.{2:X6}", node, vd, obj);
        }
    }
}
