namespace VALVAVEL.telvero.UberRack
{
	/// <summary>Object change notifications (ObjectChanged types) of the program virtual device.</summary>
	public enum UberRackEventTypes : ulong
	{
		/// <summary>Another program was loaded (a preset recalled).</summary>
		UberRackEvTypeProgramChange = 0x10000,
	}
}
