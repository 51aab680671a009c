namespace PMComponents.Properties
{
    /// <summary>
    /// The part's resources. The .resx is not in the tree, and no resource is named by the code
    /// that imports this namespace.
    /// </summary>
    internal static class Resources
    {
    }
}
