namespace PMComponents.ViewModels.ControlPanels.ControlPanelModels
{
    /// <summary>
    /// The kind of panel a custom panel entry of a venue file holds (its PanelType attribute):
    /// one the user designed, or a device's master panel saved as a custom one.
    /// </summary>
    public enum CustomPanelTypes
    {
        Custom,
        Master,
    }
}
