namespace Foundation.Interfaces
{
    /// <summary>
    /// Preference controlling whether the measurement property tab is shown.
    /// </summary>
    public interface IHaveMeasurementPreferences
    {
        /// <summary>
        /// Gets or sets a value indicating whether measurement property tab is visible
        /// </summary>
        bool IsMeasurementTabEnabled { get; set; }
    }
}
