namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Where the output limiters are: OutputMeter is the index of the virtual device that holds
	/// them, the program (virtual device 1), whose limiters a threshold meter's change notifies.
	/// </summary>
	public enum eLimiterType : byte
	{
		OutputMeter = 1
	}
}
