namespace Foundation.Interfaces
{
    /// <summary>
    /// A window the window governor shows, with the view model it shows.
    /// </summary>
    public interface IGovernedPane
    {
        object ViewModel { get; }
    }
}
