/*
 * Keeps the library of user-created device infos and keeps it in step with .deviceinfo files on
 * disk and with the product entries held by NodeCollectionManager. Devices can come in through a
 * file dialog, the library folder, or XML. Each source goes through ImportDeviceInfoFiles or
 * ValidateAndDeserialize, which match devices by Model and then add, replace or skip them. Added
 * or replaced devices are registered with the product host through PassiveDeviceLoader. Export
 * writes "<generic brand>.<model>.deviceinfo" files, while the library copies made on import are
 * named "<brand>.<speaker name>.deviceinfo". Every write or delete of a computed path first checks
 * IsPathInDirectory, and import and export switch to the serialization culture for their duration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using Utilities;
using Application = System.Windows.Forms.Application;

namespace TELTANEX.VALRIBEX.Storage
{
    public class GenericSpeakerManager : IGenericSpeakerManager, ILinqXml
    {
        /// <summary>
        /// Model acts as the key into this collection: DeviceNameInUse, Delete and Replace all find
        /// entries by Model.
        /// </summary>
        public ObservableCollection<IDeviceInfo> UserCreatedDevices { get; private set; }
        IProductHost _productHost;

        public GenericSpeakerManager(IProductHost host)
        {
            GuardClause.Confirm("DeviceInfoManager", host);
            // The host is kept for the PassiveDeviceLoader calls that register added and replaced
            // speakers.
            _productHost = host;
            UserCreatedDevices = new ObservableCollection<IDeviceInfo>();
        }

        public void Add(IDeviceInfo deviceInfo)
        {
            // Does not check for duplicates; the import paths call DeviceNameInUse before adding.
            UserCreatedDevices.Add(deviceInfo);
        }

        public void Delete(IDeviceInfo deviceInfo)
        {
            // Matches on Model, not on reference, and removes only the first match.
            IDeviceInfo info = UserCreatedDevices.FirstOrDefault(xx => deviceInfo.Model == xx.Model);

            if(info != null)
                UserCreatedDevices.Remove( info );

            // The file name always uses the generic brand name plus the model, while the folder
            // depends on the device's brand. For example, a generic-brand device with model "A" is
            // looked for as "<GenericBrandName>.A.deviceinfo" in the generic speaker folder.
            string file_name = string.Format("{0}.{1}.deviceinfo", GenericSpeakerHelpers.GenericBrandName, deviceInfo.Model);
            string folder = (deviceInfo.Brand == GenericSpeakerHelpers.GenericBrandName)
                                ? TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH
                                : TeltaNexStrings.DEVICE_INFO_PATH;
            string file = Path.Combine(folder, file_name);
            try
            {
                // Deletes only a file that exists and resolves inside the chosen folder. IsDirty
                // is set only when a delete happens, and any exception is caught and logged.
                if (IsPathInDirectory(file, folder) && File.Exists(file))
                {
                    File.Delete(file);
                    TeltaNexStorage.IsDirty = true;
                }
            }
            catch (Exception ex)
            {
                Dialog<Answer> errorDialog = new Dialog<Answer>(DialogType.Error, "Error", ex.Message, new[] { Answer.OK });
                EventLog.TeltaNexLog.Log(ex);
            }

            // Also removes the product keyed by the speaker's name, which needs
            // deviceInfo.GenericSpeaker to be non-null.
            if (NodeCollectionManager.Instance.Products.Contains(deviceInfo.GenericSpeaker.Name))
            {
                NodeCollectionManager.Instance.Products.Remove(deviceInfo.GenericSpeaker.Name);
            }
        }

        public bool IsGenericSpeakerConflict(IDeviceInfo info)
        {
            return UserCreatedDevices.Any(deviceInfo => deviceInfo.IsGenericSpeakerConflict(info));
        }

        public bool DeviceNameInUse(string model)
        {
            // Uses case-sensitive ordinal string equality on Model.
            return UserCreatedDevices.Any(deviceInfo => deviceInfo.Model.Equals(model));
        }

        /// <summary>
        /// Keeps only those library devices whose speaker is used by a DistributedFill in the
        /// venue. Generic products that match no kept device are removed, the list is rebuilt, and
        /// .deviceinfo files that no kept device would use are deleted.
        /// </summary>
        public void ClearLibrary()
        {
            NodeCollectionManager ncm = NodeCollectionManager.Instance;
            List<IDeviceInfo> venueDevices = new List<IDeviceInfo>();

            // Collects each distinct device info behind fills whose product name is generic;
            // several fills that share one device add it only once.
            foreach (DistributedFill fill in ncm.GetNodeCollectionList().Where(nc => nc is DistributedFill))
            {
                if (fill.ProductName.IsGenericSpeaker())
                {
                    IProductInfo pi = ncm.Products[fill.ProductName];
                    IDeviceInfo di = pi.DeviceInfo;

                    if (!venueDevices.Contains(di))
                        venueDevices.Add(di);
                }
            }

            // Library entries are matched to venue devices with GenericSpeakerEqual, comparing
            // name and bands rather than references, so a structurally equal library entry is
            // kept.
            List<IDeviceInfo> genericsUsedInVenue = UserCreatedDevices.Where(tt => venueDevices.Any(vv => GenericSpeakerEqual(vv.GenericSpeaker, tt.GenericSpeaker))).ToList();

            List<string> deleteProductKeys = new List<string>();

            foreach (string key in ncm.Products.Keys)
            {
                IProductInfo pi = ncm.Products[key];
                // Products that have no generic speaker are never removed.
                if (pi.DeviceInfo.GenericSpeaker == null) continue;
                if (!genericsUsedInVenue.Any(di => GenericSpeakerEqual(di.GenericSpeaker, pi.DeviceInfo.GenericSpeaker)))
                {
                    deleteProductKeys.Add(key);
                }
            }

            // Removal waits until after the key loop, so the collection is not changed while its
            // keys are being enumerated.
            deleteProductKeys.ForEach(pn => { ncm.Products.Remove(pn); });

            // Clear the device list.
            UserCreatedDevices.Clear();
            // The kept devices are added back in their original library order.
            genericsUsedInVenue.ForEach(tt => { UserCreatedDevices.Add(tt); });

            // Remove unused files from App Data.
            if(Directory.Exists(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH))
            {
                // Only files directly in the folder are checked; subfolders are not searched.
                foreach(string fileName in Directory.GetFiles(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH, "*.deviceinfo"))
                {
                    string name = Path.GetFileName(fileName);
                    // Compares the bare file name, extension included, with the names the library
                    // writes for a used device; a file is kept only when one of them is equal.
                    if(!genericsUsedInVenue.Exists(tt => { return string.Equals(name, tt.Brand + "." + tt.GenericSpeaker.Name + ".deviceinfo", StringComparison.OrdinalIgnoreCase)
                                                               || string.Equals(name, GenericSpeakerHelpers.GenericBrandName + "." + tt.Model + ".deviceinfo", StringComparison.OrdinalIgnoreCase); }))
                    {
                        File.Delete(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Both paths are made absolute, and a separator is added to the base so that a sibling
        /// folder whose name starts with the same text does not match. For example, with directory
        /// "C:\Lib", "C:\Lib\a.deviceinfo" passes but "C:\Library\a.deviceinfo" fails. An empty
        /// directory stands for the current folder, and the comparison ignores case.
        /// </summary>
        private static bool IsPathInDirectory(string path, string directory)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory)
                                 .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                             + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Two speakers count as equal when both are non-null, their names match, and their band
        /// lists have the same length with the same Name and Type at each position. Other band
        /// properties are ignored, and the same bands in a different order count as unequal.
        /// </summary>
        private bool GenericSpeakerEqual(IGenericSpeaker one, IGenericSpeaker two)
        {
            if(one == null || two == null)
                return false;
            if(one.Name != two.Name)
                return false;
            if (one.Bands.Count != two.Bands.Count)
                return false;
            for (int i = 0; i < one.Bands.Count; i++)
            {
                if (one.Bands[i].Name != two.Bands[i].Name)
                    return false;

                if (one.Bands[i].Type != two.Bands[i].Type)
                    return false;
            }
         
            return true;

        }

        public void Import()
        {

            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Title = "Select Generic Speaker Files";
            openFileDialog.Filter = "Generic Speaker Files|*.deviceinfo;";
            openFileDialog.Multiselect = true;
            // Cancelling the dialog changes nothing. After OK, IsDirty is set even if every chosen
            // file ends up skipped.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ImportDeviceInfoFiles(openFileDialog.FileNames);
                TeltaNexStorage.IsDirty = true;
            }

        }

        public void ImportLibrary()
        {
            // With no library folder nothing is imported. Unlike Import, this does not set
            // IsDirty.
            if (Directory.Exists(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH))
            {
                string[] files = Directory.GetFiles(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH, "*.deviceinfo");
                ImportDeviceInfoFiles(files);
            }
        }

        private void ImportDeviceInfoFiles(string[] files)
        {
            // Returns before the culture push, so nothing needs to be undone.
            if (files == null || files.Length == 0)
                return;

            // Deserialize does not set serialization culture...
            bool pushedSerCulture = false;
            try
            {
                // The culture is pushed only when it differs and popped in finally only if it was
                // pushed, so the push and pop stay paired even when an exception escapes.
                if (Application.CurrentCulture != TeltaNexCulture.SerializationCulture)
                {
                    pushedSerCulture = true;
                    TeltaNexCulture.PushSerializationVenueCulture();
                }
                foreach (string filename in files)
                {
                    // Each file gets a fresh DeviceInfo. A file that fails to load or parse is
                    // logged twice, once with the exception and once with its raw text (or with
                    // the read error if reading fails too), and then skipped.
                    DeviceInfo device = new DeviceInfo();
                    try
                    {
                        var xml = XElement.Load(filename);
                        device.FromXml(xml);
                    }
                    catch (Exception ex)
                    {
                        EventLog.TeltaNexLog.Log(0, EventLog.logType.Error, EventLog.logCategory.Load,
                                             EventLog.logPriority.Always, DateTime.Now,
                                             "Bad DeviceInfo Format", filename + Environment.NewLine + ex);
                        try
                        {
                            EventLog.TeltaNexLog.Log(0, EventLog.logType.Error, EventLog.logCategory.Load,
                                                 EventLog.logPriority.Always, DateTime.Now,
                                                 "Bad DeviceInfo Contents", File.ReadAllText(filename));
                        }
                        catch (Exception ex2)
                        {
                            EventLog.TeltaNexLog.Log(0, EventLog.logType.Error, EventLog.logCategory.Load,
                                                 EventLog.logPriority.Always, DateTime.Now,
                                                 "Can't Read DeviceInfo", filename + Environment.NewLine + ex2);
                        }
                        continue;
                    }
                    // Files whose device has no generic speaker are dropped without any message.
                    if (device.GenericSpeaker != null)
                    {
                        if (DeviceNameInUse(device.Model))
                        {
                            // When the model is already present, a conflicting file asks the user:
                            // Yes keeps the existing entry and No replaces it. A non-conflicting
                            // duplicate only shows an information message.
                            if (IsGenericSpeakerConflict(device))
                            {
                                string message =
                                    string.Format(
                                                  "A device info file named '{0}' already exists."
                                                  + "\nWould you like to keep the existing file or replace it?"
                                                  + "\n\nSelect 'Yes' to keep the existing file. Select 'No' to replace it.",
                                                  device.Model);
                                WPFMessageBoxResult result = WPFMessageBox.Show(TeltaNexStrings.APP_NAME, message,
                                                                                WPFMessageBoxButtons.YesNo,
                                                                                WPFMessageBoxImage.Question);
                                if (result == WPFMessageBoxResult.No)
                                    Replace(filename, device, true);
                            }
                            else
                            {
                                string message = string.Format("Identical device named {0} is already part of library.\nNo action will be taken.", device.Model);
                                WPFMessageBoxResult result = WPFMessageBox.Show( TeltaNexStrings.APP_NAME, message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information );
                            }
                        }
                        else
                        {
                            // A new model is added to the list, registered with the host, and
                            // copied into the library folder, in that order.
                            Add(device);
                            PassiveDeviceLoader.LoadGenericSpeaker( _productHost, device.GenericSpeaker, device );
                            CopyFileToApplicationDirectory(filename, device);
                        }
                    }
                }
            }
            finally
            {
                if (pushedSerCulture)
                {
                    TeltaNexCulture.PopVenueCulture();
                }
            }
        }

        /// <summary>
        /// Callers reach this only after DeviceNameInUse has returned true, so First finds a match.
        /// Assigning through the index keeps the device's position in the list. After that the
        /// speaker is registered again and the library file is replaced.
        /// </summary>
        private void Replace(string file, DeviceInfo info, bool isImport)
        {
            // Replace the entry in the UserCreatedDevice list.
            IDeviceInfo oldDevice = UserCreatedDevices.First(c => c.Model == info.Model);
            if (oldDevice != null)
            {
                int index = UserCreatedDevices.IndexOf(oldDevice);
                if (index > -1)
                {
                    UserCreatedDevices[ index ] = info;
                    // PassiveDeviceLoader sets the appropriate reference to the correct Genericspeaker in info...
                    PassiveDeviceLoader.LoadGenericSpeaker( _productHost, info.GenericSpeaker, info );
                    ReplaceFileInApplicationDirectory(file, info, isImport);
                }
            }
        }

        private static void CopyFileToApplicationDirectory(string file, DeviceInfo info)
        {
            if (Directory.Exists(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH))
            {
                // The library copy is named after the brand and the speaker name, not the model.
                string path = TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH + "\\" + info.Brand + "." + info.GenericSpeaker.Name +
                              ".deviceinfo";
                if (!IsPathInDirectory(path, TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH))
                    return;
                // An existing library file is never overwritten here; a copy only happens when the
                // folder exists, the path stays inside it, and no file has that name yet.
                if (File.Exists(path))
                    return;
                File.Copy(file, path);
            }
        }

        /// <summary>
        /// Acts only when a library file already exists: it deletes that file, then either copies
        /// the source file (on import) or writes info serialized as indented XML with one attribute
        /// per line. When isImport is false, the file argument is not read.
        /// </summary>
        private static void ReplaceFileInApplicationDirectory(string file, DeviceInfo info, bool isImport)
        {
            if (Directory.Exists(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH))
            {
                string path = TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH + "\\" + info.Brand + "." + info.GenericSpeaker.Name + ".deviceinfo";
                if (!IsPathInDirectory(path, TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH))
                    return;

                if (File.Exists(path))
                {
                    File.Delete(path);
                    if (isImport)
                    {
                        File.Copy(file, path);
                    }
                    else
                    {
                        try
                        {
                            using (FileStream fs = new FileStream(path, FileMode.Create))
                            {
                                XmlWriterSettings settings = new XmlWriterSettings();
                                settings.Indent = true;
                                settings.NewLineOnAttributes = true;
                                using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(fs, settings))
                                {
                                    XElement xel = info.ToXml();
                                    xel.WriteTo(w);
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            string message = string.Format("A problem occurred while replacing .deviceinfo files:\n\n{0}\n\n"
                                                           + "Please try again, and be sure that you have access to the directory.", exception.Message);
                            Dialog<Answer> dlg = new Dialog<Answer>(DialogType.Error, "Generic Speakers",
                                                                    exception.Message, new[] { Answer.OK });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks through the sibling folders of CommonAppDataPath, sorted with VersionComparer.
        /// Because files is overwritten on each match, the last folder in sort order that has any
        /// .deviceinfo files supplies the list. File.Copy throws if a destination already exists;
        /// the catch logs the error and stops the remaining copies.
        /// </summary>
        private static void CopyExistingGenericSpeakerFiles(string directory)
        {
            // Copy any library devices from previous versions of SpeakerBuilder in TeltaNex4....
            try
            {
                if (Directory.Exists(directory))
                {
                    // Sort the directory list, so we get the highest version number with generic speaker files on top...
                    List<string> dirs = Directory.GetDirectories(Application.CommonAppDataPath + @"\..\").ToList();
                    dirs.Sort(new VersionComparer());
                    string[] files = null;
                    foreach (string dir in dirs)
                    {
                        string genericDevicesDirectory = Path.Combine(dir, TeltaNexStrings.GENERIC_SPEAKER_DIRECTORY);
                        if (Directory.Exists(genericDevicesDirectory))
                        {
                            string[] x = Directory.GetFiles(genericDevicesDirectory, "*.deviceinfo");
                            if (x.Length != 0)
                                files = x;
                        }
                    }

                    if (files != null && files.Length != 0)
                    {
                        if (!Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }
                        foreach (string file in files)
                        {
                            string dest = Path.Combine(directory, Path.GetFileName(file));
                            File.Copy(file, dest);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.TeltaNexLog.Log(0, EventLog.logType.None, EventLog.logCategory.Load,
                                     EventLog.logPriority.ErrorsWarnings, DateTime.Now,
                                     "Copying generic speaker files failed: ", ex.Message);
            }
        }

        public void Export()
        {

            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderDialog.Description = "Select a folder to store generic speaker files.";
            // The new-folder button is turned off, so the user can only pick a folder that already
            // exists.
            folderDialog.ShowNewFolderButton = false;

            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string directory = folderDialog.SelectedPath;
                ExportDeviceInfoFiles(directory);
            }

        }

        public void ExportLibrary()
        {
            // Makes sure the library folder exists before writing to it.
            if (!Directory.Exists(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH))
            {
                Directory.CreateDirectory(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH);
            }
            ExportDeviceInfoFiles(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH);
        }

        private void ExportDeviceInfoFiles(string directory)
        {
            // With no devices, this returns before the culture push.
            if (UserCreatedDevices.Count == 0)
                return;
            bool restoreCulture = false;
            if (!Equals(Application.CurrentCulture, TeltaNexCulture.SerializationCulture))
            {
                restoreCulture = true;
                TeltaNexCulture.PushSerializationVenueCulture();
            }
            try
            {
                // Each device is cast to DeviceInfo. FileMode.Create overwrites an existing file
                // with the same name.
                foreach (DeviceInfo info in UserCreatedDevices)
                {
                    string file_name = string.Format("{0}.{1}.deviceinfo", GenericSpeakerHelpers.GenericBrandName, info.Model);
                    string paths = Path.Combine(directory, file_name);
                    if (!IsPathInDirectory(paths, directory))
                        continue;
                    try
                    {
                        using (FileStream fs = new FileStream(paths, FileMode.Create))
                        {
                            XmlWriterSettings settings = new XmlWriterSettings();
                            settings.Indent = true;
                            settings.NewLineOnAttributes = true;
                            using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(fs, settings))
                            {
                                XElement xel = info.ToXml();
                                xel.WriteTo(w);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        string message = string.Format("A problem occurred while exporting generic speaker {0} file.", file_name);
                        Dialog<Answer> dlg = new Dialog<Answer>(DialogType.Error, "Generic Speakers", message, new[] { Answer.OK });
                        // A failed write deletes the partly written file, so no truncated
                        // .deviceinfo file is left; the loop then moves on to the next device.
                        if (File.Exists(paths))
                        {
                            File.Delete(paths);
                        }
                    }
                }
                return;
            }
            finally
            {
                if (restoreCulture)
                {
                    TeltaNexCulture.PopVenueCulture();
                }
            }
        }

        [ExcludeFromCodeCoverage]
        public void CleanupLibrary(string directory)
        {
            // Deletes each .deviceinfo file in the folder whose name, compared without regard to
            // case, matches no "<generic brand>.<model>.deviceinfo" name built from the current
            // devices. For example, with one device of model "A", only
            // "<GenericBrandName>.A.deviceinfo" survives.
            List<string> list = new List<string>();
            // When exporting the library, we want to remove all deviceinfo files that are no longer available in the device library
            foreach (DeviceInfo info in UserCreatedDevices)
            {
                string file_name = string.Format("{0}.{1}.deviceinfo", GenericSpeakerHelpers.GenericBrandName, info.Model);
                list.Add(file_name);
            }

            string[] files = Directory.GetFiles(directory, "*.deviceinfo");
            foreach (string filename in files)
            {
                string diskFile = Path.GetFileName(filename);
                if (diskFile == null)
                    return;
                if (!list.Exists(s => s.Equals(diskFile, StringComparison.OrdinalIgnoreCase)))
                {
                    File.Delete(filename);
                }
            }
        }

        // These two method are used for multi-venue import/export...
        public void ToXml(XmlTextWriter writer)
        {
            XElement xel = ToXml();
            xel.WriteTo(writer);
        }
        /// <summary>
        /// Writes every library device under one "DeviceInfoManager" element, in list order.
        /// </summary>
        public XElement ToXml()
        {
            XElement device = new XElement("DeviceInfoManager");
            foreach (DeviceInfo device_info in UserCreatedDevices)
            {
                device.Add(device_info.ToXml());
            }
            return device;
        }

        /// <summary>
        /// Writes only devices that generic DistributedFills actually use, each taken from the
        /// fill's first venue device. Each DeviceInfo is written once even when several fills share
        /// it, and the source is the product infos rather than UserCreatedDevices.
        /// </summary>
        public void SerializeUsedTemplates(XmlTextWriter writer)
        {
            XElement device = new XElement("DeviceInfoManager");
            List<DeviceInfo> knownDevices = new List<DeviceInfo>();
            foreach( var nc in NodeCollectionManager.Instance.GetNodeCollectionList() )
            {
                var df = nc as DistributedFill;
                if(	df != null
                    && df.IsGeneric
                    && df.AllVenueDevices.Count > 0
                    && df.AllVenueDevices[0].ProductInfo != null )
                {
                    DeviceInfo di = df.AllVenueDevices[0].ProductInfo.DeviceInfo as DeviceInfo;
                    if( di != null && !knownDevices.Contains( di ) )
                    {
                        knownDevices.Add( di );
                        device.Add( di.ToXml() );
                    }
                }
            }
            device.WriteTo( writer );
        }

        public void FromXml(XElement r)
        {
            StringBuilder bldr = new StringBuilder();
            IEnumerable<XElement> xents = from device_info in r.Elements("deviceInfo") select device_info;
            // Each "deviceInfo" child goes through the same add-or-replace check, in document
            // order.
            foreach (var device_info in xents)
            {
                ValidateAndDeserialize(device_info);
            }
            if (bldr.Length > 0)
            {
                string message = "Error reading generic speakers. Problem speakers will be deleted. " + bldr;
                Dialog<Answer> dlg = new Dialog<Answer>(DialogType.Error, "Generic Speakers", message, new[] { Answer.OK });
            }
        }

        public void FromXml(XmlTextReader r)
        {
            var xdoc = XElement.Load(r);
            if (xdoc == null)
                return;

            IEnumerable<XElement> xents = from device_info in xdoc.Elements("deviceInfo") select device_info;
            // If there are no "deviceInfo" children, this returns without changing the library.
            if (xents == null || xents.Count() <= 0)
                return;

            foreach (var device_info in xents)
            {
                ValidateAndDeserialize(device_info);
            }
        }

        /// <summary>
        /// An existing model that conflicts is logged and replaced, while an existing model that
        /// does not conflict is left as it is. A new model is always added to the list, but it is
        /// registered with the host only when it has a generic speaker.
        /// </summary>
        private void ValidateAndDeserialize(XElement xml)
        {
            DeviceInfo info = new DeviceInfo();
            info.FromXml(xml);
            if (DeviceNameInUse(info.Model))
            {
                if (IsGenericSpeakerConflict(info))
                {
                    string message = string.Format("The generic speaker {0} in the library conflicts with version in file and has been replaced.", info.Model);
                    EventLog.TeltaNexLog.Log(0, EventLog.logType.Error, EventLog.logCategory.Load,
                                         EventLog.logPriority.ErrorsWarnings, DateTime.Now,
                                         "Generic Speaker Conflict", message);
                    // Because isImport is false, the library file is rewritten from info, and the
                    // model passed as the first argument is not used as a source file.
                    Replace( info.Model, info, false );
                }
            }
            else
            {
                Add(info);
                if (info.GenericSpeaker != null)
                {
                    // PassiveDeviceLoader sets the appropriate reference to the correct Genericspeaker in info...
                    PassiveDeviceLoader.LoadGenericSpeaker( _productHost, info.GenericSpeaker, info );
                }
            }
        }
    }
}
