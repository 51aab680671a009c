using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Expanded form of state variable buddies. When passed an SV ID
	/// via a call to AddBuddies, this method returns a BuddyInfo array which 
	/// contains the information needed to send a state variable over the wire
	/// that happens to have side-effect behaviors. This interface is more-complex
	/// than ISVBuddies because it also contains BuddyInfo, which describes
	/// the set of state variables that are to be sent in principle by sending 
	/// just the one. In other words, the clients need to use this 
	/// information to build alternate NodeMessages.
	/// NOTE: I think we only have single-member arrays in this set,
	/// so I think I could work on using two-byte arrays only here. 
	/// See also ISVBuddies.
	/// </summary>
	public interface ISVBuddiesEx : ISVBuddiesBase
	{
		/// <summary>
		/// Hidden from designers and serialization, like MySVBuddies.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		BuddyInfo[] MySVBuddiesEx { get; }
	}
}
