/*
 * Supplies the recent-file list through IMRUFiles. The shared Instance is always the
 * registry-backed implementation, which keeps up to 17 full paths, newest first, under numbered
 * current-user registry values and turns them into FilePairVM entries. The other implementation
 * reads shortcuts from the Windows Recent folder and leaves adding and deleting to the operating
 * system.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LACUtilities
{
  public static class MostRecentlyUsed
  {
    static IMRUFiles instance = null;
    static public IMRUFiles Instance
    {
      get
      {
        if (instance == null)
          instance = new RegistryMostRecentlyUsed();
        return instance;
      }
    }
  }

  class OSMostRecentlyUsed : IMRUFiles
  {
    private static string FileExtension = "*.lac3";

    public List<FilePairVM> GetMostRecent()
    {
      try
      {
        return MostRecentList(FileExtension).Select(s => new FilePairVM() { FullName = s, DisplayName = Path.GetFileNameWithoutExtension(s) }).ToList();
      }
      catch (Exception)
      {
        return new List<FilePairVM>();
      }
    }
    public void AddToRecentFileList(string fileName) { } //IGNORE, NOT USED, GOING TO RELY SOLELY ON THE OS TO DO THIS FOR US

    private static List<string> MostRecentList(string extension)
    {
      var di = new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Recent));
      // Only shortcuts named like "x.lac3.lnk" match, newest write time first; shortcuts that do
      // not resolve to a path are dropped.
      return (from fi in di.GetFiles(extension + ".lnk").OrderByDescending(fi => fi.LastWriteTimeUtc) select fi.FullName).Select(s => ResolveShortcut(s)).Where(s => !String.IsNullOrEmpty(s)).ToList();
    }
    private static string ResolveShortcut(string path)
    {
      // The shell object is created through COM by class id and called late-bound (no Shell32 interop here).
      dynamic shellObj = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("13709620-C279-11CE-A49E-444553540000")));
      dynamic shortcut = shellObj.NameSpace(Path.GetDirectoryName(path)).ParseName(Path.GetFileName(path));
      // A missing item or one that is not a link yields an empty string, which MostRecentList then
      // filters out.
      if (shortcut == null)
        return string.Empty;
      if (!shortcut.IsLink)
        return string.Empty;
      return (string)shortcut.GetLink.Path;
    }

    public void Delete(string fileName) {}
    public void DeleteAll() {}
  }

  class RegistryMostRecentlyUsed : IMRUFiles
  {
    /// <summary>
    /// Loops run while the number is below this, so only RecentFile1 to RecentFile17 are read or
    /// written.
    /// </summary>
    private readonly int MaxRecentFileEntries = 18;
    private readonly string RecentFile = "RecentFile";
    private readonly string Seperaror = "\\";

    public List<FilePairVM> GetMostRecent()
    {
      List<FilePairVM> fvm = new List<FilePairVM>();
      try
      {
        var fileData = GetFileNames();
        foreach (var item in fileData)
        {
          // For "C:\a\b.lac3" the last part is "b.lac3", giving display name "b" and folder
          // "C:\a".
          var split = item.Split(new string[] { Seperaror }, StringSplitOptions.None);
          var fileName = split[split.Length - 1];
          var fileDirectory = Path.GetFileNameWithoutExtension(fileName);
          var folderName = item.Replace(string.Format("{0}{1}", Seperaror, fileName), string.Empty);
          // Blank slots left by Delete, files no longer on disk and later entries with an already
          // listed display name are skipped, so of two same-named files in different folders only
          // the newer shows.
          if (!string.IsNullOrWhiteSpace(fileDirectory) && File.Exists(item) && !fvm.Any(f => f.DisplayName == fileDirectory))
          {
            fvm.Add(new FilePairVM{ DisplayName = fileDirectory, FullName = item, FolderName = folderName, });
          }
        }
      }
      catch (Exception)
      {
        fvm = new List<FilePairVM>();
      }
      return fvm;
    }
    public void AddToRecentFileList(string fileName)
    {
      var fileData = GetFileNames();
      if (fileData.Contains(fileName))
        fileData.Remove(fileName);
      // Moves or inserts the file at the front; with 17 entries the list grows to 18 and
      // SetFileNames writes only the first 17, so the oldest falls off.
      fileData.Insert(0,fileName);
      SetFileNames(fileData);
    }

    public void Delete(string fileName)
    {
      var fData = GetFileNames();
      var foundIndex = fData.IndexOf(fileName);
      if (foundIndex >= 0 && foundIndex < fData.Count)
        fData[foundIndex] = string.Empty;
      SetFileNames(fData);

    }
    public void DeleteAll()
    {
      var fData = GetFileNames();
      for (int i = 0; i < fData.Count; i++)
        fData[i] = string.Empty;
      SetFileNames(fData);
    }
    private List<string> GetFileNames()
    {
      var fData = new List<string>();
      try
      {
        // Missing values read as empty strings, so the list has 17 items unless a read throws, in
        // which case it is empty.
        for (int i = 1; i < MaxRecentFileEntries; i++)
          fData.Add(RegistryAccess.GetStringRegistryValue(RecentFile + i.ToString(), ""));
      }
      catch
      {
        fData = new List<string>();
      }
      return fData;
    }
    private void SetFileNames(List<String> fileData)
    {
      try
      {
        // Writes list item i-1 to RecentFile{i}; numbered slots past the list's end keep their old
        // values.
        for (int i = 1; i <= fileData.Count && i < MaxRecentFileEntries; i++)
          RegistryAccess.SetStringRegistryValue(RecentFile + i.ToString(), fileData[i - 1]);
      }
      catch
      {
        //There are some red bits in our world and we need to cleanly fail
      }
    }
  }

  public class RegistryAccess
  {
    private const string SOFTWARE_KEY = "Software";

    private const string COMPANY_NAME = "TalvitraPro";
    private const string APP_NAME = "LAC3";
    public static string GetStringRegistryValue(string key, string defaultValue)
    {
      // Reads under the current user's Software key, then the company and app subkeys; a missing
      // subkey or value name gives defaultValue.
      RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY);
      RegistryKey companyKey = softwareKey.OpenSubKey(COMPANY_NAME);
      if (companyKey != null)
      {
        RegistryKey appKey = companyKey.OpenSubKey(APP_NAME, true);
        if (appKey != null)
        {
          string registryKey = appKey.GetValueNames().FirstOrDefault(n => n == key);
          if (registryKey == key)
            return (string)appKey.GetValue(registryKey);
        }
      }
      return defaultValue;
    }

    public static void SetStringRegistryValue(string key, string stringValue)
    {
      RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, true);
      RegistryKey companyKey = softwareKey.CreateSubKey(COMPANY_NAME);
      if (companyKey != null)
      {
        RegistryKey appKey = companyKey.CreateSubKey(APP_NAME);
        if (appKey != null)
          appKey.SetValue(key, stringValue);
      }
    }
  }
}
