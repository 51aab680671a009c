using System.ComponentModel;
using LACModel;

namespace LACModel
{
	/// <summary>
	/// Normal is 0 and is therefore the default value.
	/// </summary>
	public enum FrameOrientationType
	{
		[Description("Normal")]
		Normal,

		[Description("Reversed")]
		Reverse,
	}
}
