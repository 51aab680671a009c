namespace EQGraphControl
{
	/// <summary>
	/// Whether bands show bandwidth instead of Q. Whoever changes the setting calls
	/// QBandwidthCovertEvent so that open EQ views redraw.
	/// </summary>
	public static class QBandwidthConversion
	{
		public static bool ConvertQtoBandwidth { get; set; }
		public static QBandwidthConvertHandler QBandwidthCovertEvent;
	}
}
