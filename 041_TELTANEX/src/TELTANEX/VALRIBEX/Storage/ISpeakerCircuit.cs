namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Public interface definition for a Circuit that is tuned to a specific type of SpeakerModel
	/// </summary>
	public interface ISpeakerCircuit : ICircuit
	{
		/// <summary>
		/// The speaker model this circuit is tuned to.
		/// </summary>
		SpeakerModel SpeakerModel { get; set; }
	}
}
