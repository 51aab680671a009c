namespace ControlPanels
{
    /// <summary>
    /// The orders devices can be listed in.
    /// </summary>
    public enum ExplorerSortDescriptions
    {
        ByPriorityAndName,
        ByName,
        ByAddress
    }
}
