namespace Foundation.Interfaces
{
    /// <summary>
    /// The kind of container a device panel is launched for.
    /// </summary>
    public enum PanelContainerType
    {
        RackNode
    }
}
