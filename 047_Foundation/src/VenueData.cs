using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace Foundation
{
    /// <summary>
    /// Where a device sits in the venue (its container and position in it), as stored in the
    /// device itself: Serialize gives the bytes written to the device, Deserialize reads them back.
    /// </summary>
    public class VenueData
    {
        public Guid ContainerGuid { get; set; }

        public ushort ContainerId { get; set; }

        public string ContainerName { get; set; } = string.Empty;

        public Point ContainerPosition { get; set; }

        public DeviceContainerType ContainerType { get; set; }

        public int GriddedNodePosition { get; set; }

        public byte[] Serialize()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(ContainerGuid.ToByteArray());
                writer.Write(ContainerId);
                writer.Write(ContainerPosition.X);
                writer.Write(ContainerPosition.Y);
                writer.Write((int)ContainerType);
                writer.Write(GriddedNodePosition);
                writer.Write(ContainerName ?? string.Empty);
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads the fields from bytes made by Serialize; returns this object.
        /// </summary>
        public VenueData Deserialize(byte[] data)
        {
            using (var reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
            {
                ContainerGuid = new Guid(reader.ReadBytes(16));
                ContainerId = reader.ReadUInt16();
                int x = reader.ReadInt32();
                ContainerPosition = new Point(x, reader.ReadInt32());
                ContainerType = (DeviceContainerType)reader.ReadInt32();
                GriddedNodePosition = reader.ReadInt32();
                ContainerName = reader.ReadString();
            }
            return this;
        }
    }
}
