/*
 * Shows a single-file open dialog for .vsyn or .lac3 design files and returns the chosen path. It
 * returns an empty string, never null, when the user cancels or the name is blank.
 */
using System.IO;
using System.Windows.Forms;

namespace PMComponents
   {
        public static class ConfigurationFileFactory
      {
        public static string OpenConfigurationFile()
        {
            string result = string.Empty;
            OpenFileDialog open = new OpenFileDialog
                  {
                DefaultExt = "vsyn",
                Filter = "Venue Synthesis (*.vsyn)|*.vsyn|LAC-III (*.lac3)|*.lac3",
                Title = "Import Design File",
                Multiselect = false
            };
            // The using block disposes the dialog once the path has been read, whichever way the
            // dialog closes.
            using (open)
            {
                if (open.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(open.FileName))
                {
                    result = open.FileName;
                }
            }
            return result;
            }
        }
   }
