namespace EQGraphControl
{
	/// <summary>
	/// Which channels' curves are drawn when not in design mode: all of them, or only the selected
	/// channel. Each spelling the callers use is an alias of one of the two.
	/// </summary>
	public enum ChannelVisibility
	{
		ALL_VISIBLE,
		BothVisible = ALL_VISIBLE,
		AllChannels = ALL_VISIBLE,
		SELECTED_CHANNEL,
		SelectedChannel = SELECTED_CHANNEL
	}
}
