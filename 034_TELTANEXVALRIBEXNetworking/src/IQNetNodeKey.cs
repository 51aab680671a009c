using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELTANEX.VALRIBEX.Utility;
using System.Collections;

namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>
	/// Key for storing IQNet nodes in a dictionary
	/// </summary>
	public class IQNetNodeKey : IComparable<IQNetNodeKey>, IEqualityComparer<IQNetNodeKey>, IEquatable<IQNetNodeKey>   {
		#region Private Data
		public const int MACADDR_LEN = 6;
		private ushort _nodeID;
		/// <summary>
		/// Stays all zeros when the constructor gets a null or wrong-length address, so such keys
		/// compare equal on the MAC part.
		/// </summary>
		private byte[] _macAddr = new byte[MACADDR_LEN];
		#endregion
		#region Public Properties
		/// <summary>
		/// Get the NodeID
		/// </summary>
		public ushort NodeID {
			get {
				return _nodeID;
			}
		}
		/// <summary>
		/// Get the MacAddress
		/// </summary>
		public byte[] MacAddr {
			get {
				// Returns the stored array itself, so writes through it change this key's ordering
				// and hash.
				return _macAddr;
			}
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Create from an existing IQNetNode instance
		/// </summary>
		public IQNetNodeKey(IQNetNode n): this(n.NodeAddr,n.MacAddr) { }

		/// <summary>
		/// Create a key from it's compnents a NodeID and a MacAddress
		/// </summary>
		public IQNetNodeKey(ushort nodeID, byte[] macAddr) {
			_nodeID = nodeID;
			if (macAddr!=null && macAddr.Length==MACADDR_LEN) {
				// Copied so later changes to the caller's array leave the key unchanged.
				Buffer.BlockCopy(macAddr, 0, _macAddr, 0, MACADDR_LEN);
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Test for same value as another IQNetNodeKey instances
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is IQNetNodeKey) {
				return this.Equals(obj as IQNetNodeKey);
			}
			// Any other object is never this instance, so this yields false.
			return base.Equals(obj);
		}
		/// <summary>
		/// Get a HashCode for this instance
		/// </summary>
		public override int GetHashCode() {
			return this.GetHashCode(this);
		}
		/// <summary>
		/// Format this object as a string
		/// </summary>
		public override string ToString() {
			StringBuilder b = new StringBuilder();
			b.Append("IQNetNodeKey[NodeID: " + this.NodeID.ToString()+" MacAddr: ");
			b.Append(MacAddress.FormatMacAddress(this.MacAddr,'-')+"]");
			return b.ToString();
		}
		#endregion
		#region IComparable interface
		public int CompareTo(IQNetNodeKey other) { 
			// Orders by NodeID first, then MAC bytes from index 0 upward.
			var diff = this.NodeID.CompareTo(other.NodeID);
			if (diff!=0) {
				return diff;
			}
			for (var index=0;index<MACADDR_LEN;index++) {
				diff = this.MacAddr[index].CompareTo(other.MacAddr[index]);
				if (diff!=0){
					return diff;
				}
			}

			return 0;
		}
		#endregion
		#region IEqualityComparer<IQNetNodeKey> interface
		public bool Equals(IQNetNodeKey x, IQNetNodeKey y) { return x.CompareTo(y) == 0; }

		/// <summary>
		/// Uses only fields that CompareTo also compares, so equal keys hash alike. For example,
		/// NodeID 0x0012 with MacAddr[4]=0xAB and MacAddr[5]=0xCD gives 0x0012ABCD.
		/// </summary>
		public int GetHashCode(IQNetNodeKey obj) {
			// NodeID (16 bits) | MacAddr[4] (8bits) | MacAddr[5] (8 bits)
			return obj.NodeID << 16 | obj.MacAddr[4] << 8 | obj.MacAddr[5];
		}
		#endregion

		#region IEquatable<IQNetNodeKey> Members

		public bool Equals(IQNetNodeKey other) {
			// other must not be null, since CompareTo reads its fields.
			return CompareTo(other) == 0;
		}

		#endregion
	}
}
