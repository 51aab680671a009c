/*
 * Contract for a factory that produces new generic speaker instances.
 */
namespace Foundation.Interfaces
{
    public interface IGenericSpeakerFactory
    {
        IGenericSpeaker CreateGenericSpeaker();
    }
}
