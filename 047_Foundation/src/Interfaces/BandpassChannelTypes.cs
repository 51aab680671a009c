using System.ComponentModel;

namespace Foundation.Interfaces
{
	/// <summary>
	/// Description text, where present, is the display label; None is hidden from property
	/// browsers.
	/// </summary>
	public enum BandpassChannelTypes
	{
		H,
		M,
		L,
		L1,
		L2,
		[Description("L1 + L2")]
		L1L2,
		S1,
		S2,
		[Description("S1 + S2")]
		S1S2,
		[Description("L M H")]
		LOMH,
		[Description("2W L")]
		LO,
		[Description("2W MH")]
		MH,
		[Browsable(false)]
		None,
		SUB,
		[Description("REAR")]
		SUB_REAR
	}
}
