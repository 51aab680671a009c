using Foundation;
using Foundation.Enumerations;
using Utilities;
using Xunit;

namespace Tests.Utilities
{
    public class TeltaNexApplicationTests
    {
        /// <summary>
        /// WinForms device plug-ins read these under Mono, where the class must load without
        /// PresentationCore although it also carries the WPF brush and effect.
        /// </summary>
        [Fact]
        public void LoadsWithoutWpfAndDerivesThemeAndKioskStateFromWhatTheHostSets()
        {
            TeltaNexApplication.AppTheme = PMThemes.AppsUseLightTheme;
            TeltaNexApplication.DeviceFormDisplayMode = FormTypes.Kiosk;
            Assert.True(TeltaNexApplication.AppInDaylight);
            Assert.True(TeltaNexApplication.RunningStandaloneKioskMode);
            TeltaNexApplication.AppTheme = PMThemes.MetroDark;
            TeltaNexApplication.DeviceFormDisplayMode = FormTypes.Normal;
            Assert.False(TeltaNexApplication.AppInDaylight);
            Assert.False(TeltaNexApplication.RunningStandaloneKioskMode);
        }
    }
}
