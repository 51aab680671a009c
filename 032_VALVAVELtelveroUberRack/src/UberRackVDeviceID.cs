namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The DriveRack's virtual devices as the main panel names them: the program (the DSP modules)
	/// and the utility device, which holds the node's own modules (presets, meters, mute/solo,
	/// device settings). Virtual device 0 is the node manager proper.
	/// </summary>
	public enum UberRackVDeviceID : byte
	{
		ProgramManager = 1,
		NodeManager = 2,
	}
}
