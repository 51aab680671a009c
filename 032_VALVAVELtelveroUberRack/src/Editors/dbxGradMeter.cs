namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The gradient meter of the dbx-named editors (RTANormal): a telveroGradMeter.</summary>
	public class dbxGradMeter : telveroGradMeter
	{
	}
}
