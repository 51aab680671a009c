namespace Foundation.Interfaces
{
    /// <summary>
    /// The host's functions for launching panels, handed over when a standalone application is set up.
    /// </summary>
    public interface ILaunchPanelFunctions
    {
    }
}
