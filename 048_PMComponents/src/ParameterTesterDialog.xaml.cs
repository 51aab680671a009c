/*
 * Backs a WPF test window that reads and writes single state variables on networked nodes,
 * addressed by node, object and SV id, and replays text scripts of such writes on a background
 * thread. The window is its own binding source, so each property raises PropertyChanged for its
 * XAML controls, and the object address is kept both as a uint and as dotted three-byte text that
 * update each other. Get and Set resolve the state variable through LookupSV. A static
 * BackgroundWorker runs a script, reaching the window through the static _instance and applying
 * each write on the UI thread through its Dispatcher.
 */
using Foundation;
using System.Linq;
using TELTANEX;
using TELTANEX.VALRIBEX.Storage;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Windows;
using System.Windows.Forms;
using Utilities;

namespace PMComponents
{
    /// <summary>
    /// Interaction logic for ParameterTesterDialog.xaml
    /// </summary>
    public partial class ParameterTesterDialog : Window, INotifyPropertyChanged
    {
        public ParameterTesterDialog()
        {
            this.InitializeComponent();
            // Binding to the window itself lets the XAML bind directly to NodeValue, ObjDotsText
            // and the other properties below.
            this.DataContext = this;
            NodeValue = 1;
            // Goes through the ObjDotsText setter, which parses the text and keeps ObjValue in
            // step.
            ObjDotsText = "0.0.0";
            ChannelValue = 1;

            // The static replay worker has no window reference of its own and applies its writes
            // through this field, so the most recently constructed dialog receives them.
            _instance = this;
        }

        /// <summary>
        /// Describes one device model by its class id, the product name that GetAndWriteNode
        /// compares against venue devices, and its channel count.
        /// </summary>
        private class ClassInfo
        {
            public ClassInfo(ushort id, string name, int chCount)
            {
                ClassID = id;
                Name = name;
                ChannelCount = chCount;
            }

            public ushort ClassID { get; set; }
            public string Name { get; set; }
            public int ChannelCount { get; set; }
        }

        /// <summary>
        /// Filled by FillDevices, which adds its rows only while the list is empty.
        /// </summary>
        List<ClassInfo> devices = new List<ClassInfo>();

        ushort _nodeValue;
        public ushort NodeValue
        {
            get { return _nodeValue; }
            set
            {
                if (value != _nodeValue)
                {
                    _nodeValue = value;
                    OnPropertyChanged("NodeValue");
                }
            }
        }

        int _vdValue;
        public int VDValue {
            get { return _vdValue; }
            set
            {
                if (value != _vdValue)
                {
                    _vdValue = value;
                    OnPropertyChanged("VDValue");
                }
            }
        }

