/*
 * Writes a venue file as a binary container: a 12-byte header and 33 bytes of index per entry at
 * the front, followed by XML payload entries. The constructor opens the file and seeks past the
 * space reserved for that header and index. Each Write method serializes one kind of venue data
 * into a MemoryStream and hands it to FileHelper.CreateVenueFileEntry, together with the file
 * stream and the shared table of contents. Close must come last: it seeks back to offset 0, writes
 * the header and one index record per table-of-contents entry, then closes the file.
 */
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.AVB;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMAccessControl;
using PMComponents.ViewModels;
using Foundation;
using Foundation.Interfaces;
using System;
using System.IO;
using System.Xml;
using PMComponents.ViewModels;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using Utilities;
using ControlPanels;
using System.Windows;
using ImageLibrarian = TELTANEX.VALRIBEX.Controls.ImageLibrarian;
using System.Linq;
using System.Collections;

namespace PMShell
{
    /// <summary>
    /// This class encapsulates the functionality required to write a PM
    /// venue file to disk.  It does not serialize the individual items itself...
    /// each model is responsible for serializing itself.
    /// 
    /// PMVenueFileWriter maintains a TableOfContents during file writes, which is
    /// written as the index of the file when it is closed.
    /// </summary>
    public class PMVenueFileWriter : IVenueFileWriter
    {
        #region Private members

        // The file to which we are writing the venue entries.
        private FileStream _venueFile = null;

        /// <summary>
        /// Collaborators injected through the constructor, which rejects null for each of them, so
        /// the methods that use them do no null checks of their own.
        /// </summary>
        private readonly IVenuePresetRecall _venueRecall;
        private readonly ISupportSchedulerIO _schedulerIO;
        private readonly INodeAggregator _nodeAggregator;
        private readonly IVenueModel _venueModel;
        private readonly IExplorer _explorer;
        private readonly IGenericSpeakerManager _genericSpekaerManager;

        // The table of contents holds one entry for each item written to the venue file,
        // in the order in which the items were written.  It is written as the file's index on close.
        private readonly List<VenueFileEntry> _tableOfContents = null;

        // The number of entries that will be in the venue file
        private readonly int _numberOfEntries = 0;

        #endregion Private members

        #region Private Methods

