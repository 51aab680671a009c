namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// State variable IDs of the preset-recall object in the utility program: the lowest and the
	/// highest preset the recall may choose (the node manager's SettingMin and SettingMax).
	/// </summary>
	public enum PresetRecallVarNums : ushort
	{
		VALUEMIN = 0,
		VALUEMAX = 1
	}
}
