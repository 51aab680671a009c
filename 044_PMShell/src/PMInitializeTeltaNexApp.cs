/*
 * Applies display-mode settings when started: device forms take the default mode from the injected
 * panel preferences, and control forms always use Grandview. Stop does nothing.
 */
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Application;
using Utilities;

namespace PMShell
{
    internal class PMInitializeTeltaNexApp : IInitializeTeltanexApp
    {
        private readonly IPanelPreferences _prefs;

        public PMInitializeTeltaNexApp(IPanelPreferences prefs)
        {
            GuardClause.Confirm("PMInitializeTeltaNexApp", prefs);
            _prefs = prefs;
        }

        public void Stop()
        {
            //noop
        }

        public void Start()
        {
            TeltaNexApplication.DeviceFormDisplayMode = _prefs.DevicePanel_DefaultMode;
            TeltaNexApplication.ControlFormDisplayMode = FormTypes.Grandview;

        }
    }
}