        /// <summary>
        /// Serializes one device as a Node element carrying the device name, with its venue data
        /// first when it implements IHaveVenueData and the device's own XML after it, then records
        /// the buffered bytes as one Device entry. The stream and writer belong to the caller and
        /// are shared across all devices in a batch.
        /// </summary>
        private void WriteDevice(MemoryStream memoryStream, XmlTextWriter writer, IVenueDevice device)
        {
            writer.WriteStartElement("Node");
            writer.WriteAttributeString("Name", device.Name);

            IHaveVenueData vd = device as IHaveVenueData;
            if (vd != null)
            {
                vd.VenueData.ToXml(writer);
            }

            device.ToXml(writer);
            writer.WriteEndElement();

            //  Write the database
            writer.Flush();
            // The flush just above is what moves the writer's buffered text into memoryStream;
            // without it the entry could be built from incomplete data.
            FileHelper.CreateVenueFileEntry(EntryType.Device, memoryStream, true, _venueFile, _tableOfContents);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Opens the venue file and positions it after the reserved header and index, so entries
        /// can be written before the final index contents are known.
        /// </summary>
        public PMVenueFileWriter(string venueFileName, int numEntries, 
            IVenuePresetRecall venueRecall,
            ISupportSchedulerIO schedulerIO, 
            INodeAggregator nodeAggregator,
            IVenueModel venueModel,
            IExplorer explorer,
            IGenericSpeakerManager genericSpeakerManager)
        {
            // An empty file name or any null collaborator throws before the file is touched, so
            // bad arguments never create or truncate a file.
            if (string.IsNullOrEmpty(venueFileName) || venueRecall == null || schedulerIO == null 
                || nodeAggregator == null || venueModel == null || explorer == null || genericSpeakerManager == null)
            {
                throw new ArgumentNullException("VenueFileWriter constructor.");
            }
            try
            {
                // FileMode.Create overwrites an existing file. Only an access failure is rewrapped
                // here; other IO errors propagate unchanged.
                _venueFile = new FileStream(venueFileName, FileMode.Create);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException("Unable to create FileStream", ex);
            }

            // numEntries fixes both the space reserved below and the count later written into the
            // header. For example, 10 entries reserve 12 + 10 * 33 = 342 bytes, so the first entry
            // starts at offset 342.
            _numberOfEntries = numEntries;
            _venueRecall = venueRecall;
            _schedulerIO = schedulerIO;
            _nodeAggregator = nodeAggregator;
            _venueModel = venueModel;
            _explorer = explorer;
            _genericSpekaerManager = genericSpeakerManager;

            // Now seek into the venue file to the end of the index..
            // The header is 12 Bytes long and an Index entries are 33 bytes in length each.
            _venueFile.Seek(12 + (_numberOfEntries * 33), SeekOrigin.Begin);

            // Create and initialize a List to contain the TableOfContents      
            _tableOfContents = new List<VenueFileEntry>(_numberOfEntries); 
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Writes the venue header to the file
        /// </summary>
        public void WriteVenueHeader()
        {
            // Delegates to FileHelper with the file and the table of contents as built so far;
            // Close writes its own header at offset 0 independently of this call.
            FileHelper.WriteVenueHeader(_venueFile, _tableOfContents);
        }

        public void WriteVenueRecalls()
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

            // The whole preset collection returned by the recall service is stored as a single
            // VenueRecallPresets entry.
            var vpc = _venueRecall.GetVenuePresetCollection();
            vpc.ToXml(xmlWriter);
            xmlWriter.Flush();

            FileHelper.CreateVenueFileEntry(EntryType.VenueRecallPresets, memoryStream, true, _venueFile, _tableOfContents);
        }

        public void WriteAccessControl()
        {
            // Write the AccessCode info to the file..
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

            // Access control data comes from the static PMAccessControlManager, not from an
            // injected collaborator.
            PMAccessControlManager.ToXml(xmlWriter);

            xmlWriter.Flush();
            FileHelper.CreateVenueFileEntry(EntryType.AccessControl, memoryStream, true, _venueFile, _tableOfContents);
        }

        /// <summary>
        /// Links are not written to the venue file.
        /// </summary>
        public void WriteLinks()
        {
        }

        /// <summary>
        /// Write the room combine information to the file
        /// </summary>
        /// <param name="combinableRoomManager"></param>
        /// <param name="partitionManager"></param>
        /// <param name="roomGroupsToPOMappingStore"></param>
        /// <param name="roomConfigManager"></param>
        public void WriteRoomCombine(ICombinableRoomManager combinableRoomManager, IPartitionManager partitionManager,
            IRoomGroupsToPOMappingStore roomGroupsToPOMappingStore, IRoomConfigManager roomConfigManager)
        {
            // If any manager is missing, or the combine manager produces no root, the method
            // returns without adding an entry, so the file then holds one entry fewer.
            if (combinableRoomManager == null || partitionManager == null || roomGroupsToPOMappingStore == null ||
                roomConfigManager == null)
                return;

            XElement rootElement = combinableRoomManager.ToXml();
            if (rootElement == null)
                return;


            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            // The partition, mapping-store and room-config XML are nested as children of the
            // combine manager's root, in this order, to form a single RoomCombine entry.
            rootElement.Add(partitionManager.ToXml());
            rootElement.Add(roomGroupsToPOMappingStore.ToXml());
            rootElement.Add(roomConfigManager.ToXml());  

            rootElement.WriteTo(xmlWriter);
            xmlWriter.Flush();
            FileHelper.CreateVenueFileEntry(EntryType.RoomCombine, memoryStream, true, _venueFile, _tableOfContents);
        }
        
        /// <summary>
        /// Writes out all of the given device groups.
        /// </summary>
        public void WriteDeviceGroups(List<NodeCollection> nodeCollections)
        {
            try
            {
                // The serialization culture is pushed before any XML is written and popped in the
                // finally block, so it is restored even when a collection's ToXml throws.
                TeltaNexCulture.PushSerializationVenueCulture();

                MemoryStream memoryStream = new MemoryStream();
                XmlTextWriter writer = FileHelper.CreateXMLWriter(memoryStream);

                // Write all device groups to disk..
                foreach (var nodeCollection in nodeCollections)
                {
                    // Each collection becomes its own DeviceGroup entry, all written through the
                    // same stream and writer.
                    nodeCollection.ToXml(writer);
                    writer.Flush();
                    FileHelper.CreateVenueFileEntry(EntryType.DeviceGroup, memoryStream, true, _venueFile, _tableOfContents);
                }
            }
            finally
            {
                TeltaNexCulture.PopVenueCulture();
            }
        }
        
        /// <summary>
        /// Writes all known generic and aggregated devices to the entry.
        /// </summary>
        /// <returns></returns>
        public bool WriteDevices()
        {
            // ToList takes a snapshot of every venue device under the aggregator's root before
            // writing starts.
            IList<IVenueDevice> deviceList = _nodeAggregator.Root.AllVenueDevices.ToList();
            return WriteDevices(deviceList);
        }

        /// <summary>
        /// Writes one Device entry per device through WriteDevice, with all of them sharing one
        /// stream and writer. It returns true in every case, and an empty list adds no entries.
        /// </summary>
        public bool WriteDevices(IList<IVenueDevice> deviceList)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter writer = FileHelper.CreateXMLWriter(memoryStream);
            foreach (IVenueDevice device in deviceList)
            {
                WriteDevice(memoryStream, writer, device);
            }

            return true;
        }
        /// <summary>
        /// Same as the list overload, but enumerates an INodeCollection and also returns true in
        /// every case.
        /// </summary>
        public bool WriteDevices(INodeCollection deviceList)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter writer = FileHelper.CreateXMLWriter(memoryStream);
            foreach (IVenueDevice device in deviceList)
            {
                WriteDevice(memoryStream, writer, device);
            }

