namespace Foundation.Events
{
    /// <summary>
    /// Message when Measurement settings, ie SPLOrLevel change.
    /// </summary>
    public class PMMeasurementSettingsChanged
    {
    }
}
