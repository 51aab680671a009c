namespace Foundation.Interfaces
{
    /// <summary>
    /// Available in VIEW|CONFIGURE and MEASURE mode switch controll
    /// </summary>
    public interface IModeTransition
    {
        /// <summary>
        /// Change to other mode
        /// </summary>
        void Transit();
    }
}
