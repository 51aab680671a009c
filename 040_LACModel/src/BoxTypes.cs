/*
 * Lists the speaker box models, each with its display name in a Description attribute. Each member
 * ending in _C is described as the rear version of the box before it. None is -1 with empty text,
 * the main list counts up from 0, COUNT closes it, and newer models follow COUNT.
 */
using System.ComponentModel;
using LACModel.SGFData;

namespace LACModel
{
	public enum BoxTypes
	{
		[Description("")]
		None = -1,
					
		/// <summary>
		/// VTX_V25_II is 0 and each later member is one more, so reordering the list changes the
		/// numbers.
		/// </summary>
		[Description("V25-II")]		VTX_V25_II,
		[Description("V25-II-CS")]	VTX_V25_II_CS,
		[Description("A12")]		VTX_A12,
		[Description("V20")]		VTX_V20,
		[Description("S28")]		VTX_S28,
		[Description("S25")]		VTX_S25,
		[Description("G28")]		VTX_G28,
		[Description("A12W")]		VTX_A12W,
		[Description("V20BA")]		VTX_V20BA,
		[Description("VT4886")]		VT_4886,
		[Description("VT4883")]		VT_4883,
		[Description("S28 - REAR")]	VTX_S28_C,
		[Description("S25 - REAR")]	VTX_S25_C,
		[Description("G28 - REAR")]	VTX_G28_C,
		[Description("A8")]	VTX_A8,
		[Description("B18")]	VTX_B18,
		[Description("B18 - REAR")]	VTX_B18_C,
		[Description("B28")]	VTX_B28,
		[Description("B28 - REAR")]	VTX_B28_C,
		[Description("A6")]		VTX_A6,
		[Description("B15")]	VTX_B15,
		[Description("B15 - REAR")]	VTX_B15_C,
		[Description("B15G")]	VTX_B15G,
		[Description("B15G - REAR")]	VTX_B15G_C,

		[Description("SRX906LA")]	SRX906LA,
		[Description("SRX910LA")]	SRX910LA,
		[Description("SRX918S")]	SRX918S,
		[Description("SRX918S - REAR")]	SRX918S_C,
		[Description("SRX928S")]	SRX928S,
		[Description("SRX928S - REAR")]	SRX928S_C,

		/// <summary>
		/// COUNT is 30. The members after it run from 31 (Det_VTX_V20) to 41 (Det_VTX_B28_LF), so a
		/// loop or table bounded by COUNT never reaches them.
		/// </summary>
		[Description("COUNT")]
		COUNT,

		// Box types of newer files, after COUNT so the values above stay: the "Det" (4CH - Active)
		// versions and the LF subwoofers (048 LACWrapper maps them to PM products).
		[Description("V20 Det")]	Det_VTX_V20,
		[Description("G28 Det")]	Det_VTX_G28,
		[Description("S28 Det")]	Det_VTX_S28,
		[Description("S25 Det")]	Det_VTX_S25,
		[Description("B18 Det")]	Det_VTX_B18,
		[Description("B15 LF")]	VTX_B15_LF,
		[Description("B15 LF DA")]	VTX_B15_LF_DA,
		[Description("B15 LF Det")]	Det_VTX_B15_LF,
		[Description("B15 LF DA Det")]	Det_VTX_B15_LF_DA,
		[Description("B28 LF")]	VTX_B28_LF,
		[Description("B28 LF Det")]	Det_VTX_B28_LF
	}
}
