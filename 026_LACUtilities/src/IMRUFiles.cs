using System.Collections.Generic;

namespace LACUtilities
{
  /// <summary>
  /// The list of recently used project files.
  /// </summary>
  public interface IMRUFiles
  {
    List<FilePairVM> GetMostRecent();
    void AddToRecentFileList(string fileName);
    void Delete(string fileName);
    void DeleteAll();
  }
}
