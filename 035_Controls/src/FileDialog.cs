using Foundation.Interfaces;
using Microsoft.Win32;

namespace Controls
{
    /// <summary>
    /// Asks the user for a file: ShowDialog returns the chosen file's full name, or null when the
    /// dialog is cancelled.
    /// </summary>
    public class FileDialog : IFileDialog
    {
        public string ShowDialog(FileDialogType type)
        {
            var dialog = new OpenFileDialog { CheckFileExists = true, Multiselect = false };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}
