/*
 * Holds one recent-file entry for binding: a display name, a full path and a folder name, each
 * raising a property change only when the new string differs by ordinal comparison.
 */
using System;

namespace LACUtilities
{
  public class FilePairVM : BaseVM
  {
    private string _displayName, _fullName, _folderName;
    public string DisplayName { get { return _displayName; } set { if (String.Equals(_displayName, value, StringComparison.Ordinal)) return; _displayName = value; OnPropertyChanged("DisplayName"); } }
    public string FullName { get { return _fullName; } set { if (String.Equals(_fullName, value, StringComparison.Ordinal)) return; _fullName = value; OnPropertyChanged("FullName"); } }
    public string FolderName { get { return _folderName; } set { if (String.Equals(_folderName, value, StringComparison.Ordinal)) return; _folderName = value; OnPropertyChanged("FolderName"); } }
  }
}
