using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// A venue surface's grid (a new one per request; nothing in the tree reads it yet).
    /// </summary>
    public class GridInfo : IGridInfo
    {
    }
}
