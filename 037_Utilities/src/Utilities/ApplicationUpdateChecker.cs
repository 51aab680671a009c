/*
 * Checks for a newer release of the application and offers to download it. CheckForUpdateAsync
 * fetches the remote version info and compares it with the last version recorded in preferences.
 * It then hands off to PromptToDownloadUpdate, which compares it with the running version. If the
 * user accepts, the updater process is started and the application shuts down. The checked version
 * is saved after the prompt returns, so automatic checks stay quiet until a newer release appears.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Windows;
using ApplicationUpdater.Utilities;
using Foundation;

namespace Utilities
{
    public class ApplicationUpdateChecker
    {
        /// <summary>
        /// Because this is async void, callers cannot await it or catch its exceptions, so every
        /// failure is handled inside.
        /// </summary>
        public static async void CheckForUpdateAsync(bool requestedByUser)
        {
            try
            {
                var versionInfo = await VersionUtilities.GetVersionInfoAsync();

                var latestVersion = new System.Version(versionInfo.LatestAvailableVersionString);

                var preferences = (Foundation.Interfaces.IPMMiscPrefs)TeltaNexApplication.PMPreferences;

                // A null preference means no version has been checked yet. A malformed stored
                // string makes the Version constructor throw, which lands in the general catch.
                var lastVersionChecked = preferences.LastVersionCheckedString == null ? null : new System.Version(preferences.LastVersionCheckedString);

                // For example, if 2.1 was checked before and 2.1 is still latest, an automatic
                // check stops here. A user request always continues and may report that the
                // application is up to date.
                if (lastVersionChecked == null || latestVersion > lastVersionChecked || requestedByUser)
                {
                    PromptToDownloadUpdate(latestVersion, new DetailsUri(new Uri(versionInfo.ProductInfoUriString), "See what's new!"), requestedByUser);

                    preferences.LastVersionCheckedString = latestVersion.ToString();
                    ServiceLocator.Instance.GetService<Foundation.Interfaces.IPMSupportOptions>().SavePreferences();
                }
            }
            catch (WebException)
            {
                // Connection failures stay silent on automatic checks and are reported only when
                // the user asked.
                if (requestedByUser)
                {
                    WPFMessageBox.Show(
                        null,
                        "Update Check",
                        "Unable to contact server. Please verify your internet connectivity and try again.",
                        WPFMessageBoxButtons.OK,
                        WPFMessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors are always sent to the tracker, while the message box appears
                // only for user-requested checks.
                ExceptionTracker.Send(ex);
                if (requestedByUser)
                {
                    WPFMessageBox.Show(
                        null,
                        "Update Check",
                        "An error occured. Please try again later.",
                        WPFMessageBoxButtons.OK,
                        WPFMessageBoxImage.Error);
                }
            }
        }

        private static void PromptToDownloadUpdate(System.Version latestVersion, DetailsUri detailsUri, bool requestedByUser)
        {
            var currentVersion = VersionUtilities.CurrentApplicationVersion;

            // The prompt depends on the running version, not the recorded one, so an equal or
            // older latest version offers nothing.
            if (latestVersion > currentVersion)
            {
                StringBuilder message = new StringBuilder();
                message.AppendLine("A new version of this application is now available.");
                message.AppendLine("Do you want to download the update?");

                StringBuilder details = new StringBuilder();
                details.AppendLine("Current Version: " + currentVersion);
                details.AppendLine("Latest Version: " + latestVersion + Environment.NewLine);

                if (WPFMessageBox.Show(null, "Update Available", message.ToString(), details.ToString(), detailsUri, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Information) == WPFMessageBoxResult.Yes)
                {
                    //use a separate process to install the update since it will close our application
                    Process.Start("ApplicationUpdater.exe");
                    // The application is closed after launching the updater, so the updater can
                    // replace it.
                    System.Windows.Application.Current.Shutdown();
                }
            }
            else if (requestedByUser)
            {
                WPFMessageBox.Show(
                    null,
                    "Update Check",
                    "The application is already up to date.",
                    WPFMessageBoxButtons.OK,
                    WPFMessageBoxImage.Information);
            }
        }
    }
}
