namespace ApplicationUpdater.Utilities
{
    /// <summary>
    /// The newest supported version and the page that describes it.
    /// </summary>
    public class VersionInfo
    {
        public string LatestAvailableVersionString { get; set; }
        public string ProductInfoUriString { get; set; }
    }
}
