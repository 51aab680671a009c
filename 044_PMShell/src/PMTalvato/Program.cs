using System;

namespace PMTalvato
{
    /// <summary>
    /// The start of Performance Manager: the bootstrapper hooks the App's startup and exit, and
    /// Run starts the WPF message loop, which raises startup and shows the shell.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var app = new App();
            var bootstrapper = new PMShell.PMAppBootstrapper();
            app.Run();
        }
    }
}
