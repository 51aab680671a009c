using System;
using System.IO;
using System.Reflection;
using Foundation;
using Xunit;

namespace Tests.Utilities
{
    /// <summary>
    /// ApplicationUpdateChecker's own methods name the WPF message box, which Mono cannot load, so
    /// the version check it rests on is run here: the reported (newest listed) version against the
    /// running one. The list is read from a local file; the setting points the check anywhere.
    /// </summary>
    public class ApplicationUpdateCheckerTests
    {
        [Fact]
        public void TheNewestListedVersionIsReportedAndComparedWithTheRunningOne()
        {
            Version running = VersionUtilities.CurrentApplicationVersion;
            var newer = new Version(running.Major, running.Minor + 1);
            string list = Path.GetTempFileName();
            File.WriteAllText(list, "1.0\r\n" + newer + "\n\n" + running + "\n");
            typeof(VersionUtilities).GetField("SupportedVersionsUri", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new Uri(list));

            var reported = new Version(VersionUtilities.GetVersionInfoAsync().Result.LatestAvailableVersionString);

            Assert.Equal(newer, reported);
            Assert.True(reported > running);
            Assert.True(VersionUtilities.IsCurrentVersionSupported().Result);
            File.Delete(list);
        }
    }
}
