namespace Foundation.Interfaces
{
    /// <summary>
    /// Presents master panels.
    /// </summary>
    public interface IMasterPanelPresenter
    {
    }
}
