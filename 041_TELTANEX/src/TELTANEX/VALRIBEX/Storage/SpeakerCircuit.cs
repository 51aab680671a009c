namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The speaker side of a circuit: the bandpass channels of the boxes of one speaker model
    /// wired together.
    /// </summary>
    public class SpeakerCircuit : Circuit, ISpeakerCircuit
    {
        public SpeakerCircuit(int id, SpeakerModel speakerModel)
            : base(id)
        {
            SpeakerModel = speakerModel;
        }

        public SpeakerModel SpeakerModel { get; set; }
    }
}
