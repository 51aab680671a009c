/*
 * Hosts the firmware update view model in a WPF window and asks the user to confirm before the
 * update screen is used. The constructor builds the view model, wires its CloseWindow event to
 * close this window, and sets it as DataContext before the XAML loads. Once the window's native
 * handle exists, SourceInitialized composes a warning from the view model's AdditionalText plus
 * fixed text and shows it as either a message box or a dialog, depending on
 * ApplicationState.IsPerformanceManager. A refusal closes the window straight away.
 */
using FirmwareUpdateGUI.ViewModels;

using Foundation;
using Foundation.Interfaces;

using System;
using System.Text;
using System.Windows;

using UtilsWPFMessageBox = Utilities.WPFMessageBox;
using UtilsWPFMessageBoxButtons = Utilities.WPFMessageBoxButtons;
using UtilsWPFMessageBoxImage = Utilities.WPFMessageBoxImage;
using UtilsWPFMessageBoxResult = Utilities.WPFMessageBoxResult;

namespace FirmwareUpdateGUI
{
    /// <summary>
    /// Interaction logic for FirmwareUpdateGUI.xaml
    /// </summary>
    public partial class FirmwareUpdateGUI : Window
    {
        private FirmwareUpdateViewModel _firmwareupdateViewModel;
        public FirmwareUpdateGUI(IPreferences prefs, IWindowGovernor windowGovernor)
        {
            // Both arguments go straight to the view model, so a null for either is rejected here
            // before any window state is built.
            if(prefs == null || windowGovernor == null)
            {
                throw new ArgumentNullException("FWGUI constructor");
            }
            _firmwareupdateViewModel = new FirmwareUpdateViewModel(prefs, windowGovernor);
            // The view model closes the window by raising this event, without needing a reference
            // to the window.
            _firmwareupdateViewModel.CloseWindow += _firmwareupdateViewModel_CloseWindow;
            
            // DataContext is set before InitializeComponent, so the XAML bindings find the view
            // model as they are created.
            DataContext = _firmwareupdateViewModel;
            InitializeComponent();
            // The confirmation runs when the window's handle is created, not in the constructor,
            // so it appears as the window is shown.
            SourceInitialized += FirmwareUpdateGUI_SourceInitialized;
        }
        private void _firmwareupdateViewModel_CloseWindow()
        {
            Close();
        }

        private void FirmwareUpdateGUI_SourceInitialized(object sender, EventArgs e)
        {
            StringBuilder updateMessage = new StringBuilder();
            // Blank or whitespace-only AdditionalText adds nothing; otherwise it is followed by an
            // empty line that separates it from the standard warning.
            if (String.IsNullOrWhiteSpace(_firmwareupdateViewModel.AdditionalText))
            {
               updateMessage.Append(string.Empty);
            }
            else
            {
                updateMessage.Append(_firmwareupdateViewModel.AdditionalText);
                updateMessage.Append(Environment.NewLine);
                updateMessage.Append(Environment.NewLine);
            }

            // In performance manager mode the warning is one unbroken paragraph and only an
            // explicit Cancel closes the window; otherwise the text is split across lines and any
            // answer other than Ok closes it.
            if (Foundation.ApplicationState.IsPerformanceManager)
            {
                updateMessage.Append("Device presets will be lost. Be sure to save device and venue files ");
                updateMessage.Append("BEFORE updating firmware. Reload Device Files AND make sure to ");
                updateMessage.Append("send presets back down to devices AFTER updating.");
                updateMessage.Append(Environment.NewLine);
                updateMessage.Append(Environment.NewLine);
                updateMessage.Append("Press OK to proceed or CANCEL to abort.");
                //press okay or cancel
                if (UtilsWPFMessageBox.Show("Firmware Update", updateMessage.ToString(), UtilsWPFMessageBoxButtons.OkCancel, UtilsWPFMessageBoxImage.Information) 
                    == UtilsWPFMessageBoxResult.Cancel)
                {
                    Close();
                }
            }
            else
            {
                updateMessage.Append("Device presets will be lost. Be sure to save device and venue files");
                updateMessage.Append(Environment.NewLine);
                updateMessage.Append("BEFORE updating firmware. Reload Device Files AND make sure to ");
                updateMessage.Append(Environment.NewLine);
                updateMessage.Append("send presets back down to devices AFTER updating.");
                updateMessage.Append(Environment.NewLine);
                updateMessage.Append(Environment.NewLine);
                updateMessage.Append("Press OK to proceed or CANCEL to abort.");
                var updateDialog = new Utilities.Dialog<Utilities.Answer>(Utilities.DialogType.OkCancel, "Firmware Update", updateMessage.ToString(), Utilities.Answer.Ok, Utilities.Answer.Cancel);
                Utilities.Answer ans = updateDialog.GivenResponse;
                if (ans != Utilities.Answer.Ok)
                {
                    Close();
                }

            }
        }
    }
}
