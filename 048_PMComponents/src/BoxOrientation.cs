/*
 * Two-valued orientation of a box: front or rear.
 */
namespace PMComponents
{
	public enum BoxOrientation
	{
		Front,
		Rear
	}
}
