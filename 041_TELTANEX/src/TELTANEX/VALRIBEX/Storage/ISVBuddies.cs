using System.ComponentModel;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Simple form of state variable buddies. When passed an SV ID
    /// via a call to AddBuddies, this method returns an array of two-byte values
    /// to use when sending an SV across the wire. These are the easier-to-use buddies
    /// because I'm only passing IDs. See also ISVBuddiesEx.
    /// </summary>
    public interface ISVBuddies : ISVBuddiesBase
    {
        /// <summary>
        /// Hidden from designers and serialization, so the buddy list is never written into form
        /// code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int[] MySVBuddies { get; }
    }

    /// <summary>
    /// Base class for SVBuddies implementations.
    /// </summary>
    public interface ISVBuddiesBase
	{
		/// <summary>
		/// Different from SVData.Id, defines what type of buddy.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		BuddyType MyBuddyType { get; }
        /// <summary>
		/// Different from SVData.Id, defines what group of buddy (compressor, limiter, etc.).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		BuddyProcessingGroups MyBuddyGroup { get; }
    }
}
