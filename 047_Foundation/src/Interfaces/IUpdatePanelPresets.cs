namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a service that updates the presets of control panels.
    /// </summary>
    public interface IUpdatePanelPresets
    {
    }
}
