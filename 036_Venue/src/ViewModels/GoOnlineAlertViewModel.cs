/*
 * Asks, when going online, whether to mute or leave mute states as they are, and records the
 * answer in CanMute. On load it clears that flag and removes the window's system menu, which takes
 * away the title-bar close button. Mouse, touch and stylus handlers all route into OnForceMute or
 * OnLeaveUnChanged, which log the choice and close the dialog.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using System;
using System.Runtime.InteropServices;
#region

using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

#endregion

namespace Venue.ViewModels
{
    public class GoOnlineAlertViewModel : Screen, IGoOnlineAlertViewModel
    {
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;
        private bool _canMute;

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        public GoOnlineAlertViewModel()
        {
            DisplayName = "System Mute";
        }

        /// <summary>
        /// True only if OnForceMute ran after the last view load; callers read it once the dialog
        /// has closed.
        /// </summary>
        public bool CanMute
        {
            get { return _canMute; }
        }

        protected override void OnViewLoaded(object view)
        {
            // Resets the answer so a reused instance starts as "leave unchanged".
            _canMute = false;
            var hwnd = new WindowInteropHelper(view as Window).Handle;

            // Reads the current style and clears just the WS_SYSMENU bit, so all other style bits
            // are kept.
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
            base.OnViewLoaded(view);

            HLogger.Information("Go Online popup displayed - waiting for user selection", "Connect");
        }

        public void ForceMute(object sender, MouseButtonEventArgs eventArgs)
        {
            OnForceMute(eventArgs);
        }

        public void ForceMuteStylus(object sender, StylusDownEventArgs eventArgs)
        {
            OnForceMute(eventArgs);
        }

        public void ForceMuteTouch(object sender, TouchEventArgs eventArgs)
        {
            OnForceMute(eventArgs);
        }

        public void LeaveUnchanged(object sender, MouseButtonEventArgs eventArgs)
        {
            OnLeaveUnChanged(eventArgs);
        }

        public void LeaveUnchangedTouch(object sender, TouchEventArgs eventArgs)
        {
            OnLeaveUnChanged(eventArgs);
        }

        public void LeaveUnchangedStylus(object sender, StylusDownEventArgs eventArgs)
        {
            OnLeaveUnChanged(eventArgs);
        }

        public void OnForceMute(RoutedEventArgs e)
        {
            // Marking the routed event handled stops it reaching other handlers further along its
            // route.
            e.Handled = true;
            _canMute = true;

            HLogger.Information("User selected 'Mute Offline Design' - all bandpasses will be muted when going online", "Connect");
            // Both choices close with the same true result, so CanMute is the only thing that
            // tells them apart.
            TryClose(true);
        }

        public void OnLeaveUnChanged(RoutedEventArgs e)
        {
            e.Handled = true;

            HLogger.Information("User selected 'Leave Unchanged' - bandpass mute states will remain unchanged when going online", "Connect");
            TryClose(true);
        }
    }
}
