namespace Foundation.Events
{
    /// <summary>What happened to a venue item a ModelSupportMessage reports.</summary>
    public enum SurfaceAction
    {
        Add,
        Remove
    }
}
