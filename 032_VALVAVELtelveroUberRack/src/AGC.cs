namespace VALVAVEL.telvero.UberRack
{
	/// <summary>State variable ids of the AGC modules (their layout in UberRackTables).</summary>
	public enum AGC : ushort
	{
		SvIdTidOn = 0,
		SvIdTidThreshold = 1,
		SvIdTidTopMargin = 2,
		SvIdTidRatio = 3,
		SvIdTidMaxGain = 4,
		SvIdTidMakeup = 5,
		SvIdTidWindow = 6,
		SvIdTidAttack = 7,
		SvIdTidRelease = 8,
	}
}
