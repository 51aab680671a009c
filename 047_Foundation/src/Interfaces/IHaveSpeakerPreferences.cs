/*
 * Read/write speaker defaults: a rack name string, then per-model default modes typed
 * SubwooferModes for three properties, VTX_V20Modes for one and SmallboxModes for two.
 */
namespace Foundation.Interfaces
{
    public interface IHaveSpeakerPreferences
    {
        string DefaultRack { get; set; }
        SubwooferModes DefaultAmpModeS25 { get; set; }
        SubwooferModes DefaultAmpModeS28 { get; set; }
        SubwooferModes DefaultAmpModeG28 { get; set; }
        VTX_V20Modes DefaultVTXV20Mode { get; set; }
        SmallboxModes DefaultVRX900Mode { get; set; }
        SmallboxModes DefaultVTXMMode { get; set; }
    }
}
