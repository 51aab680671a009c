/*
 * Holds six switches choosing what a group refresh applies, all on by default. The static instance
 * is one shared all-on set, and its setters change it for every user.
 */
namespace PMComponents.SystemGroupFormat.SGFUpdate
{
	internal class SGFUpdateOptions : ISGFUpdateOptions
	{
		public static ISGFUpdateOptions sgfUpdateOptions = new SGFUpdateOptions();

		public SGFUpdateOptions() : this(true, true, true, true, true, true)
		{ }

		/// <summary>
		/// Argument order is masterGain, circuitGain, masterDelay, circuitDelay, calibration
		/// filter, preset.
		/// </summary>
		private SGFUpdateOptions(bool masterGain, bool circuitGain, bool masterDelay, bool circuitDelay, bool calibrationFilter, bool preset)
		{
			MasterGain = masterGain;
			CircuitGain = circuitGain;
			MasterDelay = masterDelay;
			CalibrateFilter = calibrationFilter;
			CircuitDelay = circuitDelay;
			Preset = preset;
		}

		public bool CalibrateFilter { get; set; }
		public bool CircuitDelay { get; set; }
		public bool CircuitGain { get; set; }
		public bool MasterDelay { get; set; }
		public bool MasterGain { get; set; }
		public bool Preset { get; set; }
	}
}
