namespace Venue.ViewModels
{
    /// <summary>The kind of file named on the command line, told by its extension.</summary>
    public enum LoadFileType
    {
        Unknown,
        PerformanceManager,
        AudioArchitect,
        Panel,
        Device
    }
}
