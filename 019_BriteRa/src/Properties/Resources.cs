namespace BriteRa.Properties
{
    /// <summary>
    /// The part's resources. The .resx is not in the tree; no image of it is read.
    /// </summary>
    internal static class Resources
    {
    }
}
