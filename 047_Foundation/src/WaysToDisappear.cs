namespace Foundation
{
    /// <summary>
    /// How a window may go away.
    /// </summary>
    public enum WaysToDisappear
    {
        None,
        Close,
        CloseOnly,
        CanBeClosedWithoutSaving,
        Hide,
        Disable,
        Anime,
        OnOffline,
        OnlyNPO,
        Remote
    }
}
