/*
 * Exposes settable circuit indications shown separately for the rack and for the speaker.
 */
using Foundation.Enumerations;

namespace Foundation.Interfaces
{
    public interface ISetSpeakerTuningsViewModel
    {
        CircuitIndications RackCircuitTypeShown { get; set; }
        CircuitIndications SpeakerCircuitTypeShown { get; set; }
    }
}
