using System.ComponentModel;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Supported speaker families in Soundweb Designer.
    /// </summary>
    public enum Family
    {
        /// <summary>
        /// Initial value.
        /// </summary>
		NONE = 0,
        /// <summary>
        /// VTX-V Family value.
        /// </summary>
		VTX_V = 1,
        /// <summary>
        /// VTX-F Family value.
        /// </summary>
		VTX_F = 2,
        /// <summary>
        /// VerTec Family value.
        /// </summary>
		VerTec = 3,
        /// <summary>
        /// Default power amp (DPDA) Family value.
        /// </summary>
		DPDA = 4,
        /// <summary>
        /// VRX Family value.
        /// </summary>
		VRX = 5,
        /// <summary>
        /// SRX Family value.
        /// </summary>
		SRX = 6,
        /// <summary>
        /// VTX-M Family value.
        /// </summary>
		VTX_M = 7,
		/// <summary>
		/// CSX-F35 family
		/// </summary>
		CSX_F35 = 8,
		/// <summary>
		/// VTX-A family
		/// </summary>
		VTX_A = 9,

		/// <summary>
		/// AE-Compact family
		/// </summary>
		AE_Compact = 10,
		VTX = 11,
		VTX_V_VT4880 = 12,
		VTX_V_VT4880_C = 13,
		VTX_A_VT4881 = 14,
		VTX_MF_VT4883 = 15,
		VTX_MF_VT4883A = 16,
		VRX_F_VRX900F = 17,
		AE_F_AE900F = 18,
    }

	/// <summary>
	/// Defines values to get information for different circuit modes.
	/// </summary>
	public enum HouseOrientation
	{
		/// <summary>
		/// None is the last member and shows as "Any", so it means no particular side rather than
		/// zero.
		/// </summary>
		[Description("Left")]
		Left,
		[Description("Center")]
		Center,
		[Description("Right")]
		Right,
		[Description("Any")]
		None,
		HorizandalBottomRight,
		// Orientations 048/036 name beyond the plain sides, appended so stored names stay as they are.
		Ambiguous,
		FrontOfHouse,
		CenterFoH,
		Outdoor,
		North,
		South,
		East,
		West,
		Top,
		Bottom,
		// 036 PMVenueViewModel: what anything that is not a circuitable array reports
		Default,
	}
}
