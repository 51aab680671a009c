/*
 * Names the processing-block groups reported by ISVBuddiesBase.MyBuddyGroup.
 */
namespace TELTANEX.VALRIBEX.Storage
{
	public enum BuddyProcessingGroups
	{
		Compressor = 0,
		Limiter,
		Gate,
		PEQ,
		Bandpass,
		AGC,
		AFS,
		DeEsser,
		Notch,
		GEQ,
		FIR,
		eEQBands,
		eProcMaster,
		eChannelOutput,
		L,
		Peq9Band,
		Crosspoint,
		SVAllLimiter,
		SVAllCompressor,
		SVAllEqualizerBQ,
		SVAllEqualizerPara,
		eLimiter = Limiter,
        /// <summary>
        /// None uses int.MaxValue so it stays apart from the counted values; eBuddyNone equals it.
        /// </summary>
        None = int.MaxValue,
        eBuddyNone = None,
	}
}
