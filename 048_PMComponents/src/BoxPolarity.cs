/*
 * Two-valued polarity of a box: positive or negative.
 */
namespace PMComponents
{
	public enum BoxPolarity
	{
		Positive,
		Negative
	}
}
