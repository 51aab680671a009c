namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The columns of the node's own modules in the utility virtual device (UberRackVDeviceID.NodeManager).</summary>
	public enum UberRackModIDNodeManager : ushort
	{
		PresetRecall = 2,
		PresetLock = 5,
		Mods = 7,
		NodeMeters = 8,
		MuteSolo = 9,
		DeviceSettings = 10,
	}
}
