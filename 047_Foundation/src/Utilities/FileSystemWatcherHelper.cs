using System.IO;

namespace Utilities
{
    /// <summary>
    /// The one file watcher the program shares: Initialize watches the files in a folder that
    /// match a filter (replacing any watcher before), Uninitialize stops it. FileWatcher is null
    /// while nothing is watched.
    /// </summary>
    public class FileSystemWatcherHelper
    {
        public static FileSystemWatcherHelper Instance { get; } = new FileSystemWatcherHelper();

        private FileSystemWatcherHelper()
        {
        }

        public FileSystemWatcher FileWatcher { get; private set; }

        public void Initialize(string path, string filter)
        {
            Uninitialize();
            FileWatcher = new FileSystemWatcher(path, filter)
            {
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.Size,
                EnableRaisingEvents = true
            };
        }

        public void Uninitialize()
        {
            if (FileWatcher == null)
                return;
            FileWatcher.EnableRaisingEvents = false;
            FileWatcher.Dispose();
            FileWatcher = null;
        }
    }
}
