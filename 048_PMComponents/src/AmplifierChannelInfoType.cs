namespace PMComponents
{
	/// <summary>
	/// What AmpChannelInfoUtility.SendParameters has the amplifiers' front panels show (the value is
	/// its frontPanelDisplayType byte). The values follow the order the tools ribbon lists them;
	/// nothing in the tree gives the device's own numbers.
	/// </summary>
	public enum AmplifierChannelInfoType
	{
		Normal,
		Sleep,
		Disabled,
		TuningBits
	}
}
