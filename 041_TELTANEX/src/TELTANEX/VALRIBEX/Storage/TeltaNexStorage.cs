/*
 * Keeps the shared application object and routes the dirty flag to the caretaker in
 * performance-manager mode, or otherwise to that application.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    using Foundation;
    using Foundation.Interfaces;

    public static class TeltaNexStorage
    {
        private static Foundation.Interfaces.ISimpleApplication _app;

        public static ISimpleApplication App
        {
            get
            {
                return TeltaNexStorage._app;
            }
            set
            {
                TeltaNexStorage._app = value;
            }
        }

        public static bool IsDirty
        {
            get
            {
                // Outside performance-manager mode, the flag reads as false while no application
                // is set.
                if(ApplicationState.IsPerformanceManager)
                {
                    return Caretaker.Instance.IsDirty;
                }
                else
                    return TeltaNexStorage._app != null && TeltaNexStorage._app.IsDirty;

            }
            set
            {
                if(ApplicationState.IsPerformanceManager)
                {
                    // The caretaker is called only when the requested value differs from its
                    // current flag, and the value itself is not passed on.
                    if(Caretaker.Instance.IsDirty != value)
                        Caretaker.Instance.SetIsDirtyManually(ManualSetDirtyReason.UserUpdate);

                }
                else
                    if(TeltaNexStorage._app != null && !Utilities.TeltaNexApplication.RunningStandaloneKioskMode)
                    {
                        // With no application, or in standalone kiosk mode, the request is
                        // ignored.
                        TeltaNexStorage._app.IsDirty = value;
                    }
            }
        }
    }
}
