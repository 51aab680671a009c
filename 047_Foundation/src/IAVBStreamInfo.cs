namespace Foundation
{
    /// <summary>
    /// Marks the settings of an AVB stream.
    /// </summary>
    public interface IAVBStreamInfo
    {
    }
}
