namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Defines output modes for a CalibrateArray test tone.
	/// </summary>
	public enum CalibrateArrayCurves
	{
        /// <summary>
        /// Values start at zero for the ASC filter.
        /// </summary>
        ASCFilter=0,
        AACFilter,
        TDCFilter,
        PEQ1Filter,
        PEQ2Filter,
        // subwoofer calibration curves 044 resets (PMVenueFileIO ResetCalibrateFilters); no
        // amplifier table registers them yet
        SubLow,
        SubBothMid,
        SubBothHigh,
        HPF1,
        HPF2,
	};

	/// <summary>
	/// Enumeration defining which EQ Graph this panel is configured to represent.
	/// </summary>
	public enum EQGraphType
	{
		/// <summary>
		/// Which graph the panel shows.
		/// </summary>
		CalibrateArray,
		GroupEQ
	}
}
