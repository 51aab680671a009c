namespace VALVAVEL.telvero.UberRack
{
	/// <summary>Application notifications (ObjectChanged types) the main panel raises on the node's virtual devices.</summary>
	public enum Notification : uint
	{
		/// <summary>The live settings differ from the last selected preset.</summary>
		Needs_Store = 0x20000,
		/// <summary>The program was stored under a new name.</summary>
		Storage_Name_Value_Changed = 0x20001,
	}
}
