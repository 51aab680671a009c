using Foundation;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{

    /// <summary>
    /// Combines circuiting, rack orientation, rear firing and tuning for a speaker container that
    /// can be amplified.
    /// </summary>
    public interface IAmplifiableVenueItemContainer : ICircuitableVenueItemContainer, 
                                                      IHaveAssociatedRackOrientation,
                                                      ISupportRearFiringVenueItems,
                                                      ISpeakerTuningData,
                                                      ISendSpeakerTuning,
                                                      IHaveICircuits
    {
        /// <summary>
		/// The one and only name get/set key definition
		/// </summary>
		/// <remarks>Primarily for UI editor usage</remarks>
		string Name { get; set; }

		/// <summary>
		/// Tells the amp whether to utilize any spare channels on this speaker for additional DSP functions
		/// </summary>
		bool UseSpareChannels { get; set; }

		/// <summary>
		/// Gets or sets the circuit mode for the top-box amplifiers.
		/// </summary>
		BasicCircuitModes TopBoxCircuitMode { get; set; }

		/// <summary>
		/// Gets or sets the circuit mode for the subwoofer amplifiers.
		/// </summary>
		BasicCircuitModes SubwooferCircuitMode { get; set; }

		/// <summary>
		/// Gets or sets how this container is to be racked for power
		/// </summary>
		IRackTemplate RackTemplate { get; set; }

		/// <summary>
		/// Helps track which rack in the Smallbox is being considered for racking consideration
		/// </summary>
		IRackTemplate SubTemplate { get; set; }

		/// <summary>
		/// Tells the amp what mode the sub is in: High Performance or Sat
		/// </summary>
		SubwooferModes SubMode { get; set; }
		
		/// <summary>
		/// Whether low-frequency circuits run discretely or in parallel.
		/// </summary>
		LowFrequencyModes LowFrequencyMode { get; set; }

		SmallboxModes SmallboxMode { get; set; }

		VTX_V20Modes VTX_V20Mode { get; set; }

		/// <summary>
		/// Gets a value indicating whether this container can be amplified.
		/// </summary>
		bool CanBeAmplified { get; }
        /// <summary>
        /// CanBeAmplified == false ->(inclusive)  0
        /// CanBeAmplified == true ->(inclusive)   1
        /// CanBeGennericAmplified == true ->(inclusive)   2
        /// </summary>
        int AmplificationOrder { get; }
        /// <summary>
        /// The third level of AmplificationOrder, above plain CanBeAmplified.
        /// </summary>
        bool CanBeGenericAmplified { get; }
    }

	public enum LowFrequencyModes
	{
		Discrete,
		Parallel,
		// 048 ArrayConfigurationViewModel: racks with an "L1L2" bandpass drive high and low LF drivers
		HighLowFreqDrivers,
		SingleLowFreqDriver
	}

    /// <summary>
    /// Values are implicit, so inserting a member renumbers the later ones.
    /// </summary>
    public enum ProductLine
    {
        Unknown,
        SUB,
        VTX_V,
        VX_V18S,
        VTX_F,
        VerTec,
        VRX,
        SRX,
        VTX_M,
        CSX_F35,
        VTX_A,
        AE_Compact,
        SUB_FOH_FC16,
    }
}
