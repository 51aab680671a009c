namespace Foundation
{
    /// <summary>
    /// Why the venue was marked changed without an undoable command.
    /// </summary>
    public enum ManualSetDirtyReason
    {
        UserUpdate,
        ConfigChange,
        AccessControl,
        AddArray,
        PRODUCT_ADDED
    }
}
