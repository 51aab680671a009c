namespace Foundation.Interfaces
{
    /// <summary>
    /// Hosts WinForms panels in WPF windows.
    /// </summary>
    public interface IWinformsToWpfHelper
    {
    }
}
