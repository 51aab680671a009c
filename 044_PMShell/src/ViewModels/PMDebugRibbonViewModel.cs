/*
 * Provides a debug ribbon's tools: raising test exceptions, clearing the Caretaker and forcing
 * garbage collection, opening monitor and tester dialogs, and exporting or importing amplifier EQ
 * filter settings as XML. The EQ tools read filters by two routes.
 * EQTuningPanelViewModel.GroupEQMapping holds PEQ_Params whose state variables are resolved
 * through GetSV and GetSVValue, while PMAmplifierSVTableBasic gives each node's per-channel filter
 * parameters directly. Each export asks for a path in a file dialog opened at DefaultFilePath,
 * builds an XElement tree in memory and writes it as tab-indented XML. ReadDumpFile pushes a flat
 * per-node dump back onto the nodes, and the item dump nests grouping items through Temp, TreeNode
 * and BuildTree.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caliburn.Micro;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using Ninject;
using PMComponents;
using PMComponents.Interfaces;
using CrownCommon;
using TELTANEX.VALRIBEX.Storage;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Graphs;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace PMShell.ViewModels
{
    /// <summary>
    /// Start adds this instance to the ribbon composer; every other public method runs one debug
    /// action on its own, with no state shared between calls beyond the injected services.
    /// </summary>
    public class PMDebugRibbonViewModel : IPMDebugRibbonViewModel
    {
        /// <summary>
        /// Flat record of one grouping item, used as input to BuildTree. Element is the item's XML,
        /// and ParentId points at another record's Id, with Guid.Empty meaning top level.
        /// </summary>
        public class Temp
        {
            public Guid Id { get; set; }
            public XElement Element { get; set; }
            public Guid ParentId { get; set; }
        }

        /// <summary>
        /// In-memory hierarchy node built by BuildTree. Once the tree is complete, each node's
        /// Element is nested into its parent's XML.
        /// </summary>
        public class TreeNode
        {
            public Guid Id { get; private set; }
            public XElement Element { get; private set; }

            /// <summary>
            /// Public construction always starts with an empty, growable child list, so AddChildren
            /// can append to it.
            /// </summary>
            public TreeNode(Guid id, XElement element) : this(id, element, new List<TreeNode>()) { }

            private List<TreeNode> _children = null;
            private TreeNode(Guid id, XElement element, List<TreeNode> children)
            {
                Id = id;
                Element = element;
                _children = children;
            }

            /// <summary>
            /// Read-only view over the same list that AddChildren appends to, so later additions
            /// show through it.
            /// </summary>
            public IReadOnlyList<TreeNode> Children => _children;

            /// <summary>
            /// Adds a child for id and gives that child every waiting record in missedNodes whose
            /// ParentId equals id. Example: if record C (parent P) was parked earlier because P was
            /// not yet in the tree, adding P here makes C a child of P right away. Only direct
            /// children are pulled, and the pulled nodes start with empty child lists.
            /// </summary>
            public void AddChildren(Guid id, XElement element, List<Temp> missedNodes)
            {
                List<TreeNode> children = missedNodes.Where(n => n.ParentId == id).Select(n => new TreeNode(n.Id, n.Element)).ToList();
                TreeNode node = new TreeNode(id, element, children);
                _children.Add(node);
                // Removes the records just adopted, so they can't be attached a second time and
                // aren't left behind as still missing.
                missedNodes.RemoveAll(n => children.Any(c => c.Id == n.Id));
            }
        }

        readonly IRibbonComposer _composer;

        readonly IEventAggregator _events;
        readonly IPMProducts _addSpeakers;
        readonly IActiveDocumentTracker _activeDocumentTracker;
        readonly ISpeakerTuningMediator _speakerTuningMediator;
        /// <summary>
        /// Starting folder for all four EQ file dialogs.
        /// </summary>
        private string DefaultFilePath = @"C:\_EQ_\";

        //Constructors
        public PMDebugRibbonViewModel(IRibbonComposer composer, IEventAggregator events,
           IPMProducts addSpeakers, IActiveDocumentTracker activeDocumentTracker, ISpeakerTuningMediator speakerTuningMediator)
        {
           Foundation.GuardClause.Confirm("PMDebugRibbonViewModel", composer, events, addSpeakers, activeDocumentTracker, speakerTuningMediator);
           _composer = composer;
           _events = events;
           _addSpeakers = addSpeakers;
           _activeDocumentTracker = activeDocumentTracker;
            _speakerTuningMediator = speakerTuningMediator;
        }

        //IStartupDependency
        public void Start()
        {
           // Registers this object with the ribbon composer; Stop does nothing to undo this.
           _composer.Add(this);
        }

        public void Stop()
        {
        }

        public void ClearUndoCollectGarbage()
        {
            // The Caretaker is cleared first so that whatever it referenced can be reclaimed by
            // the forced collection that follows.
            Caretaker.Instance.Clear();
            GC.Collect();
            // Blocks until finalizers queued by the collection have run, so the freed memory shows
            // up before the method returns.
            GC.WaitForPendingFinalizers();
        }

        public void NetworkTrace()
        {
            System.Diagnostics.Debug.WriteLine("@@@@@@@ NetworkTrace @@@@@@@");
        }

        public void MemoryUsage()
        {
            Utilities.TeltaNexPerformanceMonitor memoryMonitor = new Utilities.TeltaNexPerformanceMonitor();
            memoryMonitor.Show();
        }

        public void ParameterTester()
        {
            PMComponents.ParameterTesterDialog parameterTesterDialog = new ParameterTesterDialog();
            parameterTesterDialog.Show();
        }

        public void PresetParser()
        {

        }

        public void ResetSpeakerTunings()
        {
            _speakerTuningMediator.SetTuningDataOld(true);
        }

        /// <summary>
        /// Returns the ISpeakerCollectionBaseViewModel elements of the active document. The list is
        /// empty, never null, when there is no tracker, no active document, or the document is not
        /// an IPMVenueViewModel.
        /// </summary>
        private List <ISpeakerCollectionBaseViewModel> AllArrays()
        {
            List<ISpeakerCollectionBaseViewModel> oArrays = new List<ISpeakerCollectionBaseViewModel>();
            if (_activeDocumentTracker != null)
            {
                if (_activeDocumentTracker.ActiveDocument != null)
                {
                    var venue = _activeDocumentTracker.ActiveDocument as IPMVenueViewModel;
                    if (venue != null)
                    {
                        var elements = venue.GetElements<ISpeakerCollectionBaseViewModel>();
                        foreach (ISpeakerCollectionBaseViewModel array in elements)
                            oArrays.Add(array);
                    }
                }
            }
            return oArrays;
        }

        public void ClearUserLibraries()
        {
            RackTemplateManager.Instance.ClearLibrary();
            _addSpeakers.CleanGenericSpeakersCommand();
        }

        /// <summary>
        /// Its values arrive boxed through DeviceTools' object parameter; each selects one EQ dump,
        /// load or analysis action.
        /// </summary>
        private enum EQTester
        {
            SaveFilters,
            LoadFilters,
            RunAnalysis,
            SavePMDeviceFilters,
            SavePMItemFilters
        }

        /// <summary>
        /// Matches the label exactly, including the " | " separator. The two "Handled" cases send
        /// the exception to ExceptionTracker and return normally, the "Un-Handled" cases let it
        /// escape to the caller, and any other text does nothing.
        /// </summary>
        public void ThrowException(string exceptionType)
        {
            switch (exceptionType)
            {
                case "Handled | Exception":
                    try
                    {
                        // Writes a test log entry first, so one click exercises both the log and
                        // the exception tracker.
                        TeltaNexLog.Log(0, logType.Information, logCategory.Debug,
                            logPriority.High, DateTime.Now, "TEST", "TEST");
                        throw new Exception("DEBUG TOOLS: Handled Exception");
                    }
                    catch(Exception ex)
                    {
                        ExceptionTracker.Send(ex);
                    }
                    break;
                case "Handled | Exception with Inner Exception":
                    try
                    {
                        throw new Exception("DEBUG TOOLS: Inner Exception");
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // Wraps the caught exception as InnerException, so the tracker
                            // receives a two-level chain.
                            throw new Exception("DEBUG TOOLS: Exception with Inner Exception", ex);
                        }
                        catch (Exception exInner)
                        {
                            ExceptionTracker.Send(exInner);
                        }
                    }
                    break;
                case "Un-Handled | Exception":
                    throw new Exception("DEBUG TOOLS: Unhandled Exception");
                
                case "Un-Handled | Exception with Inner Exception":
                    try
                    {
                        throw new Exception("DEBUG Tools: Handled inner Exception");
                    }
                    catch (Exception ex)
                    {
                        // The rethrown exception carries the first one as InnerException and
                        // leaves the method without being caught.
                        throw new Exception("DEBUG TOOLS: Unhandled Exception with Inner Exception", ex);
                    }
                case "Un-Handled | NullReferenceException":
                    throw new NullReferenceException("DEBUG TOOLS: Null Reference Exception");
                default:
                    return;
            }
        }

        public void DeviceTools(object menuItem)
        {
            // Returns for null or any object that is not a boxed EQTester, so the cast below can't
            // fail.
            if (!(menuItem is EQTester )) return ;
            // Resolved before the switch, so every valid action resolves it even though only
            // RunAnalysis uses it.
            PMComponents.Interfaces.IEQGraphAnalysis analysis = IoC.Get<PMComponents.Interfaces.IEQGraphAnalysis>();
            EQTester eqTester = (EQTester)menuItem;
            switch (eqTester)
            {
                case EQTester.SaveFilters:
                    System.Diagnostics.Debug.WriteLine("@@@ Save Filters");
                    WriteEQDumpFile();
                    break;
                case EQTester.LoadFilters:
                    System.Diagnostics.Debug.WriteLine("@@@ Load Filters");
                    ReadDumpFile();
                    break;
                case EQTester.RunAnalysis:
                    analysis.DoItToIt();
                    break;
                case EQTester.SavePMDeviceFilters:
                    System.Diagnostics.Debug.WriteLine("@@@ Save PM Device Filters");
                    WritePMEQDeviceDumpFile();
                    break;
                case EQTester.SavePMItemFilters:
                    System.Diagnostics.Debug.WriteLine("@@@ Save PM Item Filters");
                    WritePMEQItemDumpFile();
                    break;
            }
        }

        /// <summary>
        /// Collects filters from every group and scope in GroupEQMapping, groups them by node
        /// address and by the gain variable's channel, and writes PMEQDeviceDump &gt; Node &gt;
        /// Channel &gt; Filter. A filter referenced by several groups appears once per reference.
        /// </summary>
        private void WritePMEQDeviceDumpFile()
        {
            Dictionary<ushort, Dictionary<byte, List<List<XAttribute>>>> deviceFilters = new Dictionary<ushort, Dictionary<byte, List<List<XAttribute>>>>();
            foreach (var group in EQTuningPanelViewModel.GroupEQMapping)
            {
                var scopes = group.Value;
                foreach (var key in scopes.Keys)
                {
                    PEQ_Params[] peqParams = scopes[key];
                    foreach (PEQ_Params peq in peqParams)
                    {
                        // The node address and object address come from the gain variable, and all
                        // six parameters are then read from that same object.
                        ushort address = peq._GainSVI.NodeAddr;
                        Node n = NodeCollectionManager.Instance.GetNodeByAddress(address);
                        if (n == null) continue;
                        uint objAddress = peq._GainSVI.ObjAddr;
                        // Only the node's first virtual device is searched for the object.
                        Object obj = n.VirtualDevices[0].Objects[objAddress];
                        if (obj == null) continue;
                        CrownSV gain = GetSV(peq._GainSVI, obj) as CrownSV;
                        if (gain == null) continue;
                        // The channel taken from the gain state variable decides which Channel
                        // element the filter goes under.
                        byte channel = gain.Channel;
                        List<XAttribute> filter = new List<XAttribute>()
                        {
                            GetSVValue("Enable", peq._ActiveSVI, obj),
                            GetSVValue("Type", peq._FilterTypeSVI, obj),
                            GetSVValue("Gain", peq._GainSVI, obj),
                            GetSVValue("Frequency", peq._FrequencySVI, obj),
                            GetSVValue("Q", peq._QSVI, obj),
                            GetSVValue("Slope", peq._SlopeSVI, obj)
                        };
                        // Creates the nested dictionaries on first use of an address or channel.
                        if (!deviceFilters.ContainsKey(address)) deviceFilters.Add(address, new Dictionary<byte, List<List<XAttribute>>>());
                        if (!deviceFilters[address].ContainsKey(channel)) deviceFilters[address].Add(channel, new List<List<XAttribute>>());
                        deviceFilters[address][channel].Add(filter);
                    }
                }
            }

            // An OpenFileDialog with CheckFileExists false lets the user type a new file name, so
            // it serves as the save dialog here.
            OpenFileDialog saveFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                Title = "Select EQ dump file",
                DefaultExt = "xml",
                CheckFileExists = false, 
                CheckPathExists = true,
                Filter = "XML (.XML)|*.XML",
                InitialDirectory = DefaultFilePath,
            };
            saveFileDialog.ShowDialog();
            // A cancelled dialog leaves FileName empty, and nothing is written.
            if (string.IsNullOrWhiteSpace(saveFileDialog.FileName)) return;

            // FileMode.Create makes a new file or truncates an existing one.
            System.IO.FileStream fs = new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.Create);
            XmlTextWriter xw = new XmlTextWriter(fs, System.Text.Encoding.Default);

            xw.Formatting = Formatting.Indented;
            xw.IndentChar = '\t';
            xw.Indentation = 1;


            XElement root = new XElement("PMEQDeviceDump");
            foreach (ushort address in deviceFilters.Keys)
            {
                var devFilter = deviceFilters[address];
                XElement nodeElem = new XElement("Node", new XAttribute("Address", address));
                root.Add(nodeElem);
                foreach(byte channel in devFilter.Keys)
                {
                    var chFilter = devFilter[channel];
                    XElement channelElem = new XElement("Channel", new XAttribute("ChNum", channel));
                    nodeElem.Add(channelElem);
                    for(int i = 0; i < chFilter.Count; i++)
                    {
                        var filter = chFilter[i];
                        // FNum is the filter's position in that channel's collected list, in
                        // GroupEQMapping order, not the filter's index on the device.
                        XElement filterElem = new XElement("Filter", new XAttribute("FNum", i));
                        channelElem.Add(filterElem);
                        foreach(var attribute in filter) filterElem.Add(attribute);
                    }
                }

            }
            root.WriteTo(xw);
            xw.Flush();
            xw.Close();
        }

        /// <summary>
        /// Writes PMEQItemDump. Filters from GroupEQMapping are placed under their grouping item,
        /// per curve, deduplicated by settings and listing each device that uses them. Items are
        /// nested under Mapped by parent, and GroupEQMapping keys with no matching item go under
        /// Unmapped. PhantomFilters lists non-default device filters that no mapped item accounts
        /// for.
        /// </summary>
        private void WritePMEQItemDumpFile()
        {
            string filePath = string.Empty;
            using(OpenFileDialog saveFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                Title = "Select EQ dump file",
                DefaultExt = "xml",
                CheckFileExists = false,
                CheckPathExists = true,
                Filter = "XML (.XML)|*.XML",
                InitialDirectory = DefaultFilePath,
            })
            {
                saveFileDialog.ShowDialog();
                filePath = saveFileDialog.FileName;
            }
            if (string.IsNullOrWhiteSpace(filePath)) return;

            // Templates ordered by TemplateIndex come first, then user groups ordered the same
            // way. This order decides the traversal order in BuildTree.
            var items = GroupingToolboxViewModel.AllTemplates.Cast<IGroupingItemModel>().OrderBy(t => t.TemplateIndex).Concat(GroupingToolboxViewModel.UserGroups.Cast<IGroupingItemModel>().OrderBy(t => t.TemplateIndex));
            // Despite the variable name, this element is written as "Unmapped" and collects the
            // GroupEQMapping keys that match no item.
            XElement mapped = new XElement("Unmapped");
            Dictionary<Guid, XElement> mappedCollection = new Dictionary<Guid, XElement>();
            Dictionary<int, Dictionary<int, List<string>>> temp = new Dictionary<int, Dictionary<int, List<string>>>();
            foreach (var itemKey in EQTuningPanelViewModel.GroupEQMapping.Keys)
            {
                var eqBands = EQTuningPanelViewModel.GroupEQMapping[itemKey];
                var item = items.FirstOrDefault(t => t.GuidId == itemKey);
                string name = string.Empty;
                IEnumerable<RackBandpass> bandpasses = null;
                if (item != null)
                {
                    name = item.Name;
                    // Only associated bandpasses are kept; an associated bandpass that is not a
                    // RackBandpass becomes null through the as cast.
                    bandpasses = item.Bandpasses.Where(b => b.IsAssociated).Select(b => b.AssociatedBandpass as RackBandpass);
                }
                else
                {
                    // With no matching item, the item is named after its Guid and has no
                    // bandpasses, so every Device shows AssociatedBandpass "NA".
                    name = itemKey.ToString();
                    bandpasses = Enumerable.Empty<RackBandpass>();
                }
                // CurveCount records how many curves the mapping holds for this item.
                XElement parent = CreateItem(eqBands.Count, name);
                if (item != null) mappedCollection.Add(itemKey, parent);
                else mapped.Add(parent);
                // The first child is the Curves element that CreateItem always adds, and curves
                // are appended to it.
                XElement curves = parent.Elements().First();
                foreach (var curveKey in eqBands.Keys)
                {
                    // Keyed by the filter's XML text, so devices with identical settings on a
                    // curve share one Filter element. Example: two channels both set to the same
                    // gain, frequency, Q and so on give one Filter with two Device children.
                    Dictionary<string, XElement> curveFilter = new Dictionary<string, XElement>();
                    var peqParams = eqBands[curveKey];
                    foreach (PEQ_Params peq in peqParams)
                    {
                        ushort address = peq._GainSVI.NodeAddr;
                        Node n = NodeCollectionManager.Instance.GetNodeByAddress(address);
                        if (n == null) continue;
                        uint objAddress = peq._GainSVI.ObjAddr;
                        Object obj = n.VirtualDevices[0].Objects[objAddress];
                        if (obj == null) continue;
                        CrownSV gain = GetSV(peq._GainSVI, obj) as CrownSV;
                        if (gain == null) continue;
                        byte channel = gain.Channel;
                        XElement filter = new XElement("Filter",
                            GetSVValue("Enable", peq._ActiveSVI, obj),
                            GetSVValue("Type", peq._FilterTypeSVI, obj),
                            GetSVValue("Gain", peq._GainSVI, obj),
                            GetSVValue("Frequency", peq._FrequencySVI, obj),
                            GetSVValue("Q", peq._QSVI, obj),
                            GetSVValue("Slope", peq._SlopeSVI, obj)
                        );

                        // The bandpass must match both the channel and the node's key; if none
                        // does, or the list holds a null, the attribute reads "NA".
                        RackBandpass bandpass = bandpasses.FirstOrDefault(b => (b.ChannelNumber == channel && b.DeviceKey.Equals(n.Key)));
                        XElement device = new XElement("Device", new XAttribute("Address", address), new XAttribute("ChNum", channel), new XAttribute("Container", n.Parent?.Name ?? "NA"), new XAttribute("AssociatedBandpass", bandpass?.Type.ToString() ?? "NA"));
                        // The key is taken before the Device child is added, so it reflects only
                        // the six settings and matches later filters with the same values.
                        string key = filter.ToString();
                        if (!curveFilter.ContainsKey(key)) curveFilter.Add(key, filter);
                        curveFilter[key].Add(device);

                        // Only mapped items record their filters in temp; filters under Unmapped
                        // are therefore still reported as phantoms below.
                        if (item != null)
                        {
                            if (!temp.ContainsKey(address)) temp.Add(address, new Dictionary<int, List<string>>());
                            if (!temp[address].ContainsKey(channel)) temp[address].Add(channel, new List<string>());
                            temp[address][channel].Add(key);
                        }
                    }
                    XElement curve = new XElement("Curve", new XAttribute("Index", curveKey));
                    foreach (var filter in curveFilter.Values) curve.Add(filter);
                    curves.Add(curve);
                }
            }

            // Per address and channel, the non-default filters on the devices that no mapped
            // item's curve accounts for.
            Dictionary<int, Dictionary<int, List<XElement>>> phantom = new Dictionary<int, Dictionary<int, List<XElement>>>();
            // Compared against the ToString of each Filter built below, so it must keep exactly
            // the same attribute names, order and value formatting. Any change there makes every
            // filter differ from it.
            string defaultFilter = "<Filter Enable=\"1\" Type=\"Parametric EQ\" Gain=\"0dB\" Frequency=\"1kHz\" Q=\"4\" Slope=\"6\" />";
            foreach (ushort address in NodeCollectionManager.Instance.AddressList.OrderBy(aa => aa))
            {
                var node = NodeCollectionManager.Instance.GetNodeByAddress(address);
                // Walks every node on the network, channels numbered from 1 up to the class's
                // channel count.
                int chCount = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID);
                for (int ch = 1; ch <= chCount; ch++)
                {
                    int count = PMAmplifierSVTableBasic.GetFilterParamsCount(node, ch);
                    for (int f = 0; f < count; f++)
                    {
                        // Filter indices 2 through 5 are skipped and are never reported as
                        // phantoms.
                        if (f == 2 || f == 3 || f == 4 || f == 5) continue;
                        XElement filter = new XElement("Filter");
                        var eq = PMAmplifierSVTableBasic.GetFilterParams(node, ch, f);
                        var sv = eq.Enable;
                        var value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        XAttribute attribute = new XAttribute("Enable", value);
                        filter.Add(attribute);

                        sv = eq.Type;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attribute = new XAttribute("Type", value);
                        filter.Add(attribute);

                        sv = eq.Gain;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attribute = new XAttribute("Gain", value);
                        filter.Add(attribute);

                        sv = eq.Frequency;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attribute = new XAttribute("Frequency", value);
                        filter.Add(attribute);

                        sv = eq.Q;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attribute = new XAttribute("Q", value);
                        filter.Add(attribute);

                        sv = eq.Slope;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attribute = new XAttribute("Slope", value);
                        filter.Add(attribute);

                        string filterString = filter.ToString();
                        // A filter is a phantom when it differs from the default and its exact
                        // text is not among the strings recorded for this address and channel.
                        // Example: address 3, channel 2 with Gain "-3dB" is reported unless some
                        // mapped curve recorded that same six-setting string for address 3,
                        // channel 2.
                        if (filterString != defaultFilter && (!(temp.ContainsKey(address) && temp[address].ContainsKey(ch)) || !temp[address][ch].Contains(filterString)))
                        {
                            // FNum is added only after the comparison, so it can't spoil the
                            // match. The attributes are rebuilt so that FNum becomes the first
                            // attribute.
                            var filterAttr = filter.Attributes().ToList();
                            filterAttr.Insert(0, new XAttribute("FNum", f));
                            filter.RemoveAttributes();
                            filter.Add(filterAttr);

                            if (!phantom.ContainsKey(address)) phantom.Add(address, new Dictionary<int, List<XElement>>());
                            if (!phantom[address].ContainsKey(ch)) phantom[address].Add(ch, new List<XElement>());
                            phantom[address][ch].Add(filter);
                        }

                    }
                }
            }
            // The result is PMEQItemDump, containing Unmapped, then Mapped (added by BuildTree),
            // then PhantomFilters.
            XElement root = new XElement("PMEQItemDump");
            root.Add(mapped);
            List<Temp> treeBuildingItems = new List<Temp>();
            // Every item gets an element, even one with no EQ mapping; those get an empty item
            // with CurveCount 0.
            foreach (var item in items)
            {
                XElement element = null;
                if (mappedCollection.ContainsKey(item.GuidId)) element = mappedCollection[item.GuidId];
                else element = CreateItem(0, item.Name);
                treeBuildingItems.Add(new Temp() { Id = item.GuidId, Element = element, ParentId = item.ParentGuid });
            }
            BuildTree(treeBuildingItems, root);

            XElement phantomItem = new XElement("PhantomFilters");
            foreach (var address in phantom.Keys)
            {
                XElement nodeElem = new XElement("Node", new XAttribute("Address", address));
                foreach (var ch in phantom[address].Keys)
                {
                    XElement chElem = new XElement("Channel", new XAttribute("ChNum", ch));
                    nodeElem.Add(chElem);
                    foreach (XElement filter in phantom[address][ch])
                        chElem.Add(filter);
                }
                phantomItem.Add(nodeElem);
            }
            root.Add(phantomItem);

            // The using blocks flush and close the writer and the stream even if writing throws.
            using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            using (XmlTextWriter xw = new XmlTextWriter(fs, System.Text.Encoding.Default))
            {
                xw.Formatting = Formatting.Indented;
                xw.IndentChar = '\t';
                xw.Indentation = 1;
                root.WriteTo(xw);
            }
        }

        /// <summary>
        /// Builds an Item element with Name and CurveCount attributes and one empty Curves child,
        /// which callers reach with Elements().First().
        /// </summary>
        XElement CreateItem(int count, string name)
        {
            XElement item = new XElement("Item", new XAttribute("Name", name), new XAttribute("CurveCount", count));
            XElement curves = new XElement("Curves");
            item.Add(curves);
            return item;
        }

        /// <summary>
        /// Turns the flat records into a TreeNode hierarchy under a Guid.Empty root, then writes it
        /// under root as Mapped. A record whose ParentId names no record is skipped, and records
        /// still waiting in missedNodes at the end are not written.
        /// </summary>
        void BuildTree(List<Temp> temps, XElement root)
        {
            // ToDictionary throws if two items share a GuidId.
            var idMapping = temps.ToDictionary(t => t.Id);
            // The root's Id is Guid.Empty, so top-level records attach straight to it.
            TreeNode rootNode = new TreeNode(Guid.Empty, new XElement("Mapped"));
            var missedNodes = new List<Temp>();

            foreach (var temp in temps)
            {
                Temp parent = null;
                if (temp.ParentId == Guid.Empty)
                {
                    rootNode.AddChildren(temp.Id, temp.Element, missedNodes);
                }
                else if (idMapping.TryGetValue(temp.ParentId, out parent))
                {
                    // The parent is placed only if it is already in the tree; otherwise the record
                    // waits in missedNodes until AddChildren adopts it when its parent arrives.
                    TreeNode node = FindNode(rootNode, parent.Id);
                    if (node != null)
                    {
                        node.AddChildren(temp.Id, temp.Element, missedNodes);
                    }
                    else
                    {
                        missedNodes.Add(temp);
                    }
                }
            }

            BuildTree(rootNode, root);
        }

        /// <summary>
        /// Recursively nests each node's element into the XML. The root's element ("Mapped") goes
        /// into the document root, and each child's element goes into its parent's Items element.
        /// </summary>
        void BuildTree(TreeNode node, XElement element)
        {
            XElement items = new XElement("Items");
            // The Items child is added before the node's element is attached, and the children are
            // added later through the same items reference.
            node.Element.Add(items);
            element.Add(node.Element);
            foreach (var child in node.Children)
            {
                BuildTree(child, items);
            }
        }

        /// <summary>
        /// Prints the tree to debug output, indented two spaces per level, with each node shown by
        /// its first attribute's value (an item's Name) or else by its element name.
        /// </summary>
        void PrintTree(TreeNode node, int level)
        {
            var name = node.Element.FirstAttribute;
            string value = name != null ? name.Value : node.Element.Name.ToString();
            System.Diagnostics.Debug.WriteLine(new string(' ', level * 2) + value);
            foreach (var child in node.Children)
            {
                PrintTree(child, level + 1);
            }
        }

        /// <summary>
        /// Depth-first search that returns the first node with the given Id, or null if no node in
        /// the subtree has it.
        /// </summary>
        static TreeNode FindNode(TreeNode node, Guid id)
        {
            if (node.Id == id) return node;
            foreach (var child in node.Children)
            {
                TreeNode result = FindNode(child, id);
                if (result != null) return result;
            }
            return null;
        }

        /// <summary>
        /// Uses the variable already held by the item when there is one; otherwise it looks the
        /// variable up by svID in the object's StateVariables. It returns null only when svi is
        /// null or both routes give nothing.
        /// </summary>
        IDeviceStateVariable GetSV(IStateVariableItem svi, Object obj)
        {
            IDeviceStateVariable sv = null;

            if (svi != null)
            {
                ushort id = svi.svID;
                sv = svi.SV;
                if (sv == null)
                {
                    sv = obj.StateVariables[id];
                }
            }

            return sv;
        }

        XAttribute GetSVValue(string parameter, IStateVariableItem svi, Object obj)
        {
            string value = GetSVValue(svi, obj);
            return new XAttribute(parameter, value);
        }

        /// <summary>
        /// Falls back to an empty string when no state variable resolves, so the attribute is still
        /// written, but with an empty value.
        /// </summary>
        string GetSVValue(IStateVariableItem svi, Object obj)
        {
            string value = string.Empty;
            var sv = GetSV(svi, obj);
            if (sv != null) value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
            return value;
        }

        /// <summary>
        /// Writes EQDump with every node on the network in ascending address order, every channel
        /// from 1 to the class's channel count, and every filter index, including those the item
        /// dump skips. FNum is the device filter index, and ReadDumpFile expects this layout.
        /// </summary>
        private void WriteEQDumpFile()
        {
            OpenFileDialog saveFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                Title = "Select EQ dump file",
                DefaultExt = "xml",
                CheckFileExists = false,
                CheckPathExists = true,
                Filter = "XML (.XML)|*.XML",
                InitialDirectory = DefaultFilePath,
            };
            saveFileDialog.ShowDialog();
            if (string.IsNullOrWhiteSpace(saveFileDialog.FileName)) return;

            System.IO.FileStream fs = new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.Create);
            XmlTextWriter xw = new XmlTextWriter(fs, System.Text.Encoding.Default);

            xw.Formatting = Formatting.Indented;
            xw.IndentChar = '\t';
            xw.Indentation = 1;


            XElement root = new XElement("EQDump");

            var addresses = NodeCollectionManager.Instance.AddressList.OrderBy(aa => aa);
            foreach (var address in addresses)
            {
                Node node = NodeCollectionManager.Instance.GetNodeByAddress(address);

                XElement nodeElem = new XElement("Node", new XAttribute("Address", node.Address));
                root.Add(nodeElem);
                int chCount = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID);
                for (int ch = 1; ch <= chCount; ch++)
                {
                    XElement channelElem = new XElement("Channel", new XAttribute("ChNum", ch));
                    nodeElem.Add(channelElem);

                    int count = PMAmplifierSVTableBasic.GetFilterParamsCount(node, ch);
                    // Filters are numbered from 0, and the channel's parameter count sets how many
                    // are written.
                    for (int f = 0; f < count; f++)
                    {
                        var eq = PMAmplifierSVTableBasic.GetFilterParams(node, ch, f);
                        XElement filterElem = new XElement("Filter", new XAttribute("FNum", f));
                        channelElem.Add(filterElem);
                        var sv = eq.Enable;
                        var value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        XAttribute attrElem = new XAttribute("Enable", value);
                        filterElem.Add(attrElem);

                        sv = eq.Type;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attrElem = new XAttribute("Type", value);
                        filterElem.Add(attrElem);

                        sv = eq.Gain;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attrElem = new XAttribute("Gain", value);
                        filterElem.Add(attrElem);

                        sv = eq.Frequency;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attrElem = new XAttribute("Frequency", value);
                        filterElem.Add(attrElem);

                        sv = eq.Q;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attrElem = new XAttribute("Q", value);
                        filterElem.Add(attrElem);

                        sv = eq.Slope;
                        value = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
                        attrElem = new XAttribute("Slope", value);
                        filterElem.Add(attrElem);

                    }
                }
            }

            root.WriteTo(xw);
            xw.Flush();
            xw.Close();
        }

        /// <summary>
        /// Loads a dump in EQDump layout and writes each filter's six values back to the matching
        /// node through SetUnitString, the reverse of the GetUnitString used when writing.
        /// </summary>
        private void ReadDumpFile()
        {
            OpenFileDialog saveFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                Title = "Select EQ dump file",
                DefaultExt = "xml",
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = "XML (.XML)|*.XML",
                InitialDirectory = DefaultFilePath
            };
            saveFileDialog.ShowDialog();
            if (string.IsNullOrWhiteSpace(saveFileDialog.FileName)) return;

            var pmNodes =  NodeCollectionManager.Instance.AddressList.OrderBy(aa => aa);
            // With no nodes on the network there is nothing to apply, so the file isn't opened.
            if (!pmNodes.Any()) return;

            XmlTextReader xr = new XmlTextReader(saveFileDialog.FileName);
            // With no resolver, the reader doesn't fetch external DTDs or entities named in the
            // file.
            xr.XmlResolver = null;
            XElement root = XElement.Load(xr);
            xr.Close();

            // Descendants finds Node elements at any depth, not just directly under the root.
            var nodes = root.Descendants("Node");
            foreach (var nodeElem in nodes)
            {
                var address = nodeElem.Attribute("Address");
                if (address == null) continue;
                // ushort.Parse throws if the Address text is not a whole number in the 0 to 65535
                // range.
                ushort nodeID = ushort.Parse(address.Value);
                // The node is looked up from the address in the file. Addresses not on the current
                // network are skipped.
                var node = NodeCollectionManager.Instance.GetNodeByAddress(nodeID);
                if (node == null) continue;

                var channels = nodeElem.Descendants("Channel");
                int chCount = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID);

                // Channels are applied by their order in the file, counted from 1. The ChNum value
                // is only checked by a debug assertion, and a Channel without ChNum is skipped
                // without advancing the count.
                int chNum = 1;
                foreach (var channelElem in channels)
                {
                    var channel = channelElem.Attribute("ChNum");
                    if (channel == null) continue;
                    int ch = int.Parse(channel.Value);
                    System.Diagnostics.Debug.Assert(chNum == ch);

                    var filters = channelElem.Descendants("Filter");
                    int filterCount = PMAmplifierSVTableBasic.GetFilterParamsCount(node, chNum);
                    // Filters are likewise applied by position, counted from 0, so the first
                    // Filter element in a channel goes to filter index 0 whatever its FNum says.
                    int fNum = 0;
                    foreach (var filterElem in filters)
                    {
                        var filterNum = filterElem.Attribute("FNum").Value;

                        var eqParam = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, fNum);
                        var sv = eqParam.Enable;
                        var value = filterElem.Attribute("Enable").Value;
                        // Each value goes back through the variable's own unit type, so the text
                        // must be in the same unit format that GetUnitString produced.
                        sv.SetUnitString(sv.UnitType,value);

                        sv = eqParam.Type;
                        value = filterElem.Attribute("Type").Value;
                        sv.SetUnitString(sv.UnitType, value);

                        sv = eqParam.Gain;
                        value = filterElem.Attribute("Gain").Value;
                        sv.SetUnitString(sv.UnitType, value);

                        sv = eqParam.Frequency;
                        value = filterElem.Attribute("Frequency").Value;
                        sv.SetUnitString(sv.UnitType, value);

                        sv = eqParam.Q;
                        value = filterElem.Attribute("Q").Value;
                        sv.SetUnitString(sv.UnitType, value);

                        sv = eqParam.Slope;
                        value = filterElem.Attribute("Slope").Value;
                        sv.SetUnitString(sv.UnitType, value);

                        fNum++;
                    }
                    // In debug builds, checks that the file gave exactly as many filters as the
                    // channel has, and below, as many channels as the node class has.
                    System.Diagnostics.Debug.Assert(fNum == filterCount);
                    chNum++;
                }
                System.Diagnostics.Debug.Assert(chNum-1 == chCount);
            }
        }
    }
}
