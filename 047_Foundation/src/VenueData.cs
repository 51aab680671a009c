using System;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Foundation
{
    /// <summary>
    /// Where a device sits in the venue (its container and position in it), as stored in the
    /// device itself: Serialize gives the bytes written to the device, Deserialize reads them back.
    /// </summary>
    public class VenueData : Foundation.Interfaces.IVenueData
    {
        public Guid ContainerGuid { get; set; }

        public ushort ContainerId { get; set; }

        public string ContainerName { get; set; } = string.Empty;

        public Point ContainerPosition { get; set; }

        public DeviceContainerType ContainerType { get; set; }

        public int GriddedNodePosition { get; set; }

        /// <summary>
        /// The position as the device's container-position attribute carries it (the row).
        /// </summary>
        public ushort ContainerPositionAttribute
        {
            get { return (ushort)ContainerPosition.Y; }
            set { ContainerPosition = new Point(ContainerPosition.X, value); }
        }

        /// <summary>
        /// Writes a VenueData element, read back by FromXml.
        /// </summary>
        public void ToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("VenueData");
            writer.WriteAttributeString("ContainerGuid", ContainerGuid.ToString());
            writer.WriteAttributeString("ContainerId", ContainerId.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("ContainerName", ContainerName ?? string.Empty);
            writer.WriteAttributeString("ContainerType", ContainerType.ToString());
            writer.WriteAttributeString("X", ContainerPosition.X.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Y", ContainerPosition.Y.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("GriddedNodePosition", GriddedNodePosition.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the VenueData element the reader stands on and moves past it.
        /// </summary>
        public void FromXml(XmlTextReader reader)
        {
            ContainerGuid = new Guid(reader.GetAttribute("ContainerGuid"));
            ContainerId = ushort.Parse(reader.GetAttribute("ContainerId"), CultureInfo.InvariantCulture);
            ContainerName = reader.GetAttribute("ContainerName") ?? string.Empty;
            ContainerType = (DeviceContainerType)Enum.Parse(typeof(DeviceContainerType), reader.GetAttribute("ContainerType"));
            ContainerPosition = new Point(int.Parse(reader.GetAttribute("X"), CultureInfo.InvariantCulture),
                                          int.Parse(reader.GetAttribute("Y"), CultureInfo.InvariantCulture));
            GriddedNodePosition = int.Parse(reader.GetAttribute("GriddedNodePosition"), CultureInfo.InvariantCulture);
            reader.Skip();
        }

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
