namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A state variable's access rights (StateVariable.AccessRights, a byte): the modules clear
	/// them to None and then add the rights the access-control defaults give their controls.
	/// </summary>
	public enum SvAccess : byte
	{
		None = 0
	}
}
