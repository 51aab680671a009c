namespace Foundation
{
    /// <summary>
    /// The types of measurements RTA supports.
    /// </summary>
    public enum SAPI_MEAS_TYPE
    {
        /// <summary>
        /// The sapi meas spec
        /// </summary>
        sapiMeasSpec = 1,
        /// <summary>
        /// The sapi meas spec avg
        /// </summary>
        sapiMeasSpecAvg = 3,
        /// <summary>
        /// The sapi meas xfer
        /// </summary>
        sapiMeasXfer = 4,
        /// <summary>
        /// The sapi meas xfer avg
        /// </summary>
        sapiMeasXferAvg = 12
    }
}
