using System.ComponentModel;
using Foundation;
namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Represents the objects that handle speaker tuning.
	/// </summary>
	public interface ISendSpeakerTuning
    {
        /// <summary>
        /// Gets the count of speakers with a specific tuning target.
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        int SpeakerCount(SpeakerModel target); 
        
        /// <summary>
		/// Gets or sets the rear-firng configuration of a device.
		/// </summary>
		Cardioid Cardioid { get;}

		/// <summary>
		/// Indicates whether a circuit contains rear-firing speakers.
		/// </summary>
		/// <param name="circuitId">Index of the circuit.</param>
		/// <returns>True if the specified circuit contains rear-firing speakers.</returns>
		bool IsCircuitRearFiring( int circuitId);

		/// <summary>
		/// Indicates that the device contains at least one circuit of rear-firing speakers.
		/// </summary>
		bool HasRearFiringSpeakers { get; }

		/// <summary>
		/// Member name has a doubled "ta"; implementations have to keep that spelling.
		/// </summary>
		bool IsRotatated { get; set; }

		/// <summary>
		/// Gets? Sets the orientation mode (rotated Cabinet)
		/// </summary>
		bool IsSideBySide { get; set; }

		/// <summary>
		/// Indicates whether a device is currently configured as a floor monitor.
		/// </summary>
		bool IsMonitor { get; set; }

		/// <summary>
		/// Sends all speaker tuning data stored on the owning object to the Designer.
		/// </summary>
		void PushAllLACDataToAmps();

		/// <summary>
		/// Holds one copy of the tuning data from all circuits from the amp.
		/// </summary>
		SpeakerTuningData TuningData { get; set;}

		/// <summary>
		/// Sends the settings for generic speakers.
		/// </summary>
		void SendGenericSpeakerSettings();

    }
}
