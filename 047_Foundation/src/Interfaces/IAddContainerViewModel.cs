/*
 * Declares setting speakers from product info, either by a count or by explicit containers, plus
 * container selection.
 */
namespace Foundation.Interfaces
{
	public interface IAddContainerViewModel
	{
		void SetSpeakers(int speakerCount, IProductInfo info);
		void SetSpeakers(IProductInfo info, params SpeakerContainers[] containers);
		SpeakerContainers SelectedContainer { get; set; }
		bool CanSelectContainers { get; }
	}
}
