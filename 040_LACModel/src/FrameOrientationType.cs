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

		// Older files' names: the frame flies the array to the front, or it stands reversed.
		[Description("Normal")]
		FliesAFront = Normal,

		[Description("Reversed")]
		Standes = Reverse,
	}
}
