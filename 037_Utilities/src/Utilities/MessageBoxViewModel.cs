/*
 * The constructor copies the texts into read-only properties and wires the details link only when
 * a DetailsUri is given. It then passes the window's five buttons through Setup in a fixed order:
 * Yes, No, OK, Cancel, Close. Setup hides each unused button; for each shown one it presets the
 * window's Result and hooks a click handler that sets that result and closes the window.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Utilities
{
    /// <summary>
    /// Backs a <see cref="WPFMessageBox"/>: the texts it binds to, and its buttons, of which only
    /// those of the button option are shown. A button sets the window's Result and closes it;
    /// closing it otherwise leaves the Result the last shown button would give. Continue and
    /// RetryCancel show the OK button captioned Continue or Retry.
    /// </summary>
    public class MessageBoxViewModel
    {
        private readonly WPFMessageBox _window;

        public MessageBoxViewModel(WPFMessageBox window, string title, string message, string details, DetailsUri detailsUri,
                                   WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image)
        {
            _window = window;
            Title = title;
            Message = message;
            Details = details;
            Image = image;

            if (detailsUri != null)
            {
                window.DetailsLink.NavigateUri = detailsUri.Uri;
                window.DetailsLink.ToolTip = detailsUri.Description;
                // Clicking the link hands its absolute URI to Process.Start.
                window.DetailsLink.RequestNavigate += (s, e) => Process.Start(e.Uri.AbsoluteUri);
            }

            // Order matters: each shown button overwrites Result, so the last one shown is the
            // default; for YesNoCancel the Result goes Yes, No, then Cancel.
            Setup(window._yesBtn, WPFMessageBoxResult.Yes, buttonOption == WPFMessageBoxButtons.YesNo || buttonOption == WPFMessageBoxButtons.YesNoCancel);
            Setup(window._noBtn, WPFMessageBoxResult.No, buttonOption == WPFMessageBoxButtons.YesNo || buttonOption == WPFMessageBoxButtons.YesNoCancel);
            Setup(window._okBtn, WPFMessageBoxResult.OK, buttonOption == WPFMessageBoxButtons.OK || buttonOption == WPFMessageBoxButtons.OKCancel
                                                          || buttonOption == WPFMessageBoxButtons.OKClose || buttonOption == WPFMessageBoxButtons.Continue
                                                          || buttonOption == WPFMessageBoxButtons.RetryCancel);
            Setup(window._cancelBtn, WPFMessageBoxResult.Cancel, buttonOption == WPFMessageBoxButtons.YesNoCancel || buttonOption == WPFMessageBoxButtons.OKCancel
                                                                  || buttonOption == WPFMessageBoxButtons.RetryCancel);
            // With OKClose both OK and Close are shown, and Close, set last, becomes the default
            // Result.
            Setup(window._closeBtn, WPFMessageBoxResult.Close, buttonOption == WPFMessageBoxButtons.OKClose || buttonOption == WPFMessageBoxButtons.Close);

            // Only the caption changes; the button still returns WPFMessageBoxResult.OK, so Retry
            // is reported as OK.
            if (buttonOption == WPFMessageBoxButtons.Continue)
                window._okBtn.Content = "Continue";
            else if (buttonOption == WPFMessageBoxButtons.RetryCancel)
                window._okBtn.Content = "Retry";
        }

        public string Title { get; }

        public string Message { get; }

        public string Details { get; }

        public WPFMessageBoxImage Image { get; }

        private void Setup(Button button, WPFMessageBoxResult result, bool shown)
        {
            button.Visibility = shown ? Visibility.Visible : Visibility.Collapsed;
            if (!shown)
                return;
            // This preset is the result when the window closes without a button; later Setup calls
            // for shown buttons replace it.
            _window.Result = result;
            // The handler captures this button's own result, so a click reports that button
            // whatever Result was preset.
            button.Click += (s, e) =>
            {
                _window.Result = result;
                _window.Close();
            };
        }
    }
}
