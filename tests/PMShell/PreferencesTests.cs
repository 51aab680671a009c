using System.Runtime.Serialization;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.PMShell
{
    public class PreferencesTests
    {
        [Fact]
        public void PreferencesAreSavedToTheAppDataFileAndLoadedBack()
        {
            // The container's constructor negotiates a network address by broadcast, so the
            // container is made without it and given its preferences as the constructor would.
            var type = typeof(global::PMShell.PMFileHelper).Assembly.GetType("PMShell.PMPreferencesContainer");
            var container = (IPMSupportOptions)FormatterServices.GetUninitializedObject(type);
            var prefs = new PMPreferences { MeterSubscriptionRate = 250, AppIQNetAddrInfo = 7 };
            foreach (var field in new[] { "_preferences", "_networkPrefs" })
                type.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(container, prefs);

            Assert.True(container.SavePreferences());
            prefs.MeterSubscriptionRate = 60;
            prefs.AppIQNetAddrInfo = 0;
            Assert.True(container.LoadPreferences(false));

            Assert.Equal(250, prefs.MeterSubscriptionRate);
            Assert.Equal(7, prefs.AppIQNetAddrInfo);   // a stored address is kept when none was set since
        }
    }
}
