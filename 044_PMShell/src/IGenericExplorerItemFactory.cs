namespace PMShell
{
    /// <summary>
    /// Makes the explorer items of generic (third-party) devices.
    /// </summary>
    public interface IGenericExplorerItemFactory
    {
    }
}
