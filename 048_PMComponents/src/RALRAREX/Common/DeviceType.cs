/*
 * Device kind enumeration with a single member.
 */
namespace RALRAREX.Common
{
	public enum DeviceType
	{
		Soundweb
	}
}
