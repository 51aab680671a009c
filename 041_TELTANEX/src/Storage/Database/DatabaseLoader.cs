using Foundation.Interfaces;

namespace Storage.Database
{
    /// <summary>
    /// The application's start-up step for the preset database: Start opens it (the core tables
    /// are read then, not at the first preset lookup) and Stop releases it at exit.
    /// </summary>
    public class DatabaseLoader : IApplicationDependency
    {
        public void Start()
        {
            PresetDatabase db = PresetDatabase.Instance;
        }

        public void Stop()
        {
            PresetDatabase.DestroyInstance();
        }
    }
}
