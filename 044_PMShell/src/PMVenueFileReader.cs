/*
 * Reads a packed venue file and hands each stored section to the part of the application that owns
 * it. The constructor opens the file, reads its header and builds a table of contents. Each Read
 * method then asks FileHelper for the stream of one entry type, parses it as XML with external
 * resolution turned off, and passes the result to a model, manager or view model. The open
 * VenueFile stream, the table of contents, the file version and the IsImporting flag are shared by
 * all the readers. When importing, ReadDevices fills the list of imported devices that
 * ReadVenueModel later repositions, so ReadDevices has to run first. Close releases the file and
 * resets the static loading version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;

using PMComponents;
using PMComponents.Controls;
using PMComponents.ViewModels;
using EventLog;

using Caliburn.Micro;

using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.AVB;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using TELTANEX.VALRIBEX.Storage.Virtual;
using Measurement;
using PMAccessControl;
using Utilities;
using Utilities.Exceptions;
using Utilities.ImportExport;
using Utilities.ViewModels;
using Foundation.ControlPanels;
using PMComponents.ViewModels.ControlPanels.ControlPanelModels;

namespace PMShell
{
  public class PMVenueFileReader : IVenueFileReader
  {
    /// <summary>
    /// Result of parsing one device entry. It holds the created device, or null when its class is
    /// unknown, together with the venue placement data read ahead of it.
    /// </summary>
    internal class DeviceInfo
    {
      public IVenueDevice _device;
      public VenueData _venue;
    }

    /// <summary>
    /// Work item for one device that is handed to the parallel reader. An import fills xmlStream
    /// with an entry that is already unpacked and leaves entry null. A normal load sets entry and
    /// leaves xmlStream null, so CreateDevice unpacks the entry from fileStream.
    /// </summary>
    internal class ThreadDeviceData
    {
      public MemoryStream xmlStream;
      /// <summary>
      /// Every work item gets the same VenueFile instance.
      /// </summary>
      public volatile FileStream fileStream;
      public VenueFileEntry entry;
    }

    private readonly string _venueFileName = String.Empty;

    private readonly ProductInfoCollection _productInfoCollection;
    private readonly IScreen _surface;
    private readonly IVenueViewModelFactory _venueViewModelFactory;
    private readonly IVenueModel _venueModel;
    private readonly IProductFactory _productFactory;
    private readonly INodeAggregator _nodeManager;
    private readonly IPanelDesignerFactory _panelDesignerFactory;
    private readonly ICustomPanelGallery _customPanelGallery;
    private readonly IVenuePresetRecall _venueRecall;
    private readonly INodeCollectionFactory _nodeCollectionFactory;
    private readonly ISystemFunctions _systemFunctions;
    private readonly IExplorer _explorer;
    private readonly IGenericSpeakerManager _genericSpeakerManager;
    public FileStream VenueFile;
    /// <summary>
    /// Version taken from the file header. It selects ScaleFactor and is written to the static
    /// PMVenueFileHeader.loadingVersion for as long as the reader is open.
    /// </summary>
    private float _version;
    /// <summary>
    /// One VenueFileEntry per record that follows the header, in file order. FileHelper uses it to
    /// find entries by type.
    /// </summary>
    private List<VenueFileEntry> _tableOfContents;
    private bool _isImporting;
    /// <summary>
    /// Filled by ReadDevices during an import with the surface view model of each inserted device.
    /// RearrangeDevices then reads it after the venue model has loaded.
    /// </summary>
    private readonly IList<IVenueObject> _importedDeviceList;
    /// <summary>
    /// Key map handed to VenueSearchReplace.ReplaceDeviceGroupGuids when an imported model stream
    /// is read. Nothing is replaced while the map is empty.
    /// </summary>
    private readonly Dictionary<String, String> _collectionConflictKeys;

    private IEventAggregator _events;

    public List<VenueFileEntry> TableOfContents
    {
      get { return _tableOfContents; }
    }

    /// <summary>
    /// Checks all dependencies, stores them and subscribes to the event aggregator. It then opens
    /// the file and reads its header and table of contents, so the file stays open from here until
    /// Close is called.
    /// </summary>
    public PMVenueFileReader(String venueFileName, IScreen venueView, IVenueViewModelFactory viewModelFactory, IVenueModel venueModel,
                             IProductFactory productFactory, INodeAggregator nodeManager, IControlPanelFactory panelFactory,
                             IPanelDesignerFactory panelDesignerFactory, ICustomPanelGallery customPanelGallery, IWindowGovernor windowGovernor,
                             IEventAggregator events, ISurfaceFactory surfaceFactory, IVenuePresetRecall venueRecall,
                             INodeCollectionFactory nodeCollectionFactory, ProductInfoCollection productInfoCollection,
                             ISystemFunctions systemFunctions, IExplorer explorer, ICombinableRoomManager combinableRoomManager, IGenericSpeakerManager genericSpeakerManager)
    {
      // Any null dependency, or an empty or null file name, throws before the file is opened.
      if (String.IsNullOrEmpty(venueFileName) || venueView == null || viewModelFactory == null || venueModel == null ||
          productFactory == null || nodeManager == null || panelFactory == null ||
          panelDesignerFactory == null || customPanelGallery == null || windowGovernor == null ||
          events == null || surfaceFactory == null || venueRecall == null || nodeCollectionFactory == null ||
          productInfoCollection == null || systemFunctions == null || explorer == null || combinableRoomManager == null || genericSpeakerManager == null)
      {
        throw new ArgumentNullException("VenueFileReader constructor.");
      }

      _venueViewModelFactory = viewModelFactory;
      _venueModel = venueModel;
      _surface = venueView;
      _productFactory = productFactory;
      _nodeManager = nodeManager;
      _panelDesignerFactory = panelDesignerFactory;
      _customPanelGallery = customPanelGallery;
      _events = events;
      _events.Subscribe(this);
      _venueRecall = venueRecall;
      _nodeCollectionFactory = nodeCollectionFactory;
      _productInfoCollection = productInfoCollection;
      _systemFunctions = systemFunctions;
      _venueFileName = venueFileName;
      _explorer = explorer;
      _genericSpeakerManager = genericSpeakerManager;

      // Opening the file here means a missing or unreadable file fails the construction itself.
      ContructVenueFileHeaderIndexTable(venueFileName);

      // These collections are created only in this constructor. The protected path-only
      // constructor leaves them null.
      _importedDeviceList = new List<IVenueObject>();
      _collectionConflictKeys = new Dictionary<string, string>();
    }

    /// <summary>
    /// The header read leaves the stream positioned at the first table record, which
    /// ConstructIndexTable reads next. For that reason the header has to be read before the table.
    /// </summary>
    private void ContructVenueFileHeaderIndexTable(String venueFileName)
    {
      PMVenueFileHeader venueFileHeader = OpenFileReadVenueFileHeader(venueFileName);
      _version = venueFileHeader.Version;
      ConstructIndexTable(venueFileHeader.NumberOfEntries);
      // This value is static, so it applies to all code that reads it, not just to this reader,
      // until Close sets it back.
      PMVenueFileHeader.loadingVersion = _version;
    }

    /// <summary>
    /// Lightweight constructor used by LoadVenueFileNodes. It opens the file and builds the version
    /// and table of contents only. The injected services and both collections stay unset.
    /// </summary>
    protected PMVenueFileReader(String path)
    {
      ContructVenueFileHeaderIndexTable(path);
    }

    /// <summary>
    /// Closes the venue file stream if one was opened and restores the static loading version to
    /// its default, 6, so later readers do not see this file's version.
    /// </summary>
    public void Close()
    {
      if (VenueFile != null)
      {
        VenueFile.Close();
      }

      // Set back to the default version
      PMVenueFileHeader.loadingVersion = 6f;
    }

    /// <summary>
    /// Files with version 2.2 or later use a factor of 1, and older files use 3. For example, a
    /// version 2.1 file gives 3.
    /// </summary>
    protected int ScaleFactor
    {
      get { return _version >= 2.2f ? 1 : 3; }
    }

    public bool IsImporting
    {
      get { return _isImporting; }
      set { _isImporting = value; }
    }

    /// <summary>
    /// Replaces the master venue recall collection with the file's contents. The recall service is
    /// re-initialized and the collection cleared before parsing, so no previous presets remain. A
    /// file without this entry leaves everything unchanged.
    /// </summary>
    public void ReadVenueRecalls()
    {
      MemoryStream venueRecallStream = FileHelper.GetStreamFromEntry(EntryType.VenueRecall, VenueFile, _tableOfContents);
      if (venueRecallStream == null)
        return;

      XmlTextReader reader = new XmlTextReader(venueRecallStream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };
      reader.MoveToContent();

      MasterVenueRecallCollection venuePresets = _venueRecall.GetVenuePresetCollection();
      _venueRecall.Initialize();
      venuePresets.Clear();
      venuePresets.FromXml(reader);
    }

    /// <summary>
    /// Restores the explorer view layout. This happens only when the surface implements IStreamXml,
    /// and otherwise the entry is ignored.
    /// </summary>
    public void ReadVenueView()
    {
      MemoryStream venueViewStream = FileHelper.GetStreamFromEntry(EntryType.ExplorerView, VenueFile, _tableOfContents);
      if (venueViewStream == null)
        return;

      XmlTextReader reader = new XmlTextReader(venueViewStream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };

      reader.MoveToContent();

      IStreamXml surface = _surface as IStreamXml;
      if (surface != null)
        surface.FromXml(reader);
    }

    /// <summary>
    /// Loads access control data and decides whether the venue may be opened. The root element name
    /// picks the manager. For "PMAccessControl" the result comes from the switch-user dialog check.
    /// A missing entry, a "DataAccessControl" root or any other root name ends in the admin
    /// authentication check at the bottom.
    /// </summary>
    public bool ReadAccessControl()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.AccessControl, VenueFile, _tableOfContents);
      if (stream != null)
      {
        XmlTextReader reader = new XmlTextReader(stream)
        {
          WhitespaceHandling = WhitespaceHandling.None,
          XmlResolver = null
        };

        reader.MoveToContent();

        if (reader.Name == "DataAccessControl")
        {
          AccessControlManager.FromXml(reader);
        }
        else if (reader.Name == "PMAccessControl")
        {
          PMAccessControlManager.FromXml(reader);
          return PMDoFileLoadAccessControl(_venueFileName);
        }
        else
        {
          // An unknown root name is only logged, and the admin authentication check still runs
          // after it.
          TelnetLog.Fail("Bogus access control serialization");        
        }
      }

      return DoFileLoadAccessControl(_venueFileName, AuthenticationMode.RequireAdmin);
    }
    
    /// <summary>
    /// Returns true when access control is off or the user authenticates with the given mode. On
    /// any other result it logs the attempt, starts a new session and returns false. The error box
    /// appears only when there is neither a default user nor stored test credentials.
    /// </summary>
    private bool DoFileLoadAccessControl(String venueFile, AuthenticationMode authMode)
    {
      AccessControl.Session session = AccessControlManager.CurrentSession;
      // No session, or a session with access control disabled, lets the file load without a
      // prompt.
      if (null == session || (false == session.IsAccessControlEnabled))
        return true;    // AC = NOP.

      AuthenticationResult status = _systemFunctions.AuthenticateAndChangeUser(authMode);

      if (AuthenticationResult.SystemAccessApproved == status)
        return true;

      // System access was not approved.
      if (false == AccessControlManager.HasDefaultUser && false == AccessControl.TestObjects.ACLoginTester.HasCredentails)
      {
        var message = String.Format("No valid login occurred for venue file '{0}'.  The file cannot be loaded",venueFile);

        WPFMessageBoxResult showResult = WPFMessageBox.Show("Error Opening Venue File",
          message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
      }

      // Log the bad password attempt, and start a new session (i.e. NOP)
      TeltaNexLog.Log(TeltaNexApplication.Preferences.AppIQNetAddrInfo, logType.Warning, logCategory.SoftwareError, logPriority.Low,
                  DateTime.Now, "Loading Venue File", "No valid user name and password were entered to access the venue file.  The file was not loaded.");

      // A new session is started on every rejected attempt, whether or not the error box was
      // shown.
      AccessControlManager.CreateNewSession();
      return false;  // Don't load the venue file.
      }

    /// <summary>
    /// Returns true without a prompt when there is no PM access control instance or it has no
    /// system engineer. Otherwise the user must confirm through SwitchUserDialog.
    /// </summary>
    private bool PMDoFileLoadAccessControl(String venueFile)
    {
      if (PMAccessControlManager.Instance == null || PMAccessControlManager.Instance.SystemEngineer == null)
        return true; // AC = NOP.

      SwitchUserDialog userDialog = new SwitchUserDialog();
      Action act = () =>  userDialog.ShowDialog();
      // The dialog runs with the normal cursor shown for the length of the modal call.
      Utilities.WaitCursor.SetNormalCursorDuringExecution(act);

      // Only an explicit true dialog result permits loading. Cancel or close gives false or null.
      if (userDialog.DialogResult.HasValue && userDialog.DialogResult.Value)
        return true;  // The user has valid permissions to load the venue file.

      // Log the bad password attempt, and start a new session (i.e. NOP)
      TeltaNexLog.Log(TeltaNexApplication.PMPreferences.AppIQNetAddrInfo, logType.Warning, logCategory.SoftwareError, logPriority.Low,
                  DateTime.Now, "Loading Venue File", "No valid user name and password were entered to access the venue file. The file was not loaded.");
      PMAccessControlManager.Instance.CreateNewSession();
      return false;
    }

    /// <summary>
    /// Appends the file's logic statements to the caller's list without clearing it. If the
    /// StatementCount attribute is missing or not an unsigned integer, nothing is added.
    /// </summary>
    public void ReadLogicStatements(ref List<LogicStatement> logicStatements)
    {
      MemoryStream logicStatementStream = FileHelper.GetStreamFromEntry(EntryType.LogicStatements, VenueFile, _tableOfContents);
      if (logicStatementStream == null)
        return;

      // Rewound so that parsing starts at the first byte whatever the stream's current position.
      logicStatementStream.Seek(0L, SeekOrigin.Begin);

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(logicStatementStream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };

      reader.MoveToContent();


      String m = reader.GetAttribute("StatementCount");
      UInt32 statementCount;
      if (!UInt32.TryParse(m, out statementCount))
        return;

      reader.ReadStartElement("LogicStatements");
      // Reads exactly StatementCount consecutive LogicStatementObject elements. For example, a
      // count of 2 reads two elements and adds two statements, and a count of 0 skips the loop.
      while (statementCount != 0)
      {
        reader.ReadStartElement("LogicStatementObject");

        LogicStatement ls = new LogicStatement();
        ls.FromXML(reader, true);
        reader.ReadEndElement();
        logicStatements.Add(ls);

        statementCount--;
      }
    }

    /// <summary>
    /// Loads the scheduler in place from the Scheduler entry. The ref parameter is only read and
    /// never reassigned.
    /// </summary>
    public void ReadScheduler(ref ISupportSchedulerIO scheduler)
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.Scheduler, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };

      reader.MoveToContent();
      scheduler.FromXml(reader);
    }

    /// <summary>
    /// Worker callback for ReadDevices. It parses one device entry into a DeviceInfo. The callback
    /// catches every exception, reports it and returns null, and ReadDevices treats null as a fatal
    /// load error once all results are collected.
    /// </summary>
    private DeviceInfo CreateDevice(object o)
    {
      try
      {
        ThreadDeviceData threadData = (ThreadDeviceData)o;
        // Normal loads unpack the entry from the shared file stream at this point. Imports arrive
        // with the stream already set.
        if (threadData.xmlStream == null)
        {
          threadData.xmlStream = FileHelper.DecompressVenueFileEntry(threadData.entry, threadData.fileStream);
        }

        MemoryStream stream = threadData.xmlStream;
        DeviceInfo deviceInfo = new DeviceInfo();

        stream.Seek(0L, SeekOrigin.Begin);
        XmlTextReader reader = new XmlTextReader(stream);
        reader.WhitespaceHandling = WhitespaceHandling.None;
        reader.XmlResolver = null;
        reader.MoveToContent();
        // Steps into the wrapper element. The next element is either the optional VenueData block
        // or the device element itself.
        reader.ReadStartElement();

        // A default VenueData is kept when the block is absent, so ReadDevices can always read
        // ContainerPosition.
        deviceInfo._venue = new VenueData();
        if (reader.Name == "VenueData")
        {
          deviceInfo._venue.FromXml(reader);
        }

        // These attributes are read from the device element that follows the VenueData block.
        String readerClassName = reader.GetAttribute("ClassName");
        String readerName = reader.GetAttribute("Name");
        IProductInfo prodInfo = _productInfoCollection.GetProdInfoFromClassName(readerClassName);
        // An unknown class name is logged and gives a DeviceInfo with a null device. ReadDevices
        // logs it as invalid and skips it, without failing the load.
        if (prodInfo == null)
        {
          String errString = String.Format("Problem reading device: {0} of type {1}", readerName, readerClassName);
          TeltaNexLog.Log(0, logType.Info, logCategory.SoftwareError, logPriority.Medium, DateTime.Now, "Serialization Error", errString);
          deviceInfo._device = null;
        }
        else
        {
          deviceInfo._device = _productFactory.CreateProduct(readerName, prodInfo.ProductName, reader, false);

          if (deviceInfo._device != null)
          {
            // Keys are checked right after creation, so that the insertion and view model lookups
            // in ReadDevices have keys to work with.
            EnsureDeviceKeysAreSet(deviceInfo._device);
          }
        }

        return deviceInfo;
      }
      catch (Exception ex)
      {
        ExceptionTracker.Send(ex);
        TelnetLog.Log(TelnetLogCategory.SoftwareError, ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Creates every device in the file and places it on the venue surface. Returns false when a
    /// normal load finds no device entries. It throws when any device parse raised an exception.
    /// </summary>
    public bool ReadDevices()
    {
      List<MemoryStream> streams = null;
      List<VenueFileEntry> devices = null;
      int deviceCount;
      // An import gathers already unpacked streams for both device and container entries. A normal
      // load only collects the table entries and leaves unpacking to the workers.
      if (IsImporting)
      {
        streams = FileHelper.GetStreamsFromEntry(EntryType.Device, VenueFile, _tableOfContents);
        if (IsImporting)
        {
          // The imported-device list is reset here so that RearrangeDevices only sees this
          // import's devices.
          _importedDeviceList.Clear();

          streams.AddRange(FileHelper.GetStreamsFromEntry(EntryType.Container, VenueFile, _tableOfContents));
          
        }

        ResolveDeviceConflicts(ref streams);

        if (streams == null)
        {
          if (IsImporting)
            throw new ImportFailureException("Failed to import Devices");
          else
            return false;
        }

        deviceCount = streams.Count;
      }
      else
      {
        // A normal load reads only Device entries. Containers are not part of this list.
        devices = _tableOfContents.FindAll(entry => entry.Type == EntryType.Device);
        if (devices.Count == 0)
          return false;

        deviceCount = devices.Count;
      }

      Boolean completeFound = false;
      // Dispatcher processing is held off for the whole build, so no UI work runs on partly loaded
      // devices. Auto-compositing stays on until the finally block turns it off again, even when
      // an error is thrown.
      using (Dispatcher.CurrentDispatcher.DisableProcessing())
      {
        try
        {
          Caretaker.Instance.IsAutoCompositing = true;

          List<ThreadDeviceData> infoCollection = new List<ThreadDeviceData>();
          if (IsImporting)
          {
            foreach (var stream in streams)
            {
              ThreadDeviceData data = new ThreadDeviceData();
              data.fileStream = VenueFile;
              data.xmlStream = stream;
              data.entry = null;

              infoCollection.Add(data);
            }
          }
          else
          {
            foreach (VenueFileEntry entry in devices)
            {
              ThreadDeviceData data = new ThreadDeviceData();
              data.fileStream = VenueFile;
              data.xmlStream = null;
              data.entry = entry;

              infoCollection.Add(data);
            }
          }

          // Parses all work items through ParallelWorker and blocks in Complete until every result
          // is in.
          ParallelWorker<ThreadDeviceData, DeviceInfo> devReader = new ParallelWorker<ThreadDeviceData, DeviceInfo>();
          devReader.Start(infoCollection, CreateDevice, deviceCount, 1d, "ReadDevices");
          devReader.Complete();

          // Dequeue the results on the main tread to maintain order of created object and reduce errors.
          int i = 0;

          // Results are taken by index, so devices are inserted in table or stream order whatever
          // order the workers finished in.
          for (i = 0; i < deviceCount; i++)
          {
            DeviceInfo deviceInfo = devReader.GetResult(i, false);

            if (deviceInfo != null)
            {
              if (deviceInfo._device != null)
              {
                TelnetLog.Log(TelnetLogCategory.SoftwareError, "Thread Load " + (i + 1).ToString() + " / " + devReader.CompletedResults + " (" + (devReader.CompletedResults - (i + 1)).ToString() + ")");

                Node node = deviceInfo._device as Node;
                if (node != null)
                {
                  node.UpdateAll();
                }

                // Each device goes under the root node at the position saved in its VenueData.
                // Only after that is its view model created and added to the surface.
                _venueModel.InsertDevice(deviceInfo._device, _nodeManager.Root.Key, deviceInfo._venue.ContainerPosition);
                Surface<IVenueObject> surface = _surface as Surface<IVenueObject>;
                IVenueObject vm = _venueViewModelFactory.Create(deviceInfo._device, surface);
                surface.Items.Add(vm);

                // For imports, the surface's own view model for the key is recorded.
                // RearrangeDevices later uses it to reposition root-level devices.
                if (IsImporting)
                {
                  IVenueObject svm = surface.Find(deviceInfo._device.Key);
                  _importedDeviceList.Add(svm);
                }
              }
              else
              {
                TelnetLog.Log(TelnetLogCategory.SoftwareError, "Thread Load invalid device found");
              }
            }
            else
            {
              // Exception thrown and not recovered.
              completeFound = true;
            }
          }
        }
        finally
        {
          Caretaker.Instance.IsAutoCompositing = false;
        }
      }

      // A null result means CreateDevice caught an exception. The loop still inserts every other
      // device before this throw.
      if (completeFound)
      {
        throw new Exception("Internal error reading venue file");
      }

      return true;
    }

    /// <summary>
    /// Checks that the device, its virtual devices, their objects and their state variables all
    /// have keys, and assigns a legacy key where one is missing. Objects within a virtual device
    /// are processed concurrently with Parallel.ForEach.
    /// </summary>
    private static void EnsureDeviceKeysAreSet(IVenueDevice deviceModel)
    {
      TelnetLog.Assert(deviceModel.Key != null);
      Node node = deviceModel as Node;
      if (node != null)
      {
        foreach (VirtualDevice vd in node.VirtualDevices)
        {
          TelnetLog.Assert(vd.Key != null);
          Parallel.ForEach(vd.Objects.Collection, obj =>
          {
            // 1st level, try to fix missing keys
            if (obj.Key == null)
            {
              if (TelnetLog.Enabled)
              {
                var msg = string.Format(@"Object loaded without key. Node: {0}, VD: {1}, Obj: {2}", node.Address.ToString(), vd.Address.ToString(), obj.Address.ToString());
                TelnetLog.Log(TelnetLogCategory.SoftwareError, msg);
              }
              // The object's key is fixed before its state variables are visited.
              obj.DoLastDitchEffort_LegacyLoad_SetKey();
            }

            foreach (StateVariable sv in obj.StateVariables.Collection)
            {
              // 2nd level, try to fix missing keys
              if (sv.Key == null)
              {
                // only output message if the logger has been enabled already.
                if (TelnetLog.Logging(TelnetLogCategory.SoftwareError))
                {
                  var msg = string.Format("StateVariable loaded without key. Node: {0}, VD: {1}, Obj: {2}, SV: {3}", node.Address.ToString(), vd.Address.ToString(), obj.Address.ToString(), sv.ID.ToString());
                  TelnetLog.Log(TelnetLogCategory.SoftwareError, msg);
                }
                // Message output here depends on whether the SoftwareError category is logging,
                // not on the general Enabled flag used for objects.
                sv.DoLastDitchEffort_LegacyLoad_SetKey();
              }
            }
          });
        }
      }
    }

    /// <summary>
    /// Passes the VenueGroups child of the grouping tree entry to the grouping toolbox. The stream
    /// is disposed afterwards.
    /// </summary>
    public void ReadGroupingTree()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.GroupingTree, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      using (stream)
      {
        System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });

        PMComponents.ViewModels.GroupingToolboxViewModel.ReadVenueGroups(element.Element("VenueGroups"));
      }
    }

    /// <summary>
    /// Same pattern as ReadGroupingTree, but for the UserGroups child of the user groups entry.
    /// </summary>
    public void ReadUserGroups()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.UserGroups, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      using (stream)
      {
        System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });

        PMComponents.ViewModels.GroupingToolboxViewModel.ReadUserGroups(element.Element("UserGroups"));
      }
    }
    /// <summary>
    /// Passes the EQGroupMapping child of its entry to the EQ tuning panel view model, then
    /// disposes the stream.
    /// </summary>
    public void ReadEQBandMapping()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.EQGroupMapping, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      using (stream)
      {
        System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });

        PMComponents.ViewModels.EQTuningPanelViewModel.ReadEQMapping(element.Element("EQGroupMapping"));
      }
    }

    /// <summary>
    /// Reads device nodes from a venue file without a full reader or UI, and returns them as
    /// loading data. The callback runs after each successfully created product. Returning false
    /// stops the scan early, and the devices collected so far are still returned.
    /// </summary>
    public static DeviceDataForLoading [] LoadVenueFileNodes(string pathname, NodeCollectionManager.LoadVenueFileNodesCallback callBack, 
                                                 object userContext, ProductInfoCollection productCollection)
    {
      // See if we need to create an application first.
      // Not under Mono, which has no WPF (the local function keeps Application out of this method's code).
      void CreateApplication() { new Application(); }
      if (!UriParser.IsKnownScheme("pack") && Type.GetType("Mono.Runtime") == null)
        CreateApplication();

      // Uses the path-only constructor, so only the file stream and table of contents are
      // available here. The finally block closes the file even when the scan throws.
      PMVenueFileReader vfReader = new PMVenueFileReader(pathname);
      try
      {
        List<DeviceDataForLoading> devices = new List<DeviceDataForLoading>();
        List<MemoryStream> devStreams = FileHelper.GetStreamsFromEntry(EntryType.Device, vfReader.VenueFile, vfReader._tableOfContents);
        foreach (MemoryStream devStream in devStreams)
        {
          XmlTextReader reader = new XmlTextReader(devStream)
          {
            WhitespaceHandling = WhitespaceHandling.None,
            XmlResolver = null
          };

          reader.MoveToContent();
          // Same layout as in CreateDevice: an outer wrapper, an optional VenueData block, then
          // the device element.
          reader.ReadStartElement();

          VenueData venueData = new VenueData();
          if (reader.Name.Equals("VenueData"))
          {
            venueData.FromXml(reader);
          }

          string className = reader.GetAttribute("ClassName");
          string readerName = reader.GetAttribute("Name");
          // Failures are handled per device. An exception, such as one from converting a missing
          // or out-of-range Address, is logged and the loop moves on to the next stream.
          try
          {
            IProductInfo prodInfo = productCollection.GetProdInfoFromClassName(className);
            if (prodInfo == null)
            {
              string errString = string.Format("Problem reading device: {0} of type {1}", readerName, className);
              TeltaNexLog.Log(0, logType.Info, logCategory.SoftwareError, logPriority.Medium, DateTime.Now, "Serialization Error", errString);
            }
            else
            {
              using (DeserializationGlobalService.SetCoordinator(new DeserializationCoordinator(true)))
              {
                String addressString = reader.GetAttribute("Address");
                String groupPathString = reader.GetAttribute("GroupPath");
                // The group id is the GroupPath with any trailing characters that occur in the
                // device name removed. For example, GroupPath "\Rack1\Amp" with name "Amp" gives
                // "\Rack1\". A missing GroupPath, or an empty result, becomes the root path "\".
                string devGroupId = String.Empty;
                if (groupPathString != null)
                {
                  devGroupId = groupPathString.TrimEnd(readerName.ToCharArray());
                }
                if (devGroupId == String.Empty)
                  devGroupId = "\\";
                // Created inside a deserialization coordinator scope that is disposed at the end
                // of the using block.
                IVenueDevice device = NodeCollectionManager.CreateProduct(readerName, prodInfo.ProductName, Convert.ToUInt16(addressString), false, reader, true, false);
                // Only Node devices are returned. Any other product type is created and then
                // dropped.
                if (device is Node)
                {
                  Node devNode = device as Node;
                  devNode.LoadSimGroupPath = groupPathString;
                  devices.Add(new DeviceDataForLoading(devNode, devGroupId, venueData));
                  devNode.IsMatched = true;
                }
              }
              // A device whose class is unknown is skipped before this point, so the callback is
              // not asked about it.
              if (callBack != null)
              {
                if (!callBack(userContext))
                {
                  break;
                }
              }
            }
          }
          catch (Exception ex)
          {
            ExceptionTracker.Send(ex);
            TeltaNexLog.Log(0, logType.Error, logCategory.SoftwareError, logPriority.Critical, DateTime.Now, className, ex.ToString());
          }
        }

        return devices.ToArray();
      }
      finally
      {
        vfReader.Close();
      }
    }

    /// <summary>
    /// Rebuilds each device group entry as a container or room and collects their view objects in
    /// newCollection. A null list is replaced with a new one. Returns false on malformed XML, or
    /// when an import hits container conflicts.
    /// </summary>
    public bool ReadDeviceGroups(ref IList<IVenueObject> newCollection)
    {
      String conflictList = string.Empty;
      if (newCollection == null)
      {
        newCollection = new List<IVenueObject>();
      }

      List<MemoryStream> streams = FileHelper.GetStreamsFromEntry(EntryType.DeviceGroup, VenueFile, _tableOfContents);
      foreach (MemoryStream stream in streams)
      {
        try
        {
          // Culture is pushed per stream and popped in finally, so parsing numbers does not depend
          // on the user's locale.
          TeltaNexCulture.PushSerializationVenueCulture(); // Venue files are always Serialized with invariant culture.

                    // Read the document
          System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });

          String name = element.Attribute("Name").Value;
          ReadDeviceGroup(_nodeCollectionFactory, element, name, ref conflictList, newCollection);
        }
        catch (XmlException ex)
        {
          // Malformed XML stops the loop with a warning. Groups read before it stay in
          // newCollection and on the surface.
          ExceptionTracker.Send(ex);
          WPFMessageBoxResult result = WPFMessageBox.Show(TeltaNexStrings.APP_NAME, "The venue file that you are trying to load contains some incompatible data that may prevent the file from loading correctly. To resolve this, open the file in previous Audio Architect version and resave the file from that version.", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
          return false;
        }
        finally
        {
          TeltaNexCulture.PopVenueCulture(); //restore previous culture
        }
      }

      // Conflicts only cancel an import. Every group already added by this import is removed from
      // the surface, the list is cleared, and the collected conflict lines are shown.
      if (!String.IsNullOrEmpty(conflictList) && IsImporting)
      {
        if (newCollection.Count > 0)
        {
          Surface<IVenueObject> surface = _surface as Surface<IVenueObject>;
          if (surface != null)
            surface.RemoveElements(newCollection.ToList());
          newCollection.Clear();
        }
        
        WPFMessageBoxResult result = WPFMessageBox.Show("Import Venue File", "No devices could be imported because the following containers have conflicts:" + conflictList, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Applies settings after load that depend on all loaded speaker collections. It shows the
    /// symmetry warning at most once and sets the group color.
    /// </summary>
    public void Finalize(IList<IVenueObject> viewModels)
    {
      String groupColor = String.Empty;
      Boolean symmetryIsModified = false;
      // groupColor ends up as the color of the last collection that has a grid model. For example,
      // collections colored A, then B, then C give C. With no such collection, an empty string is
      // set.
      foreach (var vo in viewModels)
      {
        SpeakerCollectionBaseViewModel dgvm = vo as SpeakerCollectionBaseViewModel;

        if (dgvm != null)
        {
          CircuitableGriddedNodeCollection cgnc = dgvm.CircuitGridModel;

          if (cgnc != null)
          {
            groupColor = cgnc.GroupColor;

            PMRATArrayModel arrayM = cgnc as PMRATArrayModel;
            if (arrayM != null)
              symmetryIsModified = symmetryIsModified || arrayM.IsSymmetryModified;
          }
        }
      }

      if (symmetryIsModified)
      {
        Action act = () => WPFMessageBox.Show("Open File", "Warning: Symmetry has been disabled for Repeating Array(s), re-enable symmetry in Template Settings.",
                                              WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
        Utilities.WaitCursor.SetNormalCursorDuringExecution(act);
      }

      PMGroupColorHelper.Instance.Set(groupColor);
    }

    /// <summary>
    /// Adds each custom panel in the file to the gallery. Loading stops early once the process's
    /// Windows user-object count goes past the safe limit, and the remaining panels are not loaded.
    /// </summary>
    public void ReadCustomControlPanels()
    {
      List<MemoryStream> streams = FileHelper.GetStreamsFromEntry(EntryType.CustomPanel, VenueFile, _tableOfContents);
      ResolvePanelConflicts(ref streams, EntryType.CustomPanel);

      foreach (MemoryStream stream in streams)
      {
        // Rewound before parsing, since the same stream is then handed to the panel designer
        // factory.
        stream.Seek(0L, SeekOrigin.Begin);

        System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });
        string panelTypeString = element.Attribute("PanelType").Value;
        CustomPanelTypes panelType;
        Enum.TryParse(panelTypeString, out panelType);

        IGalleryHandle panelDesigner = _panelDesignerFactory.CreateCustomPanelDesigner(stream);
        _customPanelGallery.AddCustomPanel(panelDesigner, null, false, false);

        // The count is checked after each panel is added, so the panel that crosses the limit is
        // still loaded.
        if (UserObjectInterop.GetUserObjectCount() > UserObjectInterop.SafeWindowsUserObjectLimit)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Rewinds each master control panel stream and hands it to the panel designer factory.
    /// </summary>
    public void ReadMasterControlPanels()
    {
      List<MemoryStream> streams = FileHelper.GetStreamsFromEntry(EntryType.ControlPanel, VenueFile, _tableOfContents);
      ResolvePanelConflicts(ref streams, EntryType.ControlPanel);

      foreach (MemoryStream stream in streams)
      {
        stream.Seek(0L, SeekOrigin.Begin);
        _panelDesignerFactory.CreateMasterPanelDesigner(stream);
      }
    }

    /// <summary>
    /// Returns the window sets from the first OpenWindows entry only. Later entries are ignored.
    /// </summary>
    public List<FormStateCollection> ReadOpenedWindows()
    {
      List<MemoryStream> streams = FileHelper.GetStreamsFromEntry(EntryType.OpenWindows, VenueFile, _tableOfContents);
      foreach (MemoryStream stream in streams)
      {
        // Read the document
        System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });
        return WindowSets.FromXml(element);
      }

      // If it doesn't exist, just give the default undefined window sets
      List<FormStateCollection> windowSets = new List<FormStateCollection>();
      // Without an entry, nine empty sets are returned, named "Opened Windows1" through "Opened
      // Windows9". For example, ii = 1 gives "Opened Windows1", with no space before the number.
      for (int ii = 1; ii <= 9; ++ii)
      {
        windowSets.Add(new FormStateCollection("Opened Windows" + ii));
      }

      return windowSets;
    }

    public void ReadLinks()
    {
    }

    /// <summary>
    /// Loads the venue model hierarchy. For imports it first rewrites device group GUIDs from the
    /// conflict key map, and afterwards it repositions the imported root-level devices. ReadDevices
    /// must already have filled _importedDeviceList for that last step to do anything.
    /// </summary>
    public void ReadVenueModel()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.Model, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      if (IsImporting)
      {
        if (_collectionConflictKeys.Count > 0)
        {
          // The replacement may return a different stream, which is why the rewind below comes
          // after it.
          stream = VenueSearchReplace.ReplaceDeviceGroupGuids(stream, _collectionConflictKeys);
        }
      }

      // Refresh the stream.
      stream.Seek(0L, SeekOrigin.Begin);

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };
      reader.MoveToContent();
      _venueModel.FromXml(reader);
      if (IsImporting)
      {
        RearrangeDevices();
      }
    }

    /// <summary>
    /// Loads the grouping info entry into the application's venue storage. The entry is parsed but
    /// not applied when no storage exists.
    /// </summary>
    public void ReadVenueInfoStore()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.GroupingInfo, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };
      reader.MoveToContent();
      System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(reader);
      if (TeltaNexApplication.VenueStorage != null)
      {
        TeltaNexApplication.VenueStorage.FromXml(element);
      }
    }

    /// <summary>
    /// Loads images into the image librarian. A normal load clears the library first. An import
    /// keeps the existing images and reads the file's images on top of them.
    /// </summary>
    public void ReadImageLibrarian(bool isImport)
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.ImageLibrarian, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      ImageLibrarian.Instance.Integrating = false;
      if (!isImport)
      {
        ImageLibrarian.Instance.Clear();
      }

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };

      reader.MoveToContent();
      ImageLibrarian.Instance.FromXml(reader);
    }

    /// <summary>
    /// Reads the venue-specific info entry with a single reader. The time zone settings consume
    /// their part first, and the file version settings continue from the reader's position, so the
    /// order of the two calls matters.
    /// </summary>
    public void ReadVenuePreferences(ITimeZoneSettings timeZoneInfo, IFileVersionSettings fileVersionInfo)
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.VenueSpecificInfo, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };

      reader.MoveToContent();
      timeZoneInfo.FromXml(reader);
      fileVersionInfo.FromXml(reader);
    }

    /// <summary>
    /// Loads the BLU link bus configuration from its entry, when present, into the given manager.
    /// </summary>
    public void ReadBLULinkBus(IBLULinkBusManager bluLinkBusManager)
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.BLULinkBus, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };

      reader.MoveToContent();
      bluLinkBusManager.FromXml(reader);
    }

    /// <summary>
    /// Loads the settings of the non-HiQnet AVB talker streams into the given manager, when the
    /// entry exists.
    /// </summary>
    public void ReadNonHiQnetAVBManager(INonHiQNetAVBTalkerStreamManager nonHiQnetAVBManager)
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.NonHiQNetAVBSpecificInfo, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };

      reader.MoveToContent();
      nonHiQnetAVBManager.FromXml(reader);
    }

    public void ReadRoomCombine(ICombinableRoomManager combinableRoomManager, IPartitionManager partitionManager,
      IRoomConfigManager roomConfigManager, IRoomGroupsToPOMappingStore roomGroupsToPOMappingStore)
    {
    }

    /// <summary>
    /// Opens the file read-only and keeps the stream in VenueFile until Close. Reading the header
    /// advances the stream to the table records.
    /// </summary>
    private PMVenueFileHeader OpenFileReadVenueFileHeader(String venueFileName)
    {
      VenueFile = new FileStream(venueFileName, FileMode.Open, FileAccess.Read);
      return PMFileHelper.ReadVenueFileHeader(VenueFile);
    }

    /// <summary>
    /// Reads numEntries fixed-size table records of 33 bytes each, one after another, straight
    /// after the header. The list keeps the file's order.
    /// </summary>
    private void ConstructIndexTable(int numEntries)
    {
      _tableOfContents = new List<VenueFileEntry>(numEntries);
      for (int ii = 0; ii < numEntries; ii++)
      {
        byte[] bytes = new byte[33];
        VenueFile.Read(bytes, 0, bytes.Length);
        VenueFileEntry newEntry = VenueFileEntry.FromByteArray(bytes);
        _tableOfContents.Add(newEntry);
      }
    }

    /// <summary>
    /// Builds one device group from its XML. A known container type is created through the
    /// collection factory. A "Room" type with a valid RoomType is created through the venue model.
    /// Returns false only when a container has a conflict, and then the conflict text is appended
    /// to conflictList.
    /// </summary>
    private bool ReadDeviceGroup(INodeCollectionFactory nodeCollectionFactory, System.Xml.Linq.XElement element, string name, ref String conflictList, IList<IVenueObject> newCollection)
    {
      // Attributes
      double scale = Safe.ToDouble(element.Attribute("Scale").Value);

      if (_version < 2.2f)
      {
        TeltaNexCommon.UpconvertScale(ref scale, 0.05, 0.5);
      }

      try
      {
        // Auto-compositing is on only while the group is built. The finally block turns it off
        // again on every exit path, including the conflict return.
        Caretaker.Instance.IsAutoCompositing = true;
        INodeCollection newCollectionModel = null;
        VenueCollectionKey key = null;
        System.Xml.Linq.XElement venueCollectionKeyXElement = element.Element("VenueCollectionKey");
        // A group that has a key first looks up an existing collection. With no new model created
        // below, that existing collection is the one added to newCollection.
        if (venueCollectionKeyXElement != null)
        {
          key = new VenueCollectionKey(venueCollectionKeyXElement);

          newCollectionModel = _nodeManager.GetByElementKey(key) as INodeCollection;
        }

        string conflicts = CheckForGroupConflict(element);

        string nodeCollectionType = null;
        System.Xml.Linq.XAttribute nodeCollectionTypeAttribute = element.Attribute("Type");
        if (nodeCollectionTypeAttribute != null)
        {
          nodeCollectionType = nodeCollectionTypeAttribute.Value;
        }

        IPMVenueViewModel venueViewModel = _surface as IPMVenueViewModel;

        // A missing or unrecognised Type gives Invalid, which skips the container path.
        DeviceContainerType collectionType = ConvertNodeCollectionTypeStringToEnum(nodeCollectionType);
        if (collectionType != DeviceContainerType.Invalid)
        {
          // A conflicting container is skipped and reports false, and its conflict text is added to
          // conflictList so that the conflict check in ReadDeviceGroups sees it.
          if (!String.IsNullOrEmpty(conflicts))
          {
            conflictList += conflicts;
            return false;
          }

          bool isRepeatingArray = IsRepeatingArray(element);
          newCollectionModel = _nodeCollectionFactory.Create(collectionType, name, key, isRepeatingArray);
          newCollectionModel.FromXml(element);

          if (venueViewModel != null)
            venueViewModel.AddElementFromStream(newCollectionModel);
        }

        // Rooms are handled separately from containers and are not stopped by the conflict text in
        // this method.
        if (!String.IsNullOrEmpty(nodeCollectionType) && nodeCollectionType.Equals("Room"))
        {
          System.Xml.Linq.XAttribute roomXAttr = element.Attribute("RoomType");

          if (roomXAttr != null)
          {
            RoomTypes roomType;
            if (Enum.TryParse(roomXAttr.Value, out roomType))
            {
              newCollectionModel = _venueModel.Create(roomType, key);
              newCollectionModel.FromXml(element);

              if (venueViewModel != null)
                venueViewModel.AddElementFromStream(newCollectionModel);
            
              // Writes the created room's key and name back onto the source element after the
              // model has read it.
              UpdateDeviceGroupNameAndKey(element, newCollectionModel, key, newCollectionModel.Name);
            }
          }
        }

        // The view object is found by the model's key, so a model without a matching view object
        // adds whatever Find returns.
        if (venueViewModel != null && newCollectionModel != null)
        {
          IVenueObject vo = venueViewModel.Find(newCollectionModel.Key);
          newCollection.Add(vo);

          // Only imports move the group, so a normal load keeps the saved positions.
          if(IsImporting)
            VenueElementLocation.RepositionVenueObject(venueViewModel, vo);
        }
      }
      finally
      {
        Caretaker.Instance.IsAutoCompositing = false;
      }

      return true;
    }


    /// <summary>
    /// True only when DroppedArrayType is EndDrawnRepeatArray or HybridDrawnRepeatArray. A missing
    /// element or any other type gives false.
    /// </summary>
    private Boolean IsRepeatingArray(System.Xml.Linq.XElement element)
    {
      bool resultBool = false;
      System.Xml.Linq.XElement repeatingArrayTypeXElement = element.Element("DroppedArrayType");
      if (repeatingArrayTypeXElement != null)
      {
        DroppedArrayType resultType = DroppedArrayTypeUtility.ConvertToEnum(repeatingArrayTypeXElement.Value);
        resultBool = ((resultType == DroppedArrayType.EndDrawnRepeatArray) || (resultType == DroppedArrayType.HybridDrawnRepeatArray));
      }

      return resultBool;
    }

    /// <summary>
    /// Maps the Type attribute to a container type. Null, or text that matches neither the enum nor
    /// the stackable name, gives Invalid.
    /// </summary>
    private DeviceContainerType ConvertNodeCollectionTypeStringToEnum(string groupType)
    {
      DeviceContainerType collectionType;
      // Enum.TryParse also accepts numeric text, which the assert then checks is not Invalid.
      if (Enum.TryParse(groupType, out collectionType))
      {
        TelnetLog.Assert(collectionType != DeviceContainerType.Invalid);
        return collectionType;
      }
      else if (groupType != null && groupType.Contains("StackableSpeakerContainer"))
        return DeviceContainerType.Stackable;
      else
        return DeviceContainerType.Invalid;
    }

    /// <summary>
    /// Sets CompositeGuid, Name and the VenueCollectionKey Value on the element itself and returns
    /// the same element. It requires a VenueCollectionKey child.
    /// </summary>
    private System.Xml.Linq.XElement UpdateDeviceGroupNameAndKey(System.Xml.Linq.XElement element, INodeCollection collection, VenueCollectionKey containerKey, String newName)
    {
      // Update anything on the element that needs updating on import (Name, Guid).
      element.SetAttributeValue("CompositeGuid", collection.Key.ToXmlAttributeString());
      element.SetAttributeValue("Name", newName);
      element.Element("VenueCollectionKey").SetAttributeValue("Value", collection.Key.ToXmlAttributeString());

      return element;
    }

    private void ResolveDeviceConflicts(ref List<MemoryStream> streams)
    {
    }

    private void ResolvePanelConflicts(ref List<MemoryStream> streams, EntryType type)
    {
    }

    /// <summary>
    /// Returns one conflict line when a Rack, Array or Room with the same key already exists in the
    /// node manager, and an empty string otherwise. Each line starts with a newline, so appended
    /// conflicts list one per line.
    /// </summary>
    private String CheckForGroupConflict(System.Xml.Linq.XElement element)
    {
      System.Xml.Linq.XAttribute typeAttr = element.Attribute("Type");
      if (typeAttr != null &&
          (typeAttr.Value == "Rack" || typeAttr.Value == "Array" || typeAttr.Value == "Room"))
      {
        //look for conflicts.
        System.Xml.Linq.XElement venueCollectionKeyXElement = element.Element("VenueCollectionKey");
        var linkedKey = new VenueCollectionKey(venueCollectionKeyXElement);
        if (!typeAttr.Value.Equals("Room"))
        {
          // Racks and arrays report their ID. For example, an existing rack with ID 3 gives "\nA
          // rack with ID 3 already exists."
          UInt16 id = Convert.ToUInt16(element.Attribute("ID").Value);
          if (typeAttr.Value == "Rack" && _nodeManager.GetByElementKey(linkedKey) != null)
            return "\nA rack with ID " + id + " already exists.";

          if (typeAttr.Value == "Array" && _nodeManager.GetByElementKey(linkedKey) != null)
            return "\nAn array with ID " + id + " already exists.";
        }
        else
        {
          if (typeAttr.Value == "Room" && _nodeManager.GetByElementKey(linkedKey) != null)
          {
            // Rooms are reported by their Name attribute instead of an ID.
            String conflictingRomName = element.Attribute("Name").Value;
            return "\nAn Room with Room Name " + conflictingRomName + " already exists.";
          }
        }
      }
      return String.Empty;
    }

    /// <summary>
    /// Repositions the imported devices that are still directly under the root collection. Devices
    /// that the venue model placed inside containers keep their positions. Nothing happens when the
    /// surface is not an ISurface.
    /// </summary>
    private void RearrangeDevices()
    {
      if (!(_surface is ISurface))
        return;

      foreach (IVenueObject vo in _importedDeviceList)
      {
        IDeviceViewModel vm = (IDeviceViewModel)vo;
        IVenueItem parent = vm.Model.Parent;
        if (parent is INodeCollection && parent.Equals(_nodeManager.Root))
        {
          VenueElementLocation.RepositionVenueObject(_surface as ISurface, vm);
        }
      }
    }

    /// <summary>
    /// Resets the preset configuration from the single child of the Presets element. Suspended
    /// actions are held for the whole read.
    /// </summary>
    internal void ReadPresets(IPresetConfigurationViewModel presetVM)
    {
      MemoryStream presetStream = FileHelper.GetStreamFromEntry(EntryType.PresetTemplate, VenueFile, _tableOfContents);
      if (presetStream == null)
        return;

      using (new SuspendAction(SuspendAction.SuspendActionType.Perpetual))
      {
        XmlTextReader reader = new XmlTextReader(presetStream)
        {
          WhitespaceHandling = WhitespaceHandling.None,
          XmlResolver = null
        };
        reader.MoveToContent();

        System.Xml.Linq.XElement el = System.Xml.Linq.XNode.ReadFrom(reader) as System.Xml.Linq.XElement;
        TelnetLog.Assert(el.Name.LocalName == "Presets");

        // find the actual preset model
        var children = el.Elements();
        // Only the first child is used, even if the assert is not met.
        TelnetLog.Assert(children.Count() == 1);
        presetVM.VenueXMLWriter.ResetFromXElement(children.ElementAt(0));
      }
    }

    /// <summary>
    /// Passes the first child of the VenueNode element to the function state variable factory. The
    /// stream is disposed afterwards.
    /// </summary>
    internal void ReadVenueNode(IFunctionStateVariableFactory fsvFactory)
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.VenueNode, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      using(stream)
      {
        XmlTextReader reader = new XmlTextReader(stream)
        {
          WhitespaceHandling = WhitespaceHandling.None,
          XmlResolver = null
        };
        reader.MoveToContent();

        System.Xml.Linq.XElement el = System.Xml.Linq.XNode.ReadFrom(reader) as System.Xml.Linq.XElement;
        TelnetLog.Assert(el != null && el.Name.LocalName == "VenueNode");
        System.Xml.Linq.XElement e = el.Elements().FirstOrDefault();
        TelnetLog.Assert(e != null);
        if (e != null)
          fsvFactory.ResetFromXml(e);

      }
    }

    /// <summary>
    /// Resets the function state variable store only when CrownFsvStore has exactly one child. With
    /// none or several children it is left unchanged.
    /// </summary>
    internal void ReadCrownFsvStore(ICrownFunctionSVStore crownFsvStore)
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.CrownChannelMap, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      // Create an XmlReader
      XmlTextReader reader = new XmlTextReader(stream)
      {
        WhitespaceHandling = WhitespaceHandling.None,
        XmlResolver = null
      };
      reader.MoveToContent();

      System.Xml.Linq.XElement el = System.Xml.Linq.XNode.ReadFrom(reader) as System.Xml.Linq.XElement;
      TelnetLog.Assert(el != null && el.Name.LocalName == "CrownFsvStore");

      // find the actual preset model
      var children = el.Elements();
      if (children.Count() == 1)
      {
        crownFsvStore.ResetFromXml(children.ElementAt(0));
      }
    }

    /// <summary>
    /// Applies saved talker stream settings to the configured HiQnet talkers, then refreshes every
    /// listener device.
    /// </summary>
    internal void ReadAVBStreams()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.AVBStreams, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      stream.Seek(0L, SeekOrigin.Begin);
      // An empty entry ends the read before any XML parsing.
      if (stream.Length <= 0)
        return;

      var avbStreams = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });
      if (avbStreams.Name != "AVBStreams" || !avbStreams.HasElements)
        return;
      
      int numStreams;
      // A missing or non-numeric NumStreams value gives 0, so no talker is updated, though the
      // listener refresh below still runs.
      int.TryParse(avbStreams.Element("NumStreams").Value, out numStreams);

      List<System.Xml.Linq.XElement> streamIDs = avbStreams.Descendants("StreamIDWithType").ToList();
      List<System.Xml.Linq.XElement> talkerStreams = avbStreams.Descendants("TalkerStream").ToList();

      var talkerDict = EthernetAVUtilities.GetAllConfiguredHiQnetTalkers();

      // The i-th StreamIDWithType is paired with the i-th TalkerStream. For example, with
      // NumStreams 2, ids 0 and 1 are matched with talker streams 0 and 1.
      for (int i = 0; i < numStreams; i++)
      {
        string streamIDWithType = streamIDs[i].Value;
        
        // Check if user has changed the Channelizer from the configured HiQnet Talker to a custom talker.
        if (talkerDict.ContainsKey(streamIDWithType))
        {
          IAVBTalkerStream talkerObj = talkerDict[streamIDWithType];
          // Saved data is applied only to talkers still in HiQnet mode. A talker switched to
          // another mode keeps its current settings.
          if (talkerObj != null && talkerObj.StreamMode == AvbStreamMode.HiQnet)
          {
            talkerObj.FromXml(talkerStreams[i]);
            EthernetAVUtilities.UpdateMappedListenerStreams(talkerObj, null);
          }
        }
      }

      // Updated all the listener devices with the configured channel properties retrieved from venue file.
      EthernetAVUtilities.UpdateListenerDevices(null);
    }

    /// <summary>
    /// Loads the rack template manager from the root element of its entry.
    /// </summary>
    public void ReadRackTemplates()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.RackTemplate, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      XmlTextReader reader = new XmlTextReader(stream) { XmlResolver = null };
      reader.MoveToContent();
      System.Xml.Linq.XElement el = System.Xml.Linq.XElement.ReadFrom(reader) as System.Xml.Linq.XElement;
      RackTemplateManager.Instance.FromXml(el);
    }

    /// <summary>
    /// Loads the generic speaker manager from its entry and then publishes PMGenericSpeakersLoaded.
    /// Subscribers are notified only when the entry exists.
    /// </summary>
    public void ReadGenericSpeakerManager()
    {
      MemoryStream stream = FileHelper.GetStreamFromEntry(EntryType.Helios, VenueFile, _tableOfContents);
      if (stream == null)
        return;

      XmlTextReader reader = new XmlTextReader(stream) { XmlResolver = null };
      reader.MoveToContent();
      System.Xml.Linq.XElement el = System.Xml.Linq.XElement.ReadFrom(reader) as System.Xml.Linq.XElement;
      _genericSpeakerManager.FromXml(el);

      _events.Publish(new PMGenericSpeakersLoaded(), null);
    }

    /// <summary>
    /// Makes the bandpass associations from every crossover association entry. Returns true when
    /// there are no entries. On malformed XML it returns false, and the associations made from
    /// earlier entries stay in place.
    /// </summary>
    public bool ReadBandpassAssocations()
    {
      List<MemoryStream> streams = FileHelper.GetStreamsFromEntry(EntryType.HelioCrossoverAssociation,  VenueFile, _tableOfContents);
  
      foreach (MemoryStream stream in streams)
      {
        System.Xml.Linq.XElement element;

        try
        {
          element = System.Xml.Linq.XElement.Load(new XmlTextReader(stream) { XmlResolver = null });
        }
        catch (XmlException)
        {
          return false;
        }
        BandpassHelper.DeSerializeAndMakeAssociations(element);
      }

      return true;
    }
  }
}