        string _objDotsText;
        public string ObjDotsText
        {
            get { return _objDotsText; }
            set
            {
                // The change guards here and in ObjValue stop the two setters from calling each
                // other forever: a write-back that carries the value already stored does nothing.
                if (value != _objDotsText)
                {
                    _objDotsText = value;
                    FourByte uval = new FourByte();
                    uval.uval = 0;
                    bool valid = true;
                    // This reads the property just assigned, so it parses the new text. Exactly
                    // three dot-separated parts are required, each 0 to 255; "1.2.3" puts 1 in b2,
                    // 2 in b1 and 3 in b0, while "1.2" or "256.0.0" is invalid.
                    string[] parts = ObjDotsText.Split('.');
                    if (parts != null && parts.Length == 3)
                    {
                        byte tval;
                        if (byte.TryParse(parts[0], out tval))
                        {
                            uval.b2 = tval;
                        }
                        else
                        {
                            valid = false;
                        }
                        if (byte.TryParse(parts[1], out tval))
                        {
                            uval.b1 = tval;
                        }
                        else
                        {
                            valid = false;
                        }
                        if (byte.TryParse(parts[2], out tval))
                        {
                            uval.b0 = tval;
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    else
                        valid = false;

                    // set invalid input to 0
                    if (!valid)
                    {
                        // The reset re-enters this setter, which parses "0.0.0" and passes the
                        // result to ObjValue before this call raises its own notification.
                        ObjDotsText = "0.0.0";
                        System.Media.SystemSounds.Beep.Play();
                    }
                    else
                        ObjValue = uval.uval;

                    OnPropertyChanged("ObjDotsText");
                }
            }
        }

        uint _objValue;
        public uint ObjValue
        {
            get { return _objValue; }
            set
            {
                if (value != _objValue)
                {
                    _objValue = value;
                    FourByte uval = new FourByte();
                    uval.uval = _objValue;
                    // Formats with b2 first, the same order the text setter parses, so a round
                    // trip gives back the same address.
                    ObjDotsText = string.Format("{0}.{1}.{2}", uval.b2, uval.b1, uval.b0);
                    OnPropertyChanged("ObjValue");
                }
            }
        }

        string _objName;
        public string ObjName
        {
            get { return _objName; }
            set
            {
                if (_objName != value)
                {
                    _objName = value;
                    OnPropertyChanged("ObjName");
                }
            }
        }

        string _svName;
        public string SVName 
        {
            get { return _svName; }
            set
            {
                if (_svName != value)
                {
                    _svName = value;
                    OnPropertyChanged("SVName");
                }
            }
        }

        ushort _svValue;
        public ushort SVValue
        {
            get { return _svValue; }
            set
            {
                if (value != _svValue)
                {
                    _svValue = value;
                    OnPropertyChanged("SVValue");
                }
            }
        }

        string _parameterValueText;
        public string ParameterValueText
        {
            get { return _parameterValueText; }
            set
            {
                if (_parameterValueText != value)
                {
                    _parameterValueText = value;
                    OnPropertyChanged("ParameterValueText");
                }
            }
        }

        /// <summary>
        /// For monitoring SV access 
        /// </summary>
        int _channelValue;
        /// <summary>
        /// Used together with ParamType by LookupParamNew_Click to find an amplifier monitor
        /// parameter on this channel.
        /// </summary>
        public int ChannelValue
        {
            get { return _channelValue; }
            set
            {
                if (_channelValue != value)
                {
                    _channelValue = value;
                    OnPropertyChanged("ChannelValue");
                }
            }
        }

        /// <summary>
        /// For monitoring SV access 
        /// </summary>
        PMMonitorParameterType _paramType;
        public PMMonitorParameterType ParamType
        {
            get { return _paramType; }
            set
            {
                if (_paramType != value)
                {
                    _paramType = value;
                    OnPropertyChanged("ParamType");
                }
            }
        }

        string _lookupStatusNew;
        public string LookupStatusNew
        {
            get { return _lookupStatusNew; }
            set
            {
                if (_lookupStatusNew != value)
                {
                    _lookupStatusNew = value;
                    OnPropertyChanged("LookupStatusNew");
                }
            }
        }
        private void SVGet_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                StateVariable sv = LookupSV();
                // Shows the value as unit text in the SV's own unit type and format; any
                // exception, including one from a failed lookup, ends with "<error>" in the box.
                ParameterValueText = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
            }
            catch
            {
                ParameterValueText = "<error>";
            }
        }

