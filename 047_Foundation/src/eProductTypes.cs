namespace Foundation
{
    /// <summary>
    /// Product class ids the amplifier panels test for. OMNIDRIVE_CN's number is not in the tree,
    /// so it holds one no product uses (no node matches it).
    /// </summary>
    public enum eProductTypes : ushort
    {
        OMNIDRIVE_CN = 0xFFFF
    }
}
