namespace ControlPanels
{
	/// <summary>
	/// A panel factory that supports master panels: the master panel presenter calls it back to
	/// update the panel menus.
	/// </summary>
	public interface ISupportMasterPanels
	{
		void UpdateMenus();
	}
}
