namespace Utilities
{
    /// <summary>How Surface.Add places several items dropped at one point.</summary>
    public enum PlacementStrategy
    {
        /// <summary>On a circle around the drop point.</summary>
        Circular
    }
}
