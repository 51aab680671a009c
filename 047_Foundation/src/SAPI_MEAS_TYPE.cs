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
        sapiMeasXferAvg = 12,
        FREQUENCY_RESPONSE,
        SPECTRUM_A,
        SAPI_MEAS_SPEC = sapiMeasSpec,
        SAPI_MEAS_SPEC_AVERAGE = sapiMeasSpecAvg,
        SAPI_MEAS_XFER = sapiMeasXfer,
        SAPI_MEAS_XFER_AVERAGE = sapiMeasXferAvg,
        TRANSFER_FUNCTION = sapiMeasXfer
    }
}