        private void SVSet_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                StateVariable sv = LookupSV();
                // The text box is parsed in the SV's unit type; after the change notification the
                // value is read back, so the box shows it as the SV formats it.
                sv.SetUnitString(sv.UnitType, ParameterValueText);
                sv.FireChangeNotification(null, eSvChangeType.NewValue);
                ParameterValueText = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
            }
            catch
            {
                // Keeps the text that failed after the "<error>: " marker so it can be corrected.
                ParameterValueText = "<error>: " + ParameterValueText;
            }
        }

        /// <summary>
        /// Resolves NodeValue, ObjValue and SVValue to a state variable and, as a side effect,
        /// shows the object and SV names. An ObjValue of 0 selects the node manager's own state
        /// variables; any other address selects an object in virtual device 0. On any failure it
        /// beeps, clears both names and returns null.
        /// </summary>
        private StateVariable LookupSV()
        {
            try
            {
                Node n = NodeCollectionManager.Instance.GetNodeByAddress(NodeValue);
                StateVariable sv = null;
                if (ObjValue == 0)
                {
                    ObjName = "";
                    sv = n.NodeManager.StateVariables[SVValue];
                }
                else
                {
                    Object o = n.VirtualDevices[(byte)0].Objects[ObjValue];
                    ObjName = o.Name;
                    sv = o.StateVariables[SVValue];
                }
                SVName = sv.Name;
                return sv;
            }
            catch
            {
                System.Media.SystemSounds.Beep.Play();
                ObjName = "";
                SVName = "";
            }
            return null;
        }

        private void LookupParamNew_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Asks the amplifier SV table for the monitor parameter of the chosen channel and
                // type on the node's key, then copies its parent object's address and its SV id
                // into the address fields.
                StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(NodeCollectionManager.Instance.GetNodeByAddress(NodeValue).Key, ChannelValue, ParamType);
                Object o = sv.Parent as Object;
                // Setting ObjValue also rewrites the dotted text through its setter.
                ObjValue = o.Address;
                SVValue = sv.ID;
                LookupStatusNew = "";
                // Reuses the Get handler to read and display the value just found; that handler
                // ignores its arguments, so passing nulls is fine.
                SVGet_Click(null, null);
            }
            catch
            {
                // Any exception in the lookup or the copying ends here; fields assigned before it
                // keep their new values.
                LookupStatusNew = "param not found";
            }
        }

        /// <summary>
        /// Open only between OpenWriterFile and the close sequence in the click handlers, and null
        /// otherwise, which Close_Click checks.
        /// </summary>
        StreamWriter textWriter;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name passed must match the property name exactly, or bindings on that property will
        /// not refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The Count check means repeated calls add the ten rows only once.
        /// </summary>
        private void FillDevices()
        {
            if (devices.Count == 0)
            {
                devices.Add(new ClassInfo(26, "I-Tech Series", 2));
                devices.Add(new ClassInfo(76, "I-Tech HD Series", 2));
                devices.Add(new ClassInfo(140, "I-Tech 4x3500HD", 4));
                devices.Add(new ClassInfo(75, "Macro Tech i Series", 2));
                devices.Add(new ClassInfo(156, "VT4889ADP-DA", 3));
                devices.Add(new ClassInfo(155, "VT4888DP-DA", 3));
                devices.Add(new ClassInfo(154, "VT4887ADP-DA", 3));
                devices.Add(new ClassInfo(151, "VT4880ADP-DA", 3));
                devices.Add(new ClassInfo(152, "VT4881ADP-DA", 3));
                devices.Add(new ClassInfo(153, "VT4882DP-DA", 3));
            }
        }

        /// <summary>
        /// CheckFileExists is off so that a new file name can be chosen; the StreamWriter then
        /// creates the file or overwrites an existing one. Returns false, leaving textWriter
        /// unchanged, when the dialog is not confirmed with OK.
        /// </summary>
        private bool OpenWriterFile()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Title = "Select File to Dump Preset to";
            dlg.DefaultExt = "txt";
            dlg.CheckFileExists = false;
            dlg.CheckPathExists = true;
            dlg.Filter = "Text (.txt)|*.txt";
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }
            textWriter = new StreamWriter(dlg.FileName);
            return true;
        }

        private void Test_Click(object sender, RoutedEventArgs e)
        {
            if (!OpenWriterFile())
                return;
            FillDevices();

            // Flushes and releases the writer, then clears the field so Close_Click does not write
            // to it again.
            textWriter.Flush();
            textWriter.Close();
            textWriter.Dispose();
            textWriter = null;
        }

        private void Info_Click(object sender, RoutedEventArgs e)
        {
            if (!OpenWriterFile())
                return;
            FillDevices();
            // Same release sequence as in Test_Click.
            textWriter.Flush();
            textWriter.Close();
            textWriter.Dispose();
            textWriter = null;
        }

        /// <summary>
        /// Takes the first venue device whose product name equals ci.Name and writes a heading for
        /// it; with no match it writes an error line and returns null. The result is also null when
        /// the first match is not a Node.
        /// </summary>
        private Node GetAndWriteNode(ClassInfo ci)
        {
            List<Foundation.Interfaces.IVenueDevice> found = NodeCollectionManager.Instance.RootNodeCollection.AllVenueDevices.ToList().FindAll(n => n.ProductInfo.ProductName == ci.Name);
            if (found.Count == 0)
            {
                textWriter.WriteLine(string.Format("@@@@@@ ERROR: Can't find {0} device.", ci.Name));
                return null;
            }
            Node n = found[0] as Node;
            textWriter.WriteLine("");
            textWriter.WriteLine("");
            textWriter.WriteLine(ci.Name);
            textWriter.WriteLine("=================");
            return n;
        }

        /// <summary>
        /// Renders an object's address as "[b2.b1.b0]", the same byte order as ObjDotsText, for
        /// example "[1.2.3]".
        /// </summary>
        private static string WriteObjTriple(Foundation.Interfaces.ISVParent parent)
        {
            Object o = parent as Object;
            FourByte addr = new FourByte();
            addr.uval = o.Address;
            string tripleAddr = string.Format("[{0}.{1}.{2}]", addr.b2, addr.b1, addr.b0);
            return tripleAddr;
        }

        private void WriteSV(StateVariable sv)
        {
            if (sv == null)
            {
                // A null SV writes a placeholder in place of the columns.
                textWriter.Write("<<NULL>>  ");
                return;
            }
            Object o = sv.Parent as Object;

            // Write Parent Triple
            string tripleAddr = WriteObjTriple(o);

            // Write Parent Name
            string objName = o.Name;
            // Names longer than 24 characters are cut to 23 plus "~", so a 30-character name
            // becomes exactly 24 characters and fits its column.
            if (objName.Length > 24)
                objName = objName.Substring(0, 23) + "~";

            // Write SV Name
            string svName = sv.Name;
            if (svName.Length > 24)
                svName = svName.Substring(0, 23) + "~";
            // Writes one fixed-width row fragment: the address left-aligned in 10, the SV id
            // right-aligned in 4, then both names padded to 24, ending with a separator and no
            // newline.
            textWriter.Write(string.Format("{0,-10} {1,4} : {2,-24} : {3,-24} | ", tripleAddr, sv.ID, objName, svName));
        }

        /// <summary>
        /// Static, like the worker, because backgroundWorker_DoWork is static and reads the script
        /// path from here.
        /// </summary>
        private static string fileName;
        /// <summary>
        /// At most one replay runs at a time across all dialogs: the field is non-null from start
        /// until the completion handler clears it.
        /// </summary>
        private static BackgroundWorker backgroundWorker;

        private void ReadParamFile_Click(object sender, RoutedEventArgs e)
        {
            // Ignores the click while a replay is still running.
            if (backgroundWorker != null)
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Title = "Select EQ dump file";
            dlg.DefaultExt = "xml";
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.Filter = "txt (.txt)|*.txt";
            dlg.InitialDirectory = @"C:\_EQ_\";
            dlg.ShowDialog();
            // A dismissed dialog leaves FileName empty, so nothing starts.
            if (string.IsNullOrWhiteSpace(dlg.FileName))
            {
                return;
            }
            fileName = dlg.FileName;

            // Cancellation support lets StopParamFile_click request a stop, which the worker
            // honours only between script lines.
            backgroundWorker = new BackgroundWorker() { WorkerSupportsCancellation = true};
            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_Completed);
            backgroundWorker.RunWorkerAsync();
        }

        private void StopParamFile_click(object sender, RoutedEventArgs e)
        {
            if (backgroundWorker != null)
            {
                // CancelAsync only sets a flag; the running script stops at its next line check.
                if (backgroundWorker.IsBusy)
                    backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Runs after DoWork returns; clearing the static field lets ReadParamFile_Click start
        /// another replay.
        /// </summary>
        static void backgroundWorker_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            backgroundWorker.Dispose();
            backgroundWorker = null;
        }

        /// <summary>
        /// Replays the script line by line. Blank lines and lines starting with "//" are skipped,
        /// "repeat" seeks back to the start, "wait N" sleeps N milliseconds and "beep" plays a
        /// sound. Any other line must read "node vdev a.b.c sv value"; for example "5 0 1.2.3 7 -6"
        /// sets SV 7 of object 1.2.3 in virtual device 0 of node 5 to -6 in that SV's unit.
        /// </summary>
        static void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            using (StreamReader ifs = new StreamReader(File.OpenRead(fileName)))
            {
                string line;
                // Reused for every line; all three bytes are reassigned before uval is read.
                FourByte addr = new FourByte();
                while ((line = ifs.ReadLine()) != null)
                {
                    try
                    {
                        // Checked once per line, so during a wait the stop takes effect only after
                        // the sleep ends.
                        if (backgroundWorker.CancellationPending)
                        {
                            e.Result = true;
                            return;
                        }
                        // Tabs count as spaces, but the split is on single spaces, so two
                        // separators in a row can give an empty part that then fails to parse.
                        line = line.Replace("\t", " ");
                        string[] parts = line.Split(' ');

                        if (string.IsNullOrWhiteSpace(line))
                            continue;

                        // comment
                        if (line.StartsWith("//"))
                            continue;

                        // seek
                        if (line.StartsWith("repeat"))
                        {
                            // Seeks the underlying file stream back to offset 0 so that reading
                            // continues from the start of the script.
                            ifs.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                            continue;
                        }

                        // delay
                        if (line.StartsWith("wait"))
                        {
                            // parts[1] is the delay in milliseconds; "wait 500" blocks this worker
                            // thread for half a second.
                            System.Threading.Thread.Sleep(int.Parse(parts[1]));
                            continue;
                        }

                        // beep
                        if (line.StartsWith("beep"))
                        {
                            System.Media.SystemSounds.Beep.Play();
                            continue;
                        }


                        // node
                        ushort nodeAddr = ushort.Parse(parts[0]);
                        // Any parse or lookup error on this line is caught below, which plays a
                        // sound and moves on to the next line.
                        Node n = NodeCollectionManager.Instance.GetNodeByAddress(nodeAddr);

                        // vdev
                        byte vdID = byte.Parse(parts[1]);

                        // obj
                        string[] aparts = parts[2].Split('.');
                        // The three dotted bytes fill b2, b1 and b0, the same order as
                        // ObjDotsText, and uval then gives the object address.
                        addr.b2 = byte.Parse(aparts[0]);
                        addr.b1 = byte.Parse(aparts[1]);
                        addr.b0 = byte.Parse(aparts[2]);
                        uint objAddr = addr.uval;
                        Object o = n.VirtualDevices[vdID].Objects[objAddr];
                        string objName = o.Name;

                        // sv
                        ushort svID = ushort.Parse(parts[3]);
                        StateVariable sv = o.StateVariables[svID];
                        string svName = sv.Name;

                        // value
                        string value = parts[4];
                        value = value.Trim();
                        // State variables are changed on the UI thread; Invoke blocks this worker
                        // until the write finishes, so script lines apply in order.
                        _instance.Dispatcher.Invoke(() =>
                        {
                            _instance.SetValue(sv, value, objName, svName);                            
                        });
                    }
                    catch
                    {
                        // A bad line is signalled and skipped, and the replay goes on.
                        System.Media.SystemSounds.Exclamation.Play();
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Set by the constructor; the static worker uses it to reach a Dispatcher and SetValue.
        /// </summary>
        static ParameterTesterDialog _instance;
        /// <summary>
        /// Writes the value in the SV's unit type and fires a change notification so listeners see
        /// it, as SVSet_Click does, but without updating the text box.
        /// </summary>
        private void SetValue(StateVariable sv, string value, string objName, string svName)
        {
            sv.SetUnitString(sv.UnitType, value);
            sv.FireChangeNotification(null, eSvChangeType.NewValue);
            string paramText = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            if (textWriter != null)
            {
                // Marks the end of a dump before the file is released.
                textWriter.WriteLine("Close");
                textWriter.Flush();
                textWriter.Close();
                textWriter.Dispose();
                textWriter = null;
            }
            this.Close();
        }

        // However the window is closed, a running file replay is cancelled.
        protected override void OnClosed(System.EventArgs e)
        {
            // Passing a null argument is fine because the handler ignores it; only a busy worker
            // is asked to cancel.
            StopParamFile_click(this, null);
            base.OnClosed(e);
        }
    }
}
