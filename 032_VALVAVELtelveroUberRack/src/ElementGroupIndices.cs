namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The program columns an AGC module can sit in, each taking its access rights from other
	/// control groups: the zone columns (activate, status) and the compress-while-gating column.
	/// </summary>
	public enum ElementGroupIndices : byte
	{
		ZoneActivateGroup = 4,
		ZoneStatusGroup = 5,
		CompressWhileGate = 6,
	}
}
