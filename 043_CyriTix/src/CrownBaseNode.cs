/*
 * Base node for one family of devices, built on Node. Unless constructed for startup, it sets up
 * the shared database folder, the store/restore table, the fault attributes, the preset-number
 * subscription and, where a password object exists, speaker tuning protection. Presets live as
 * byte blobs in state variables of PresetObj. Subclasses supply their SV ids and parsing through
 * the virtual Preset* methods, while the helpers here read and write big-endian values in those
 * blobs and move them to and from XML files. Event log entries of one category raise fault bits
 * that a shared timer clears again after a hold time. Static members (SV class list, error timer,
 * key and store/restore tables) are shared by every instance in the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Data.SQLite;
using System.Linq;
using System.Xml.XPath;
using CyriTix;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Networking;
using Utilities;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using Raize.CodeSiteLogging;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CyriTix
{
    #region CrownBaseNode

    /// <summary>
    /// Besides the node behaviour, it implements the hidden-property lists and preset parsing
    /// hooks; most preset members here return neutral defaults unless overridden.
    /// </summary>
    public class CrownBaseNode : Node, ICrownBaseNode, IHiddenProperties, IPresetParser
    {
        /// <summary>
        /// CloseAllChildPanels loops until this list is empty, so it ends only if closing a form
        /// takes that form out of the list.
        /// </summary>
        [Browsable(false)]
        public List<Form> ChildWindowList
        {
            get { return childWindowList; }
            set { childWindowList = value; }
        }
        /// <summary>
        /// Set when Online goes false, so that the next switch to true calls ReSubscribe exactly
        /// once; a repeated true without an offline in between does nothing.
        /// </summary>
        private bool needReSubscribe;
        private List<Form> childWindowList = new List<Form>();
        /// <summary>
        /// Shared by all nodes and filled lazily by GetValidDatabasePath with a trailing backslash.
        /// It stays null until that method runs, and both SQLite file names are built from it, so
        /// InitializeNodeManager calls it before reading any database.
        /// </summary>
        protected static string databasePath = null;

        #region Startup/Shutdown

        /// <summary>
        /// Keeps the constructor's startup flag. When true, InitializeNodeManager was never called,
        /// so Dispose must not call UnInitializeNodeManager either.
        /// </summary>
        private bool _startup;

        #region CLS

        /// <summary>
        /// Because of the Conditional attribute, calls to this method exist only in builds that
        /// define DEBUG, so CodeSiteProxy is switched on only there.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        static void InitializeCodeSite()
        {
            CodeSiteProxy.Enabled = true;
        }

        #endregion //CLS

        /// <summary>
        /// Virtual device 0 is added first because GetObject and other lookups index
        /// VirtualDevices[0]. With startup true the node manager setup is left out here and later
        /// skipped again in Dispose.
        /// </summary>
        public CrownBaseNode(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup, null)
        {
            VirtualDevices.Add(VirtualDeviceFactory(0));
            _startup = startup;
            if (!startup)
                InitializeNodeManager(online);

        }

        /// <summary>
        /// Chains to the non-startup constructor, so InitializeNodeManager has already run
        /// (databases, faults, protection) before FromXml loads the saved state.
        /// </summary>
        public CrownBaseNode(ushort address, bool online, IQMessaging msg, System.Xml.XmlTextReader r)
            : this(address, online, msg, false)
        {
            FromXml(r);
        }

        /// <summary>
        /// Default text shows only the product name; the CobraNet variant below returns an empty
        /// string unless overridden.
        /// </summary>
        public virtual string GetDeviceInfoString()
        {
            return string.Format("Device: {0}", ProductName);
        }

        public virtual string GetCobraNetInfoString()
        {
            return string.Empty;
        }

        /// <summary>
        /// UnInitializeNodeManager runs only on the first dispose and only when the constructor
        /// initialized the manager; the finally block makes sure base disposal happens in any case.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (!IsDisposed && !_startup)
                    UnInitializeNodeManager();
            }
            finally
            {
                base.Dispose();
            }
        }

        #endregion //Startup/Shutdown

        #region SVClassList

        /// <summary>
        /// Records one distinct SV shape (class id, data type, sensor flag, dB flag and unit
        /// strings) together with the node class ids that use it. Min and Max are kept for ToString
        /// only and play no part in Match.
        /// </summary>
        public class SVClassItem
        {
            ushort ClassID;
            eSvValueTypes DataType;
            object Min;
            object Max;
            bool Sensor;
            bool CrowndB;

            List<string> UnitStrings = new List<string>();

            List<ushort> NodeIDList = new List<ushort>();

            public SVClassItem(ushort nodeClassID, StateVariable sv)
            {
                ClassID = sv.ClassID;
                DataType = sv.DataType;
                Min = sv.Min;
                Max = sv.Max;
                // An SV that is not a CrownBaseSV is recorded as neither sensor nor dB type.
                Sensor = (sv is CrownBaseSV) && ((sv as CrownBaseSV).IsSensor);
                CrowndB = (sv is CrownBaseSV) && ((sv as CrownBaseSV).CrowndBType);
                if (sv.UnitStrings != null)
                    UnitStrings.AddRange(sv.UnitStrings);
                NodeIDList.Add(nodeClassID);
            }

            /// <summary>
            /// Builds one semicolon-separated line. Example: class id 5, type SvtFloat, not sensor,
            /// not dB, Min 0, Max 10, no units and node class 20 give
            /// 5;SvtFloat;False;False;0;10;;20. A null Min or Max prints as NULL, and units and
            /// node ids are comma-joined.
            /// </summary>
            public override string ToString()
            {
                string us = "";
                foreach (string s in UnitStrings)
                {
                    if (us != "") us += ",";
                    us += s;
                }
                string n = "";
                foreach (ushort c in NodeIDList)
                {
                    if (n != "") n += ",";
                    n += c.ToString();
                }
                string min = "NULL";
                string max = "NULL";
                if (Min != null)
                    min = Min.ToString();
                if (Max != null)
                    max = Max.ToString();
                return string.Format("{0};{1};{2};{3};{4};{5};{6};{7}", ClassID, DataType, Sensor, CrowndB, min, max, us, n);
            }

            /// <summary>
            /// Requires sv to be a CrownBaseSV; any other SV never matches. Unit strings must agree
            /// in count and, in order, after trimming both sides.
            /// </summary>
            public bool Match(StateVariable sv)
            {
                bool result = sv.ClassID == ClassID
                        && sv.DataType == DataType
                        && sv.IsSensor == Sensor
                        && ((sv is CrownBaseSV) && (sv as CrownBaseSV).CrowndBType == CrowndB);
                if (!result)
                    return false;
                // A null UnitStrings on the SV matches only an empty list here. When both are
                // empty, the length compare that follows is skipped.
                if (sv.UnitStrings == null && UnitStrings.Count > 0)
                    result = false;
                else if (sv.UnitStrings != null && UnitStrings.Count != sv.UnitStrings.Length)
                    result = false;
                else
                {
                    // Reached only with equal counts or with both lists empty, so
                    // sv.UnitStrings[x] is never read past its end or on null.
                    int x = 0;
                    foreach (string s in UnitStrings)
                    {
                        if (s.Trim().CompareTo(sv.UnitStrings[x].Trim())!=0)
                        {
                            result = false;
                            break;
                        }
                        x++;
                    }
                }
                return result;
            }

            /// <summary>
            /// Keeps the node id list free of duplicates when several nodes of one class log the
            /// same SV.
            /// </summary>
            public void AddNodeClassID(ushort nodeID)
            {
                if (!NodeIDList.Contains(nodeID))
                    NodeIDList.Add(nodeID);
            }
        }
        /// <summary>
        /// Static, so it collects SV shapes across every node logged in the process, not per
        /// instance.
        /// </summary>
        protected static List<SVClassItem> SVClassList = new List<SVClassItem>();
        protected bool needResubscribe;

        /// <summary>
        /// The loop returns on its first pass, so only the first matching item gets the id; without
        /// a match a new item is added. Example: nodes of classes 10 and 12 with the same gain SV
        /// end up as one item listing 10,12.
        /// </summary>
        protected static void AddSVClass(ushort nodeClassID, StateVariable sv)
        {
            var item = from ci in SVClassList
                       where ci.Match(sv)
                       select ci;
            foreach (SVClassItem i in item)
            {
                i.AddNodeClassID(nodeClassID);
                return;
            }
            SVClassList.Add(new SVClassItem(nodeClassID, sv));
        }

        /// <summary>
        /// Feeds every node manager SV and every object SV into the shared list under this node's
        /// class id, then sends the whole list, including items added by earlier nodes, to
        /// CodeSiteProxy. The casts require every SV to be a CrownBaseSV.
        /// </summary>
        protected void LogSVClassesUsed()
        {
            foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
            {
                AddSVClass(NodeManager.ClassID, sv);
            }

            // Flattens objects and their SVs into pairs; only the SV half of each pair is used.
            foreach(var x in 
                from x in NodeManager.Objects.AddressOrderedCollection.Cast<CrownBaseObj>()
                from y in x.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>()
                select new { x, y })
            {
                AddSVClass(NodeManager.ClassID, x.y);
            }

            foreach (SVClassItem i in SVClassList)
                CodeSiteProxy.SendMsg(i.ToString());

        }

        #endregion //SVClassList

        #region Developer help

        /// <summary>
        /// Marks a true flag with X and leaves false blank, so the dump columns read as a grid of
        /// marks.
        /// </summary>
        string Bool2Str(bool b)
        {
            if (!b)
                return "";
            return "X";
        }

        /// <summary>
        /// Appends class name, address and a timestamp in yyyyMMddHHmmss form, e.g.
        /// SVDump_&lt;ClassName&gt;_&lt;Address&gt;_&lt;timestamp&gt;.txt. IndexOf finds one
        /// position, so only the first slash in the name is removed.
        /// </summary>
        void WriteList(List<string> list, string fileName)
        {
            fileName += string.Format("_{0}_{1}_{2}.txt", ClassName, Address, DateTime.Now.ToString("yyyyMMddHHmmss"));
            int x = fileName.IndexOf("/");
            if (x >= 0)
            {
                fileName = fileName.Remove(x, 1);
            }
            BraveRia.WriteList(list, fileName);
        }

        protected void ListOneStateVariable(List<string> list, CrownBaseSV sv)
        {
            // Stays null when the SV has no unit strings, which string.Format prints as an empty
            // last column.
            string units = null;
            if (sv.UnitStrings != null)
                units = string.Join(",", sv.UnitStrings);
            // Column order must follow the header written in ListAllStateVariables; the Spkr
            // column holds V4Param and the Enum column the unit strings.
            list.Add(string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12};{13}",
                    sv.ID,
                    sv.Name,
                    sv.ClassID,
                    sv.DataType,
                    sv.Min,
                    sv.Max,
                    sv.DefaultValue,
                    sv.Flags,
                    Bool2Str(sv.IsSensor),
                    Bool2Str(sv.DevParam),
                    Bool2Str(sv.ReadOnly),
                    Bool2Str(sv.IncludeInPreset),
                    Bool2Str(sv.V4Param),
                    units
                    ));

        }

        /// <summary>
        /// Node manager SVs come first in id order, then each object in address order as a header
        /// line with name, object address and address, followed by its own SVs.
        /// </summary>
        public void ListAllStateVariables()
        {
            var list = new List<string>() { "ID;Name;ClassID;Type;Min;Max;Default;Flags;Snsr;Dev;RO;Pre;Spkr;Enum" };
            foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
            {
                ListOneStateVariable(list, sv);
            }
            foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
            {
                list.Add(string.Format("Obj Name={0} ({1}) ({2})", obj.Name, obj.ObjectAddress, obj.Address));
                foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection)
                {
                    ListOneStateVariable(list, sv);
                }
            }
            WriteList(list, "SVDump");
        }

        protected void ListOneStateVariableValue(List<string> list, CrownBaseSV sv)
        {
            // Ten columns matching the SVValues header; Value goes through its own ToString, so a
            // byte array prints as its type name rather than its bytes.
            list.Add(string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}",
                    sv.ID,
                    sv.Name,
                    sv.ClassID,
                    sv.DataType,
                    sv.Flags,
                    sv.Min,
                    sv.Max,
                    sv.DefaultValue,
                    Bool2Str(sv.IncludeInPreset),
                    sv.Value));
        }

        /// <summary>
        /// Each Where keeps an SV unless its flag excludes it; e.g. with ExcludeSensors true a
        /// sensor fails !IsSensor || !ExcludeSensors. The nonDefaultOnly filter is applied to node
        /// manager SVs only, object SVs pass the first two filters.
        /// </summary>
        public void ListAllStateVariablesValues(bool ExcludeSensors, bool PresetOnly, bool nonDefaultOnly)
        {
            var list = new List<string>() { "ID;Name;ClassID;Type;Flags;Min;Max;Def;Pre;Value" };
            foreach (CrownBaseSV sv in 
                    NodeManager.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>()
                                .Where(sv => !sv.IsSensor || !ExcludeSensors)
                                .Where(sv=>sv.IncludeInPreset || !PresetOnly)
                                .Where(sv=>!sv.IsDefault() || !nonDefaultOnly))
            {
                ListOneStateVariableValue(list, sv);
            }
            foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
            {
                list.Add(string.Format("Obj Name={0} ({1})", obj.Name, obj.ObjectAddress));
                foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>()
                                .Where(sv => !sv.IsSensor || !ExcludeSensors)
                                .Where(sv => sv.IncludeInPreset || !PresetOnly))
                {
                    ListOneStateVariableValue(list, sv);
                }
            }
            WriteList(list, "SVValues");
        }

        #endregion //Developer help

        /// <summary>
        /// Matches either by name or by the address written as 0x plus uppercase hex, both compared
        /// ignoring whitespace; address 65793 matches "0x10101". Returns null when no object
        /// matches.
        /// </summary>
        public CrownBaseObj MatchObject(string objID)
        {
            return NodeManager.Objects.AddressOrderedCollection.Cast<CrownBaseObj>()
                                .FirstOrDefault(obj => BraveRia.StringCompareIgnoreWhitespace(obj.Name, objID) ||
                                           BraveRia.StringCompareIgnoreWhitespace(string.Format("0x{0:X}", obj.Address), objID));
        }

        /// <summary>
        /// Concatenates a logging message into a string and uses it to log
        /// to both CodeSite and the HiQnet logging library for log viewing
        /// </summary>
        /// <param name="name"></param>
        /// <param name="detail"></param>
        protected void TeltaNexLogInfo(string name, string detail)
        {
            // Only detail is written by either call; the name argument is not logged here.
            TeltaNexLog.Trace(1, detail);

            // Also Log to CodeSite if caller has access.
            CodeSiteProxy.SendFmtMsg("({0}) {1}", Address, detail);
        }

        protected void TeltaNexLogError(string name, string detail)
        {
            // Logged as a high-priority generic event stamped with the current time, with name as
            // its title and detail as its text.
            TeltaNexLog.Log(Address, logType.ETModuleSpecific, logCategory.TELTANEXGenericEventCat, logPriority.IPHigh, DateTime.Now, name, detail);

            // Also Log to CodeSite if caller has access.
            CodeSiteProxy.SendError("({0}) {1}", Address, detail);
        }

        /// <summary>
        /// GetCallingAssembly is the assembly of whichever code called this getter, which need not
        /// be the one holding this class.
        /// </summary>
        protected string AssemblyName
        {
            get
            {
                return Assembly.GetCallingAssembly().Location;
            }
        }

        /// <summary>
        /// Folder of the assembly holding this code, ending in a backslash;
        /// CheckForSpeakerTuningProtectionKeyFiles searches it for key files.
        /// </summary>
        protected string AssemblyPath
        {
            get
            {
                return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            }
        }

        /// <summary>
        /// Builds the common application data folder, a fixed subfolder and the product name,
        /// creates the folder if missing and caches it in the static field, so every later call in
        /// the process returns the first result.
        /// </summary>
        public string GetValidDatabasePath()
        {
            if (databasePath == null)
            {
                databasePath = string.Format("{0}\\Talvitra Professional\\{1}\\",
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Application.ProductName);
                if (!Directory.Exists(databasePath))
                    Directory.CreateDirectory(databasePath);
            }
            return databasePath;
        }

        #region NodeManager

        /// <summary>
        /// Adds an object of a device model built in code (where its model file is absent) to a
        /// parent object or virtual device, at an address panel.class.channel.
        /// </summary>
        protected static CrownBaseObj AddModelObject(Object parent, ushort classId, uint address)
        {
            // Besides passing the parent to the constructor, the object is added to parent.Objects
            // so address lookups such as GetObject can find it.
            CrownBaseObj obj = new CrownBaseObj(classId, address, parent);
            parent.Objects.Add(obj);
            return obj;
        }

        /// <summary>Adds count filters of six SVs each (enable, frequency, Q, slope, gain, type) from SV 0 to a model built in code.</summary>
        protected static void AddFilters(CrownBaseObj eq, int count, string prefix)
        {
            // Example: count 2 gives ids 0 to 5 for filter 1 and 6 to 11 for filter 2; with prefix
            // "EQ " the gain of filter 2 is "EQ Gain 2" at id 10.
            for (ushort f = 0; f < count; f++)
            {
                ushort id = (ushort)(f * 6);
                AddModelSV(eq, id, prefix + "Enable " + (f + 1), eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                // Ranges: frequency 20 to 20000 with default 1000, Q 0.1 to 20 default 4, slope
                // 0.1 to 2 default 1, gain -15 to 15 default 0; enable is a byte 0 to 1 and filter
                // type a byte 0 to 6.
                AddModelSV(eq, (ushort)(id + 1), prefix + "Frequency " + (f + 1), eSvValueTypes.SvtFloat, 20f, 20000f, 1000f);
                AddModelSV(eq, (ushort)(id + 2), prefix + "Q " + (f + 1), eSvValueTypes.SvtFloat, 0.1f, 20f, 4f);
                AddModelSV(eq, (ushort)(id + 3), prefix + "Slope " + (f + 1), eSvValueTypes.SvtFloat, 0.1f, 2f, 1f);
                AddModelSV(eq, (ushort)(id + 4), prefix + "Gain " + (f + 1), eSvValueTypes.SvtFloat, -15f, 15f, 0f);
                AddModelSV(eq, (ushort)(id + 5), prefix + "Filter Type " + (f + 1), eSvValueTypes.SvtByte, (byte)0, (byte)6, (byte)0);
            }
        }

        /// <summary>Adds a read/write state variable of a device model built in code to its object.</summary>
        protected static CrownBaseSV AddModelSV(Object parent, ushort id, string name, eSvValueTypes type, object min, object max, object value)
        {
            // id is passed where AddNewSV passes a class id, and ID is then set to the same id.
            CrownBaseSV sv = new CrownBaseSV(id, parent);
            sv.ID = id;
            sv.Name = name;
            sv.DataType = type;
            sv.Min = min;
            sv.Max = max;
            sv.DefaultValue = value;
            // Every SV built here gets AccessRights 3 and starts out holding its default value.
            sv.AccessRights = 3;
            sv.Value = value;
            parent.StateVariables.Add(sv);
            return sv;
        }

        /// <summary>
        /// Order matters: GetValidDatabasePath fills the static folder that
        /// ReadStoreRestoreDatabase and the key database read build their file names from. Faults
        /// are built from CrownFaults before the preset handler is attached, and speaker protection
        /// is set up last.
        /// </summary>
        public virtual void InitializeNodeManager(bool online)
        {
            GetValidDatabasePath();
            ReadStoreRestoreDatabase();
            SetupSVBuddies();
            InitializeDeviceSpecificFaults();
            if (PresetObj != null)
            {
                // The preset-number SV is found through the subclass's GetLastPresetSVID; a
                // missing SV just skips the subscription.
                StateVariable sv = PresetObj.StateVariables[GetLastPresetSVID()];
                if (sv != null)
                {
                    sv.SvChanged += new SvChangeHandler(CurrentPresetSvChanged);
                }
            }
            SetupSpeakerTuningProtection();
        }

        /// <summary>
        /// Detaches what InitializeNodeManager attached to the preset SV and clears CrownFaults.
        /// Any exception is sent to CodeSiteProxy instead of leaving Dispose. Removing a fresh
        /// delegate works because delegates compare equal by target and method.
        /// </summary>
        public virtual void UnInitializeNodeManager()
        {
            try
            {
                UninitializeDeviceSpecificFaults();
                if (NodeManager != null)
                {
                    if (PresetObj != null)
                    {
                        StateVariable sv = PresetObj.StateVariables[GetLastPresetSVID()];
                        if (sv != null)
                        {
                            sv.SvChanged -= new SvChangeHandler(CurrentPresetSvChanged);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CodeSiteProxy.SendException("CrownBaseNode.UninitializeNodeManager", ex);
            }
        }

        /// <summary>
        /// For the seven listed class ids, the seven named class names are accepted in addition to
        /// whatever the base accepts; every other class id uses the base rule alone.
        /// </summary>
        public override bool AcceptsMessagesFrom(string className)
        {
            if (ClassID == 25 ||
                ClassID == 23 ||
                ClassID == 205 ||
                ClassID == 207 ||
                ClassID == 208 ||
                ClassID == 32 ||
                ClassID == 33)
                return className.Equals("BriteRa Lite") ||
                    className.Equals("Crown USP3") ||
                    className.Equals("BriteRa-USP2") ||
                    className.Equals("Crown CTs 4200") ||
                    className.Equals("Crown CTs 8200") ||
                    className.Equals("Crown CTs Four Channel") ||
                    className.Equals("Crown CTs Eight Channel") ||
                    base.AcceptsMessagesFrom(className);
            return base.AcceptsMessagesFrom(className);
        }

        /// <summary>
        /// Empty hook called from InitializeNodeManager after the store/restore table is read and
        /// before faults are set up.
        /// </summary>
        protected virtual void SetupSVBuddies()
        {
        }

        #endregion //NodeManager

        #region IStreamXML

        /// <summary>
        /// Example: GroupPath "\A\B" gives "\A"; a path with no backslash gives an empty string.
        /// </summary>
        protected string JustGroupPath
        {
            get
            {
                int p = GroupPath.LastIndexOf("\\");
                if (p == -1)
                    return string.Empty;
                return GroupPath.Substring(0, p);
            }
        }

        /// <summary>
        /// Same cut as JustGroupPath, but empty unless the path starts with a backslash; "\A" also
        /// gives an empty string, since its last backslash is at index 0.
        /// </summary>
        [Browsable(false)]
        public string JustPath
        {
            get
            {
                if (!GroupPath.StartsWith("\\"))
                    return "";
                int p = GroupPath.LastIndexOf("\\");
                return GroupPath.Substring(0, p);
            }
        }

        #endregion //IStreamXML

        #region MidSideSupport

        /// <summary>
        /// Empty hook; RestoreDefaultValues calls it with false when the node is online.
        /// </summary>
        public virtual void SendAllStateVariables(bool includePresets)
        {
        }

        #endregion

        #region Green dot support

        /// <summary>
        /// Opens the ApplyToOthers dialog modally for this node; the call returns once the dialog
        /// closes.
        /// </summary>
        public void SendSettingsToOtherLikeDevices()
        {
            ApplyToOthers a = new ApplyToOthers(this);
            a.ShowDialog();
        }

        #endregion //Green dot support

        #region Window Closing
        /// <summary>
        /// Works on a copy of ChildWindowList, so closing a form may change the list without
        /// breaking the enumeration. Names are compared exactly.
        /// </summary>
        public void CloseChildPanels(string[] match)
        {
            foreach (Form window in from window in new List<Form>(ChildWindowList)
                                    where match.Contains(window.Name)
                                    select window)
            {
                CloseChildPanel(window);
            }
        }

        /// <summary>
        /// Same copy-then-close pattern as CloseChildPanels, closing every form whose name is not
        /// in ignore.
        /// </summary>
        public void CloseChildPanelsExcept(string[] ignore)
        {
            foreach (Form window in from window in new List<Form>(ChildWindowList)
                                    where !ignore.Contains(window.Name)
                                    select window)
            {
                CloseChildPanel(window);
            }
        }

        public void CloseAllChildPanels()
        {
            while (ChildWindowList.Count > 0)
            {
                CloseChildPanel(ChildWindowList[0]);
            }
        }

        /// <summary>
        /// A TeltaNexSpinner that holds focus is detached before the form closes.
        /// </summary>
        public void CloseChildPanel(Form window)
        {
            if (window.ActiveControl is TeltaNexSpinner)
            {
                (window.ActiveControl as TeltaNexSpinner).Detach();
            }
            window.Close();
        }
        #endregion //Window Closing

        #region Metering

        /// <summary>
        /// Resets every sensor SV to its default with an app notification, except the preset-number
        /// SV. On the node manager that exclusion goes by id alone; on objects it applies only to
        /// PresetObj's SV of that id.
        /// </summary>
        protected virtual void SetAllMetersToMinValue()
        {
            if (NodeManager != null)
            {
                foreach (CrownBaseSV sv in NodeManager.StateVariables.Collection)
                {
                    if (sv.IsSensor && sv.ID != GetLastPresetSVID())
                    {
                        sv.SetToDefault();
                        sv.FireAppNotification(this, eSvChangeType.ExternalAppAction);
                    }
                }
                foreach (CrownBaseObj obj in NodeManager.Objects.Collection)
                {
                    foreach (CrownBaseSV sv in obj.StateVariables.Collection)
                    {
                        if (sv.IsSensor)
                        {
                            if (obj != PresetObj || sv.ID != GetLastPresetSVID())
                            {
                                sv.SetToDefault();
                                sv.FireAppNotification(this, eSvChangeType.ExternalAppAction);
                            }
                        }
                    }
                }
            }
        }

        protected virtual void ReSubscribe()
        {
        }

        /// <summary>
        /// Order: base state first, then resubscribe or meter reset, then the network info refresh.
        /// Going offline sets needReSubscribe so ReSubscribe runs once on the next online, and
        /// resets meters unless NoOfflineAction is suspended.
        /// </summary>
        [Browsable(false)]
        public override bool Online
        {
            get
            {
                return base.Online;
            }
            set
            {
                base.Online = value;
                if (value)
                {
                    // Onlining
                    if (needReSubscribe)
                        ReSubscribe();
                    needReSubscribe = false;
                }
                else
                {
                    // Offlining
                    needReSubscribe = true;
                    if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.NoOfflineAction))
                        SetAllMetersToMinValue();
                }
                GetNetworkAddresses(value);
            }
        }

        #endregion //Metering

        #region State Variable Attribute based faults
        /// <summary>
        /// One static timer serves all nodes; ErrorTimer creates it on first use with 2000 as its
        /// second argument, and each node adds its own Elapsed handler.
        /// </summary>
        static MultiDelegateTimer errorTimer;
        /// <summary>
        /// Seconds a raised fault is held after its last matching log entry before
        /// UpdateCurrentDeviceState clears it.
        /// </summary>
        const byte DeviceStateHoldTime = 31;
        /// <summary>
        /// ReceivedEventLogData looks only at event log entries of this category.
        /// </summary>
        const int AmpLogCategory = 16;

        protected MultiDelegateTimer ErrorTimer
        {
            get
            {
                if (errorTimer == null)
                    errorTimer = new MultiDelegateTimer(null, 2000);
                return errorTimer;
            }
        }

        /// <summary>
        /// Maps one event id to a bit in one of two 32-bit fault attributes: masks 0 to 31 go to
        /// attribute 100 and larger masks to attribute 101, at mask modulo 32. A mask of 37 gives
        /// attribute 101, bit 5.
        /// </summary>
        public class CrownNodeFaultAttribute
        {
            public const UInt16 FaultAttributeID = 100;
            enDeviceState deviceState;
            int errorCode;
            string displayName;
            byte attributeMask;  // Attribute ID = 100 + (attributeMask / 32)
            byte attributeID;
            bool errorState;
            DateTime lastErrorTime;

            public CrownNodeFaultAttribute(Int32 code, string name, enDeviceState devState, byte attrMask)
            {
                errorCode = code;
                displayName = name;
                deviceState = devState;
                attributeMask = attrMask;
            }

            /// <summary>
            /// Uses the low byte of the error code as the mask; code 0x125 gives mask 0x25, which
            /// is 37, so attribute 101, bit 5.
            /// </summary>
            public CrownNodeFaultAttribute(Int32 code, string name, enDeviceState devState)
            {
                errorCode = code;
                displayName = name;
                deviceState = devState;
                attributeMask = (byte)code;
            }

            public enDeviceState DeviceState
            {
                get { return deviceState; }
                set { deviceState = value; }
            }

            public int ErrorCode
            {
                get { return errorCode; }
                set { errorCode = value; }
            }
            public string DisplayName
            {
                get { return displayName; }
                set { displayName = value; }
            }
            /// <summary>
            /// Bit position within its attribute word: the stored mask modulo 32.
            /// </summary>
            public byte AttributeMask
            {
                get { return (byte)(attributeMask % 32); }
                set { attributeMask = value; }
            }

            /// <summary>
            /// Derived from the stored mask alone: above 31 gives 101, otherwise 100.
            /// </summary>
            public byte AttributeID
            {
                get
                {
                    if (attributeMask > 31)
                        return 101;
                    return 100;
                }
                set { attributeID = value; }
            }

            public bool ErrorState
            {
                get { return errorState; }
                set { errorState = value; }
            }

            /// <summary>
            /// Refreshed on each matching log entry; UpdateCurrentDeviceState compares it with the
            /// hold time.
            /// </summary>
            public DateTime LastErrorTime
            {
                get { return lastErrorTime; }
                set { lastErrorTime = value; }
            }
        }

        /// <summary>
        /// Nothing in this class adds to this list. It must hold its entries before
        /// InitializeDeviceSpecificFaults copies it into Faults, and
        /// UninitializeDeviceSpecificFaults clears it.
        /// </summary>
        protected List<CrownNodeFaultAttribute> CrownFaults = new List<CrownNodeFaultAttribute>();
        /// <summary>
        /// Current bit words of attributes 100 and 101; the index is the attribute id minus 100.
        /// </summary>
        uint[] FaultAttributeVal = new uint[2];

        protected virtual void InitializeDeviceSpecificFaults()
        {
            // Each entry becomes a NodeFaultAttribute with a one-bit mask; AttributeMask 5 gives 1
            // << 5 = 32. An empty CrownFaults leaves Faults as an empty array.
            Faults = new NodeFaultAttribute[CrownFaults.Count];
            for (int x = 0; x < CrownFaults.Count; x++)
            {
                CrownNodeFaultAttribute f = CrownFaults[x];
                Faults[x] = new NodeFaultAttribute(f.DisplayName, f.AttributeID, ClassID, 1 << f.AttributeMask);
            }
            ErrorTimer.Elapsed -= new System.Timers.ElapsedEventHandler(errorTimer_Elapsed);   // Allow multiple calls to this as it will only add the event once
            ErrorTimer.Elapsed += new System.Timers.ElapsedEventHandler(errorTimer_Elapsed);

        }

        void UninitializeDeviceSpecificFaults()
        {
            // Removes only this node's handler from the shared timer.
            ErrorTimer.Elapsed -= new System.Timers.ElapsedEventHandler(errorTimer_Elapsed);
            CrownFaults.Clear();
        }
        private void errorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdateCurrentDeviceState();
        }

        /// <summary>
        /// Example: attribute 101 with mask 5 set true turns bit 5 of FaultAttributeVal[1] on and
        /// sends the whole 32-bit word, so the other bits in that word are sent again unchanged.
        /// </summary>
        void UpdateFaultAttributeValue(CrownNodeFaultAttribute cnfa, bool val)
        {
            int attrIndex = cnfa.AttributeID - CrownNodeFaultAttribute.FaultAttributeID;
            FaultAttributeVal[attrIndex] = Bit.Set(FaultAttributeVal[attrIndex], cnfa.AttributeMask, val);
            ATTRIB_DATA[] attributesToSend = new ATTRIB_DATA[1];
            attributesToSend[0] = new ATTRIB_DATA((eNmAttributes)cnfa.AttributeID, eSvValueTypes.SvtUInt32, FaultAttributeVal[attrIndex]);
            ProcessNodeFaultAttributes(attributesToSend);
        }

        /// <summary>
        /// Adds both fault words, attribute 100 and 101, after the base initial state.
        /// </summary>
        public override void SendDeviceEventInitialState()
        {
            base.SendDeviceEventInitialState();
            ATTRIB_DATA[] attributesToSend = new ATTRIB_DATA[2];
            attributesToSend[0] = new ATTRIB_DATA((eNmAttributes)CrownNodeFaultAttribute.FaultAttributeID, eSvValueTypes.SvtUInt32, FaultAttributeVal[0]);
            attributesToSend[1] = new ATTRIB_DATA((eNmAttributes)CrownNodeFaultAttribute.FaultAttributeID + 1, eSvValueTypes.SvtUInt32, FaultAttributeVal[1]);
            ProcessNodeFaultAttributes(attributesToSend);
        }

        /// <summary>
        /// Only raised faults whose device state is exactly DeviceFault count; warnings never make
        /// this true.
        /// </summary>
        public bool DeviceIsInFault()
        {
            foreach (CrownNodeFaultAttribute cnfa in CrownFaults)
            {
                if (cnfa.ErrorState && cnfa.DeviceState == enDeviceState.DeviceFault)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the first fault with this error code is handled. Its time is refreshed every time,
        /// which extends the hold, but the attribute bit is sent only on the change from clear to
        /// raised. The device state is recomputed whether or not a fault matched.
        /// </summary>
        protected void ProcessErrorString(ushort eventID)
        {
            foreach (CrownNodeFaultAttribute cnfa in CrownFaults)
            {
                if (cnfa.ErrorCode == eventID)
                {
                    cnfa.LastErrorTime = DateTime.Now;
                    if (cnfa.ErrorState)
                        break;
                    cnfa.ErrorState = true;
                    UpdateFaultAttributeValue(cnfa, cnfa.ErrorState);
                    break;
                }
            }
            UpdateCurrentDeviceState();
        }

        /// <summary>
        /// A null array is ignored, and entries of any other category are dropped.
        /// </summary>
        public override void ReceivedEventLogData(EventLogData[] Entries)
        {
            if (Entries != null)
            {
                foreach (EventLogData e in Entries)
                {
                    if (e.Category == AmpLogCategory)
                        ProcessErrorString(e.EventID);
                }
            }
        }

        /// <summary>
        /// Starts from the current state with warning, fault and production mode bits cleared, so
        /// those bits come only from raised faults. Example: a fault last logged at time t is still
        /// counted at t+30 s; at t+32 s it is cleared and its bit sent as 0. CurrentDeviceState is
        /// written only when the result differs.
        /// </summary>
        void UpdateCurrentDeviceState()
        {
            enDeviceState deviceState = CurrentDeviceState & ~(enDeviceState.DeviceWarning | enDeviceState.DeviceFault | enDeviceState.ProductionMode);
            foreach (CrownNodeFaultAttribute cnfa in CrownFaults)
            {
                if (cnfa.ErrorState)
                {
                    if (DateTime.Now > cnfa.LastErrorTime.AddSeconds(DeviceStateHoldTime))
                    {
                        cnfa.ErrorState = false;
                        UpdateFaultAttributeValue(cnfa, cnfa.ErrorState);
                    }
                }
                if (cnfa.ErrorState)
                    deviceState |= cnfa.DeviceState;
            }
            if (deviceState != CurrentDeviceState)
                CurrentDeviceState = deviceState;
        }

        #endregion

        #region Network Addresses

        /// <summary>
        /// Online: asks the global network for this address's info and formats each field as text,
        /// leaving the serial number empty. Offline: every text field reads Unknown/Offline while
        /// networkType keeps its last value.
        /// </summary>
        protected void GetNetworkAddresses(bool online)
        {
            if (online)
            {
                byte[] hwAddr = null;
                bool hasIPAddress = false;
                TCPIPNetworkInfo netInfo = new TCPIPNetworkInfo();
                TELTANEX.VALRIBEX.Networking.Router.GlobalNetwork.GetNetworkInfo(Address, ref hwAddr, ref hasIPAddress, ref netInfo);
                networkType = netInfo.netType;
                ipAddress = netInfo.IPAddr.ToString();
                subnetMask = netInfo.SubnetMask.ToString();
                gateway = netInfo.Gateway.ToString();
                // Formatted with a colon between byte groups.
                macAddress = MacAddress.FormatMacAddress(netInfo.MacAddr, ':');
                serialNr = "";
            }
            else
            {
                ipAddress = "Unknown/Offline";
                subnetMask = "Unknown/Offline";
                gateway = "Unknown/Offline";
                macAddress = "Unknown/Offline";
                serialNr = "Unknown/Offline";
            }
        }

        int networkType;
        string ipAddress;
        string subnetMask;
        string gateway;
        string macAddress;
        string serialNr;

        [Browsable(false)]
        public int NetworkType { get { return networkType; } }
        [Browsable(false)]
        public string IPAddress { get { return ipAddress; } }
        [Browsable(false)]
        public string SubnetMask { get { return subnetMask; } }
        [Browsable(false)]
        public string Gateway { get { return gateway; } }

        [Browsable(false)]
        public string MACAddress { get { return macAddress; } }
        [Browsable(false)]
        public string SerialNr { get { return serialNr; } }

        #endregion //Network Addresses

        #region Restore Defaults
        /// <summary>
        /// The default allows pasting only between nodes of the same class id.
        /// </summary>
        public virtual bool CanPasteBetween(uint SourceClassID, uint DestClassID)
        {
            // override in module to allow paste from different device
            return SourceClassID == DestClassID;
        }


        /// <summary>
        /// Returns false unless overridden; IsPresetSV and NodeManagerPresetBlob use it to leave
        /// preset data SVs out.
        /// </summary>
        public virtual bool IsPresetDataSV(StateVariable sv)
        {
            return false; // override in module
        }

        public virtual bool IsPresetNameSV(StateVariable sv)
        {
            return false; // override in module
        }

        /// <summary>
        /// Clears ModifiedFlag on the preset SVs of one object, leaving other flags intact.
        /// </summary>
        void ClearModifiedFlagOnPresetSVs(Object obj)
        {
            foreach (CrownBaseSV sv in from sv in obj.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>()
                                       where sv.IncludeInPreset
                                       select sv)
            {
                sv.Flags &= ~SVFLAGS.ModifiedFlag;
            }
        }

        /// <summary>
        /// Node manager first, then every object in address order.
        /// </summary>
        public void ClearModifiedFlagOnPresetSVs()
        {
            ClearModifiedFlagOnPresetSVs(NodeManager);
            foreach (Object obj in NodeManager.Objects.AddressOrderedCollection)
            {
                ClearModifiedFlagOnPresetSVs(obj);
            }
        }

        /// <summary>
        /// A preset SV marked modified keeps its value and only loses the flag; an unmodified one
        /// that is off its default is reset and notified. So an SV changed since the last clear
        /// survives exactly one call.
        /// </summary>
        void SetPresetSVsToDefault(Object obj)
        {
            foreach (CrownBaseSV sv in from sv in obj.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>()
                                       where sv.IncludeInPreset
                                       select sv)
            {
                if ((sv.Flags & SVFLAGS.ModifiedFlag) == SVFLAGS.ModifiedFlag)
                {
                    sv.Flags &= ~SVFLAGS.ModifiedFlag;
                }
                else if (!sv.IsDefault())
                {
                    sv.SetToDefault();
                    sv.FireAppNotification(this, eSvChangeType.ExternalAppAction);
                }
            }
        }

        public virtual void SetPresetSVsToDefault()
        {
            SetPresetSVsToDefault(NodeManager);
            foreach (Object obj in NodeManager.Objects.AddressOrderedCollection)
            {
                SetPresetSVsToDefault(obj);
            }
        }

        /// <summary>
        /// True only for preset name or data SVs that live on PresetObj itself.
        /// </summary>
        bool IsPresetSV(CrownBaseSV sv)
        {
            return sv.Parent == PresetObj &&
                (IsPresetDataSV(sv) || IsPresetNameSV(sv));
        }

        /// <summary>
        /// Skips sensors, momentary, read-only, firmware-only and developer-parameter SVs, preset
        /// name and data SVs, and SVs not writeable under access control; the rest go to their
        /// defaults with an app notification.
        /// </summary>
        void RestoreDefaultValues(Object obj)
        {
            foreach (CrownBaseSV sv in from sv in obj.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>()
                                       where
                                           !sv.IsSensor &&
                                           !sv.Momentary &&
                                           !sv.ReadOnly &&
                                           !sv.FirmwareOnly &&
                                           !sv.DevParam &&
                                           !IsPresetSV(sv) &&
                                           sv.AccessControlIsWriteable
                                       select sv)
            {
                sv.SetToDefault();
                sv.FireAppNotification(this, eSvChangeType.ExternalAppAction);
            }
        }

        /// <summary>
        /// Override this method in specific modules to also store module's state
        /// </summary>
        public virtual void RestoreDefaultValues()
        {
            RestoreDefaultValues(NodeManager);
            foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
            {
                RestoreDefaultValues(obj);
            }
            DeviceFilePassword = ""; //must be done after objs are restored
            // Online, the restored values and the protected SVs, including the cleared password,
            // are sent to the device.
            if (Online)
            {
                SendAllStateVariables(false);
                SendProtectedSVValues();
            }
            else
            {
                RecallPreset(1);    // reinforce the defaults (in NetSim mode)
            }
        }

        #endregion

        #region Presets Support

        /// <summary>
        /// Nothing in this class assigns it. Null means the node has no presets, and
        /// InitializeNodeManager then skips the preset-number subscription.
        /// </summary>
        public Object PresetObj;

        public virtual Object GetPresetObject()
        {
            return PresetObj;
        }

        public virtual IDeviceStateVariable GetLastPresetNameSV()
        {
            return null;
        }

        /// <summary>
        /// Goes through GetPresetObject, so an override of that method also moves where names are
        /// looked up.
        /// </summary>
        public IDeviceStateVariable GetPresetNameSV(ushort presetNumber)
        {
            ushort id = PresetNameID(presetNumber);
            return GetPresetObject().StateVariables[id];
        }

        public virtual bool HasPresets
        {
            get { return PresetObj != null; }
        }

        public virtual IDeviceStateVariable GetLastPresetSV()
        {
            return GetPresetObject().StateVariables[GetLastPresetSVID()];
        }

        /// <summary>
        /// Returns 0 unless overridden; InitializeNodeManager and the metering reset use this id
        /// for the preset-number SV.
        /// </summary>
        public virtual ushort GetLastPresetSVID()
        {
            return 0;
        }

        public virtual ushort GetPresetValidSVID()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 unless overridden; DeletePreset treats an id of 0 as having no such SV.
        /// </summary>
        public virtual ushort PresetNameID(ushort presetNr)
        {
            return 0;
        }

        public virtual ushort PresetDataID(ushort presetNr)
        {
            return 0;
        }

        public virtual ushort[] GetPresetNameIDs()
        {
            return null;
        }

        public virtual ushort[] GetPresetDataIDs()
        {
            return null;
        }

        public virtual ushort PresetNameIDToPresetNr(ushort anID)
        {
            return 0;
        }

        public virtual string[] GetPresetNames()
        {
            return null;
        }

        /// <summary>
        /// Default is the largest ushort value.
        /// </summary>
        public virtual ushort PresetNameMaxLength
        {
            get { return ushort.MaxValue; }
        }

        /// <summary>
        /// Default gives no character set and sets the out flag to true.
        /// </summary>
        public virtual string GetAllowedPresetNameCharacters(out bool fetchAllowedCharacters)
        {
            fetchAllowedCharacters = true;
            return null;
        }

        public virtual bool PresetIsLocked(ushort presetNr)
        {
            return false;
        }

        /// <summary>
        /// Resets a preset's data to two bytes holding a big-endian class id (0 when the preset
        /// object is the node manager) and its name to "Preset n"; ids of 0 are skipped. Class id
        /// 0x0102 gives data bytes 01 02.
        /// </summary>
        public void DeletePreset(ushort presetNr)
        {
            ushort pSV = PresetDataID(presetNr);
            ushort nSV = PresetNameID(presetNr);
            
            var obj = GetPresetObject();
            if (obj != null)
            {
                if (pSV != 0)
                {
                    obj.StateVariables[pSV].Value = new byte[2];
                    // it is easier to convert this zero length block than deal in byte arrays. 
                    ushort classID = 0;
                    if (!(obj is CrownBaseNodeManager))
                        classID = ClassID;
                    // On a little-endian machine the swap turns BitConverter's bytes into
                    // big-endian order before they are copied over the two-byte value.
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes(classID), 0, 2), 0, (byte[])obj.StateVariables[pSV].Value, 0, 2);
                    obj.StateVariables[pSV].FireChangeNotification(null, eSvChangeType.ExternalAppAction);
                }
                if (nSV != 0)
                {
                    obj.StateVariables[nSV].Value = "Preset " + presetNr.ToString();
                    obj.StateVariables[nSV].FireChangeNotification(null, eSvChangeType.ExternalAppAction);
                }
            }
        }

        /// <summary>
        /// Requests the single data SV of presetNr from the device through PresetObj.
        /// </summary>
        protected void GetPresetData(ushort presetNr)
        {
            ushort[] getMulti = new ushort[1];
            getMulti[0] = PresetDataID(presetNr);
            PresetObj.SendMultiSvGet(getMulti);
        }

        /// <summary>
        /// Reads name and data from the cached SV values, casting them to string and byte array.
        /// </summary>
        protected void GetPresetNameAndData(ushort presetNr, ref string name, ref byte[] data)
        {
            name = (string)PresetObj.StateVariables[PresetNameID(presetNr)].Value;
            data = (byte[])PresetObj.StateVariables[PresetDataID(presetNr)].Value;
        }

        /// <summary>
        /// A null name leaves the stored name as it is; the data is always written and notified.
        /// </summary>
        protected void StorePresetNameAndData(ushort presetNr, string name, byte[] data)
        {
            if (name != null)
            {
                PresetObj.StateVariables[PresetNameID(presetNr)].Value = name;
                PresetObj.StateVariables[PresetNameID(presetNr)].FireChangeNotification(null, eSvChangeType.ExternalAppAction);
            }
            PresetObj.StateVariables[PresetDataID(presetNr)].Value = data;
            PresetObj.StateVariables[PresetDataID(presetNr)].FireChangeNotification(null, eSvChangeType.ExternalAppAction);
        }

        /// <summary>
        /// Parses with the overridable ParsePresetBlob, sorts by SV id and sends one line per
        /// entry; string values lose their trailing NULs.
        /// </summary>
        protected void DumpPresetBlob(byte[] blob)
        {
            List<PresetEntry> pel = ParsePresetBlob(blob);
            pel.Sort(new PresetEntryCompare());   // sort by SV Id
            foreach (PresetEntry pe in pel)
            {
                string val = pe.Value is string ? pe.Value.ToString().TrimEnd('\0') : pe.Value.ToString();
                CodeSiteProxy.SendFmtMsg("{0} {1} {2} {3}", pe.SVID, pe.SVName, val, pe.RawValue);
            }
        }

        /// <summary>
        /// This method does not account for REFP REFD which was not adopted by all products
        /// </summary>
        /// <param name="blob"></param>
        /// <returns></returns>
        public List<PresetEntry> ParseLegacyPresetBlob(
            VirtualDevice vd,
            byte[] blob)
        {
            // Layout read here: a two-byte big-endian total size, then entries of a two-byte
            // length, a two-byte SV id and the value. Each value is decoded into a temporary copy
            // of the virtual device's SV of that id, so the device's own SV is not changed.
            List<PresetEntry> pel = new List<PresetEntry>();

            UInt32 p = 0;
            UInt16 intSize = 0;
            // A blob shorter than two bytes gives an empty list.
            if (blob.Length >= 2)
            {
                intSize = BitConverter.ToUInt16((SwapBytes(blob, p, 2)), 0);
                p += 2;
            }
            else
            {
                return pel;
            }
            // Example: a 10-byte blob whose size field says 6 is rejected, since 10 > 6 + 2; a
            // blob no longer than size plus two passes.
            if (blob.Length > intSize + 2)
            {
                CodeSiteProxy.SendFmtMsg("Preset has bogus size node={0} block size={1} internal size={2}",
                    vd.Address, blob.Length, intSize);
                CodeSiteProxy.Send("Bad block", blob);
                return pel;
            }
            // Starts at offset 2 and stops at the end of the blob or at the first entry whose
            // header or value would run past it; entries already read are kept.
            while (p < (UInt32)blob.LongLength)
            {
                if ((long)p + 4 > blob.LongLength)
                {
                    CodeSiteProxy.SendFmtMsg("Preset entry header exceeds block node={0} block size={1} offset={2}",
                        vd.Address, blob.Length, p);
                    break;
                }
                UInt32 pbsz = BitConverter.ToUInt16((SwapBytes(blob, p, 2)), 0);
                p += 2;
                PresetEntry pe = new PresetEntry();
                pe.Length = pbsz;
                pe.SVID = BitConverter.ToUInt16((SwapBytes(blob, p, 2)), 0);
                p += 2;
                if ((long)p + pe.Length > blob.LongLength)
                {
                    CodeSiteProxy.SendFmtMsg("Preset entry exceeds block node={0} block size={1} offset={2} entry size={3}",
                        vd.Address, blob.Length, p, pe.Length);
                    break;
                }
                // RawValue is filled for every entry, known or not.
                pe.RawValue = DumpHexValues(blob, p, pe.Length);
                // SV ids the device lacks are kept as UNKNOWN with no value and skipped by their
                // stated length.
                if (vd.StateVariables[pe.SVID] == null)
                {
                    pe.SVName = "UNKNOWN";
                    p += pe.Length; // skip it
                }
                else
                {
                    CrownBaseSV sv = new CrownBaseSV(vd.StateVariables[pe.SVID]);
                    // The decoder returns the new offset; for fixed-size types it advances by the
                    // type's own size, not by pe.Length.
                    p = RetrieveSVValueFromPresetBlob(blob, p, pe.Length, sv);
                    pe.SVName = sv.Name;
                    pe.Value = sv.Value;
                    pe.DataType = sv.DataType;
                    sv.Dispose();
                }
                pel.Add(pe);
            }
            return pel;
        }

        /// <summary>
        /// Example: bytes 0A 1B at offset p with len 2 give "[0A 1B]"; len 0 gives "[]".
        /// </summary>
        protected static string DumpHexValues(byte[] blob, UInt32 p, UInt32 len)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            for (UInt32 i = p; i < p + len; i++)
            {
                sb.Append(blob[i].ToString("X2"));
                if (i != (p + len - 1))
                    sb.Append(" ");
            }
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>
        /// Default parses nothing, so DumpPresetBlob and PresetToNodeManagerSVs get an empty list
        /// unless overridden.
        /// </summary>
        public virtual List<PresetEntry> ParsePresetBlob(byte[] blob)
        {
            return new List<PresetEntry>();
        }

        public List<PresetEntry> ParsePresetBlob(ushort presetNr)
        {
            return ParsePresetBlob((byte[])PresetObj.StateVariables[PresetDataID(presetNr)].Value);
        }

        public virtual byte[] PresetEntriesToPresetBlob(List<PresetEntry> presetList)
        {
            return null;
        }

        /// <summary>
        /// Copies len bytes from start in reverse order into a new array; the source is not
        /// changed. {1,2,3,4} with start 1 and len 2 gives {3,2}.
        /// </summary>
        protected byte[] SwapBytes(byte[] src, UInt32 start, UInt32 len)
        {
            byte[] rtn = new byte[len];
            for (int x = 0; x < (long)len; x++)
            {
                rtn[x] = src[start + len - 1 - x];
            }
            return rtn;
        }

        /// <summary>
        /// Decodes one value of dataType at p and returns the offset after it. With swap true,
        /// multi-byte numbers are reversed first, i.e. read big-endian on a little-endian machine.
        /// Fixed-size types ignore len; a type not listed leaves value and p unchanged.
        /// </summary>
        protected UInt32 RetrieveDataFromPresetBlob(
            byte[] blob,
            UInt32 p,
            UInt32 len,
            eSvValueTypes dataType,
            ref object value,
            bool swap=true)
        {
            switch (dataType)
            {
                // Stored as the raw byte, so the value is a byte, not a signed one.
                case eSvValueTypes.SvtSByte:
                    value = blob[p++];
                    break;
                case eSvValueTypes.SvtByte:
                    value = blob[p++];
                    break;
                case eSvValueTypes.SvtInt16:
                    value = swap?
                        BitConverter.ToInt16((SwapBytes(blob, p, 2)), 0):
                        BitConverter.ToInt16(blob, (int)p);
                    p += 2;
                    break;
                case eSvValueTypes.SvtUInt16:
                    value = swap? 
                        BitConverter.ToUInt16((SwapBytes(blob, p, 2)), 0):
                        BitConverter.ToUInt16(blob, (int)p);
                    p += 2;
                    break;
                case eSvValueTypes.SvtInt32:
                    value = swap?
                        BitConverter.ToInt32((SwapBytes(blob, p, 4)), 0):
                        BitConverter.ToInt32(blob, (int)p);
                    p += 4;
                    break;
                case eSvValueTypes.SvtUInt32:
                    value = swap?
                        BitConverter.ToUInt32((SwapBytes(blob, p, 4)), 0):
                        BitConverter.ToUInt32(blob, (int)p);
                    p += 4;
                    break;
                case eSvValueTypes.SvtInt64:
                    value = swap ?
                        BitConverter.ToInt64((SwapBytes(blob, p, 8)), 0) :
                        BitConverter.ToInt64(blob, (int)p);
                    p += 8;
                    break;
                case eSvValueTypes.SvtUInt64:
                    value = swap ?
                        BitConverter.ToUInt64((SwapBytes(blob, p, 8)), 0) :
                        BitConverter.ToUInt64(blob, (int)p);
                    p += 8;
                    break;
                case eSvValueTypes.SvtFloat:
                    value = swap ?
                        BitConverter.ToSingle((SwapBytes(blob, p, 4)), 0) :
                        BitConverter.ToSingle(blob, (int)p);
                    p += 4;
                    break;
                case eSvValueTypes.SvtDouble:
                    value = swap ?
                        BitConverter.ToDouble((SwapBytes(blob, p, 8)), 0) :
                        BitConverter.ToDouble(blob, (int)p);
                    p += 8;
                    break;
                case eSvValueTypes.SvtBlob:
                case eSvValueTypes.SvtVarLenByteArray:
                    // A len of 0xFFFFFFFF means a length prefix follows: four bytes for
                    // SvtVarLenByteArray, two for SvtBlob. A SvtBlob starting 00 03 reads the
                    // three bytes after that prefix.
                    if (len == 0xFFFFFFFF)
                    {
                        if (dataType == eSvValueTypes.SvtVarLenByteArray)
                        {
                            len = swap ?
                                BitConverter.ToUInt32((SwapBytes(blob, p, 4)), 0) :
                                BitConverter.ToUInt32(blob, (int)p);
                            p += 4;
                        }
                        else
                        {
                            len = swap ? 
                                BitConverter.ToUInt16((SwapBytes(blob, p, 2)), 0) :
                                BitConverter.ToUInt16(blob, (int)p);
                            p += 2;
                        }
                    }
                    // A length running past the blob end raises ArgumentOutOfRangeException naming
                    // len.
                    if ((long)p + len > blob.LongLength)
                        throw new ArgumentOutOfRangeException("len");
                    value = new byte[len];
                    Buffer.BlockCopy(blob, (int)p, (byte[])value, 0, (int)len);
                    p += len;
                    break;
                case eSvValueTypes.SvtString:
                    try
                    {
                        // With a prefix, the string is big-endian UTF-16 and the prefix gives its
                        // byte count; without one, len bytes of ASCII are read.
                        if (len == 0xFFFFFFFF)
                        {
                            len = swap ? 
                                BitConverter.ToUInt16((SwapBytes(blob, p, 2)), 0) :
                                BitConverter.ToUInt16(blob, (int)p);
                            p += 2;
                            value = Encoding.BigEndianUnicode.GetString(blob, (int)p, (int)(UInt16)len);
                        }
                        else
                        {
                            value = Encoding.ASCII.GetString(blob, (int)p, (int)(UInt16)len);
                        }
                        p += len;
                    }
                    catch (Exception ex)
                    {
                        // only covers the string exception case
                        CodeSiteProxy.SendException("RetrieveSVValueFromPresetBlob", ex);
                        // On a decode error the value becomes BAD and the offset still moves past
                        // len bytes.
                        p += len; // skip it
                        value = "BAD";
                    }
                    break;
            }
            return p;
        }

        /// <summary>
        /// The SV's own data type selects the decoding, and the decoded value replaces sv.Value.
        /// </summary>
        protected UInt32 RetrieveSVValueFromPresetBlob(byte[] blob, UInt32 p, UInt32 len, StateVariable sv, bool swap=true)
        {
            object val = null;
            UInt32 rtn = RetrieveDataFromPresetBlob(blob, p, len, sv.DataType, ref val, swap);
            sv.Value = val;
            return rtn;
        }

        /// <summary>
        /// Writes one value at p in big-endian order (on a little-endian machine) and returns the
        /// offset after it. No bounds check is made here, so the caller must size blob for the
        /// value.
        /// </summary>
        protected int CopySVDataToPresetBlob(
            byte[] blob,
            int p,
            eSvValueTypes dataType, 
            object value)
        {
            switch (dataType)
            {
                case eSvValueTypes.SvtSByte:
                    // Only the first of the Int16's bytes is copied, which on a little-endian
                    // machine is the byte value itself.
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)(byte)value), 0, blob, p, 1);
                    p += 1;
                    break;
                case eSvValueTypes.SvtByte:
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)(byte)value), 0, blob, p, 1);
                    p += 1;
                    break;
                case eSvValueTypes.SvtInt16:
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((Int16)value), 0, 2), 0, blob, p, 2);
                    p += 2;
                    break;
                case eSvValueTypes.SvtUInt16:
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((UInt16)value), 0, 2), 0, blob, p, 2);
                    p += 2;
                    break;
                case eSvValueTypes.SvtInt32:
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((Int32)value), 0, 4), 0, blob, p, 4);
                    p += 4;
                    break;
                case eSvValueTypes.SvtUInt32:
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((UInt32)value), 0, 4), 0, blob, p, 4);
                    p += 4;
                    break;
                case eSvValueTypes.SvtInt64:
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((Int64)value), 0, 8), 0, blob, p, 8);
                    p += 8;
                    break;
                case eSvValueTypes.SvtUInt64:
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((UInt64)value), 0, 8), 0, blob, p, 8);
                    p += 8;
                    break;
                case eSvValueTypes.SvtFloat:
                    // A float SV may hold a double value. It is narrowed to a float before its
                    // four bytes are swapped.
                    byte[] dbl = value is double ? BitConverter.GetBytes((float)(double)value) : BitConverter.GetBytes((float)value);
                    Buffer.BlockCopy(SwapBytes(dbl, 0, 4), 0, blob, p, 4);
                    p += 4;
                    break;
                case eSvValueTypes.SvtDouble:
                    Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((double)value), 0, 8), 0, blob, p, 8);
                    p += 8;
                    break;
                case eSvValueTypes.SvtBlob:
                case eSvValueTypes.SvtVarLenByteArray:
                    byte[] ba = (byte[])value;
                    // Prefix width matches the reader: four bytes for SvtVarLenByteArray, two for
                    // SvtBlob.
                    if (dataType == eSvValueTypes.SvtVarLenByteArray)
                    {
                        Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((UInt32)ba.Length), 0, 4), 0, blob, p, 4);
                        p += 4;
                    }
                    else
                    {
                        Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((UInt16)ba.Length), 0, 2), 0, blob, p, 2);
                        p += 2;
                    }
                    Buffer.BlockCopy(ba, 0, blob, p, ba.Length);
                    p += ba.Length;
                    break;
                case eSvValueTypes.SvtString:
                    string st = (string)value;
                    if (!st.EndsWith("\0")) st += "\0";
                    // A NUL is appended if missing. With no node manager SVs the text is
                    // big-endian UTF-16 after a two-byte byte count, otherwise ASCII with no
                    // prefix. "A" becomes "A\0": 00 04 then 00 41 00 00, or just 41 00.
                    byte[] ba2 = NodeManager.StateVariables.Count == 0 ? Encoding.BigEndianUnicode.GetBytes(st) : Encoding.ASCII.GetBytes(st);
                    if (NodeManager.StateVariables.Count == 0)
                    {
                        Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes((UInt16)ba2.Length), 0, 2), 0, blob, p, 2);
                        p += 2;
                    }
                    Buffer.BlockCopy(ba2, 0, blob, p, ba2.Length);
                    p += ba2.Length;
                    break;
            }
            return p;
        }

        protected int CopySVDataToPresetBlob(byte[] blob, int p, CrownBaseSV sv)
        {
            return CopySVDataToPresetBlob(blob, p, sv.DataType, sv.Value);
        }

        /// <summary>
        /// Default accepts only files whose class id equals this node's.
        /// </summary>
        protected virtual bool PresetFileClassIDIsCompatible(ushort classID)
        {
            return classID == ClassID;
        }

        /// <summary>
        /// Default writes this node's class id whatever the preset number.
        /// </summary>
        protected virtual ushort PresetFileClassID(ushort presetNr)
        {
            return ClassID;
        }

        /// <summary>
        /// This is used with PMSetups for snapshot presets
        /// </summary>
        /// <returns></returns>
        public virtual byte[] SVsToPresetBlob()
        {
            return null;
        }

        /// <summary>
        /// Reads to the first Preset element and checks its ClassID, showing an error box and
        /// returning null when incompatible. It then decodes Length bytes of base64 in 4096-byte
        /// chunks. Null also comes back for a negative length, for fewer bytes than Length, or when
        /// no Preset element exists.
        /// </summary>
        protected byte[] PresetFromXml(System.Xml.XmlTextReader r, out string presetName)
        {
            presetName = "";
            while (r.Read())
            {
                if (r.Name == "Preset")
                {
                    ushort classID = Convert.ToUInt16(r.GetAttribute("ClassID"));
                    if (!PresetFileClassIDIsCompatible(classID))
                    {
                        MessageBox.Show("This preset file is incompatible with the target device", "Open Preset", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    presetName = r.GetAttribute("Name");
                    int len = Convert.ToInt32(r.GetAttribute("Length"));
                    if (len < 0)
                        return null;
                    byte[] result;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] chunk = new byte[4096];
                        int n;
                        // Each read asks for no more than the bytes still missing, so surplus
                        // base64 is left unread.
                        while (ms.Length < len &&
                               (n = r.ReadBase64(chunk, 0, (int)Math.Min((long)chunk.Length, len - ms.Length))) > 0)
                        {
                            ms.Write(chunk, 0, n);
                        }
                        result = ms.ToArray();
                    }
                    if (result.Length != len)
                        return null;
                    if (NodeManager.StateVariables.Count != 0 && result.Length >= 2)
                    {
                        // the preset file needs to be converted to a legacy audio manager preset styled file
                        // the PMP file contains a (2 byte) length field at the beginning but PTC Module
                        // uses a preset blob without that length - so we need to fix it up
                        ushort lengthFromFile = BitConverter.ToUInt16(SwapBytes(result, 0, 2), 0);
                        // Example: a 100-byte result whose first two bytes say 100 gets 98 written
                        // there; any other leading value is left alone. Only the low two bytes of
                        // the int, reversed, are written.
                        if (lengthFromFile == len)
                        {
                            // adjust it if needs be
                            Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes(lengthFromFile - 2), 0, 2), 0, result, 0, 2);
                        }
                    }
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes one indented Preset element with ClassID, Name and Length attributes and the data
        /// as base64 text, the format PresetFromXml reads back.
        /// </summary>
        protected void PresetToXml(System.Xml.XmlTextWriter w, ushort presetNr, string presetName, byte[] presetData)
        {
            w.Formatting = System.Xml.Formatting.Indented;
            w.WriteStartDocument();
            w.WriteStartElement("Preset");
            w.WriteAttributeString("ClassID", PresetFileClassID(presetNr).ToString());
            w.WriteAttributeString("Name", presetName);
            w.WriteAttributeString("Length", presetData.Length.ToString());
            w.WriteBase64(presetData, 0, presetData.Length);
            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
        }

        /// <summary>
        /// Only XML parse errors give false; other errors, such as a missing file, propagate to the
        /// caller.
        /// </summary>
        protected bool IsXMLPresetFile(string fileName)
        {
            try
            {
                System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Load(fileName);
                var p = xDoc.XPathSelectElement("//Preset");
                return p != null;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// The file is written with ASCII encoding; errors are shown in a message box and not
        /// rethrown.
        /// </summary>
        public void PresetToFile(string fileName, ushort presetNr)
        {
            string presetName = null;
            byte[] presetData = null;
            GetPresetNameAndData(presetNr, ref presetName, ref presetData);
            try
            {
                using (System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(fileName, Encoding.ASCII))
                {
                    PresetToXml(w, presetNr, presetName, presetData);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to write preset file!\n\r" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        public virtual void PresetFromFile(string fileName, ushort presetNr)
        {
        }

        /// <summary>
        /// Only app-driven changes update PresetNumber.
        /// </summary>
        private void CurrentPresetSvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.ExternalAppAction)
                PresetNumber = Convert.ToUInt16(sv.Value);
        }

        /// <summary>
        /// A null value reads as preset 1. Setting writes the value and raises an ExternalAppAction
        /// change notification.
        /// </summary>
        [Browsable(false)]
        public virtual ushort CurrentPresetNumber
        {
            get
            {
                if (PresetObj.StateVariables[GetLastPresetSVID()].Value == null)
                    return 1;
                return Convert.ToUInt16(PresetObj.StateVariables[GetLastPresetSVID()].Value);
            }
            set
            {
                PresetObj.StateVariables[GetLastPresetSVID()].Value = value;
                PresetObj.StateVariables[GetLastPresetSVID()].FireChangeNotification(null, eSvChangeType.ExternalAppAction);
            }
        }

        public virtual void CreatePresetCompareSvs()
        {
        }

        public virtual void CompareToPresetCompareSvs()
        {
        }

        /// <summary>
        /// The node manager's preset SVs (not the preset names and data) as preset data: its size,
        /// then per SV the length of its value, its id and its value, each number two bytes
        /// big-endian.
        /// </summary>
        protected byte[] NodeManagerPresetBlob()
        {
            // Each value is first written into a 1024-byte scratch buffer, so a single value must
            // fit there. A UInt16 SV with id 7 and value 300 gives the entry 00 02 00 07 01 2C,
            // and with only that SV the blob is 00 06 followed by it.
            var entries = new List<byte[]>();
            int size = 0;
            foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
            {
                // Leaves out SVs not in presets and the preset name and data SVs themselves.
                if (!sv.IncludeInPreset || IsPresetDataSV(sv) || IsPresetNameSV(sv))
                    continue;
                byte[] value = new byte[1024];
                int len = CopySVDataToPresetBlob(value, 0, sv);
                byte[] entry = new byte[4 + len];
                entry[0] = (byte)(len >> 8);
                entry[1] = (byte)len;
                entry[2] = (byte)(sv.ID >> 8);
                entry[3] = (byte)sv.ID;
                System.Buffer.BlockCopy(value, 0, entry, 4, len);
                entries.Add(entry);
                size += entry.Length;
            }
            byte[] blob = new byte[2 + size];
            blob[0] = (byte)(size >> 8);
            blob[1] = (byte)size;
            int p = 2;
            foreach (byte[] e in entries)
            {
                System.Buffer.BlockCopy(e, 0, blob, p, e.Length);
                p += e.Length;
            }
            return blob;
        }

        /// <summary>Sets the node manager's SVs from the preset data of presetNr.</summary>
        protected void PresetToNodeManagerSVs(ushort presetNr)
        {
            // Entries whose SV id the node manager lacks, or that carry no value, are skipped.
            foreach (PresetEntry pe in ParsePresetBlob(presetNr))
            {
                StateVariable sv = NodeManager.StateVariables[pe.SVID];
                if (sv != null && pe.Value != null)
                    sv.SetValue(this, pe.Value);
            }
        }

        protected virtual void SVsToPreset(ushort presetNr, string presetName)
        {
        }

        public virtual void PresetToSVs(ushort presetNr)
        {
        }

        public virtual void PMPresets_PreSendPreset()
        {
        }

        public virtual void PMPresets_PostSendPreset()
        {
        }

        /// <summary>
        /// Calls cb once for each preset SV of one object, with the object, the SV and its channel.
        /// </summary>
        private void PMPresets_TraverseObj(Object obj, PMPresets_Callback cb)
        {
            foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection)
            {
                if (sv.IncludeInPreset)
                {
                    cb(obj, sv, sv.Channel);
                }
            }
        }

        /// <summary>
        /// Node manager first, then every object in address order.
        /// </summary>
        public void PMPresets_Traverse(PMPresets_Callback cb)
        {
            PMPresets_TraverseObj(NodeManager, cb);
            foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
            {
                PMPresets_TraverseObj(obj, cb);
            }
        }

        public virtual ProcessingType PMPresets_ProcessingType(Object obj, StateVariable sv)
        {
            // Returns the zero value of ProcessingType unless overridden.
            return 0;
        }

        public void RecallPresetFromPM(
            ushort presetNr)
        {
            BraveRiaPresets.RecallPreset(this, presetNr);
        }

        // this is called when a control interface (wall panel) directly changes a Preset
        // this will allow the colors to remain synced (AM Presets and PM Presets and snapshots)
        public void UpdateColorFromPM(ushort presetNumber, byte presetColor)
        {
            BraveRiaPresets.UpdatePresetColor(this, presetNumber, presetColor);
        }

        // from this module - on main PC
        public void StorePreset(ushort presetNr, string newName)
        {
            // Without Store permission it logs and returns. Online: optionally renames, asks the
            // device to store, then requests the new data back. Offline: SVsToPreset packs the
            // local SVs, the preset becomes current and the compare SVs are rebuilt.
            if (!NodeManager.IsDoable(eNmPermissions.Store))
            {
                EventLog.TeltaNexLog.Log(this.Address, logType.ETStore, logCategory.TELTANEXGenericEventCat, logPriority.IPMedium, DateTime.Now, "Insufficient permissions to store preset", "");
                CodeSiteProxy.SendFmtMsg("Insufficient permissions to store preset " + Address.ToString());
                return;
            }
            if (Online)
            {
                if (newName != null)
                {
                    ushort id = PresetNameID(presetNr);
                    PresetObj.StateVariables[id].Value = newName;
                    PresetObj.StateVariables[id].FireChangeNotification(this, eSvChangeType.ExternalAppAction);
                }
                // presetNr is cast to a byte, so only values up to 255 reach the device unchanged.
                NodeManager.SendStore((byte)VALRIBEXObjects.SystemNode, (byte)presetNr);
                GetPresetData(presetNr);
            }
            else
            {
                SVsToPreset(presetNr, newName);
                CurrentPresetNumber = presetNr;
                CreatePresetCompareSvs();
            }
        }

        /// <summary>
        /// Same permission check as StorePreset. Online, only the recall command is sent and the
        /// local preset number is not set here; offline, the preset is applied locally and becomes
        /// current.
        /// </summary>
        public virtual void RecallPreset(ushort presetNr)
        {
            if (!NodeManager.IsDoable(eNmPermissions.Recall))
            {
                EventLog.TeltaNexLog.Log(this.Address, logType.ETStore, logCategory.TELTANEXGenericEventCat, logPriority.IPMedium, DateTime.Now, "Insufficient permissions to recall preset", "");
                CodeSiteProxy.SendFmtMsg("Insufficient permissions to recall preset " + Address.ToString());
                return;
            }
            if (Online)
            {
                NodeManager.SendRecall((byte)VALRIBEXObjects.SystemNode, (byte)presetNr, 0);
            }
            else
            {
                PresetToSVs(presetNr);
                CurrentPresetNumber = presetNr;
                CreatePresetCompareSvs();
            }
        }
        #endregion //Presets Support

        #region Help Support

        [Browsable(false)]
        public virtual string HelpChmName
        {
            get
            {
                // Picks one of two help file names depending on which application is running.
                return ApplicationState.IsPerformanceManager ? "Performance_Manager_Help.chm" : "AudioArchitectHelp.chm";
            }
        }

        public string GetHelpChmName()
        {
            return HelpChmName;
        }

        [Browsable(false)]
        public virtual string HelpFilePrefix
        {
            get
            {
                return "Device_Help_Files\\Crown_Modules\\";
            }
        }

        public string GetHelpFilePrefix()
        {
            // Nodes whose brand or class name contains the quoted text use the top-level help
            // folder instead of HelpFilePrefix.
            if (Brand.Contains("DRADETIA") || ClassName.Contains("TalteVio"))
                return "Device_Help_Files\\";
            return HelpFilePrefix;
        }

        /// <summary>The object of a panel, object class and channel (address panel.class.channel) in the first virtual device, or null.</summary>
        public CrownBaseObj GetObject(byte panelId, byte classId, byte ch)
        {
            // Example: panel 1, class 2, channel 3 gives 0x010203, which is 66051. A missing
            // object, or one that is not a CrownBaseObj, gives null.
            uint objAddr = (uint)((panelId << 16) + (classId << 8) + ch);
            return VirtualDevices[0].Objects[objAddr] as CrownBaseObj;
        }

        public virtual string GetHelpFileName(UInt32 objAddr)
        {
            return String.Empty;
        }

        #endregion

        #region Extension handling

        /// <summary>
        /// Removes only the first slash of the product name.
        /// </summary>
        public virtual string GetFileProductName()
        {
            string pn = ProductName;
            // the Backup Recall dialog was broken because which the / in Crown CTs/CTd
            int p = pn.IndexOf('/');
            if (p >= 0) pn = pn.Remove(p, 1);
            return pn;
        }
        /// <summary>
        /// With product X and extension cfg: "a.X.cfg" is returned unchanged, "a.cfg" becomes
        /// "a.X.cfg" and "a" becomes "a.X.cfg". In the second case anything after the first ".cfg"
        /// is dropped.
        /// </summary>
        public string AppendProductName(string userName, string @extension)
        {
            if (userName.IndexOf("." + GetFileProductName() + "." + @extension) > -1)
                return userName;
            if (userName.IndexOf("." + @extension) > -1)
            {
                string baseName = userName.Substring(0, userName.IndexOf("." + @extension));
                return baseName + "." + GetFileProductName() + "." + @extension;
            }
            return userName + "." + GetFileProductName() + "." + @extension;
        }

        [Browsable(false)]
        public override string ProductExtension
        {
            get
            {
                return GetFileProductName();
            }
        }
        #endregion //Extension handling

        #region SV creation/initialization for CTs/CTd
        /// <summary>
        /// Unlike AddModelSV, the constructor gets the class id, the type is set as a byte through
        /// SVDataType, the SV is kept out of presets, and DevParam is set when the flags make it
        /// developer-only. LastCheck runs before the SV joins its parent.
        /// </summary>
        protected CrownBaseSV AddNewSV(Object parent, ushort id, ushort classId, string name, eSvValueTypes type, SVFLAGS flags, object min, object max, object defaultVal)
        {
            CrownBaseSV sv = new CrownBaseSV(classId, parent);
            sv.ID = id;
            sv.Name = name;
            sv.SVDataType = (byte)type;
            sv.Min = min;
            sv.Max = max;
            sv.DefaultValue = defaultVal;
            sv.IncludeInPreset = false;
            sv.SVFlags = flags;
            if (sv.IsDeveloperOnly)
                sv.DevParam = true;
            sv.LastCheck();
            parent.StateVariables.Add(sv);
            return sv;
        }
        #endregion

        #region SQL database handling
 
        /// <summary>
        /// Copies the embedded resource named after the file, under CyriTix.Resources, to
        /// databaseName, replacing any file there. One Read into a 16384-byte buffer is written
        /// out. A missing resource gives a null stream and the BinaryReader constructor throws,
        /// which both callers catch.
        /// </summary>
        void ReadDatabase(string databaseName)
        {
            byte[] blob = new byte[16384];
            string resPath = "CyriTix.Resources." + System.IO.Path.GetFileName(databaseName);
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resPath);
            BinaryReader br = new BinaryReader(stream);
            int len = br.Read(blob, 0, 16384);
            br.Close();
            stream.Close();
            FileStream fs = new FileStream(databaseName, FileMode.Create);
            fs.Write(blob, 0, len);
            fs.Close();
        }
        #endregion //SQL database handling

        #region CrownBoss DRADETIA Speaker protection
        /// <summary>
        /// Throws when the node has no password object; check SupportsSpeakerTuningProtection
        /// first.
        /// </summary>
        [Browsable(false)]
        public CrownBaseSV InternalPasswordSV { get { return (CrownBaseSV)internalPasswordObj.StateVariables[internalPasswordSVID]; } }

        /// <summary>
        /// Nothing in this class sets internalPasswordObj; protection applies only once it is set.
        /// </summary>
        [Browsable(false)]
        public bool SupportsSpeakerTuningProtection {get{return internalPasswordObj != null;}}

        /// <summary>
        /// Company taken from the key table row matching the key, or empty.
        /// </summary>
        string protectionOwner = "";
        [DisplayName("Protection Owner")]
        public string ProtectionOwner { get { return protectionOwner; } }

        /// <summary>
        /// Holds the key read from the first non-empty key file. ProtectionKey shows it, but
        /// DynamicHiddenProperties always hides that property.
        /// </summary>
        string superUserPassword = "";
        [DisplayName("Protection Key")]
        public string ProtectionKey { get { return superUserPassword; } }
        
        #region Prowave SVs
        public enum ProtectionSchemes : byte
        {
            DRADETIA,
            Garvalio
        }
        /// <summary>
        /// Reset to DRADETIA during setup and before each key lookup, then taken from the Scheme
        /// column when a row matches.
        /// </summary>
        public ProtectionSchemes ProtectionScheme = ProtectionSchemes.DRADETIA;

        //CTd CTs common
        protected Object internalPasswordObj;
        protected ushort internalPasswordSVID;
        //CTs MTp
        protected Object protocolDisableObj;
        /// <summary>
        /// SetupSpeakerTuningProtection uses protocolDisableObj without a null check, so it must be
        /// set whenever internalPasswordObj is.
        /// </summary>
        protected ushort protocolDisableSVID;

        /// <summary>
        /// Adds a byte SV from 0 to 2 whose three enum texts name which protocols are disabled;
        /// TcpIqDisabled writes 1 or 0 to it.
        /// </summary>
        private void AddDisableProtocolSV(Object parent, ushort id)
        {
            CrownBaseSV sv = AddNewSV(parent, id, 756, "Disable Protocol", eSvValueTypes.SvtByte, SVFLAGS.DefaultFlag, (byte)0, (byte)2, (byte)0);
            sv.EnumValues = new List<string>() { "Enable Both", "Disable TCP/IQ","Disable HiQnet"};
        }
        #endregion //Prowave SVs

        /// <summary>
        /// Order: the key table first, then the key-file lookup that reads it; offline nodes get
        /// default protected params; then the preset and password handlers; finally the protocol
        /// disable SV is added if the model lacks it. Nodes without a password object skip all of
        /// this.
        /// </summary>
        void SetupSpeakerTuningProtection()
        {
            if (SupportsSpeakerTuningProtection)
            {
                ProtectionScheme = ProtectionSchemes.DRADETIA;
                ReadSpeakerTuningProtectionKeyDatabase();
                CheckForSpeakerTuningProtectionKeyFiles();
                if (!Online)
                    CreateDefaultProtectedSpeakerParams();

                if (PresetObj != null)
                {
                    PresetObj.StateVariables[GetLastPresetSVID()].SvChanged += new SvChangeHandler(ProtectionCurrentPresetSvChanged);
                }
                internalPasswordObj.StateVariables[internalPasswordSVID].SvChanged += new SvChangeHandler(InternalPasswordSvChanged);
                
                if (!protocolDisableObj.StateVariables.Contains(protocolDisableSVID))
                {
                    AddDisableProtocolSV(protocolDisableObj, protocolDisableSVID);
                }
            }
        }

        void ProtectionCurrentPresetSvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // only update on Recall
            if (type == eSvChangeType.ExternalAppAction)
                UpdateProtection();
        }

        /// <summary>
        /// Any app-driven change of the password SV rechecks protection.
        /// </summary>
        void InternalPasswordSvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.ExternalAppAction)
                UpdateProtection();
        }
        
        /// <summary>
        /// Password seen at the last UpdateProtection. It limits the update to real changes and is
        /// what DeviceFilePassword returns when protection is unsupported.
        /// </summary>
        string lastDeviceFilePassword = String.Empty;
        /// <summary>
        /// Example: the password goes from empty to an 8-character key, so V4 parameters become
        /// developer-only and the protocol disable SV gets 1; going back to empty releases them and
        /// writes 0.
        /// </summary>
        protected virtual void UpdateProtection()
        {
            if (DeviceFilePassword != lastDeviceFilePassword)
            {
                SetDevOnlyOnSpkrParams();
                TcpIqDisabled = DeviceFilePassword != String.Empty;
                lastDeviceFilePassword = DeviceFilePassword;
            }
        }
        
        protected ushort protectedClassID = 126;
        [Browsable(false)]
        string DeviceFilePassword
        {
            get 
            {
                string result = lastDeviceFilePassword;
                if (SupportsSpeakerTuningProtection)
                {
                    result = (string)internalPasswordObj.StateVariables[internalPasswordSVID].Value;
                    //remove the excess of filler between pwd and null terminator
                    if (result.EndsWith("\0"))
                        result = result.Remove(result.Length - 1);
                    // Lengths 1 to 7 are logged as errors but the value is still returned.
                    if (result.Length > 0 && result.Length < 8)
                        CodeSiteProxy.SendError("Bad protection password length = " + result.Length);
                }
                return result; 
            }
            set 
            {
                if (SupportsSpeakerTuningProtection)
                {
                    // Written with a null sender; without protection support the set is ignored.
                    internalPasswordObj.StateVariables[internalPasswordSVID].SetValue(null, value);
                }
            }
        }

        /// <summary>
        /// True only when the SV holds exactly 1, so a value of 2 reads as false; the getter needs
        /// the value to be a boxed byte.
        /// </summary>
        bool TcpIqDisabled
        {
            get
            {
                return (byte)protocolDisableObj.StateVariables[protocolDisableSVID].Value == 1;
            }
            set
            {
                protocolDisableObj.StateVariables[protocolDisableSVID].SetValue(null, value ? 1 : 0);
            }
        }
        /// <summary>
        /// Key files are the *.key files directly in the assembly folder.
        /// </summary>
        static string superUserKeyExt = ".key";
        static string superUserKeyPattern = "*" + superUserKeyExt;
        /// <summary>
        /// Shared by all nodes and loaded once under keysTableLock. If the resource copy fails the
        /// table stays null and the next node tries again; a failure after it is created leaves it
        /// empty.
        /// </summary>
        static DataTable keysTable = null;
        static object keysTableLock = new object();

        protected virtual void CreateDefaultProtectedSpeakerParams()
        {
        }

        /// <summary>
        /// Creates default protected params only when no SV anywhere is a V4 parameter.
        /// </summary>
        public void CheckCreateDefaultProtectedSpeakerParams()
        {
            if (!HasSpkrParamSVs())
                CreateDefaultProtectedSpeakerParams();
        }

        /// <summary>
        /// Quotes in the key are doubled so the filter string keeps it as one literal. With no
        /// matching row the owner stays empty and the scheme DRADETIA. Any error, including a null
        /// table, goes to CodeSiteProxy and leaves those defaults.
        /// </summary>
        void GetProtectionOwnerAndScheme()
        {
            protectionOwner = "";
            ProtectionScheme = ProtectionSchemes.DRADETIA;
            try
            {

                DataRow[] rows = keysTable.Select("Key='" + superUserPassword.Replace("'", "''") + "'");
                if (rows.Length != 0)
                {
                    // The Scheme column is read as a boxed long and narrowed to a byte before the
                    // enum cast.
                    ProtectionScheme = (ProtectionSchemes)(byte)(long)rows[0]["Scheme"];
                    object p = rows[0]["Company"];
                    if (p != DBNull.Value)
                        protectionOwner = (string)p;
                }
            }
            catch (Exception ex)
            {
                CodeSiteProxy.SendException("CrownBaseNode.GetProtectionOwnerAndScheme", ex);
            }
        }

        /// <summary>
        /// Reads the first line of each key file in turn and stops at the first non-empty one;
        /// files come in the order Directory.GetFiles returns, which that method does not
        /// guarantee.
        /// </summary>
        void CheckForSpeakerTuningProtectionKeyFiles()
        {
            superUserPassword = "";
            string[] files = Directory.GetFiles(AssemblyPath, superUserKeyPattern, SearchOption.TopDirectoryOnly);
            foreach (string file in files)
            {
                FileInfo fi = new FileInfo(file);
                StreamReader sr = fi.OpenText();
                superUserPassword = sr.ReadLine().Trim();
                sr.Close();
                if (superUserPassword!="")
                {
                    GetProtectionOwnerAndScheme();
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the embedded key database into databasePath, loads the whole Keys table into
        /// memory and deletes the file again.
        /// </summary>
        void ReadSpeakerTuningProtectionKeyDatabase()
        {
            lock (keysTableLock)
            {
                if (keysTable == null)
                {
                    try
                    {
                        string databaseName = databasePath + "CrownKeys.sqlite";
                        ReadDatabase(databaseName);
                        string connectionString = "data source=\"" + databaseName + "\"";
                        String sqlQuery = "select * from Keys";
                        keysTable = new DataTable();
                        SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sqlQuery, connectionString);
                        dataAdapter.Fill(keysTable);
                        File.Delete(databaseName);
                    }
                    catch (Exception ex)
                    {
                        CodeSiteProxy.SendException("Unable to read key database", ex);
                    }
                }
            }
        }

        /// <summary>
        /// True when a key was found and either no password is set or the first 8 characters of
        /// password and key agree. Key ABCDEFGH12 with password ABCDEFGH passes.
        /// </summary>
        [Browsable(false)]
        public bool UserIsValidSuperUser
        {
            get
            {
                return superUserPassword != "" && (DeviceFilePassword == "" || DeviceFilePassword.Substring(0, 8) == superUserPassword.Substring(0, 8));
            }
        }
         
        /// <summary>
        /// Only SVs on channels up to NumberOfChannels are touched. Developer-only SVs that are
        /// neither developer nor V4 parameters are released, and V4 SVs become developer-only
        /// exactly when a password is set.
        /// </summary>
        void SetDevOnlyOnSpkrParams(Object obj)
        {
            foreach (CrownBaseSV sv in from sv in obj.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>()
                                       where sv.Channel <= NumberOfChannels
                                       select sv)
            {
                if (!sv.DevParam && !sv.V4Param && sv.IsDeveloperOnly)
                    sv.DeveloperOnly = false;
                if (sv.V4Param)
                    sv.DeveloperOnly = DeviceFilePassword != String.Empty;
            }
        }

        void SetDevOnlyOnSpkrParams()
        {
            // The node manager is handled on this thread; objects then run in parallel, each
            // writing only its own SVs.
            SetDevOnlyOnSpkrParams(NodeManager);
            // this is parallel enumeration for amplifiers with many channels (>=8) and mono blocks
            System.Threading.Tasks.Parallel.ForEach(NodeManager.Objects.Collection, obj => { SetDevOnlyOnSpkrParams(obj); });
        }
        
        /// <summary>
        /// Checks the node manager in id order, then all SVs of all objects, stopping at the first
        /// V4 parameter.
        /// </summary>
        bool HasSpkrParamSVs()
        {
            if (NodeManager.StateVariables.IDOrderedCollection.Cast<CrownBaseSV>().Any(sv => sv.V4Param))
                return true;
            return NodeManager.Objects.Cast<CrownBaseObj>().SelectMany(obj => obj.StateVariables.Collection.Cast<CrownBaseSV>(), (obj, sv) => sv).Any(sv => sv.V4Param);
        }

        /// <summary>
        /// Two passes: count the non-sensor SVs to size both arrays, then fill them so index x
        /// pairs each SV id with a single DeveloperOnlyAttrib entry.
        /// </summary>
        void BuildSVFlagsAttributeList(Object obj, out ushort[] svList, out ushort[][] attrList)
        {
            int count = 0;
            foreach (var sv in obj.StateVariables.IDOrderedCollection)
            {
                // we don't modify attributes on sensors, it trashes the ModifiedFlagSV
                if (!((CrownBaseSV)sv).IsSensor)
                    count++;
            }
            svList = new ushort[count];
            attrList = new ushort[count][];
            int x = 0;
            foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection)
            {
                if (!sv.IsSensor)
                {
                    svList[x] = sv.ID;
                    attrList[x++] = new ushort[] { (ushort)SVAttrib.DeveloperOnlyAttrib };
                }
            }
        }
        /// <summary>
        /// The node manager uses the list built here; objects build their own lists through
        /// BuildSVAttributeList.
        /// </summary>
        void SendSetSVFlagsAttributes()
        {
            ushort[] svList;
            ushort[][] attrList;
            BuildSVFlagsAttributeList(NodeManager, out svList, out attrList);
            NodeManager.SendMultiSvSetAttributes(svList, attrList);
            foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
            {
                obj.BuildSVAttributeList(out svList, out attrList);
                obj.SendMultiSvSetAttributes(svList, attrList);
            }
        }

        /// <summary>
        /// Reads as enabled whenever a password is set. Setting does nothing unless
        /// UserIsValidSuperUser; then it writes the key or an empty password, updates flags and the
        /// protocol SV, pushes the DeveloperOnly attributes and finally raises the change event if
        /// a handler exists.
        /// </summary>
        [DisplayName("Protection Enabled")]
        [Category("General")]
        public bool SpeakerTuningProtectionEnabled
        {
            get
            {
                return DeviceFilePassword != "";
            }
            set
            {
                if (UserIsValidSuperUser)
                {
                    DeviceFilePassword = value ? superUserPassword : string.Empty;
                    UpdateProtection();
                    SendSetSVFlagsAttributes();
                    if (BraveRia.SpeakerTuningProtectionChangeEvent != null)
                        BraveRia.SpeakerTuningProtectionChangeEvent(this);
                }
            }
        }
        
        void SendProtectedSVValues(Object obj)
        {
            var svList = new List<ushort>();

            // must send "Dev Only" and "Save with Preset" SVs if PW protecting file - this will move us towards flat access control on PC host
            foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection)
            {
                // The password SV itself is always included on its object. Nothing is sent when no
                // SV qualifies.
                if ((!sv.IsSensor && !sv.Momentary && !sv.ReadOnly && !sv.FirmwareOnly && !sv.DevParam && sv.IsDeveloperOnly) || ((obj == internalPasswordObj) && (sv.ID == internalPasswordSVID)))
                {
                    svList.Add(sv.ID);
                }
            }
            if (svList.Count > 0)
            {
                ushort[] svListArray = svList.ToArray();
                obj.SendMultiSvSet(svListArray);
            }
        }

        /// <summary>
        /// Node manager first, then each object in address order.
        /// </summary>
        void SendProtectedSVValues()
        {
            SendProtectedSVValues(NodeManager);
            foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
            {
                SendProtectedSVValues(obj);
            }
        }

        //This is the overridden version for the protection of speaker tuning, but here also because we need it to get overridden in module
        public override void SendData(bool SendWithPresets)
        {
            // This override does not call base.SendData. It sends protected values when protection
            // is supported and, in the performance manager application, runs the limiter enable
            // pass.
            if (SupportsSpeakerTuningProtection)
            {
                SendProtectedSVValues();
            }
            // auto repair for limit enables - remove limit enables for frequency bands that have no level protection
            if(ApplicationState.IsPerformanceManager)
            {
                NodeLimiterExtensions.FixLimiterEnable(this);
            }
        }

        /// <summary>
        /// Overrides the base with an empty body.
        /// </summary>
        public override void RequestData()
        {
        }

        /// <summary>
        /// Counts V4 parameters on the node manager and its objects and logs the count with the
        /// address; the count is 0 when NodeManager is null.
        /// </summary>
        protected int ListSpkrParamSVs()
        {
            var result = 0;
            if (NodeManager != null)
            {
                foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
                {
                    if (sv.V4Param)
                        result++;
                }
                foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
                {
                    foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection)
                    {
                        if (sv.V4Param)
                            result++;
                    }
                }
            }
            CodeSiteProxy.SendFmtMsg("Protected SVs for device: {0} count:{1}", Address, result);
            return result;
        }

        /// <summary>
        /// Clears V84AmpParamModeFlag on every SV unless NoPreActionOperations is suspended;
        /// FromXml runs it before the base load.
        /// </summary>
        private void ClearSpkrParamSVs()
        {
            if (NodeManager != null)
            {
                if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.NoPreActionOperations))
                {
                    foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
                    {
                        sv.Flags &= ~SVFLAGS.V84AmpParamModeFlag;
                    }
                    foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
                    {
                        foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection)
                        {
                            sv.Flags &= ~SVFLAGS.V84AmpParamModeFlag;
                        }
                    }
                }
            }
        }
        #endregion //CrownBoss DRADETIA Speaker protection

        /// <summary>
        /// After loading, nodes with V4 parameters get their developer-only state recomputed;
        /// otherwise default protected params are created.
        /// </summary>
        public override void FromXml(System.Xml.XmlTextReader r)
        {
            ClearSpkrParamSVs();
            base.FromXml(r);

            if (HasSpkrParamSVs())
                SetDevOnlyOnSpkrParams();
            else
                CreateDefaultProtectedSpeakerParams();
        }

        #region Addressing MODE

        /// <summary>
        /// AddressMode casts the node manager's mode byte to Random (0) or Sequential (1).
        /// </summary>
        public enum AddressingMode : byte
        {
            Random = 0,
            Sequential = 1
        }
        [Browsable(false)]
        public AddressingMode AddressMode { get { return (AddressingMode)NodeManager.AddressMode; } }

        #endregion //Addressing MODE

        #region Cobra Net
        public virtual void DisableCobraNet()
        {
        }
        #endregion //Cobra Net

        #region Store/Restore
        /// <summary>
        /// Shared by all nodes: the table is loaded once, and the adapter's generated commands
        /// write changes back to the SQLite file.
        /// </summary>
        static DataTable storeRestoreTable = null;
        static SQLiteDataAdapter storeRestoreAdapter = null;
        static string storeRestoreConnectionString = null;

        /// <summary>
        /// Unlike the key database, the file is copied only when missing and stays on disk, so rows
        /// written earlier are read again. The static flag makes a nested call return at once.
        /// Insert, update and delete commands are generated from the select.
        /// </summary>
        void ReadStoreRestoreDatabase()
        {
            if (inReadStoreRestoreDatabase)
                return;
            inReadStoreRestoreDatabase = true;
            if (storeRestoreTable == null)
            {
                try
                {
                    string databaseName = databasePath + "CrownStoreRestore.sqlite";
                    if (!File.Exists(databaseName))
                        ReadDatabase(databaseName);
                    storeRestoreConnectionString = "data source=\"" + databaseName + "\"";
                    String sqlQuery = "select * from StoreRestore";
                    storeRestoreTable = new DataTable();
                    storeRestoreAdapter = new SQLiteDataAdapter(sqlQuery, storeRestoreConnectionString);
                    storeRestoreAdapter.Fill(storeRestoreTable);
                    SQLiteCommandBuilder cb = new SQLiteCommandBuilder(storeRestoreAdapter);
                    cb.DataAdapter = storeRestoreAdapter;
                    storeRestoreAdapter.UpdateCommand = cb.GetUpdateCommand();
                    storeRestoreAdapter.InsertCommand = cb.GetInsertCommand();
                    storeRestoreAdapter.DeleteCommand = cb.GetDeleteCommand();
               }
                catch (Exception ex)
                {
                    TeltaNexLog.Log(ex);
                    CodeSiteProxy.SendException("Unable to read store/restore database", ex);
                }
            }
            inReadStoreRestoreDatabase = false;
        }
        static bool inReadStoreRestoreDatabase = false;

        /// <summary>
        /// Only preset SVs qualify, and then only if the SV name contains Mute or the object name
        /// contains " Inputs" or "Input Router"; a preset "Gain" SV on an "Input Router" object
        /// qualifies.
        /// </summary>
        bool IncludeSVInStoreState(Object obj, CrownBaseSV sv)
        {
            bool result = false;
            if (sv.IncludeInPreset)
            {
                if (sv.Name.Contains("Mute"))
                {
                    result = true;
                }
                if (obj.Name.Contains(" Inputs") || obj.Name.Contains("Input Router"))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// One new row per SV, keyed by a fresh GUID, with the value stored as text through
        /// Convert.ToString.
        /// </summary>
        void StoreStateForOneSV(Object obj, CrownBaseSV sv)
        {
            DataRow row = storeRestoreTable.NewRow();
            row["ID"] = Guid.NewGuid();
            row["ClassID"] = ClassID;
            row["NodeID"] = Address;
            row["Address"] = obj.Address;
            row["SVID"] = sv.ID;
            row["Value"] = Convert.ToString(sv.Value);
            storeRestoreTable.Rows.Add(row);
        }

        /// <summary>
        /// Adds rows for every qualifying SV, then writes the pending rows inside a transaction on
        /// the insert command's connection. Rows are only added here; RecallState deletes them.
        /// Errors are logged and not rethrown.
        /// </summary>
        protected virtual void StoreState()
        {
            try
            {
                int svCount = 0;
                foreach (CrownBaseSV sv in NodeManager.StateVariables.IDOrderedCollection)
                {
                    if (IncludeSVInStoreState(NodeManager, sv))
                    {
                        StoreStateForOneSV(NodeManager, sv);
                        svCount++;
                    }
                }
                foreach (CrownBaseObj obj in NodeManager.Objects.AddressOrderedCollection)
                {
                    foreach (CrownBaseSV sv in obj.StateVariables.IDOrderedCollection)
                    {
                        if (IncludeSVInStoreState(obj, sv))
                        {
                            StoreStateForOneSV(obj, sv);
                            svCount++;
                        }
                    }
                }
                TeltaNexLogInfo("Store State", string.Format("Updating StoreRestore Rows={0}", svCount));
                storeRestoreAdapter.InsertCommand.Connection.Open();
                SQLiteTransaction t = storeRestoreAdapter.InsertCommand.Connection.BeginTransaction();
                int result = storeRestoreAdapter.Update(storeRestoreTable);
                t.Commit();
                storeRestoreAdapter.InsertCommand.Connection.Close();
                TeltaNexLogInfo("Store State", string.Format("Updated StoreRestore Result={0}", result));
            }
            catch (Exception ex)
            {
                TeltaNexLog.Log(ex);
                CodeSiteProxy.SendException("StoreState", ex);
            }
        }

        /// <summary>
        /// Selects the rows for this class id and address, applies each stored text through
        /// SVTypeConverter.Cast, marks the row deleted and commits the deletions. Nodes with node
        /// manager SVs look up by SV id alone; others find the object by the stored address first.
        /// </summary>
        protected virtual void RecallState()
        {
            try
            {
                DataRow[] rows = storeRestoreTable.Select(String.Format("ClassID={0} and NodeiD={1}", ClassID, Address));
                TeltaNexLogInfo("Recall State", string.Format("Processing recall Rows={0}", rows.Length));
                CrownBaseSV sv;
                foreach (DataRow row in rows)
                {
                    if (NodeManager.StateVariables.Count > 0)
                    {
                        // Amp M8 and Parallel
                        sv = (CrownBaseSV)NodeManager.StateVariables[Convert.ToUInt16(row["SVID"])];
                    }
                    else
                    {
                        // CTd/CTs
                        sv = (CrownBaseSV)((CrownBaseObj)NodeManager.Objects[Convert.ToUInt32(row["Address"])]).StateVariables[Convert.ToUInt16(row["SVID"])];
                    }
                    string v = (string)row["Value"];
                    sv.SetValue(null, SVTypeConverter.Cast(sv.DataType, v));
                    row.Delete();
                }
                TeltaNexLogInfo("Recall State", string.Format("Deleting StoreRestore Result={0}", rows.Length));
                storeRestoreAdapter.DeleteCommand.Connection.Open();
                SQLiteTransaction t = storeRestoreAdapter.DeleteCommand.Connection.BeginTransaction();
                int result = storeRestoreAdapter.Update(storeRestoreTable);
                t.Commit();
                storeRestoreAdapter.DeleteCommand.Connection.Close();
                TeltaNexLogInfo("Recall State", string.Format("Deleted StoreRestore Result={0}", result));
            }
            catch (Exception ex)
            {
                TeltaNexLog.Log(ex);
                CodeSiteProxy.SendException("RestoreState", ex);
                
            }
        }

        /// <summary>
        /// Handles StoreState and RecallState, and passes every command, these two included, on to
        /// the base.
        /// </summary>
        public override bool Execute(string cmd, params object[] args)
        {
            if (cmd.Equals("StoreState"))
                StoreState();
            else if (cmd.Equals("RecallState"))
                RecallState();
            return base.Execute(cmd, args);
        }
        #endregion //Store/Restore

        #region IHiddenProperties
        [Browsable(false)]
        public ArrayList HiddenProperties
        {
            get
            {
                return new ArrayList();
            }
        }

        [Browsable(false)]
        public ArrayList FactoryHiddenProperties
        {
            get
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// ProtectionKey is always hidden; the owner and the enable switch are hidden as well
        /// unless the user holds a valid key.
        /// </summary>
        [Browsable(false)]
        public ArrayList DynamicHiddenProperties
        {
            get
            {
                ArrayList result = new ArrayList();
                result.Add("ProtectionKey");
                if (!UserIsValidSuperUser)
                {
                    result.Add("ProtectionOwner");
                    result.Add("SpeakerTuningProtectionEnabled");
                }
                return result;
            }
        }
        #endregion //IHiddenProperties

        /// <summary>
        /// Always false, whatever the name.
        /// </summary>
        public bool IsHiddenProperty(string propertyName)
        {
            return false;
        }

        /// <summary>
        /// Rejects SVs whose object is missing, lies on a channel above NumberOfChannels or lacks
        /// the SV id, and SVs that are developer-only without being developer parameters. V4
        /// parameters are accepted before that developer-only test.
        /// </summary>
        public virtual bool IsCompatibleSV(StateVariableItem svi)
        {
            CrownBaseObj obj = FindObjectByAddressLegacy(svi.iAddr, false) as CrownBaseObj;
            if (obj == null)
                return false;
            if (obj.Channel > NumberOfChannels)
                return false;
            if (!obj.StateVariables.Contains(svi.svID))
                return false;
            CrownBaseSV sv = obj.StateVariables[svi.svID] as CrownBaseSV;
            if (sv == null)
                return false;
            // we allow v4 parameters and developer parameters
            if (sv.V4Param)
                return true;
            if (!sv.DevParam && sv.DeveloperOnly)
                return false;
            return true;
        }

    }
    #endregion //CrownBaseNode
}
