/*
 * Parameterless delegate signalling that a speaker template changed.
 */
namespace PMComponents
{
	public delegate void SpeakerTemplateChanged();
}
