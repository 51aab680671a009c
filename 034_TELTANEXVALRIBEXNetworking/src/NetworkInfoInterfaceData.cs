/*
 * Builds and parses one network interface record. The record holds a 4-byte max message size, a
 * 1-byte network ID, and then a payload whose type depends on that ID. Size, serialization and
 * byte swapping all hand the payload part to NetInfo, so NetInfo must be set before they run.
 * FromByteArray reads both header fields, picks the concrete INetInfo type from the ID, and lets
 * that type read the rest from the same shared offset.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Networking
{
    /// <summary>
    /// This class is used to construct a message 
    /// describing the card's network interface info.
    /// Each card may have multiple Network interfaces,
    /// so a small MxN matrix is used to set this up
    /// This informs the card's host software what kind of NIC the card has.
    /// </summary>
    public class NetworkInfoInterfaceData : M_IQMESSAGE
    {
        public uint MaxMessageSize;
        public byte NetworkID;
        /// <summary>
        /// Must be assigned, either by a constructor or by FromByteArray, before SizeOf,
        /// ToByteArray or Twiddle is called.
        /// </summary>
        public INetInfo NetInfo;

        public List<IPAddress> DHCPServerIPAddressList { get; set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        public NetworkInfoInterfaceData() 
        {
            MaxMessageSize = 0;
            NetworkID = 0;
            NetInfo = null;
        }
        

        public NetworkInfoInterfaceData(uint MaxMessageSizeIn,
            byte NetworkIDIn, INetInfo NetInfoIn)
        {
            Init(MaxMessageSizeIn, NetworkIDIn, NetInfoIn);
        }

        void Init(uint MaxMessageSizeIn,
            byte NetworkIDIn, INetInfo NetInfoIn) 
        {
            MaxMessageSize = MaxMessageSizeIn;
            NetworkID = NetworkIDIn;
            NetInfo = NetInfoIn;
        }
        
        public NetworkInfoInterfaceData(string name, string description,
            uint MaxMessageSizeIn,
            byte NetworkIDIn, INetInfo NetInfoIn)
        {
            this.Name = name;
            this.Description = description;

            Init(MaxMessageSizeIn, NetworkIDIn, NetInfoIn);
        }
        
        public override Int32 SizeOf()
        {
            // The 5 header bytes are the uint size (4) plus the ID byte (1), so a 12-byte payload
            // gives 17.
            return 5 + NetInfo.SizeOf();
        }

        public override Byte[] ToByteArray()
        {
            // The buffer is sized exactly by SizeOf, so the write order below must match the
            // layout SizeOf counts.
            Byte[] ArrayToReturn = new Byte[SizeOf()];

            int ByteCounter = 0;

            ToByteArray(ArrayToReturn, this.MaxMessageSize, ref ByteCounter);
            ToByteArray(ArrayToReturn, this.NetworkID, ref ByteCounter);
            NetInfo.ToByteArray(ArrayToReturn, ref ByteCounter);


            return ArrayToReturn;
        }

        /// <summary>
        /// Writes into a caller's buffer at offset c so this record can sit inside a larger
        /// message, with c moving past the record.
        /// </summary>
        public void ToByteArray(Byte[] array, ref int c)
        {
            ToByteArray(array, this.MaxMessageSize, ref c);
            ToByteArray(array, this.NetworkID, ref c);
            NetInfo.ToByteArray(array, ref c);
        }

        /// <summary>
        /// NetworkID is a single byte with no byte order, so only the uint and the payload are
        /// swapped.
        /// </summary>
        public override void Twiddle()
        {
            Twiddle(ref this.MaxMessageSize);
            NetInfo.Twiddle();
        }

        public void FromByteArray(Byte[] array, ref int c)
        {
            FromByteArray(array, ref this.MaxMessageSize,  ref c);
            FromByteArray(array, ref this.NetworkID, ref c);

            // The ID picks the payload type, which is why it must be read before the payload.
            switch ((NETWORK_ID)NetworkID)
            {
                case NETWORK_ID.SSL_LP_TCPIP:
                    NetInfo = new TCPIPNetworkInfo();
                    break;
                case NETWORK_ID.SSL_LP_AVB:
                    NetInfo = new AVBNetworkInfo();
                    break;
                case NETWORK_ID.SSL_LP_SERIAL:
                    NetInfo = new RS232NetInfo();
                    break;
                case NETWORK_ID.SSL_LP_USB:
                    NetInfo = new USBNetInfo();
                    break;
                case NETWORK_ID.SSL_LP_DMAI:
                    NetInfo = new FirewireNetInfo();
                    break;
                // NONE or an unknown ID logs an error and returns early, leaving NetInfo unchanged
                // and the payload bytes unread.
                case NETWORK_ID.NONE:
                default:
                    EventLog.TeltaNexLog.Log(0, EventLog.logType.ERROR, EventLog.logCategory.Network, EventLog.logPriority.HIGH, 
                        System.DateTime.Now, "Network ID", "The specified protocol ID: " + NetworkID.ToString() + " has not yet been implemented or is invalid");
                    return;

            }

            // The payload is read from the offset just past the 5 header bytes.
            NetInfo.FromByteArray(array, ref c);
        }
    }
}
