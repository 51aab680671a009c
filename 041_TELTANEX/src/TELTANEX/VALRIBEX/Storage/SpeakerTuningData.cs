using System;


namespace TELTANEX.VALRIBEX.Storage
{
    public enum BandParams
    {
        /// <summary>
        /// Enable is zero and the rest follow in order.
        /// </summary>
        Enable = 0,
        Type,
        Gain,
        Frequency,
        Q,
        Slope
    }

    /// <summary>
    /// As a struct, this is copied on each get, so changing a field of the returned value does not
    /// change the owner's data.
    /// </summary>
    public partial class SpeakerTuningData
    {
		public Double HPChebyFreq;
        public bool CrossoverFreqDiffer;
        public Crossover Crossover;
        public Crossover Topbox2WayCrossover; // for LF-F1 subwoofers
        public byte TopboxMode; // FBX_NORMAL or FBX_LT_ST
        public Crossover Subwoofer2WayCrossover; // for LF-F1 subwoofers
        public byte SubwooferMode; // FBX_NORMAL or FBX_LT_ST
        public byte CabinetMode; // Designer CabinetMode (0 for single stack)
        public byte OptionFlags;
        /// <summary>
        /// Arrays are shared between copies of the struct even though the other fields are copied.
        /// </summary>
        public byte[] AudioPathMode;
        public byte SubwooferAudioPathMode;
        /// <summary>
        /// Up to 7 bands, indexed 0 LPF, 1 B, 2 M, 3 HMF, 4 LMF, 5 HF, 6 HPF.
        /// </summary>
        public BandParams[] bandParams;		// max of FBX_MAX_BANDS(7):0-LPF, 1-B, 2-M, 3-HMF, 4-LMF, 5-HF, 6-HPF
        /// <summary>
        /// sbyte limits the scaled delay to -128 to 127.
        /// </summary>
        public sbyte TDCDelay;				// ms * TDC_DELAY_SCALER
	}
}
