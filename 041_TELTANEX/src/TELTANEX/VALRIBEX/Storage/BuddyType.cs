using System;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Defines the IDs we currently send across the wire.
	/// </summary>
	public enum BuddyType
	{
		/// <summary>
		/// ChannelActive, for Compressor, PEQ (?), Filter (?), en/disable
		/// </summary>
		ChannelActive = 0,
		/// <summary>
		/// Members carry no explicit values and these numbers are sent over the wire, so new
		/// members belong at the end.
		/// </summary>
		Active,
		Frequency,
		Q,
		Slope,
		FilterType,
		HighPassFreq,
		HighPassFreqActive,
		LowPassFreq,
		LowPassFreqActive,
		HighPassEnable,
		LowPassEnable,
		HighPassSlope,
		LowPassSlope,
		Threshold,
		Ratio,
		Gain,
		Knee,
		Target,
		Window,
		Range,
		LowThreshold,
		LimiterThreshold,
		LimiterAttack,
		LimiterRelease,
		PeakStopPlus,
		Overshoot,
		AutoMode,
		Attack,
		Hold,
		Release,
		Phase,
		Polarity,
		Amount,
		IdleGain,
		ReturnTo,
		GainReductionMeter,
		SignalMeter,
		ThresholdMeter,
		BandpassGain,
        /// <summary>
        /// Latency measured at a 48 kHz sample rate.
        /// </summary>
        Latency48,
		FIRHighpassFreq,
		FIRLowpassFreq,
		FIRHighpassType,
		FIRLowpassType,
		FIRHighpassFilterFamily,
		FIRLowpassFilterFamily,
	}
}
