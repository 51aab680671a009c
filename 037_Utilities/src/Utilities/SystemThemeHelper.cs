/*
 * Sets the application theme either directly or by following the Windows light/dark app setting.
 * In follow mode, a registry monitor watches the Personalize key and rereads the setting whenever
 * it changes. It publishes a PMThemeChangeEvent through the event aggregator only when the
 * resolved theme differs from the stored one. Setting any other theme stops the monitor. The
 * shared instance is created lazily without locking.
 */
using Foundation;
using Foundation.Enumerations;
using Foundation.Events;
using Caliburn.Micro;
using Microsoft.Win32;

namespace Utilities
{
    public class SystemThemeHelper
    {
        private RegistryMonitor _registryMonitor;
        private static SystemThemeHelper Instance;
        private SystemThemeHelper() { }

        public static SystemThemeHelper GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new SystemThemeHelper();
                }
                return Instance;
            }
        }

    /// <summary>
    ///     Sets the theme.
    /// </summary>
    /// <param name="currentTheme">The current theme.</param>
    public bool SetTheme(PMThemes currentTheme)
        {
            // ExtractCorectTheme resolves the theme and stores it, returning true only when
            // TeltaNexApplication.AppTheme actually changed.
            bool success = ExtractCorectTheme(currentTheme);

            if (currentTheme == PMThemes.AppsUseSystemDefault)
            {
                // Each call stops any earlier monitor, then creates and starts a fresh one.
                StartTimerforTheme();
                return success;
            }

            _registryMonitor?.Stop();
            return success;
        }

        private void StartTimerforTheme()
        {
            if (TeltaNexApplication.IsWin10orAbove)
            {
                if (_registryMonitor != null)
                {
                    // Unsubscribing before stopping means the replaced monitor no longer calls
                    // this handler.
                    _registryMonitor.RegChanged -= _registryMonitor_RegChanged;
                    _registryMonitor.Stop();
                }
                _registryMonitor = new RegistryMonitor(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize");
                _registryMonitor.RegChanged += _registryMonitor_RegChanged;
                _registryMonitor.Start();
            }
        }

        /// <summary>
        /// Runs on each change to the monitored key. Because nothing is published unless the stored
        /// theme changed, edits to other values under the key have no visible effect.
        /// </summary>
        private void _registryMonitor_RegChanged(int value)
        {
            if (ExtractCorectTheme(GetCurrentTheme()))
            {
                IoC.Get<IEventAggregator>().Publish(new PMThemeChangeEvent(TeltaNexApplication.AppTheme));
            }
        }

        private bool ExtractCorectTheme(PMThemes pmtheme)
        {
            PMThemes theme = pmtheme;

            if (pmtheme == PMThemes.AppsUseSystemDefault)
            {
                theme = GetCurrentTheme();
            }

            if (TeltaNexApplication.AppTheme != theme)
            {
                TeltaNexApplication.AppTheme = theme;
                return true;
            }
            return false;
        }

        public static PMThemes GetCurrentTheme()
        {
            if (TeltaNexApplication.IsWin10orAbove)
            {
                object value = Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", null);

                // Only an AppsUseLightTheme value of 1 gives light; 0 or a missing value gives
                // AppsUseDarkTheme, as does any system below Windows 10.
                if (value != null && (int)value == 1)
                    return PMThemes.AppsUseLightTheme;

                return PMThemes.AppsUseDarkTheme;
            }
            return PMThemes.AppsUseDarkTheme;
        }

        public void StopSystemThemeTimer() => _registryMonitor?.Stop();
    }
}
