namespace Foundation
{
    /// <summary>
    /// The measurement application the measurement link talks to.
    /// </summary>
    public enum MeasurementPlatform
    {
        SAPI_TCP,
        MMSmaartSDK,
        SysTuneSDK
    }
}
