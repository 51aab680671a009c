using System.IO;
using System.Windows;
using Foundation;
using Foundation.Interfaces;
using Microsoft.Win32;

namespace PMShell
{
    /// <summary>
    /// The open venue file: its path, and loading and saving it through the venue file IO. A
    /// failed load keeps the previous path; a save under a new name takes the new path only once
    /// the file is written. With no path yet, Save asks for one like Save As.
    /// </summary>
    public class VenueFile : IVenueFile
    {
        private readonly PMVenueFileIO _fileIO;

        public VenueFile(IVenueFileIO fileIO)
        {
            _fileIO = (PMVenueFileIO)fileIO;
            FilePath = string.Empty;
        }

        public IVenueFileIO FileIO
        {
            get { return _fileIO; }
        }

        public string FilePath { get; set; }

        public string FileName
        {
            get { return string.IsNullOrEmpty(FilePath) ? string.Empty : Path.GetFileName(FilePath); }
        }

        public bool Load(string filePath, bool silent = false)
        {
            FileOperationResult result = _fileIO.Read(filePath, false);
            if (result == FileOperationResult.Success)
            {
                FilePath = filePath;
                return true;
            }
            if (!silent && result == FileOperationResult.Error)
                MessageBox.Show("The venue file " + filePath + " could not be opened.", TeltaNexStrings.APP_NAME,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            return false;
        }

        public bool Save()
        {
            return string.IsNullOrEmpty(FilePath) ? SaveAs(null) : Write(FilePath);
        }

        public bool SaveAs(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                var dialog = new SaveFileDialog
                {
                    FileName = FileName,
                    DefaultExt = TeltaNexStrings.APP_EXTENSION,
                    Filter = TeltaNexStrings.APP_NAME + " (*" + TeltaNexStrings.APP_EXTENSION + ")|*" + TeltaNexStrings.APP_EXTENSION,
                };
                if (dialog.ShowDialog() != true)
                    return false;
                filePath = dialog.FileName;
            }
            if (!Write(filePath))
                return false;
            FilePath = filePath;
            return true;
        }

        private bool Write(string filePath)
        {
            return _fileIO.Write(filePath) == FileOperationResult.Success;
        }
    }
}
