namespace Components
{
    /// <summary>Where a meter draws its scale ticks.</summary>
    public enum TickPlacementEnhanced
    {
        None,
        Left
    }
}
