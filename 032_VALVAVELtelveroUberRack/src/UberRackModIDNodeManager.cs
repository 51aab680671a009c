namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The columns of the node's own modules in the utility virtual device (UberRackVDeviceID.NodeManager).</summary>
	public enum UberRackModIDNodeManager : ushort
	{
		PresetRecall = 2,
		NodeMeters = UberRackNode.METER_OBJ_COLUMN,
		MuteSolo = UberRackNode.MUTE_OBJ_COLUMN,
		DeviceSettings = 10,
	}
}
