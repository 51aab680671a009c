
/*
 * Plain field container for a speaker's box type, preset, amplification, circuit mode and speaker
 * flag.
 */
namespace LACModel
{
    public class SpeakerSettings
    {
        public BoxTypes BoxType;
        public string Preset;
        public string AmplificationMode;
        public string AmplificationType;
        public bool IsSpeaker;
        public string CircuitMode;

        public SpeakerSettings()
        {
        }
    }
}
