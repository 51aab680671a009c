/*
 * Shows a modal, draggable message window through a family of static Show overloads. The shorter
 * overloads fill in defaults and call the six-argument overload, which passes a null DetailsUri to
 * the seven-argument one. That method creates the window, picks an owner, binds a
 * MessageBoxViewModel as DataContext and blocks in ShowDialog. When the dialog closes, it returns
 * whatever the window's Result property holds. If anything in that path throws, it reports the
 * error and then shows the same message in the stock WPF MessageBox, translating buttons and
 * results between the two enum types.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Foundation;

namespace Utilities
{
    public partial class WPFMessageBox : Window
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy of this reference, so Show calls on separate
        /// UI threads do not overwrite each other's window. Each Show call on a thread replaces the
        /// previous value.
        /// </summary>
        [ThreadStatic]
        private static WPFMessageBox _messageBox;

        public WPFMessageBox()
        {
            // Loads the layout and named elements defined in the XAML half of this partial class.
            InitializeComponent();
        }

        /// <summary>
        /// Lets the user move the borderless-style dialog by pressing the left button anywhere a
        /// child element does not handle the press first.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.ChangedButton == MouseButton.Left)
            {
                Cursor = System.Windows.Input.Cursors.SizeAll;
                // DragMove blocks until the mouse button is released, so the cursor goes back to
                // Arrow only after the drag ends. The ChangedButton check ensures the left button
                // is actually down, which DragMove requires.
                DragMove();
                Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Show reads this after ShowDialog returns. If nothing assigns it while the dialog is
        /// open, the caller gets the enum's default value.
        /// </summary>
        public WPFMessageBoxResult Result { get; set; }

        /// <summary>
        /// Show MessageBox with Message Only
        /// </summary>
        public static WPFMessageBoxResult Show(string message)
        {
            // Every convenience overload supplies the same defaults for what it omits: a null
            // owner, an empty title (swapped for the application name later), empty details, the
            // OK button and the Default image.
            return Show(null, String.Empty, message, String.Empty, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message Parameter
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string message)
        {
            // Same defaults as the message-only form, but with an owner window, which is used only
            // if it is currently active.
            return Show(owner, String.Empty, message, String.Empty, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message & Title Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message)
        {
            return Show(null, title, message, String.Empty, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message & Title Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message)
        {
            return Show(owner, title, message, String.Empty, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message, Title & Details Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, string details)
        {
            return Show(null, title, message, details, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message, Title & Details Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, string details)
        {
            return Show(owner, title, message, details, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message , Title & Buttons Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, WPFMessageBoxButtons buttonOption)
        {
            return Show(null, title, message, String.Empty, buttonOption, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message , Title & Buttons Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, WPFMessageBoxButtons buttonOption)
        {
            return Show(owner, title, message, String.Empty, buttonOption, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message, Title, Details & Buttons Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, string details, WPFMessageBoxButtons buttonOption)
        {
            return Show(null, title, message, details, buttonOption, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message, Title, Details & Buttons Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, string details, WPFMessageBoxButtons buttonOption)
        {
            // Adding an owner and details to the button overload just forwards them. The image
            // still defaults to Default.
            return Show(owner, title, message, details, buttonOption, WPFMessageBoxImage.Default);
        }
        /// <summary>
        /// Show MessageBox with Message, Title & MessageBoxImage Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, WPFMessageBoxImage image)
        {
            return Show(null, title, message, string.Empty, WPFMessageBoxButtons.OK, image);
        }
        /// <summary>
        /// Show MessageBox with Message, Title & MessageBoxImage Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, WPFMessageBoxImage image)
        {
            return Show(owner, title, message, string.Empty, WPFMessageBoxButtons.OK, image);
        }
        /// <summary>
        /// Show MessageBox with Message, Title, Details & MessageBoxImage Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, string details, WPFMessageBoxImage image)
        {
            return Show(null, title, message, details, WPFMessageBoxButtons.OK, image);
        }
        /// <summary>
        /// Show MessageBox with Message, Title, Details & MessageBoxImage Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, string details, WPFMessageBoxImage image)
        {
            // Image overloads always use the OK button. Pick the overload with both buttons and
            // image to choose both.
            return Show(owner, title, message, details, WPFMessageBoxButtons.OK, image);
        }
        /// <summary>
        /// Show MessageBox with Title, Message, MessageBoxButton & MessageBoxImage Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(string title, string message, WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image)
        {
            return Show(null, title, message, String.Empty, buttonOption, image);
        }
        /// <summary>
        /// Show MessageBox with Title, Message, MessageBoxButton & MessageBoxImage Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image)
        {
            return Show(owner, title, message, String.Empty, buttonOption, image);
        }
        /// <summary>
        /// Show MessageBox with Title, Message, MessageBoxButton & MessageBoxImage Parameters
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, string detailsText,
                                            DetailsUri detailsUri, WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image)
        {
            // A null, empty or whitespace-only title becomes TeltaNexStrings.APP_NAME. For
            // example, Show("Saved") reaches here with an empty title and displays the application
            // name as its caption.
            if (string.IsNullOrWhiteSpace(title))
            {
                title = TeltaNexStrings.APP_NAME;
            }

            try
            {
                // A fresh window is created on every call, because a WPF window that has been
                // closed cannot be shown again.
                _messageBox = new WPFMessageBox();

                // A supplied owner is used only while it is active. Otherwise the application's
                // main window is used if it has loaded. If neither applies, the dialog has no
                // owner. An exception from this lookup is handled by the catch below like any
                // other.
                if (owner != null && owner.IsActive)
                {
                    _messageBox.Owner = owner;
                }
                else
                {
                    Window w = Application.Current.MainWindow;
                    if (w != null && w.IsLoaded)
                    {
                        _messageBox.Owner = w;
                    }
                }

                // The view model receives the window itself along with all the display options.
                // Setting it as DataContext is what lets the XAML bindings show the title,
                // message, details, buttons and image.
                MessageBoxViewModel vm = new MessageBoxViewModel(_messageBox, title, message, detailsText, detailsUri,
                                                                 buttonOption, image);
                _messageBox.DataContext = vm;
                // ShowDialog blocks here until the window closes, so the Result read on the next
                // line reflects how the user dismissed it.
                _messageBox.ShowDialog();

                return _messageBox.Result;
            }
            catch (Exception ex)
            {
                // The failure text is shown first in its own box, and then the original message is
                // shown again with the standard MessageBox so the caller still gets an answer.
                MessageBox.Show(ex.Message, "WPFMessageBox Failed");

                MessageBoxButton messageBoxButton = MessageBoxButton.OK;
                // The fallback supports fewer button sets. Close and OK both become OK, and
                // OKClose becomes OKCancel. Any value not listed keeps the OK default. Details and
                // image are not shown in the fallback.
                switch (buttonOption)
                {
                    case WPFMessageBoxButtons.Close:
                        messageBoxButton = MessageBoxButton.OK;
                        break;
                    case WPFMessageBoxButtons.OK:
                        messageBoxButton = MessageBoxButton.OK;
                        break;
                    case WPFMessageBoxButtons.OKCancel:
                        messageBoxButton = MessageBoxButton.OKCancel;
                        break;
                    case WPFMessageBoxButtons.OKClose:
                        messageBoxButton = MessageBoxButton.OKCancel;
                        break;
                    case WPFMessageBoxButtons.YesNo:
                        messageBoxButton = MessageBoxButton.YesNo;
                        break;
                    case WPFMessageBoxButtons.YesNoCancel:
                        messageBoxButton = MessageBoxButton.YesNoCancel;
                        break;
                }
                // The fallback box uses the resolved title, so the application-name default
                // applies here too.
                MessageBoxResult msgBoxRslt = MessageBox.Show(message, title, messageBoxButton);
                // Cancel is the starting value, so any MessageBoxResult not listed below maps to
                // Cancel. None maps to Close. For example, pressing Escape on a YesNoCancel box
                // yields Cancel, which is returned as Cancel.
                WPFMessageBoxResult result = WPFMessageBoxResult.Cancel;
                switch (msgBoxRslt)
                {
                    case MessageBoxResult.Cancel:
                        result = WPFMessageBoxResult.Cancel;
                        break;
                    case MessageBoxResult.No:
                        result = WPFMessageBoxResult.No;
                        break;
                    case MessageBoxResult.None:
                        result = WPFMessageBoxResult.Close;
                        break;
                    case MessageBoxResult.OK:
                        result = WPFMessageBoxResult.OK;
                        break;
                    case MessageBoxResult.Yes:
                        result = WPFMessageBoxResult.Yes;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Every shorter overload ends up here. It adds a null DetailsUri so the main overload
        /// always receives the full argument set.
        /// </summary>
        public static WPFMessageBoxResult Show(Window owner, string title, string message, string details,
                                WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image)
        {
            return Show(owner, title, message, details, null, buttonOption, image);
        }
    }
}
