/*
 * Sets up shared static state for a kiosk-style application from caller-supplied services, and
 * defines an exception that carries the state variable it concerns. SetupTeltaNexApplication
 * stores the app name and each service in static fields, so code reading those fields sees these
 * values only after it runs.
 */
using Foundation;
using Foundation.Interfaces;
using Utilities;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Storage 
{
    public class SAHelper
    {
        /// <summary>
        /// Each argument is stored as given, with no null check, and a second call overwrites every
        /// value.
        /// </summary>
        public static void SetupTeltaNexApplication(string appName, IPreferences preferences, IDisplayPanel displayPanel, ISystemFunctions systemFunctions, ILaunchPanelFunctions launchPanelFunctions, IApplicationFeedback applicationFeedback, IKioskModeProperties kioskModeProperties)
        {

            TeltaNexStrings.APP_NAME = appName;
            // Both form display modes are always forced to Kiosk, whatever the arguments.
            TeltaNexApplication.DeviceFormDisplayMode = FormTypes.Kiosk;
            TeltaNexApplication.ControlFormDisplayMode = FormTypes.Kiosk;
            TeltaNexApplication.Preferences = preferences;
            TeltaNexApplication.IDisplayPanel = displayPanel;
            TeltaNexApplication.SystemFunctions = systemFunctions;
            TeltaNexApplication.LaunchPanelFunctions = launchPanelFunctions;
            TeltaNexApplication.ApplicationFeedback = applicationFeedback;
            TeltaNexApplication.KioskModeProperties = kioskModeProperties;
        }
    }
    public class svException : System.Exception
    {
        public string Type;
        public string _Message;
        public StateVariable sv;
        public svException(StateVariable Sv, string message)
        {
            // A null Sv throws NullReferenceException here.
            Type = Sv.GetType().ToString();
            _Message = message;
            sv = Sv;
        }

        /// <summary>
        /// The base constructor gets no message, so only this override carries the text; for
        /// example, "bad value" with a StateVariable subtype X reads "bad value (X)".
        /// </summary>
        override public string Message
        {
            get
            {
                return _Message + " (" + Type + ")";
            }
        }
    }
}
