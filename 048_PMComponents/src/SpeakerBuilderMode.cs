/*
 * Three speaker builder modes: Type, Presets and Bandpasses.
 */
namespace PMComponents
{
	public enum SpeakerBuilderMode
	{
		Type,
		Presets,
		Bandpasses
	}
}
