namespace Foundation
{
    /// <summary>
    /// The groups of controls on the ribbon tabs.
    /// </summary>
    public enum RibbonGroups
    {
        Online,
        OnlineControlFrame,
        ContainerGroup,
        DevicesToolsGroup,
        ExplorerTools,
        MEASUREMENT_CONNECTION,
        TALDEZAAudio
    }
}
