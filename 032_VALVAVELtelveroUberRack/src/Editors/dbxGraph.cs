namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The frequency graph of the dbx-named editors (RTANormal): a telveroGraph.</summary>
	public class dbxGraph : telveroGraph
	{
	}
}
