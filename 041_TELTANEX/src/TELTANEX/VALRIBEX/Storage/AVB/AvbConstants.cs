namespace TELTANEX.VALRIBEX.Storage.AVB
{
    /// <summary>
    /// Constants of AVB streaming.
    /// </summary>
    public static class AvbConstants
    {
        /// <summary>How a stream's state is shown.</summary>
        public enum StreamState
        {
            Hidden,
            Visible
        }
    }
}
