namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The gate curve CurveContainer builds for CurveType.Gate: the dbx gate curve (threshold,
	/// ratio and maximum attenuation, dragged on a dbxDynGraph) under its telvero name.
	/// </summary>
	public class telveroGateCurve : dbxGateCurve
	{
	}
}
