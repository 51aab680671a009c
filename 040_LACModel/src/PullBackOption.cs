/*
 * Yes or No for pull-back; Yes is 0, so it is the default.
 */
using System.ComponentModel;

namespace LACModel
{
	public enum PullBackOption
	{
		[Description("Yes")]
		Yes,

		[Description("No")]
		No
	}
}
