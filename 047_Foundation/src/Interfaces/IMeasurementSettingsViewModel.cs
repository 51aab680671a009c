namespace Foundation.Interfaces
{
    /// <summary>
    /// The measurement settings dialog; its edits are reported through IHaveMeasurementChange.
    /// </summary>
    public interface IMeasurementSettingsViewModel : IHaveMeasurementChange
    {
    }
}
