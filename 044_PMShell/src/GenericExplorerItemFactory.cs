namespace PMShell
{
    /// <summary>
    /// Makes the explorer items of generic (third-party) devices (one shared instance; nothing in
    /// the tree asks it for one yet).
    /// </summary>
    public class GenericExplorerItemFactory : IGenericExplorerItemFactory
    {
    }
}
