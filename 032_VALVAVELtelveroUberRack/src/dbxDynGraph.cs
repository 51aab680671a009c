namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The dynamics graph the dbx curves (the gate curve) draw on: a telveroDynGraph, so the
	/// telvero dynamics curves draw on it as well.
	/// </summary>
	public class dbxDynGraph : telveroDynGraph
	{
	}
}
