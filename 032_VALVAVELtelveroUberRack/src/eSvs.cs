namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// State variable classes every device object may carry besides its module's own (UberRackTables
	/// eSvTypes, 1 to 98): the event log, the scene variables and the name, which a normal send of an
	/// object's variables leaves out, and the reserved id a meter subscription names (its low byte).
	/// </summary>
	public enum eSvs : ushort
	{
		EventLog = 0xFFF0,
		ObjSV_SceneVariables = 0xFFF1,
		Name_SWV = 0xFFF2,
		ObjSV_Reserved = 0xFF,
	}
}
