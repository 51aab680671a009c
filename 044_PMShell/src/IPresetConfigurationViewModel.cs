namespace PMShell
{
    /// <summary>
    /// The preset configuration of the venue: its presets are saved and restored through
    /// VenueXMLWriter, cleared with the venue and built again for a new one.
    /// </summary>
    public interface IPresetConfigurationViewModel
    {
        IVenueXMLWriter VenueXMLWriter { get; }

        void ClearPresets();

        void InitializePresets();
    }
}
