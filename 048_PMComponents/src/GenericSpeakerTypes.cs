/*
 * Speaker layouts from one to four ways, each with a Description label.
 */
using System.ComponentModel;
using Utilities;

namespace PMComponents
{
	public enum GenericSpeakerTypes
	{
		[Description("Passive (1-Way)")]
		OneWay,

		[Description("Bi-Amp (2-Way)")]
		TwoWay,

		[Description("Tri-Amp (3-Way)")]
		ThreeWay,

		[Description("Quad-Amp (4-Way)")]
		FourWay
	};
}
