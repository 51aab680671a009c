/*
 * Checks BufferedPacket's typed reads and writes. Values written at byte offsets read back
 * unchanged, and any read or write reaching past the packet's size throws ArgumentException.
 */
using System;
using VALVAVEL.telvero.Common;
using Xunit;

namespace Tests.Controls
{
    public class BufferedPacketTests
    {
        [Fact]
        public void TypedValuesAddedToAPacketReadBack()
        {
            var p = new BufferedPacket(8, 4);
            p.Add(-123456);
            p.AddToBack(16);
            p.WriteShort(4, -2);
            p.WriteUshort(6, 0xBEEF, true);
            p.WriteFloat(8, 1.5f);
            p.WriteDouble(12, -0.25);

            Assert.Equal(20, p.Size);
            Assert.Equal(-123456, p.ReadInt(0));
            // -123456 is 0xFFFE1DC0, and its low byte sits at index 3, so ints are stored most
            // significant byte first.
            Assert.Equal((byte)0xC0, p[3]);
            Assert.Equal(-2, p.ReadShort(4));
            Assert.Equal(0xBEEF, p.ReadUshort(6, true));
            Assert.Equal(1.5f, p.ReadFloat(8));
            // A negative offset counts back from the end: 20 - 8 = 12, where the double was
            // written above.
            Assert.Equal(-0.25, p.ReadDouble(-8));
            Assert.Equal(-0.25, p.ReadDouble(12));
        }

        [Fact]
        public void ValuesReachingPastTheEndAreRefused()
        {
            var p = new BufferedPacket();
            p.AddToBack(4);
            Assert.Throws<ArgumentException>(() => p.ReadByte(4));
            Assert.Throws<ArgumentException>(() => p.ReadShort(3));
            Assert.Throws<ArgumentException>(() => p.WriteInt(1, 7));
            Assert.Equal(0, p.ReadInt(0));
            Assert.Empty(p.ReadByteArray(4, 0)); // an empty field at the end
        }
    }
}
