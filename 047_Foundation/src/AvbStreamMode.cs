namespace Foundation
{
    /// <summary>
    /// How an AVB stream is set up.
    /// </summary>
    public enum AvbStreamMode
    {
        HiQnet
    }
}