            return true;
        }

        /// <summary>
        /// Writes all the control panels into the venue's table
        /// </summary>
        public void WriteCustomControlPanels(List<string> panelNames)
        {
            // Names are resolved to form ids first; names with no id, or with an empty id, are
            // dropped without notice.
            List<FormId> panelIds = new List<FormId>();
            foreach (var panel in panelNames)
            {
                FormId panelId = CustomPanelModel.Instance.GetCustomPanelFormId(panel);
                if (panelId != null && (!panelId.IsEmpty))
                    panelIds.Add(panelId);
            }

            // prevent InvalidOperationException (calling thread cannot access this object because a different thread owns it).
            // If WriteCustomControlPanels is called from a different thread than ControlPanels are created on.
            Application.Current.Dispatcher
                .Invoke(() => WriteCustomControlPanels(panelIds));
        }

        /// <summary>
        /// Works in two passes over the same ids. First the image librarian's next collection tag
        /// is set and every panel found marks its images; only after that is each panel serialized
        /// as one CustomControlPanel entry. Ids with no panel are skipped in both passes, so there
        /// can be fewer entries than ids. The string overload marshals onto the dispatcher before
        /// calling this.
        /// </summary>
        public void WriteCustomControlPanels(List<FormId> panelIds)
        {
            ImageLibrarian.Instance.SetNextGarbageCollectionTag();

            foreach(var panelId in panelIds)
            {
                var panelControl = CustomPanelModel.Instance.GetCustomPanel(panelId);
                if (panelControl == null)
                    continue;

                panelControl.MarkImages();
            }


            var memoryStream = new MemoryStream();
            var xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            foreach (var panelId in panelIds)
            {
                var panelControl = CustomPanelModel.Instance.GetCustomPanel(panelId);
                if (panelControl == null)
                    continue;

                panelControl.ToXml(xmlWriter);
                xmlWriter.Flush();
                FileHelper.CreateVenueFileEntry(EntryType.CustomControlPanel, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes all the control panels into the venue's table
        /// </summary>
        public void WriteMasterControlPanels(List<string> panelNames)
        {
            // Convenience overload that passes no callback, owner or arguments.
            WriteMasterControlPanelsCB(panelNames, null, null, null);
        }
        public delegate bool NotifyCB(EventArgs args);

        /// <summary>
        /// Resolves names to form ids through MasterControlPanelManager and drops unknown or empty
        /// ids. It then calls the FormId overload synchronously on the application dispatcher;
        /// Dispatcher.Invoke blocks until that call finishes.
        /// </summary>
        public void WriteMasterControlPanelsCB(List<string> panelNames, NotifyCB notifyCB, object owner, EventArgs args)
        {
            List<FormId> panelIds = new List<FormId>();
            foreach (var panel in panelNames)
            {
                FormId panelId = MasterControlPanelManager.Instance.GetFormId(panel);
                if (panelId != null && (!panelId.IsEmpty))
                    panelIds.Add(panelId);
            }

            // prevent InvalidOperationException (calling thread cannot access this object because a different thread owns it).
            // If WriteMasterControlPanels is called from a different thread than MasterControlPanels are created on.
            Application.Current.Dispatcher
                .Invoke(() => WriteMasterControlPanelsCB(panelIds, notifyCB, owner, args));
        }

        /// <summary>
        /// Writes all the control panels into the venue's table
        /// </summary>
        public void WriteMasterControlPanels(List<FormId> panelIds)
        {
            WriteMasterControlPanelsCB(panelIds, null, null, null);
        }

        /// <summary>
        /// Writes one MasterControlPanel entry per panel found, passing the panel id to ToXml; ids
        /// with no panel are skipped.
        /// </summary>
        public void WriteMasterControlPanelsCB(List<FormId> panelIds, NotifyCB notifyCB, object owner, EventArgs args)
        {
            var memoryStream = new MemoryStream();
            var xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            foreach (var panelId in panelIds)
            {
                var panelControl = MasterControlPanelManager.Instance.GetPanel(panelId);
                if (panelControl == null)
                    continue;

                panelControl.ToXml(xmlWriter, null, panelId);
                xmlWriter.Flush();
                FileHelper.CreateVenueFileEntry(EntryType.MasterControlPanel, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes the image librarian into the venue's table
        /// </summary>
        public void WriteImageLibrarian()
        {
            WriteImageLibrarianCB(null, null, null);
        }

        /// <summary>
        /// The librarian's XML is wrapped in an ImageLibrarian element and stored as a single
        /// entry.
        /// </summary>
        public void WriteImageLibrarianCB(NotifyCB notifyCB, object owner, EventArgs args)
        {
            var memoryStream = new MemoryStream();
            var xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            xmlWriter.WriteStartElement("ImageLibrarian");
            ImageLibrarian.Instance.ToXml(xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            FileHelper.CreateVenueFileEntry(EntryType.ImageLibrarian, memoryStream, true, _venueFile, _tableOfContents);
        }

        /// <summary>
        /// Exports only the given items through the venue model, under the same VenueModelInfo
        /// entry type that WriteVenueModel uses.
        /// </summary>
        public void ExportVenueModel(IList<ISimpleVenueItem> models)
        {
            var memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            _venueModel.ExportToXml(models, xmlWriter);
            xmlWriter.Flush();
            FileHelper.CreateVenueFileEntry(EntryType.VenueModelInfo, memoryStream, true, _venueFile, _tableOfContents);
        }
        /// <summary>
        /// With no argument, the injected venue model is written. Whichever model is used is cast
        /// to IStreamXml, which throws InvalidCastException if it does not implement that
        /// interface. An entry is added on every path.
        /// </summary>
        public void WriteVenueModel(IVenueModel venueModel = null)
        {
            var memoryStream = new MemoryStream();
            var xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

            // When no venue model is given, the writer's own venue model is serialized.
            if (venueModel == null && _venueModel != null)
            {
                ((IStreamXml)_venueModel).ToXml(xmlWriter);
            } 
            else
            {
                if(venueModel != null)
                    ((IStreamXml)venueModel).ToXml(xmlWriter);
            }
            xmlWriter.Flush();
            FileHelper.CreateVenueFileEntry(EntryType.VenueModelInfo, memoryStream, true, _venueFile, _tableOfContents);
        }

        public void WriteOpenedWindows(List<FormStateCollection> openedWindows)
        {
            var memoryStream = new MemoryStream();
            var xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

            // WindowSets builds the whole element tree for the open window states, which is then
            // streamed into a single OpenedForms entry.
            XElement root = WindowSets.ToXml(openedWindows);
            root.WriteTo(xmlWriter);
            xmlWriter.Flush();

            FileHelper.CreateVenueFileEntry(EntryType.OpenedForms, memoryStream, true, _venueFile, _tableOfContents);
        }

        public void WriteVenueViews(IList<IVenueViewInfo> venueList)
        {
            WriteVenueViewsCB(venueList, null, null, null);
        }

        public void WriteVenueViewsCB(IList<IVenueViewInfo> venueList, NotifyCB notifyCB, object owner, EventArgs args)
        {
            // Each view gets a fresh stream, a fresh writer and its own VenueView entry. A view
            // that does not implement IStreamXml still yields an entry, though the view writes
            // nothing into it.
            foreach (var item in venueList)
            {
                MemoryStream memoryStream = new MemoryStream();
                XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

                IStreamXml xmlItem = item as IStreamXml;
                if (xmlItem != null)
                    xmlItem.ToXml(xmlWriter);

                xmlWriter.Flush();
                FileHelper.CreateVenueFileEntry(EntryType.VenueView, memoryStream, true, _venueFile, _tableOfContents);
            }

        }

        /// <summary>
        /// Save off the state of the scheduler. Delegate the work of serialization to the scheduler model. 
        /// It is able to parse itself.
        /// </summary>
        public void WriteScheduler()
        {
            // The using block disposes the buffer only after CreateVenueFileEntry returns, so the
            // entry has to be built from it within that call.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
                _schedulerIO.ToXml(xmlWriter);
                xmlWriter.Flush();

                FileHelper.CreateVenueFileEntry(EntryType.EventScheduler, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes the logic statement collection to the writer
        /// </summary>
        public void WriteLogicStatements(List<LogicStatement> logicStatements)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
                xmlWriter.WriteStartElement("LogicStatements");
                // A null or empty list still produces an entry holding an empty LogicStatements
                // element with no StatementCount attribute. Otherwise the count comes first: three
                // statements give StatementCount="3", followed by each statement's XML.
                if (logicStatements != null && logicStatements.Count > 0)
                {
                    xmlWriter.WriteAttributeString(               // Number of Logic Statements
                        "StatementCount", logicStatements.Count.ToString());
                    foreach (LogicStatement statement in logicStatements)
                    {
                        statement.ToXML(xmlWriter, true);
                    }
                }

                //  Close up tags
                xmlWriter.WriteEndElement();
                xmlWriter.Flush();
                //  Write the database
                FileHelper.CreateVenueFileEntry(EntryType.LogicStates, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes the venue storage information
        /// </summary>
        public void WriteVenueInfoStore()
        {
            // When there is no venue storage, no VenueStorageInfo entry is written, so the number
            // of entries depends on that state.
            if (TeltaNexApplication.VenueStorage == null) return;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

                //------------------------------------
                //  Venue Storage
                //------------------------------------
                xmlWriter.WriteStartElement("VenueStorage");
                if (TeltaNexApplication.VenueStorage != null)
                {
                    TeltaNexApplication.VenueStorage.ToXml(xmlWriter);
                }
                xmlWriter.WriteEndElement();

                //  Close up tags
                xmlWriter.Flush();

                FileHelper.CreateVenueFileEntry(EntryType.VenueStorageInfo, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes out the bandpass associations of any storage objects which implement the IHaveICircuits interface
        /// </summary>
        /// <param name="nodeCollection"></param>
        /// <returns>true if data was saved, false otherwise</returns>
        public bool WriteBandpassAssociations(List<NodeCollection> nodeCollection)
        {
            using (var memoryStream = new MemoryStream())
            {
                var writer = FileHelper.CreateXMLWriter(memoryStream);

                // OfType filters the node collections themselves, keeping only those that
                // implement IHaveICircuits. The result goes into one BandpassAssociations entry,
                // and the method returns true in every case.
                List<IHaveICircuits> circuits = nodeCollection.OfType<IHaveICircuits>().ToList();
                XElement d = BandpassHelper.SerializeAssociations(circuits);
                d.WriteTo(writer);
                writer.Flush();

                FileHelper.CreateVenueFileEntry(EntryType.BandpassAssociations, memoryStream, true, _venueFile, _tableOfContents);
            }

            return true;
        }

        /// <summary>
        /// Writes a EQMapping XML file
        /// </summary>
        public void WriteEQMapping()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
                //------------------------------------
                //  EQ Mapping
                //------------------------------------
                xmlWriter.WriteStartElement("EQMappingStorage");
                // The mapping is written by a static method on the EQ tuning view model, inside an
                // EQMappingStorage element.
                EQTuningPanelViewModel.WriteEQMapping(xmlWriter);
                xmlWriter.WriteEndElement();

                //  Close up tags
                xmlWriter.Flush();
                //  Write the database
                FileHelper.CreateVenueFileEntry(EntryType.EQMapping, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes a Venue Group XML file
        /// </summary>
        public void WriteVenueGroups()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

                //------------------------------------
                //  Venue Groups
                //------------------------------------
                xmlWriter.WriteStartElement("VenueGroupsStorage");
                // Venue groups are written by a static GroupingToolboxViewModel method;
                // WriteUserGroups uses the same view model for user groups, under a different
                // element and entry type.
                GroupingToolboxViewModel.WriteVenueGroups(xmlWriter);
                xmlWriter.WriteEndElement();

                //  Close up tags
                xmlWriter.Flush();

                //  Write the database
                FileHelper.CreateVenueFileEntry(EntryType.VenueGroups, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes a User Groups XML file
        /// </summary>
        public void WriteUserGroups()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

                //------------------------------------
                //  User Groups
                //------------------------------------
                xmlWriter.WriteStartElement("UserGroupsStorage");
                GroupingToolboxViewModel.WriteUserGroups(xmlWriter);
                xmlWriter.WriteEndElement();

                //  Close up tags
                xmlWriter.Flush();

                //  Write the database
                FileHelper.CreateVenueFileEntry(EntryType.UserGroups, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        /// <summary>
        /// Writes a Rack templates XML file
        /// </summary>
        public void WriteRackTemplates()
        {
            // Asserts that the template manager exists before dereferencing it; only the templates
            // it reports as used are serialized.
            TelnetLog.Assert(RackTemplateManager.Instance != null);
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

            XElement root = RackTemplateManager.Instance.SerializeUsedTemplates();
            root.WriteTo(xmlWriter);
            xmlWriter.Flush();

            FileHelper.CreateVenueFileEntry(EntryType.RackTemplates, memoryStream, true, _venueFile, _tableOfContents);
        }


        /// <summary>
        /// Writes the templates used by the generic speaker manager
        /// </summary>
        public void WriteGenericSpeakerManager()
        {
            TelnetLog.Assert(RackTemplateManager.Instance != null);
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

            // The injected generic speaker manager writes its used templates straight to the
            // writer, with no wrapping element.
            _genericSpekaerManager.SerializeUsedTemplates(xmlWriter);

            xmlWriter.Flush();

            FileHelper.CreateVenueFileEntry(EntryType.GenericSpeaker, memoryStream, true, _venueFile, _tableOfContents);
        }

        /// <summary>
        /// Writes a VenuePreferences XML file which contains the venue's desired timezone
        /// </summary>
        public void WriteVenuePreferences(ITimeZoneSettings timeZoneInfo, IFileVersionSettings fileVersionInfo)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            xmlWriter.WriteStartElement("VenuePreferences");
            // Time zone settings are written before file version settings, inside one
            // VenuePreferences element; both arguments are dereferenced without a null check.
            timeZoneInfo.ToXml(xmlWriter);
            fileVersionInfo.ToXml(xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            FileHelper.CreateVenueFileEntry(EntryType.VenuePreferences, memoryStream, true, _venueFile, _tableOfContents);
        }

        /// <summary>
        /// Writes the BLU-Link bus information into the file
        /// </summary>
        /// <param name="blu"></param>
        public void WriteBLULinkBus(IBLULinkBusManager blu)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            xmlWriter.WriteStartElement("BLULinkBusInfo");
            // The bus manager's XML is wrapped in a BLULinkBusInfo element; blu is dereferenced
            // without a null check.
            blu.ToXml(xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            FileHelper.CreateVenueFileEntry(EntryType.BLULinkBus, memoryStream, true, _venueFile, _tableOfContents);
        }

        /// <summary>
        /// Closes the venue file.
        /// </summary>
        /// <returns>true if close succeed.</returns>
        public bool Close()
        {
            bool success = false;
            try
            {
                try
                {
                    // Header and index are written only while the stream is still writable and
                    // seekable; a closed or read-only stream is logged as a failure and false is
                    // returned.
                    if (_venueFile.CanWrite && _venueFile.CanSeek)
                    {
                        WriteHeaderAndIndex();
                        success = true;
                    }
                    else
                    {
                        TelnetLog.Fail("Could not write file header, file already closed");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the index write are reported and logged rather than
                    // rethrown, so callers learn of a failure only through the false return value.
                    ExceptionTracker.Send(ex);
                    TelnetLog.Fail("An exception occured while closing the venue file - " + ex);
                }
            }
            finally
            {
                // The file is closed on every path, including after a failed index write, so
                // nothing more can be written after Close.
                _venueFile.Close();
            }
            return success;
        }

        /// <summary>
        /// Overwrites the space the constructor reserved: a 12-byte header at offset 0 holding the
        /// entry count given to the constructor, then 33 bytes for each table-of-contents entry in
        /// the order the entries were written. With 3 entries the index ends at byte 12 + 3 * 33 =
        /// 111. The index fits the reserved space only when no more entries were recorded than
        /// numEntries.
        /// </summary>
        protected void WriteHeaderAndIndex()
        {
            _venueFile.Seek(0, SeekOrigin.Begin);

            // Number of entries, version, and magic number...
            PMVenueFileHeader vfh = new PMVenueFileHeader(_numberOfEntries, 6f, 0xDEADBEEF);
            // Only the first 12 bytes of the header array are written, matching the size the
            // constructor reserved.
            _venueFile.Write(vfh.ToByteArray(), 0, 12);

            foreach (VenueFileEntry entry in _tableOfContents)
            {
                // Each entry contributes exactly its first 33 bytes, the fixed index record size
                // used in the constructor's seek.
                _venueFile.Write(entry.ToByteArray(), 0, 33);
            }
        }

        #endregion

        #region Internal methods

        internal void WritePresets(IPresetConfigurationViewModel presetVM)
        {
            // Nothing is written unless both the view model and its XML writer exist; the
            // generated XML is nested inside a Presets root.
            if (presetVM != null && presetVM.VenueXMLWriter != null)
            {
                XElement root = new XElement("Presets");
                XElement tempElement = presetVM.VenueXMLWriter.GenerateXML(false);
                root.Add(tempElement);

                // This uses XmlWriter.Create instead of FileHelper.CreateXMLWriter, so the writer
                // settings can differ from other entries. The inner using disposes the writer
                // before the stream.
                using (MemoryStream memoryStream = new MemoryStream())
                using (XmlWriter writer = XmlWriter.Create(memoryStream))
                {
                    root.WriteTo(writer);
                    writer.Flush();
                    FileHelper.CreateVenueFileEntry(EntryType.PresetCollection, memoryStream, true, _venueFile, _tableOfContents);
                }
            }
        }

        internal void WriteVenueNode(IFunctionStateVariableFactory fsvFactory)
        {
            // Write out the function and state variable factory information in one venue node object.
            XElement root = new XElement("VenueNode");
  
            // The factory's XML is the only child of the VenueNode root, giving one VenueNodeInfo
            // entry.
            root.Add(fsvFactory.ToXml());

            using (MemoryStream memoryStream = new MemoryStream())
            using (XmlWriter writer = XmlWriter.Create(memoryStream))
            {
                root.WriteTo(writer);
                writer.Flush();
                FileHelper.CreateVenueFileEntry(EntryType.VenueNodeInfo, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        internal void WriteCrownFsvStore(ICrownFunctionSVStore crownFsvStore)
        {
            // Follows the same pattern as WriteVenueNode, wrapping the Crown store's XML in a
            // CrownFsvStore root.
            XElement root = new XElement("CrownFsvStore");

            root.Add(crownFsvStore.ToXml());

            using (MemoryStream memoryStream = new MemoryStream())
            using (XmlWriter writer = XmlWriter.Create(memoryStream))
            {
                root.WriteTo(writer);
                writer.Flush();
                FileHelper.CreateVenueFileEntry(EntryType.CrownFsvStoreInfo, memoryStream, true, _venueFile, _tableOfContents);
            }
        }

        internal void WriteAVBStreams()
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = FileHelper.CreateXMLWriter(memoryStream);
            XElement streams = new XElement("AVBStreams");

            // Talkers are fetched at write time; a null or empty result still produces an entry
            // holding an empty AVBStreams element.
            var configuredStreams = EthernetAVUtilities.GetAllConfiguredHiQNetTalkers(null);

            if (configuredStreams != null && configuredStreams.Count > 0)
            {
                // Write the number of streams first so that venue parsing can determine
                // how many streams are in the venue
                var numStreams = new XElement("NumStreams", configuredStreams.Count);

                // NumStreams comes before the stream pairs. For example, two streams give
                // NumStreams=2, then a StreamIDWithType element and the stream XML for the first
                // stream, then the same pair for the second.
                streams.Add(numStreams);
                foreach (var stream in configuredStreams)
                {
                    var d = new XElement($"StreamIDWithType", stream.StreamIDWithType);
                    var e = stream.ToXml();

                    streams.Add(d);
                    streams.Add(e);
                }
            }

            streams.WriteTo(xmlWriter);
            xmlWriter.Flush();

            FileHelper.CreateVenueFileEntry(EntryType.AVBStreams, memoryStream, true, _venueFile, _tableOfContents);
        }

        internal void WriteNonHiQnetAVBManager(INonHiQNetAVBTalkerStreamManager nonHiQnetAVBManager)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                var xmlWriter = FileHelper.CreateXMLWriter(memoryStream);

                //------------------------------------
                //  Fixed AVB streams
                //------------------------------------
                xmlWriter.WriteStartElement("NonHiQnetAVBManager");
                // The fixed-stream manager's XML sits inside a NonHiQnetAVBManager element and is
                // stored as one NonHiQnetAVBStreams entry.
                nonHiQnetAVBManager.ToXml(xmlWriter);
                xmlWriter.WriteEndElement();

                xmlWriter.Flush();
                FileHelper.CreateVenueFileEntry(EntryType.NonHiQnetAVBStreams, memoryStream, true, _venueFile, _tableOfContents);
            }
        }
        #endregion

    }
}
