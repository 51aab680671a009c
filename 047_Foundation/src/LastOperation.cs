namespace Foundation
{
    /// <summary>
    /// The last change made to a measurement's display settings.
    /// </summary>
    public enum LastOperation
    {
        None,
        setOffsetDb,
        SetInvertedValue
    }
}
