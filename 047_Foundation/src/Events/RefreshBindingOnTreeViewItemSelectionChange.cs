namespace Foundation
{
    /// <summary>
    /// Asks explorer views to refresh their bindings after the tree selection changed.
    /// </summary>
    public class RefreshBindingOnTreeViewItemSelectionChange
    {
    }
}
