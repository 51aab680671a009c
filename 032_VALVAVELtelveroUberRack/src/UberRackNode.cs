using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using System.ComponentModel;
using Microsoft.Win32;

using System.Xml;

using Utilities;
using EventLog;

using VALVAVEL.telvero.Common;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;

using Foundation;

using Foundation.Interfaces;

using Caliburn.Micro;

using Object = TELTANEX.VALRIBEX.Storage.Object;
using Action = TELTANEX.VALRIBEX.Storage.Action;

namespace VALVAVEL.telvero.UberRack
{
    public class UberRackNode : Node, IHandleModeChanged<IModeEnteredMessage>
    {
        /// <summary>
        /// Holds the stored presets; the first constructor fills slots 0-9 from the factory table
        /// and 10-49 with empty programs, and ToXml and FromXml refuse any count other than
        /// NUMBER_OF_PRESETS.
        /// </summary>
        private PresetCollection        _Presets = new PresetCollection();
        private ACDefaults              _ACDefaultsAttribute = new ACDefaults();
        private Globals _Globals              = new Globals();
        /// <summary>
        /// Index of the virtual device being pushed during SendData; 0xFF means no push is in
        /// progress, and ReceiveEndCreateVDACK checks for that value before advancing.
        /// </summary>
        private byte                    _SendVD     = 0xFF;
        /// <summary>
        /// Same role for pulls started by RequestData; ReceiveEndDescribeVDACK treats 0xFF as no
        /// pull in progress and increments it otherwise.
        /// </summary>
        private byte                    _ReceiveVD  = 0xFF;
        /// <summary>
        /// Number of the next preset to send while SendPresetsToDevice and ReceiveACK stream
        /// presets; 0xFF marks the stream as idle, and the IQMSG_TRANSMITSCENE handler only
        /// finishes a sync when it sees that value.
        /// </summary>
        private int                     _PresetCounter = 0xFF;
        private int                     _LastSelectedPreset = 0;
        /// <summary>
        /// One dialog instance is reused for every fire alarm, so ShowFireMessage can check whether
        /// it is already visible.
        /// </summary>
        private FireDialog _FireDialog  = new FireDialog();
        /// <summary>
        /// Device clock reading and the PC clock at the moment it was taken; Time adds the PC time
        /// elapsed since pcTime to dllTime.
        /// </summary>
        private DateTime dllTime;
        private DateTime pcTime;
        /// <summary>
        /// When true, the end of a sync pushes dllTime to the device with SendSetTime; otherwise it
        /// reads the device clock with SendGetTime.
        /// </summary>
        public bool sendTime = false;
        private bool _SubscribeToMeters = true;
        /// <summary>
        /// Chosen per push by SendData; when set, ReceiveEndCreateVDACK streams presets to the
        /// device instead of fetching them.
        /// </summary>
        private bool _SendWithPresets = false;
        private const int NUMBER_OF_PRESETS = 50;
        /// <summary>
        /// Digest vector of the model held here: bytes 0-15 level 1, 16-31 level 2, 32-47 level 3,
        /// 48-63 level 4, 64-79 level 5, 80-95 level 6 (node manager), and 96-255 ten preset banks
        /// of five presets each. It is recomputed on every read of LocalConfigState.
        /// </summary>
        private byte[] _LocalConfigState;
        /// <summary>
        /// Vector the local one is compared against; SendData and RequestData zero it, so slices
        /// compare as different whenever the local digest is nonzero, forcing a full transfer.
        /// </summary>
        private byte[] _RemoteConfigState;
        private ProductForm _Form;
        private bool _Disposed;
        /// <summary>
        /// WaitForSoftwareVersion waits up to 10 seconds on this event when no software version is
        /// known yet; as an auto-reset event, one Set releases one wait.
        /// </summary>
        public AutoResetEvent SoftwareVersionSet = new AutoResetEvent(false);

        /// <summary>
        /// Workflow state machine taken from the IoC container; it may be null, and each idle-mode
        /// check is skipped then. Only the first constructor subscribes to it.
        /// </summary>
        private IStateMachine _modeManager;
        /// <summary>
        /// Read once per process from the current user's registry by the static constructor and
        /// shared by all instances.
        /// </summary>
        private static bool _LockEditable;
        private static bool _LockOverride;
        private bool _PreventUserAccess;
        /// <summary>
        /// Which sync is running, if any; the ack and frame handlers use it to decide whether a
        /// finished step continues a push, continues a pull or ends the sync.
        /// </summary>
        private SyncState _syncState;

        // If module returns a value with Flag of REQACK or AUTOMATIC asks for a resend forever
        // IQMessages
        public const UInt16 IQMSG_SOFTREBOOT = 0x8000;
        public const UInt16 IQMSG_STARTFLASHWRITE = 0x8001;
        public const UInt16 IQMSG_ENDFLASHWRITE = 0x8002;
        public const UInt16 IQMSG_FLASHWRITE = 0x8003;
        public const UInt16 IQMSG_WRITE_DSP_MEMORY = 0x8004;
        public const UInt16 IQMSG_REQUEST_DSP_MEMORY = 0x8005;
        public const UInt16 IQMSG_PING = 0x8006;
        public const UInt16 IQMSG_FIRE = 0x8008;
        public const UInt16 IQMSG_SOFT_RESET = 0x8009;
        public const UInt16 IQMSG_HARD_RESET = 0x800A;
        public const UInt16 IQMSG_FLASH_START = 0x800B;
        public const UInt16 IQMSG_FLASHERASE = 0x800C;
        public const UInt16 IQMSG_BLINK_NODE = 0x800D;
        public const UInt16 IQMSG_PROXY_ASSIGNMENT = 0x800E;
        public const UInt16 IQMSG_SYSLOG = 0x800F;
        public const UInt16 IQMSG_UPDATEFPLOCK = 0x8010;

        /// <summary>
        /// Codes in the 0x9000 range are product commands; several are sent with SendCustomMessage
        /// and matched against Frame.Header.Method in HandleCustomMessage.
        /// </summary>
        public const UInt16 IQMSG_STORESCENE = 0x9000;
        public const UInt16 IQMSG_RECALLSCENE = 0x9001;
        public const UInt16 IQMSG_STOREPROGRAM = 0x9002;
        public const UInt16 IQMSG_RECALLPROGRAM = 0x9003;
        public const UInt16 IQMSG_GETTIME = 0x9004;
        public const UInt16 IQMSG_SETTIME = 0x9005;
        public const UInt16 IQMSG_GETSCHEDULE = 0x9006;
        public const UInt16 IQMSG_SETSCHEDULE = 0x9007;
        public const UInt16 IQMSG_TRANSMITSCENE = 0x9008;
        public const UInt16 IQMSG_TRANSMITGLOB = 0x9009;
        public const UInt16 IQMSG_SYNCHCLOCK = 0x900A;
        public const UInt16 IQMSG_GETACCESSCONTROL = 0x900B;
        public const UInt16 IQMSG_SETACCESSCONTROL = 0x900C;
        public const UInt16 IQMSG_SEND_GUI_VERSION = 0x900D;

        /// <summary>
        /// Rate passed to each subscribe-all request in SubscribeVDs; the LocalConfigState loop
        /// also runs this many times, once per preset bank, so the 10 banks fill bytes 96-255.
        /// </summary>
        public const int SUBSCRIPTION_RATE          = 10; // 1 - 10
        public const int NODE_MANAGER                = 0;
        public const int PROGRAM_MANAGER             = 1;
        public const int ZC_MANAGER                  = 2;
        /// <summary>
        /// Manager addresses put the manager index in the top byte, so index 1 becomes 0x01000000;
        /// SubscribeVDs pairs them with the node Address in IQNetAddress values.
        /// </summary>
        public const uint NODE_MANAGER_ADDR          = 0x00000000;
        public const uint PROGRAM_MANAGER_ADDR       = 0x01000000;
        public const uint ZC_MANAGER_ADDR            = 0x02000000;
        /// <summary>
        /// Four inputs and eight outputs: GetAnalogSensitivity maps utility state variable IDs 0-3
        /// to inputs and 4-11 to outputs, and Mute, UnMute and Solo walk outputs 1 to 8.
        /// </summary>
        public const byte NUM_INPUT_CHANNELS = 4;
        public const byte INPUT_RTA_COL             = 0x01;
        public const byte INPUT_IN_COL              = 0x02;
        public const byte INPUT_EQ1_COL             = 0x03;
        public const byte INPUT_EQ2_COL             = 0x04;
        public const byte INPUT_INS1_COL            = 0x05;
        public const byte INPUT_INS2_COL            = 0x06;
        public const byte INPUT_DLY_COL             = 0x07;
        public const byte INPUT_RTA_ROW             = 0x00;
        public const byte INPUT_IN_ROW              = 0x00;
        public const byte INPUT_DELAY_ROW           = 0x00;

        public const byte NUM_OUTPUT_CHANNELS = 8;
        /// <summary>
        /// Output-side columns start at 0x08, so GetAnalogSensitivity treats program objects with a
        /// column below 8 as input objects.
        /// </summary>
        public const byte OUTPUT_RTE_COL            = 0x08;
        public const byte OUTPUT_INS1_COL           = 0x09;
        public const byte OUTPUT_BPF_COL            = 0x0A;
        public const byte OUTPUT_PEQ_COL            = 0x0B;
        public const byte OUTPUT_INS2_COL           = 0x0C;
        public const byte OUTPUT_DLY_COL            = 0x0D;
        public const byte OUTPUT_OUT_COL            = 0x0E;
        public const byte BPF_OBJ_ROW               = 0x00;
        public const byte OUTPUT_DLY_ROW            = 0x00;
        public const byte OUTPUT_OUT_ROW            = 0x00;
        /// <summary>
        /// Column and row pairs locate objects in the utility virtual device (index 2) through
        /// FindObject; the meter object sits at column 5 and the output mute object at column 7,
        /// both on row 0.
        /// </summary>
        public const byte METER_OBJ_COLUMN = 5;
        public const byte METER_OBJ_ROW             = 0x00;
        public const byte MUTE_OBJ_COLUMN = 7;
        public const byte MUTE_OBJ_ROW              = 0x00;
        public const byte GAIN_OBJ_COLUMN = 2;
        public const byte GAIN_OBJ_ROW              = 0x00;
        public const byte PRESET_OBJ_COLUMN = 2;
        public const byte PRESET_OBJ_ROW            = 0x01;

        public const byte NUM_ZC_ROWS               = 16;
        public const byte ZC_COLUMN                 = 0x08;

        // GLOBALS
        public const byte SYNC_OBJ_COLUMN = 3;
        public const byte SYNC_OBJ_ROW              = 0x00;

        /// <summary>
        /// Runs InitializeLockingMode once before the first instance or static member is used, so
        /// LockEditable is known by the time any constructor calls SetRefreshLockedAttribute.
        /// </summary>
        static UberRackNode()
        {
            InitializeLockingMode();
        }

        public UberRackNode(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup, null)
        {
            SetRefreshLockedAttribute();
            // Setting Time stores the same value in dllTime and pcTime, so the getter follows the
            // PC clock until a device clock reading arrives through SetTime.
            Time = DateTime.Now;

            // The node manager takes virtual device index 0; the list order must stay 0, 1, 2
            // because the sync code indexes VirtualDevices by these numbers and walks them in
            // order.
            UberRackNodeManager nodeManager = new UberRackNodeManager(0, this);
            VirtualDevices.Add(nodeManager);

            // The program device starts as the first factory program:
            // FACTORY_DSP_PROGRAM_INDEXES[1] bytes from the start of the factory table.
            int programLength = FactoryTable.FACTORY_DSP_PROGRAM_INDEXES[1];
            BufferedPacket programPacket = new BufferedPacket(programLength, 0);
            programPacket.AddToBack(programLength);
            programPacket.WriteByteArray(0, FactoryTable.FACTORY_DSP_PROGRAMS, 0, programLength);
            UberRackVirtualDevice program = Preset.CreatePresetFromTable(programPacket).CreateVirtualDevice(1, this);
            VirtualDevices.Add(program);

            // The packet is reset and reused to carry the utility table, which becomes virtual
            // device 2.
            programPacket.Reset(FactoryTable.FACTORY_UTILITY_PROGRAM.Length, 0);
            programPacket.AddToBack(FactoryTable.FACTORY_UTILITY_PROGRAM.Length);
            programPacket.WriteByteArray(0, FactoryTable.FACTORY_UTILITY_PROGRAM);
            UberRackVirtualDevice utility = Preset.CreatePresetFromTable(programPacket).CreateVirtualDevice(2, this);
            VirtualDevices.Add(utility);

            // A fresh packet over the whole factory table is consumed from the front, one preset
            // at a time.
            BufferedPacket factoryPrograms = new BufferedPacket(FactoryTable.FACTORY_DSP_PROGRAMS.Length, 0);
            factoryPrograms.AddToBack(FactoryTable.FACTORY_DSP_PROGRAMS.Length);
            factoryPrograms.WriteByteArray(0, FactoryTable.FACTORY_DSP_PROGRAMS);

            for (int i = 0; i < 10; i++)
            {
                int presetLength = factoryPrograms.Size;
                // Each preset's length is the gap between consecutive start indexes, and the tenth
                // takes whatever is left; with start indexes 0, 300 and 700, preset 0 gets 300
                // bytes and preset 1 gets 400.
                if (i + 1 < 10)
                    presetLength = FactoryTable.FACTORY_DSP_PROGRAM_INDEXES[i + 1] - FactoryTable.FACTORY_DSP_PROGRAM_INDEXES[i];
                byte[] presetData = factoryPrograms.ReadByteArray(0, presetLength);
                factoryPrograms.RemoveFromFront(presetLength);
                _Presets.Add(new Preset(presetData));
            }
            // Presets 10 to 49 start as empty programs, bringing the collection to
            // NUMBER_OF_PRESETS.
            for (int i = 10; i < NUMBER_OF_PRESETS; i++)
            {
                _Presets.Add(new Preset(FactoryTable.EMPTY_DSP_PROGRAM));
            }

            // Copying the local digest vector into the remote one makes a new node look in sync
            // until SendData or RequestData zeroes the remote vector.
            _LocalConfigState = LocalConfigState;
            _RemoteConfigState = _LocalConfigState;

            // Subscribing for the idle mode lets Handle abandon a sync when the workflow enters
            // that mode.
            _modeManager = IoC.Get<IStateMachine>();
            if (_modeManager != null)
                _modeManager.Subscribe(this, MainWorkflow.Idle);
        }

        /// <summary>
        /// Builds the node from saved XML through the base constructor; unlike the first
        /// constructor it creates no factory presets or virtual devices here and does not subscribe
        /// to the mode manager.
        /// </summary>
        public UberRackNode(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
            SetRefreshLockedAttribute();
            Time = DateTime.Now;
            _LocalConfigState = LocalConfigState;
            _RemoteConfigState = _LocalConfigState;
        }

        /// <summary>
        /// Copies a node by sharing, not cloning, its preset collection, access control defaults,
        /// globals and product form, since each getter used here returns the field itself; Time is
        /// set from the source node's last device clock reading.
        /// </summary>
        public UberRackNode(UberRackNode node)
            : base(node)
        {
            SetRefreshLockedAttribute();
            Time = node.dllTime;
            _Presets = node.Presets;
            _ACDefaultsAttribute = node.ACDefaultsAttribute;
            _Globals = node.Glob;
            _Form = node._Form;
            _LocalConfigState = LocalConfigState;
            _RemoteConfigState = _LocalConfigState;
        }

#region Public Interface

        public override void Dispose()
        {
            // Set first so HandleCustomMessage drops any frame that arrives while teardown is
            // under way.
            _Disposed = true;

            if (Messaging != null)
                Messaging.HandleCustomMessage -= HandleCustomMessage;

            if (_Form != null)
            {
                // Unhooking Closed before closing keeps Form_Closed from running against a node
                // being disposed.
                _Form.Closed -= Form_Closed;

                // Form methods must run on the thread that created the form, so a call from
                // another thread is marshalled with Invoke, which waits for the close to finish.
                if (_Form.InvokeRequired)
                {
                    _Form.Invoke((VoidNoParameters)_Form.Close);
                }
                else
                    _Form.Close();

                _Form = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Reads two flags from the current user's registry, creating the key path if it is
        /// missing; an absent value defaults to 0 and reads as false, while any nonzero value reads
        /// as true.
        /// </summary>
        static void InitializeLockingMode()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("VALVAVEL").CreateSubKey("telvero").CreateSubKey("DriveRack 4800");

            _LockEditable = Convert.ToInt32(key.GetValue("LockEditable", 0)) != 0;
            _LockOverride = Convert.ToInt32(key.GetValue("LockOverride", 0)) != 0;
        }

        /// <summary>
        /// When LockEditable is on, makes RefreshLockedState show in a property grid despite its
        /// Browsable(false) attribute: it looks up that property's BrowsableAttribute through
        /// TypeDescriptor and sets the attribute's private browsable field to true by reflection.
        /// With the flag off nothing is touched.
        /// </summary>
        void SetRefreshLockedAttribute()
        {
            if (!LockEditable) return;

            // Fool class browser into thinking a device lock button is wanted
            Attribute propertyAttribute = TypeDescriptor.GetProperties(this)["RefreshLockedState"].Attributes[typeof(BrowsableAttribute)];

            FieldInfo attributeField = propertyAttribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);

            attributeField.SetValue(propertyAttribute, true);
        }

        /// <summary>
        /// Reads as false; assigning any value while the node is idle raises Busy and clears it
        /// again at once through BusyClear. Nothing happens when Busy is already set.
        /// </summary>
        [Browsable(false)]
        public bool RefreshLockedState
        {
            get
            {
                return false;
            }
            set
            {
                if (!Busy)
                {
                    Busy = true;
                    BusyClear();
                }
            }
        }

        /// <summary>
        /// Set by WaitForSoftwareVersion when the version does not arrive in time; SendData and
        /// RequestData check it and stop before any configuration is transferred.
        /// </summary>
        [Browsable(false)]
        public bool PreventUserAccess
        {
            get
            {
                return _PreventUserAccess;
            }
            set
            {
                _PreventUserAccess = value;
            }
        }

        /// <summary>
        /// When first discovered, Busy is set. There's no harm in waiting when refreshing
        /// an already discovered device.
        /// </summary>
        void WaitForSoftwareVersion()
        {
            // The wait only happens when no version is known; WaitOne returns false after the
            // 10,000 ms timeout, which is taken to mean the device has not answered.
            if (string.IsNullOrEmpty(NodeManager.SoftwareVersion) && 
                !SoftwareVersionSet.WaitOne(10000, false)) //still busy
            {
                PreventUserAccess = true;
            }
        }

        /// <summary>
        /// Returning true makes SendVirtualDevice push virtual device 0 together with access
        /// control on each push, whether or not its digest changed.
        /// </summary>
        public override bool SupportACForcedSend
        {
            get
            {
                return true;
            }
        }

#region Online/Offline
        /// <summary>
        /// Compares the first 256 bytes of the local and remote digest vectors and returns true
        /// when any byte differs. A null or shorter remote vector is replaced with 256 zero bytes,
        /// and the chosen vector is kept in _RemoteConfigState for later slice comparisons.
        /// </summary>
        public override bool IsNewConfig(byte[] LocalConfigState, byte[] RemoteConfigState)
        {
            RemoteConfigState = null;

            if (RemoteConfigState == null || RemoteConfigState.Length < 256)
            {
                byte[] emptyConfigState = new byte[256];
                Array.Clear(emptyConfigState, 0, emptyConfigState.Length);
                _RemoteConfigState = emptyConfigState;
            }   
            else
            {
                _RemoteConfigState = RemoteConfigState;
            }
            return (!ArraySubsetsEqual(_LocalConfigState, 0, _RemoteConfigState, 0, 256));
        }

        /// <summary>
        /// Digest of the program's current state-variable values, stored at bytes 0-15: the file is
        /// hashed with two bytes beyond its reported length, or as a three-byte placeholder when
        /// absent. A change in this slot alone lets SendVirtualDevice resend just values instead of
        /// the whole program.
        /// </summary>
        public byte[] GetLevel1ConfigState(UberRackMD5 md5, Preset currentPreset)
        {
            md5.Init();
            
            int index = currentPreset.FindFile(Preset.VDFileTypes.SVCurrentValues);
            int length = currentPreset.FindFileLength(index);

            // A FindFile result of 0 or below counts as a missing file, as in each level method
            // here.
            if (index > 0)
            {
                md5.Update(currentPreset.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.SVCurrentValues);
            return md5.Finish();
        }

        /// <summary>
        /// Hashes, in a fixed order, the utility's subscriptions file (skipped when currentUtility
        /// is null) and the program's SV attributes, object attributes and VD attributes into one
        /// digest for bytes 16-31. Both the program and the utility sync decisions look at this
        /// slot.
        /// </summary>
        public byte[] GetLevel2ConfigState(UberRackMD5 md5, Preset currentPreset, Preset currentUtility)
        {
            md5.Init();
            
            int index, length;

            if (currentUtility != null)
            {
                index = currentUtility.FindFile(Preset.VDFileTypes.SVSubscriptions);
                length = currentUtility.FindFileLength(index);

                if (index > 0)
                {
                    md5.Update(currentUtility.Data, index, length + 2);
                }
                else
                    AddMD5EmptyFile(md5, Preset.VDFileTypes.SVSubscriptions);
            }

            index = currentPreset.FindFile(Preset.VDFileTypes.SVAttributes);
            length = currentPreset.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentPreset.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.SVAttributes);
            

            index = currentPreset.FindFile(Preset.VDFileTypes.ObjectAttributes);
            length = currentPreset.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentPreset.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.ObjectAttributes);
            

            index = currentPreset.FindFile(Preset.VDFileTypes.VDAttributes);
            length = currentPreset.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentPreset.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.VDAttributes);

            return md5.Finish();
        }

        /// <summary>
        /// Digest of the program's object configuration file, stored at bytes 32-47; a change here
        /// makes SendVirtualDevice send the whole program.
        /// </summary>
        public byte[] GetLevel3ConfigState(UberRackMD5 md5, Preset currentPreset)
        {
            md5.Init();

            int index = currentPreset.FindFile(Preset.VDFileTypes.ObjectConfig);
            int length = currentPreset.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentPreset.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.ObjectConfig);
            return md5.Finish();
        }

        /// <summary>
        /// Digest of the program's input/output routing file, stored at bytes 48-63; like level 3
        /// it forces a full program send when it changes.
        /// </summary>
        public byte[] GetLevel4ConfigState(UberRackMD5 md5, Preset currentPreset)
        {
            md5.Init();

            int index = currentPreset.FindFile(Preset.VDFileTypes.IORouting);
            int length = currentPreset.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentPreset.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.IORouting);
            return md5.Finish();
        }

        /// <summary>
        /// Digest of the utility device's values, SV attributes, object attributes, VD attributes
        /// and object configuration, in that order, stored at bytes 64-79; together with level 2 it
        /// decides whether virtual device 2 is sent or requested.
        /// </summary>
        public byte[] GetLevel5ConfigState(UberRackMD5 md5, Preset currentUtility)
        {
            md5.Init();

            int index = currentUtility.FindFile(Preset.VDFileTypes.SVCurrentValues);
            int length = currentUtility.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentUtility.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.SVCurrentValues);

            index = currentUtility.FindFile(Preset.VDFileTypes.SVAttributes);
            length = currentUtility.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentUtility.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.SVAttributes);
            

            index = currentUtility.FindFile(Preset.VDFileTypes.ObjectAttributes);
            length = currentUtility.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentUtility.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.ObjectAttributes);
            

            index = currentUtility.FindFile(Preset.VDFileTypes.VDAttributes);
            length = currentUtility.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentUtility.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.VDAttributes);
            

            index = currentUtility.FindFile(Preset.VDFileTypes.ObjectConfig);
            length = currentUtility.FindFileLength(index);
            
            if (index > 0)
            {
                md5.Update(currentUtility.Data, index, length + 2);
            }
            else
                AddMD5EmptyFile(md5, Preset.VDFileTypes.ObjectConfig);
            return md5.Finish();
        }

        /// <summary>
        /// Serializes the node manager's settings into one buffer and hashes it for bytes 80-95.
        /// Each setting is a record of a two-byte ID, a one-byte type code and the value; strings
        /// are UTF-16 with a two-byte byte count that includes a two-byte zero terminator, and byte
        /// arrays carry a two-byte length. The venue table, access control defaults and last
        /// selected preset follow, so a change to any of them changes this digest and the node
        /// manager is transferred.
        /// </summary>
        public byte[] GetLevel6ConfigState(UberRackMD5 md5)
        {
            md5.Init();
            
            BufferedPacket md5Buffer = new BufferedPacket();
            // The first five bytes are a header whose first two bytes are overwritten with the
            // block length once the fixed records are written.
            md5Buffer.AddToBack(5);
            md5Buffer.WriteByte(2, 0x08);
            md5Buffer.WriteUshort(3, 0x12);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 1);
            md5Buffer.WriteByte(-1, 9);

            md5Buffer.AddToBack(2);
            // A name of 4 characters gives (4 + 1) * 2 = 10: 10 bytes are appended, the UTF-16
            // text fills the first 8 and the last 2 receive the zero terminator.
            md5Buffer.WriteUshort(-2, (ushort)((NodeManager.Name.Length + 1) * 2));
            md5Buffer.AddToBack(NodeManager.Name.Length * 2 + 2);

            md5Buffer.WriteUTF16(-(NodeManager.Name.Length * 2 + 2), NodeManager.Name);
            md5Buffer.WriteUshort(-2, 0);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 5);
            md5Buffer.WriteByte(-1, 3);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, NodeManager.DeveloperAccessRights);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 6);
            md5Buffer.WriteByte(-1, 1);

            md5Buffer.AddToBack(1);
            md5Buffer.WriteByte(-1, NodeManager.HopCount);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 8);
            md5Buffer.WriteByte(-1, 9);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)(NodeManager.UserNameA.Length * 2 + 2));
            md5Buffer.AddToBack(NodeManager.UserNameA.Length * 2 + 2);

            md5Buffer.WriteUTF16(-(NodeManager.UserNameA.Length * 2 + 2), NodeManager.UserNameA);
            md5Buffer.WriteUshort(-2, 0);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 9);
            md5Buffer.WriteByte(-1, 9);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)(NodeManager.UserNameB.Length * 2 + 2));
            md5Buffer.AddToBack(NodeManager.UserNameB.Length * 2 + 2);

            md5Buffer.WriteUTF16(-(NodeManager.UserNameB.Length * 2 + 2), NodeManager.UserNameB);
            md5Buffer.WriteUshort(-2, 0);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 10);
            md5Buffer.WriteByte(-1, 9);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)(NodeManager.UserNameC.Length * 2 + 2));
            md5Buffer.AddToBack(NodeManager.UserNameC.Length * 2 + 2);

            md5Buffer.WriteUTF16(-(NodeManager.UserNameC.Length * 2 + 2), NodeManager.UserNameC);
            md5Buffer.WriteUshort(-2, 0);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 11);
            md5Buffer.WriteByte(-1, 9);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)(NodeManager.UserNameD.Length * 2 + 2));
            md5Buffer.AddToBack(NodeManager.UserNameD.Length * 2 + 2);

            md5Buffer.WriteUTF16(-(NodeManager.UserNameD.Length * 2 + 2), NodeManager.UserNameD);
            md5Buffer.WriteUshort(-2, 0);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 12);
            md5Buffer.WriteByte(-1, 8);

            md5Buffer.AddToBack(2);
            // Passwords are hashed as raw bytes with a plain two-byte length and no terminator.
            md5Buffer.WriteUshort(-2, (ushort)NodeManager.UserPasswordA.Length);
            md5Buffer.AddToBack(NodeManager.UserPasswordA.Length);
            md5Buffer.WriteByteArray(-NodeManager.UserPasswordA.Length, NodeManager.UserPasswordA);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 13);
            md5Buffer.WriteByte(-1, 8);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)NodeManager.UserPasswordB.Length);
            md5Buffer.AddToBack(NodeManager.UserPasswordB.Length);
            md5Buffer.WriteByteArray(-NodeManager.UserPasswordB.Length, NodeManager.UserPasswordB);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 14);
            md5Buffer.WriteByte(-1, 8);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)NodeManager.UserPasswordC.Length);
            md5Buffer.AddToBack(NodeManager.UserPasswordC.Length);
            md5Buffer.WriteByteArray(-NodeManager.UserPasswordC.Length, NodeManager.UserPasswordC);

            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 15);
            md5Buffer.WriteByte(-1, 8);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)NodeManager.UserPasswordD.Length);
            md5Buffer.AddToBack(NodeManager.UserPasswordD.Length);
            md5Buffer.WriteByteArray(-NodeManager.UserPasswordD.Length, NodeManager.UserPasswordD);

            // Address mode
            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 0x10);
            md5Buffer.WriteByte(-1, 1);

            md5Buffer.AddToBack(1);
            md5Buffer.WriteByte(-1, NodeManager.AddressMode);

            // Admin password
            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 0x11);
            md5Buffer.WriteByte(-1, 8);

            md5Buffer.AddToBack(2);
            md5Buffer.WriteUshort(-2, (ushort)NodeManager.AdminPassword.Length);
            md5Buffer.AddToBack(NodeManager.AdminPassword.Length);
            md5Buffer.WriteByteArray(-NodeManager.AdminPassword.Length, NodeManager.AdminPassword);

            // limit functions a
            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 0x12);
            md5Buffer.WriteByte(-1, 5);

            md5Buffer.AddToBack(4);
            md5Buffer.WriteUint(-4, NodeManager.DevFuncPermsA);

            // limit functions b
            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 0x13);
            md5Buffer.WriteByte(-1, 5);

            md5Buffer.AddToBack(4);
            md5Buffer.WriteUint(-4, NodeManager.DevFuncPermsB);

            // limit functions c
            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 0x14);
            md5Buffer.WriteByte(-1, 5);

            md5Buffer.AddToBack(4);
            md5Buffer.WriteUint(-4, NodeManager.DevFuncPermsC);

            // limit functions d
            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 0x15);
            md5Buffer.WriteByte(-1, 5);

            md5Buffer.AddToBack(4);
            md5Buffer.WriteUint(-4, NodeManager.DevFuncPermsD);

            // Blink Mode
            md5Buffer.AddToBack(3);
            md5Buffer.WriteUshort(-3, 0x17);
            md5Buffer.WriteByte(-1, 5);

            md5Buffer.AddToBack(4);
            md5Buffer.WriteUshort(-4, 0);
            // With the blink mode record in place, the first two bytes receive the length of
            // everything after them, so the header covers the whole fixed-record block.
            md5Buffer.WriteUshort(0, (ushort)(md5Buffer.Size - 2), true);
            // Venue Collection
            int venueTableSizeIndex = md5Buffer.Size;
            md5Buffer.AddToBack(3);
            md5Buffer.WriteByte(-1, 9);
            if (NodeManager.VenueTable.Collection.Count == 0)
            {
                md5Buffer.WriteUshort(venueTableSizeIndex, 1, true);
            }
            else
            {
                md5Buffer.AddToBack(3);
                md5Buffer.WriteUshort(-3, (ushort)NodeManager.VenueTable.Collection.Count);
                md5Buffer.WriteByte(-1, 3);

                // foreach Venue, 
                foreach (VenueRecall vr in NodeManager.VenueTable.Collection)
                {
                    // Each venue adds three bytes (recall number and action count) and each action
                    // four (local recall number, VD index, action code); the count is cast to a
                    // byte, so only its low 8 bits are recorded.
                    md5Buffer.AddToBack(3);
                    md5Buffer.WriteUshort(-3, vr.uVenueRecall);
                    md5Buffer.WriteByte(-1, (byte)vr.Actions.Count);

                    //  foreach action
                    foreach (Action ac in vr.Actions.Collection)
                    {
                        md5Buffer.AddToBack(4);
                        md5Buffer.WriteUshort(-4, ac.uLocalRecall);
                        md5Buffer.WriteByte(-2, ac.VdIndex);
                        md5Buffer.WriteByte(-1, (byte)ac.LocalAction);
                    }
                }
                // One venue with two actions appends 3 + 3 + 3 + 8 = 17 bytes from the size
                // position, so the stored size is 17 - 2 = 15.
                md5Buffer.WriteUshort(venueTableSizeIndex, (ushort)(md5Buffer.Size - venueTableSizeIndex - 2), true);
            }
            md5Buffer.AddToBack(_ACDefaultsAttribute.Data.Size);
            md5Buffer.WriteByteArray(-_ACDefaultsAttribute.Data.Size, _ACDefaultsAttribute.Data.ReadByteArray(0, _ACDefaultsAttribute.Data.Size));
            md5Buffer.AddToBack(1);
            // The last selected preset is part of this digest, so selecting another preset marks
            // the node manager as changed.
            md5Buffer.WriteByte(-1, (byte)LastSelectedPreset);
            md5.Update(md5Buffer);
            return md5.Finish();
        }

        /// <summary>
        /// Digest of the five presets in bank presetBank, numbers presetBank * 5 to presetBank * 5
        /// + 4, so bank 3 covers presets 15-19. Each preset's SV values, SV attributes, object
        /// attributes, object configuration and VD attributes are hashed in that order, with the
        /// placeholder record for missing files. LocalConfigState stores bank b at byte 96 + 16 *
        /// b.
        /// </summary>
        public byte[] GetPresetBankConfigState(UberRackMD5 md5, int presetBank)
        {
            md5.Init();
            int index, length;

            for (int s = 0; s < 5; s++)
            {
                int preset = presetBank * 5 + s;
                
                index = _Presets[preset].FindFile(Preset.VDFileTypes.SVCurrentValues);
                length = _Presets[preset].FindFileLength(index);
                
                // not every preset will have all file sections
                if (index > 0)
                {
                    md5.Update(_Presets[preset].Data, index, length + 2);
                }
                else
                    AddMD5EmptyFile(md5, Preset.VDFileTypes.SVCurrentValues);

                index = _Presets[preset].FindFile(Preset.VDFileTypes.SVAttributes);
                length = _Presets[preset].FindFileLength(index);
                
                if (index > 0)
                {
                    md5.Update(_Presets[preset].Data, index, length + 2);
                }
                else
                    AddMD5EmptyFile(md5, Preset.VDFileTypes.SVAttributes);

                index = _Presets[preset].FindFile(Preset.VDFileTypes.ObjectAttributes);
                length = _Presets[preset].FindFileLength(index);
                
                if (index > 0)
                {
                    md5.Update(_Presets[preset].Data, index, length + 2);
                }
                else
                    AddMD5EmptyFile(md5, Preset.VDFileTypes.ObjectAttributes);
                

                index = _Presets[preset].FindFile(Preset.VDFileTypes.ObjectConfig);
                length = _Presets[preset].FindFileLength(index);
                
                if (index > 0)
                {
                    md5.Update(_Presets[preset].Data, index, length + 2);
                }
                else
                    AddMD5EmptyFile(md5, Preset.VDFileTypes.ObjectConfig);
                

                index = _Presets[preset].FindFile(Preset.VDFileTypes.VDAttributes);
                length = _Presets[preset].FindFileLength(index);
                
                if (index > 0)
                {
                    md5.Update(_Presets[preset].Data, index, length + 2);
                }
                else
                    AddMD5EmptyFile(md5, Preset.VDFileTypes.VDAttributes);
                
            }
            return md5.Finish();
        }

        /// <summary>
        /// Compares length bytes of a from aOffset with length bytes of b from bOffset and returns
        /// true only if all match; a length of 0 returns true. Both arrays must reach offset +
        /// length, since indexing past the end throws. Offsets 80 and length 16, for example,
        /// compare the level 6 slots.
        /// </summary>
        public static bool ArraySubsetsEqual(byte[] a, int aOffset, byte[] b, int bOffset, int length)
        {
            for (int i = aOffset, j = bOffset; i < aOffset + length && j < bOffset + length; i++, j++)
            {
                if (a[i] != b[j])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stands in for a missing file with a three-byte record, a two-byte value of 1 followed by
        /// the file type code, so a missing file still feeds the digest and different missing types
        /// hash differently.
        /// </summary>
        private void AddMD5EmptyFile(UberRackMD5 md5, Preset.VDFileTypes type)
        {
            BufferedPacket buff = new BufferedPacket(3, 0);
            buff.AddToBack(3);
            buff.WriteUshort(0, 1, true);
            buff.WriteByte(2, (byte)type);
            md5.Update(buff);
        }
        #endregion
        #region IHandleModeChanged<IModeEnteredMessage> Members

        /// <summary>
        /// Acts only on a mode-entered message whose calling mode is Idle, and only while a sync is
        /// running: it stops the sync, clears Busy and sends a goodbye for this node, abandoning
        /// the transfer.
        /// </summary>
        public void Handle(IModeEnteredMessage message)
        {
            TelnetLog.Assert(_modeManager != null);
            if (_modeManager == null || !message.CallingMode.Equals(MainWorkflow.Idle))
            {
                return;
            }
            if (!IsSyncing)
            {
                return;
            }
            StopSyncing();
            RefreshDevice();
        }

        #endregion
        /// <summary>
        /// Looks up the discovery manager's messaging through the node collection singleton,
        /// asserting at each step, and returns null if any link is missing. The discovery manager
        /// and this node's online entry come back through the out parameters; node stays null when
        /// no discovery manager is found.
        /// </summary>
        private IQMessaging SafeGetMessaging(out DiscoveryManager dm, out IDetectedNode node)
        {
            dm = null;
            node = null;
            NodeCollectionManager ncm = NodeCollectionManager.Instance;
            TelnetLog.Assert(ncm != null);
            if (ncm != null)
            {
                dm = ncm.DiscoveryManager;
                TelnetLog.Assert(dm != null);
                if (dm != null)
                {
                    node = dm.GetOnlineNode(Address);
                    IQMessaging m = dm.Messaging;
                    TelnetLog.Assert(m != null);
                    if (m != null)
                        return m;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Sends a goodbye addressed to this node on the discovery manager's messaging after a sync
        /// is abandoned; nothing is sent when that messaging cannot be found.
        /// </summary>
        private void RefreshDevice()
        {
            DiscoveryManager dm;
            IDetectedNode node;
            IQMessaging m = SafeGetMessaging(out dm, out node);

            if (m != null)
            {
                m.SendGoodbye(IQAddress);
            }
        }
        public override void SendData(bool SendWithPresets)
        {            
            // force sending full config
            _RemoteConfigState = new byte[256];
            // Zeroing the remote vector makes each slice comparison differ unless the local digest
            // is also zero, so all three virtual devices and all preset banks qualify for sending.
            Array.Clear(_RemoteConfigState, 0, _RemoteConfigState.Length);
            _syncState = SyncState.SendData;
            Busy = true;
            // The GUI version, serial number and software version requests go out before any
            // configuration; the software version must arrive within WaitForSoftwareVersion's 10
            // seconds or the push stops below.
            SendGuiVersion ();          
            NodeManager.SendGetSerialNumber ();
            NodeManager.SendGetSoftwareVersion();
            WaitForSoftwareVersion();
            // A device that needs newer firmware is only logged as an error; nothing further is
            // sent.
            if (PreventUserAccess)
            {
                EventLog.TeltaNexLog.Log(new LogEntry(Address, logType.Error, logCategory.Hardware, logPriority.Normal, DateTime.Now,
                   "DriveRack 4800 Firmware Needs Update", "A firmware update is required for this device to be controlled from Audio Architect. Firmware Update is available in the Tools menu."));
                return;
            }
            _SendVD = 0;
            _SendWithPresets = SendWithPresets;
            // Starts the chain at virtual device 0; each completion lands in
            // ReceiveEndCreateVDACK, which sends the next.
            SendVirtualDevice(_SendVD);
        }
        /// <summary>
        /// Advances a push after virtual device vdIndex has been created on the device, or after
        /// SendVirtualDevice found nothing to send.
        /// </summary>
        public override void ReceiveEndCreateVDACK(byte vdIndex)
        {
            if (!IsSyncing || _SendVD == 0xFF)
                return;
            // Entering idle mode mid-push ends the sync and clears Busy without sending anything
            // more.
            if (_modeManager != null && _modeManager.IsInMode (MainWorkflow.Idle))
            {
                _syncState = SyncState.None;
                _SendWithPresets = false;
                _PresetCounter = 0xFF;
                BusyClear();
                return;
            }
            // Once the utility device (index 2) is in place, the product form reinitializes its
            // controls.
            if (vdIndex == 2 && _Form != null)
                _Form.InitializeControls();
            _SendVD++;

            // VirtualDevices.Count bounds the push; with the three devices the first constructor
            // creates, indexes 0, 1 and 2 are sent and the third completion finishes.
            if (_SendVD < VirtualDevices.Count)
            {
                SendVirtualDevice(_SendVD);
            }
            else
            {
                // Marks the push done before the follow-up steps, so later completions are ignored
                // by the check at the top.
                _SendVD = 0xFF;
                if (sendTime)
                    SendSetTime();
                else
                    SendGetTime();
                //subscribes need to be set after all objects have been created; if you subscribe to a program that hasn't been created yet by a concurrent thread, it will fail silently.
                SubscribeVDs();
                // With presets, SendPresetsToDevice streams them and ReceiveACK later starts the
                // read-back; without, GetPresetsFromDevice fetches the changed banks.
                if (_SendWithPresets)
                    SendPresetsToDevice ();
                else
                    GetPresetsFromDevice();//populates preset manager
            }
        }
        /// <summary>
        /// Advances a pull after the device has described virtual device vdIndex, or after
        /// SendGetVirtualDevice skipped it.
        /// </summary>
        public override void ReceiveEndDescribeVDACK(byte vdIndex)
        {
            // A description may replace objects, so the product form and each object form are
            // closed and control links refreshed before any sync step, even outside a sync.
            if (_Form != null)
                _Form.Invoke((VoidNoParameters)_Form.Close);
            foreach (UberRackVirtualDevice vd in VirtualDevices)
                foreach (UberRackObject o in vd.Objects.Collection)
                    o.CloseForm();  
            ControlLinkManager.Instance.UpdateLinks();
            if (!IsSyncing)
                return;
            if (_modeManager != null && _modeManager.IsInMode (MainWorkflow.Idle))
            {
                StopSyncing();
                RefreshDevice ();
                return;
            }
            // No pull is in progress, so the description came from a request outside the
            // RequestData chain, such as UpdateConfiguration.
            if (_ReceiveVD == 0xFF)
            {
                if (_syncState == SyncState.None)
                {
                    BusyClear();
                }
                return;
            }
            _ReceiveVD++;
            if (_ReceiveVD < VirtualDevices.Count)
            {
                SendGetVirtualDevice(_ReceiveVD);
            }
            else
            {
                // Reaching the last device finishes the pull; time, subscriptions and presets
                // follow in CompleteRequestData.
                _ReceiveVD = 0xFF;
                CompleteRequestData();
                if (_syncState == SyncState.SendData && !_SendWithPresets)
                {
                    BusyClear();
                    _syncState = SyncState.None;
                }
            }
        }
        private bool IsSyncing
        {
            get
            {
                return _syncState  != SyncState.None;
            }
        }
        /// <summary>
        /// Resets sync progress (state, preset flag and preset counter) and clears Busy; _SendVD
        /// and _ReceiveVD keep their values.
        /// </summary>
        private void StopSyncing ()
        {
            _syncState = SyncState.None;
            _SendWithPresets = false;
            _PresetCounter = 0xFF;
            BusyClear();
        }
        public override void RequestData()
        {
            // clear remote config state to force loading still-stored information 
            _RemoteConfigState = new byte[256];
            Array.Clear (_RemoteConfigState, 0, _RemoteConfigState.Length);

            // Marking the state as RequestData lets the ack and frame handlers see a pull running;
            // the same version handshake as SendData precedes it.
            _syncState = SyncState.RequestData;
            Busy = true;
            SendGuiVersion ();
            NodeManager.SendGetSerialNumber ();
            NodeManager.SendGetSoftwareVersion();
            WaitForSoftwareVersion();
            if (PreventUserAccess)
            {
                EventLog.TeltaNexLog.Log(new LogEntry(Address, logType.Error, logCategory.Hardware, logPriority.Normal, DateTime.Now,
                   "DriveRack 4800 Firmware Needs Update", "A firmware update is required for this device to be controlled from Audio Architect. Firmware Update is available in the Tools menu."));
                return;
            }

            // Access control is requested first; its reply is applied in HandleCustomMessage,
            // apart from the virtual device chain.
            GetAccessControlFromDevice();

            _ReceiveVD = 0;
            // Each described device calls ReceiveEndDescribeVDACK, which requests the next.
            SendGetVirtualDevice(_ReceiveVD);
        }
        /// <summary>
        /// Final step of a pull: sets or reads the device clock depending on sendTime, renews
        /// subscriptions on all managers, and asks for presets, whose arrival, or the absence of
        /// any change, ends the sync.
        /// </summary>
        public void CompleteRequestData()
        {

            if (sendTime)
                SendSetTime();
            else
                SendGetTime();

            SubscribeVDs();
            GetPresetsFromDevice();
        }
        /// <summary>
        /// Requests virtual device Index only when the digest slots it depends on differ: index 0
        /// uses level 6 (bytes 80-95), index 1 levels 1-4 (bytes 0-63), index 2 levels 2 and 5
        /// (bytes 16-31 and 64-79). An unchanged device is skipped by calling
        /// ReceiveEndDescribeVDACK directly, so a run of unchanged devices is walked in nested
        /// calls on this thread.
        /// </summary>
        public override void SendGetVirtualDevice(byte Index)
        {
            if (Index == 0 && !ArraySubsetsEqual(_LocalConfigState, 80, _RemoteConfigState, 80, 16))
            {
                // For the node manager no describe acknowledgement is awaited; the chain advances
                // right after the request.
                base.SendGetVirtualDevice(Index);
                ReceiveEndDescribeVDACK(0);
            }
            else if (Index == 1 && !ArraySubsetsEqual(_LocalConfigState, 0, _RemoteConfigState, 0, 64))
            {
                base.SendGetVirtualDevice(Index);
            }
            else if (Index == 2 && (!ArraySubsetsEqual(_LocalConfigState, 16, _RemoteConfigState, 16, 16) ||
                                !ArraySubsetsEqual(_LocalConfigState, 64, _RemoteConfigState, 64, 16)))
            {
                base.SendGetVirtualDevice(Index);
            }
            else
                ReceiveEndDescribeVDACK(Index);
        }
        /// <summary>
        /// Re-requests one virtual device without checking digests, after announcing the GUI
        /// version.
        /// </summary>
        public void UpdateConfiguration(byte vdIndex)
        {
            SendGuiVersion ();
            base.SendGetVirtualDevice(vdIndex);
        }
        /// <summary>
        /// Pushes virtual device vd only when its digest slots differ, picking the smallest
        /// transfer that covers the change. Each path that sends nothing, or does not wait for an
        /// acknowledgement, calls ReceiveEndCreateVDACK itself to keep the chain moving.
        /// </summary>
        private void SendVirtualDevice(byte vd)
        {
            if ((vd == 0 && !ArraySubsetsEqual(_LocalConfigState, 80, _RemoteConfigState, 80, 16)) ||
                 (vd == 0 && SupportACForcedSend))
            {
                // Node manager: its settings, then access control, then a recall of the last
                // selected preset by its 1-based number, so LastSelectedPreset 0 is sent as 1; no
                // creation ack is awaited.
                VirtualDevices[vd].SendVirtualDevice();
                SendAccessControlToDevice();
                Messaging.SendRecall((byte)4, (UInt16)(LastSelectedPreset + 1), IQAddress, Messaging.MyAddress, FLAGS.IQMSGFLAG_INFORMATION);
                ReceiveEndCreateVDACK(0);
            }
            else if (vd == 1 && !ArraySubsetsEqual(_LocalConfigState, 16, _RemoteConfigState, 16, 48))
            {
                // Program with changed attributes, configuration or routing (bytes 16-63): the
                // whole device is sent and the device's ack continues the chain.
                VirtualDevices[vd].SendVirtualDevice();
            }
            else if (vd == 1 && !ArraySubsetsEqual(_LocalConfigState, 0, _RemoteConfigState, 0, 16))
            {
                // Only the current values (bytes 0-15) differ: each object that has state
                // variables resends them, avoiding a full program rebuild.
                foreach (StateVariableObject o in VirtualDevices[vd].Objects.Collection)
                    if (o.StateVariables.Count != 0)
                        (o as UberRackObject).SendAllStateVariables(false);
                ReceiveEndCreateVDACK(1);
            }
            else if (vd == 2 && (!ArraySubsetsEqual(_LocalConfigState, 16, _RemoteConfigState, 16, 16) ||
                                !ArraySubsetsEqual(_LocalConfigState, 64, _RemoteConfigState, 64, 16)))
            {
                // Utility device: sent in full when level 2 or 5 differs, followed by a
                // sample-rate sync request.
                VirtualDevices[vd].SendVirtualDevice();
                SendSynchSampleRate();
            }
            else
                ReceiveEndCreateVDACK(vd);
        }
        /// <summary>
        /// Subscribes to all state variables at the node, program and zone manager addresses at
        /// SUBSCRIPTION_RATE, then resets each object's own subscriptions; does nothing when no
        /// messaging is attached.
        /// </summary>
        public void SubscribeVDs()
        {
            if (Messaging == null)
                return;

            Messaging.SendSvSubscribeAll(Messaging.MyAddress, 0x01, SUBSCRIPTION_RATE, false, new IQNetAddress(Address, NODE_MANAGER_ADDR), Messaging.MyAddress, 0);
            Messaging.SendSvSubscribeAll(Messaging.MyAddress, 0x01, SUBSCRIPTION_RATE, false, new IQNetAddress(Address, PROGRAM_MANAGER_ADDR), Messaging.MyAddress, 0);
            Messaging.SendSvSubscribeAll(Messaging.MyAddress, 0x01, SUBSCRIPTION_RATE, false, new IQNetAddress(Address, ZC_MANAGER_ADDR), Messaging.MyAddress, 0);

            foreach (UberRackVirtualDevice vd in VirtualDevices)
                foreach (UberRackObject o in vd.Objects.Collection)
                    o.ResetSubscriptions();
        }

        /// <summary>
        /// The reply arrives as IQMSG_GETACCESSCONTROL and replaces the access control defaults in
        /// HandleCustomMessage.
        /// </summary>
        public void GetAccessControlFromDevice()
        {
            SendCustomMessage(IQMSG_GETACCESSCONTROL, null, 0);
        }
        /// <summary>
        /// Sends the raw bytes of the current access control defaults.
        /// </summary>
        public void SendAccessControlToDevice()
        {
            SendCustomMessage(IQMSG_SETACCESSCONTROL, _ACDefaultsAttribute.Data.ReadByteArray(0, _ACDefaultsAttribute.Data.Size), 0);
        }

        /// <summary>
        /// Requests the device globals; the reply updates _Globals in HandleCustomMessage and can
        /// raise the fire dialog.
        /// </summary>
        public void SendTransmitGlob ()
        {
            SendCustomMessage(IQMSG_TRANSMITGLOB , null, 0);
        }


        /// <summary>
        /// Fetches presets whose bank digest differs. With all 50 loaded, only changed banks are
        /// dropped and re-requested; otherwise the collection is cleared and every preset
        /// requested. Replies land in the IQMSG_TRANSMITSCENE case of HandleCustomMessage, which
        /// ends the sync once 50 presets are held.
        /// </summary>
        public void GetPresetsFromDevice()
        {
            int presetNum;
            bool busy = false;

            if (_Presets.Count == NUMBER_OF_PRESETS)
            {
                // Changed presets are removed first, from number 49 down, and requested in a
                // second pass.
                for (presetNum = 49; presetNum >= 0; presetNum--)
                {
                    // Preset n's bank slot starts at 16 * (6 + n / 5): preset 12 is in bank 2 at
                    // bytes 128-143, and preset 49 in bank 9 at bytes 240-255.
                    if (!ArraySubsetsEqual(_LocalConfigState, 16 *(6 + presetNum / 5), _RemoteConfigState, 16 * (6 + presetNum / 5), 16))
                    {
                        _Presets.RemovePreset(presetNum);
                    }
                }
                for (presetNum = 0; presetNum < NUMBER_OF_PRESETS; presetNum++)
                {
                    if (!ArraySubsetsEqual(_LocalConfigState, 16 *(6 + presetNum / 5), _RemoteConfigState, 16 * (6 + presetNum / 5), 16))
                    {
                        SendCustomMessage (IQMSG_TRANSMITSCENE, new byte [] {0x00, (byte) presetNum }, 0);
                        busy = true;
                    }
                }
            }
            else 
            {
                _Presets.Clear();
                for (presetNum = 0; presetNum < NUMBER_OF_PRESETS; presetNum++)
                {
                    SendCustomMessage (IQMSG_TRANSMITSCENE, new byte [] {0x00, (byte) presetNum }, 0);
                }
                busy = true;
            }

            // Any outstanding request keeps Busy set until the replies arrive.
            if (busy)
                Busy = true;
            else
            {
                // Nothing to fetch: the venue table is requested, then a push continues with its
                // read-back or the sync ends.
                NodeManager.SendGetVenuTable();
                if (_syncState == SyncState.SendData)
                {
                    RequestData();
                }
                else
                {
                    _syncState = SyncState.None;
                    BusyClear();
                }
            }
        }

        /// <summary>
        /// Starts the preset stream at preset 0; the counter then holds the next preset number and
        /// ReceiveACK sends the rest, one per acknowledgement.
        /// </summary>
        public void SendPresetsToDevice ()
        {
            _PresetCounter = 0;
            SendPreset(_Presets[_PresetCounter++]);
        }

        /// <summary>
        /// Drives the preset stream: each acknowledged IQMSG_TRANSMITSCENE sends the next preset
        /// until 50 have gone, then starts the read-back of a push or ends the sync. Other acks go
        /// to the base class.
        /// </summary>
        public override void ReceiveACK(IQNetHeader Header)
        {
            if (Header.Method == IQMSG_TRANSMITSCENE && (Header.Flags & FLAGS.IQMSGFLAG_ACK) != 0)
            {
                if (_modeManager != null && _modeManager.IsInMode (MainWorkflow.Idle))
                {
                    StopSyncing ();
                    RefreshDevice ();
                    return;
                }
                // After preset 49 is sent the counter is 50, so its ack takes the else branch.
                if (_PresetCounter < NUMBER_OF_PRESETS)
                {
                    // A counter past the stored presets, or a failure while sending, abandons the
                    // sync and sends a goodbye.
                    if (_PresetCounter >= _Presets.Count) {
                        StopSyncing();
                        RefreshDevice ();
                        return;
                    }
                    try
                    {
                        SendPreset(_Presets[_PresetCounter++]);
                    }
                    catch
                    {
                        StopSyncing ();
                        RefreshDevice ();
                    }
                }
                else
                {
                    _PresetCounter = 0xFF;
                    if (_syncState == SyncState.SendData)
                    {
                        RequestData();
                    }
                    else
                    {
                        _syncState = SyncState.None;
                        BusyClear();
                    }
                }
            }
            else
                base.ReceiveACK(Header);

        }

        /// <summary>
        /// Sends a preset only when its bank digest differs; otherwise it feeds a locally built ack
        /// to ReceiveACK so the stream moves on. A run of unchanged presets is therefore walked in
        /// nested calls, up to 50 deep.
        /// </summary>
        public void SendPreset(Preset preset)
        {
            if (!ArraySubsetsEqual(_LocalConfigState, 16 * (6 + preset.Index / 5), _RemoteConfigState, 16 * (6 + preset.Index / 5), 16))
            {
                ForceSendPreset(preset);
            }
            else
            {
                IQNetHeader ackHeader = new IQNetHeader();
                ackHeader.Method = IQMSG_TRANSMITSCENE;
                ackHeader.Flags |= FLAGS.IQMSGFLAG_ACK;
                ReceiveACK(ackHeader);
            }

        }

        /// <summary>
        /// Sends a preset regardless of digests: the network form of the preset gets its two-byte
        /// index prepended, and the request-ack flag makes the device's reply come back through
        /// ReceiveACK.
        /// </summary>
        public void ForceSendPreset(Preset preset)
        {
            BufferedPacket presetPayload = preset.CreatePacketForNetwork(1);
            presetPayload.AddToFront(2);
            presetPayload.WriteUshort(0, (ushort)preset.Index, false);
            SendCustomMessage(IQMSG_TRANSMITSCENE, presetPayload.ReadByteArray(0, presetPayload.Size), (ushort)(FLAGS.IQMSGFLAG_INFORMATION | FLAGS.IQMSGFLAG_REQACK));
        }

        public double GetAnalogSensitivity(StateVariable sv)
        {
            try
            {
                UberRackObject parent = (UberRackObject)sv.Parent;
                // Both sensitivities live in the utility device's object at column 2, row 0: state
                // variable 0 for inputs and 1 for outputs.
                AnalogInSV inputSensitivity = (AnalogInSV)((UberRackVirtualDevice)VirtualDevices[(byte)2]).FindObject(2, 0).StateVariables[0];
                AnalogOutSV outputSensitivity = (AnalogOutSV)((UberRackVirtualDevice)VirtualDevices[(byte)2]).FindObject(2, 0).StateVariables[1];
                if (parent.VirtualDevice.Index == (byte)1)
                {
                    if (parent.Column < 8) //is input obj
                        return inputSensitivity.UnitValue;
                    else
                        return outputSensitivity.UnitValue;
                }
                else
                {
                    // Utility state variables 0-3 map to inputs and 4-11 to outputs; any other ID,
                    // or a missing object caught below, yields 0.0.
                    if (sv.ID >= 0 && sv.ID <= 3)
                        return inputSensitivity.UnitValue;
                    else if (sv.ID >= 4 && sv.ID <= 11)
                        return outputSensitivity.UnitValue;
                }
            }
            catch { } //object not found
            return 0.0;
        }
#endregion


#region Public Interface
#region Public Properties
        [Browsable(false)]
        public static bool LockEditable
        {
            get
            {
                return _LockEditable;
            }
        }
        [Browsable(false)]
        public static bool LockOverride
        {
            get
            {
                return _LockOverride;
            }
        }
        [Browsable(false)]
        public bool SubscribeToMeters
        {
            get
            {
                return _SubscribeToMeters;
            }
            // Only a change of value acts: turning on subscribes the utility meter object and
            // turning off unsubscribes it, while setting the current value again changes nothing.
            set
            {
                MeterUberRackObject o = (MeterUberRackObject)((UberRackVirtualDevice)VirtualDevices[(byte)2]).FindObject(METER_OBJ_COLUMN, METER_OBJ_ROW);
                if (value == true && _SubscribeToMeters == false)
                {
                    o.SubscribeMeters();
                }
                else if (value == false && _SubscribeToMeters == true)
                {
                    o.UnsubscribeMeters();
                }

                _SubscribeToMeters = value;
            }
        }
        public override string ProductExtension
        {
            get
            {
                return "dalbenia";
            }
        }

        public override bool Online
        {
            // The reason why is this is here is so that the normal disovery process occurs before we
            // setup our subscriptions and run transmit glob.  If this is not done, it is possile for the
            // transmit glob to be received by the device, but we not be ready to handle it, because we
            // are still discovering.  This is more reliable than putting in a delay in the subscained 
            // thread that waits 1 second to let discovery occur before subscribing.
            get
            {
                return base.Online;
            }
            set
            {
                bool bConnected = base.Online;
                base.Online = value;
                // Only the offline-to-online transition hooks the custom message handler, so
                // repeated true assignments do not attach it twice; going offline unhooks it.
                if (value == true && bConnected == false)
                {
                    if (Messaging != null)
                    {
                        Messaging.HandleCustomMessage += HandleCustomMessage;
                        SubscribeVDs();
                        SendTransmitGlob();
                    }

                    if (_Form != null)
                        _Form.InitializeControls();
                }
                else if (value == false && bConnected == true && Messaging != null)
                    Messaging.HandleCustomMessage -= HandleCustomMessage;
            }
        }

        /// <summary>The node manager (virtual device 0) as this product's, which holds the venue table.</summary>
        [Browsable(false)]
        public new UberRackNodeManager NodeManager
        {
            get { return (UberRackNodeManager)base.NodeManager; }
        }

        [Browsable(false)]
        public PresetCollection Presets
        {
            get
            {
                return _Presets;
            }

            // Replaces the contents, not the collection object, then sorts, so holders of the same
            // collection, such as a node built by the copy constructor, see the new presets.
            set
            {
                _Presets.Clear();
                foreach (Preset p in value)
                {
                    _Presets.Add(p);
                }
                _Presets.Sort();
            }
        }

        /// <summary>
        /// 0-based number of the current preset, while PresetNumber is 1-based, so a value of 4
        /// makes PresetNumber 5. The form label updates only on a change, but PresetNumber is
        /// checked on every set.
        /// </summary>
        [Browsable(false)]
        public int LastSelectedPreset
        {
            get
            {
                return _LastSelectedPreset;
            }
            set
            {
                if (value != _LastSelectedPreset)
                {
                    _LastSelectedPreset = value;
                    if (_Form != null)
                        _Form.UpdatePresetLabel(_LastSelectedPreset, VirtualDevices[(byte)1].Name);
                }
                if (_LastSelectedPreset + 1 != PresetNumber)
                {
                    PresetNumber = (ushort)(_LastSelectedPreset + 1);
                }
            }
        }

        [Browsable(false)]
        public ACDefaults ACDefaultsAttribute
        {
            get
            {
                return _ACDefaultsAttribute;
            }
            // Stores a copy built from value, reverts each object to the new defaults and redraws
            // the program view; the IQMSG_GETACCESSCONTROL handler writes the field directly and
            // skips the revert.
            set
            {
                _ACDefaultsAttribute = new ACDefaults(value);
                foreach (UberRackVirtualDevice vd in VirtualDevices)
                    foreach (UberRackObject o in vd.Objects.Collection)
                        o.RevertToACDefaults();
                if (_Form != null)
                    _Form.RedrawConfiguration(VirtualDevices[(byte)1], false);
            }
        }

        [Browsable(false)]
        public Globals Glob
        {
            get
            {
                return _Globals;
            }
            // Stores a copy made from value; the getter hands out the live instance that
            // HandleCustomMessage updates.
            set
            {
                _Globals = new Globals(value);
            }
        }


        /// <summary>
        /// Estimated device time: the last device clock reading plus the PC time elapsed since it
        /// was taken. A reading of 10:00:00 taken at PC 09:58:00, with the PC now at 09:59:30,
        /// gives 10:01:30.
        /// </summary>
        [Browsable(false)]
        public System.DateTime Time
        {
            get
            {
                return dllTime.Add(System.DateTime.Now - pcTime);
            }
            set
            {
                dllTime = pcTime = value;
            }
        }
        [Browsable(false)]
        public System.DateTime DllTimeAtSync
        {
            get
            {
                return dllTime;
            }
        }
        [Browsable(false)]
        public System.DateTime PCTimeAtSync
        {
            get
            {
                return pcTime;
            }
        }

        /// <summary>
        /// Recomputes the whole digest vector on every read and stores it in _LocalConfigState.
        /// Objects of devices 1 and 2 are sorted first, because the presets hashed here are built
        /// from them and a different order would give a different digest for the same settings. On
        /// an exception the slots filled so far are kept, the rest stay zero, and a warning is
        /// logged.
        /// </summary>
        [Browsable(false)]
        public byte[] LocalConfigState
        {
            get
            {
                UberRackMD5 md5 = new UberRackMD5();
                _LocalConfigState = new byte[256];
                Array.Clear(_LocalConfigState, 0, _LocalConfigState.Length);

                try
                {// sort objects into proper order before calculating config state
                    VirtualDevices[(byte)1].Objects.Collection.Sort(new ObjectComparer());
                    VirtualDevices[(byte)2].Objects.Collection.Sort(new ObjectComparer());

                    byte[] configState;
                    Preset currentPreset = new Preset((UberRackVirtualDevice)VirtualDevices[(byte)1]);
                    Preset currentUtility = new Preset((UberRackVirtualDevice)VirtualDevices[(byte)2]);

                    configState = GetLevel1ConfigState(md5, currentPreset);
                    Array.Copy(configState, 0, _LocalConfigState, 0, configState.Length);

                    configState = GetLevel2ConfigState(md5, currentPreset, currentUtility);
                    Array.Copy(configState, 0, _LocalConfigState, 16, configState.Length);

                    configState = GetLevel3ConfigState(md5, currentPreset);
                    Array.Copy(configState, 0, _LocalConfigState, 32, configState.Length);

                    configState = GetLevel4ConfigState(md5, currentPreset);
                    Array.Copy(configState, 0, _LocalConfigState, 48, configState.Length);

                    configState = GetLevel5ConfigState(md5, currentUtility);
                    Array.Copy(configState, 0, _LocalConfigState, 64, configState.Length);

                    configState = GetLevel6ConfigState(md5);
                    Array.Copy(configState, 0, _LocalConfigState, 80, configState.Length);

                    // Ten banks at 16-byte slots from byte 96: bank 0 at 96-111 through bank 9 at
                    // 240-255.
                    for (int i = 0; i < SUBSCRIPTION_RATE; i++)
                    {
                        configState = GetPresetBankConfigState(md5, i);
                        Array.Copy(configState, 0, _LocalConfigState, 96 + i * 16, configState.Length);
                    }
                }
                catch (Exception exception)
                {
                    TeltaNexLog.Log(Address, logType.Warning, logCategory.Hardware, logPriority.High, DateTime.Now,
                        "Indeterminate Configuration State", "Unable to generate a full configuration state, so more syncing than is necessary may occur. Exception was:\n"
                        + exception.Message + "\n" + exception.StackTrace);
                }
                return _LocalConfigState;
            }
        }
#endregion
#endregion


#region Node Overloads
        /// <summary>
        /// Index 0 builds the node manager; any other index builds a generic virtual device.
        /// </summary>
        public override VirtualDevice VirtualDeviceFactory(byte vdIndex)
        {
            if (vdIndex == 0)
                return new UberRackNodeManager(0, this);
            else
                return new UberRackVirtualDevice(0, vdIndex, this);
        }
        /// <summary>
        /// Splits the object address into column and row and creates the matching object in virtual
        /// device vd; the key and optional parameters are not used.
        /// </summary>
        public override Object ObjectFactory(ushort classID, uint address, byte vd, IVenueElementKey key = null, OptionalObjectParameters optionalParameters = null)
        {
            return UberRackObject.GetInstance(classID, UberRackObject.GetColumn(address),UberRackObject.GetRow(address), VirtualDevices[vd]);   
        }

        /// <summary>
        /// Returns the state variable the object already holds at Index instead of creating one.
        /// </summary>
        public override StateVariable StateVariableFactory(ushort ClassID, ushort Index, Object o, IVenueElementKey key = null)
        {
            return o.StateVariables[Index];
        }

        /// <summary>
        /// Drops the reference when the user closes the product form, so FormFactory creates a new
        /// one next time.
        /// </summary>
        void Form_Closed(object sender, EventArgs e)
        {
            _Form = null;
        }

        /// <summary>
        /// Manager ids get the single product form, created lazily as a tablet or desktop form by
        /// formType and then reused; other ids open the editor of the addressed object, or return
        /// null when there is none.
        /// </summary>
        public override FormProxy FormFactory(FormId formId, Foundation.FormTypes formType)
        {
            if (formId.Obj == NODE_MANAGER ||
                formId.obj == PROGRAM_MANAGER_ADDR ||
                formId.obj == ZC_MANAGER_ADDR)
            {
                if (_Form == null)
                {
                    if (formType == Foundation.FormTypes.Tablet)
                        _Form = new ProductFormTablet(this);
                    else
                        _Form = new ProductForm(this);
                    _Form.Closed += Form_Closed;
                }
                return new FormProxy(_Form, formId, new FormsAvailable((Byte) (FormsAvailable.Single | FormsAvailable.Tabbed)), formType);
            }

            Object o = VirtualDevices[formId.vd].Objects[formId.Obj];

            if (o == null)
                return null;
            return o.Edit(formType);
        }

        // An absolute must that you call this function immediately upon making any change
        //  that would be written, since ControlLinkManager.Update() checks states for changes at that point.
        public void VDChanged(byte index, bool sendConfig)
        {
            NodeManager.FireAppNotification(this, (ulong)Foundation.DeviceAppNotifications.UpdateConfig);         
            // With sendConfig the changed device is pushed at once and subscriptions renewed;
            // index 1 then redraws the program view and index 2 reinitializes controls.
            if (sendConfig)
            {
                VirtualDevices[index].SendVirtualDevice ();
                SubscribeVDs();
            }
            if (_Form != null)
            {
                if (index == (byte)1)
                    _Form.RedrawConfiguration(VirtualDevices[index], false);
                else if (index == (byte)2)
                    _Form.InitializeControls();
            }
            ControlLinkManager.Instance.UpdateLinks(this);
        }

        #region Preset Management + Convenient Commands

        /// <summary>
        /// Tells the device to recall preset presetNum + 1 and mirrors it locally: a temporary
        /// device built from the stored preset supplies the name and objects for virtual device 1.
        /// Offline the recall is skipped, but the local change still happens.
        /// </summary>
        public void LoadPreset(int presetNum)
        {
            if (Messaging != null)
                Messaging.SendRecall((byte)4, (UInt16)(presetNum + 1), IQAddress, Messaging.MyAddress, 0);
            UberRackVirtualDevice preset = Presets[presetNum].CreateVirtualDevice(1, this);
            VirtualDevices[(byte)1].Name = preset.Name;
            (VirtualDevices[(byte)1] as UberRackVirtualDevice).ChangeConfig(preset.Objects, false);

            LastSelectedPreset = presetNum;
        }

        /// <summary>
        /// Replaces the preset with an empty program at the same number, keeps the collection
        /// sorted, and sends the empty preset to the device regardless of digests.
        /// </summary>
        public void DeletePreset(int presetNum)
        {
            _Presets.RemovePreset(presetNum);
            Preset emptyPreset = new Preset(FactoryTable.EMPTY_DSP_PROGRAM);
            emptyPreset.Index = presetNum;
            _Presets.Insert(presetNum, emptyPreset);
            _Presets.Sort();
            ForceSendPreset(emptyPreset);
        }

        public void UpdateFrontPanelLock(byte locked)
        {
            SendCustomMessage(IQMSG_UPDATEFPLOCK, new byte[] { locked }, 0);
        }

        /// <summary>
        /// Wraps payload in a frame addressed from this PC to the node; the message is dropped when
        /// no messaging is attached.
        /// </summary>
        void SendCustomMessage(ushort cmd, byte[] payload, ushort flags)
        {
            if (Messaging != null)
            {
                IQFRAME frame = IQMessaging.CreateFrame(cmd, IQAddress, Messaging.MyAddress, flags);
                frame.Payload = payload;
                Messaging.SendCustomMessage(frame);
            }
        }

        /// <summary>
        /// Decodes product frames from this node only; frames from other nodes, or any after
        /// Dispose, are ignored. Each case names the trace item and acts only on frames with the
        /// information flag, and the item is then added to the trace form if one is open.
        /// </summary>
        void HandleCustomMessage(IQFRAME Frame, TELTANEX.VALRIBEX.Networking.IQTrace.IQTraceMessageItem ti)
        {
            if (_Disposed)
                return;

            if (Frame.Header.Src.node == Address)
            {
                switch (Frame.Header.Method)
                {
                    case IQMSG_RECALLSCENE:
                        {
                            // In idle mode a scene frame ends any sync, clears Busy, sends a
                            // goodbye and is not processed further.
                            if (_modeManager != null && _modeManager.IsInMode (MainWorkflow.Idle))
                            {
                                  StopSyncing ();
                                  RefreshDevice ();
                                  return;
                            }
                            if (ti != null)
                                ti._sMessageName = "IQMSG_RECALLSCENE (telvero)";
                            if ((Frame.Header.Flags & FLAGS.IQMSGFLAG_INFORMATION) != 0)
                            {
                                BufferedPacket tempPacket = new BufferedPacket(Frame.Payload.Length, 0);
                                tempPacket.AddToBack(Frame.Payload.Length);
                                tempPacket.WriteByteArray(0, Frame.Payload);

                                // The first two payload bytes give the selected preset.
                                LastSelectedPreset = tempPacket.ReadUshort (0, false);
                            }
                            
                            break;
                        }
                    case IQMSG_TRANSMITSCENE:
                        {
                            if (_modeManager != null && _modeManager.IsInMode (MainWorkflow.Idle))
                            {
                                StopSyncing ();
                                RefreshDevice ();
                                return;
                            }
                            if (ti != null)
                                ti._sMessageName = "IQMSG_TRANSMITSCENE (telvero)";
                            if ((Frame.Header.Flags & FLAGS.IQMSGFLAG_INFORMATION) != 0)
                            {
                                // Short payloads and preset numbers outside 0-49 are dropped.
                                if (Frame.Payload == null || Frame.Payload.Length < 2)
                                    break;

                                BufferedPacket tempPacket = new BufferedPacket(Frame.Payload.Length, 0);
                                tempPacket.AddToBack(Frame.Payload.Length);
                                tempPacket.WriteByteArray(0, Frame.Payload);

                                int presetNum = tempPacket.ReadUshort(0, false);
                                if (presetNum < 0 || presetNum >= NUMBER_OF_PRESETS)
                                    break;
                                // What follows the two-byte number is the preset itself; an empty
                                // remainder stands for an empty program.
                                tempPacket.RemoveFromFront(2);
                                if (_Presets.Contains (presetNum))
                                    _Presets.RemovePreset(presetNum);
                                if (tempPacket.Size > 0)
                                {                                    
                                    _Presets.Insert(presetNum, 
                                                Preset.CreatePresetFromNetwork(tempPacket));
                                }
                                else
                                {
                                    _Presets.Insert(presetNum, 
                                        new Preset(FactoryTable.EMPTY_DSP_PROGRAM));
                                }
                                _Presets.Sort();
                                // Completes a pull: with Busy set, all 50 presets held and no
                                // preset stream running, Busy clears, the sync ends and the venue
                                // table is requested.
                                if (Busy && _Presets.Count == NUMBER_OF_PRESETS &&
                                    _PresetCounter == 0xFF)
                                {

                                    BusyClear();
                                    _syncState = SyncState.None;
                                    NodeManager.SendGetVenuTable();
                                }
                            }
                            break;
                        }
                    case IQMSG_GETTIME:
                        {
                            if (ti != null)
                                ti._sMessageName = "IQMSG_GETTIME (telvero)";
                            if ((Frame.Header.Flags & FLAGS.IQMSGFLAG_INFORMATION) != 0)
                            {
                                BufferedPacket tempPacket = new BufferedPacket(Frame.Payload.Length, 0);
                                tempPacket.AddToBack(Frame.Payload.Length);
                                tempPacket.WriteByteArray(0, Frame.Payload);
                                SetTime(tempPacket);
                            }
                            break;
                        }
                    case IQMSG_TRANSMITGLOB:
                        {
                            if (ti != null)
                                ti._sMessageName = "IQMSG_TRANSMITGLOB (telvero)";
                            if ((Frame.Header.Flags & FLAGS.IQMSGFLAG_INFORMATION) != 0)
                            {

                                BufferedPacket tempPacket = new BufferedPacket(Frame.Payload.Length, 0);
                                tempPacket.AddToBack(Frame.Payload.Length);
                                tempPacket.WriteByteArray(0, Frame.Payload);

                                this._Globals.SetGlobals(tempPacket);

                                if (_Form != null && _Form.HardwareInfoDialog != null)
                                    _Form.HardwareInfoDialog.UpdateGlobals(this._Globals);

                                // A fire state above 1 in the globals raises the fire dialog.
                                if (_Globals.FireState > 1)
                                    ShowFireMessage();
                            }
                            break;
                        }
                    case IQMSG_GETACCESSCONTROL:
                        {
                            if (ti != null)
                                ti._sMessageName = "IQMSG_GETACCESSCONTROL (telvero)";
                            if ((Frame.Header.Flags & FLAGS.IQMSGFLAG_INFORMATION) != 0)
                            {
                                BufferedPacket tempPacket = new BufferedPacket(Frame.Payload.Length, 0);
                                tempPacket.AddToBack(Frame.Payload.Length);
                                tempPacket.WriteByteArray(0, Frame.Payload);
                                // Replaces the access control defaults with the received bytes,
                                // without reverting objects.
                                _ACDefaultsAttribute = new ACDefaults(tempPacket);
                            }
                            break;
                        }
                    case IQMSG_FIRE:
                        {
                            if (ti != null)
                                ti._sMessageName = "IQMSG_FIRE (telvero)";
                            if ((Frame.Header.Flags & FLAGS.IQMSGFLAG_INFORMATION) != 0)
                            {
                                if (Frame.Payload.Length > 0)
                                {
                                    // A first payload byte of 2 reports a fire: a warning is
                                    // logged, the warning state set and the dialog shown. Any
                                    // other value clears the warning and aborts an open dialog.
                                    if (Frame.Payload[0] == 2)
                                    {
                                        TeltaNexLog.Log(Address, logType.Warning, logCategory.Hardware, logPriority.Normal, DateTime.Now,
                                        "Fire Alarm!", "\"" + Name + "\" has detected a fire!");
                                        CurrentDeviceState = CurrentDeviceState | enDeviceState.DeviceInWarning;
                            
                                        ShowFireMessage();
                            
                                    }
                                    else
                                    {
                                        CurrentDeviceState = CurrentDeviceState & ~enDeviceState.DeviceInWarning;
                                        _FireDialog.Abort();
                                    }
                                }
                            }
                            break;
                        }
                }
                if (ti != null && Messaging != null && Messaging.TraceForm != null)
                    Messaging.TraceForm.AddMessageItem(ti);
            }

        }

        /// <summary>
        /// A visible dialog is brought to the front instead of being shown again. ShowDialog blocks
        /// until the dialog closes; unless it was aborted because the device cleared the alarm, a
        /// zero IQMSG_FIRE is sent and the warning state cleared. If showing fails, the same
        /// message is sent at once.
        /// </summary>
        public void ShowFireMessage()
        {
            if (_FireDialog.Visible)
            {
                _FireDialog.BringToFront();
                return;
            }
            try
            {
                _FireDialog.ShowDialog();
            }
            catch (Exception)
            {
                SendCustomMessage (IQMSG_FIRE, new byte [] {0x00}, 0);
                CurrentDeviceState = CurrentDeviceState & ~enDeviceState.DeviceInWarning;
            }
            if (!_FireDialog.WasAborted)
            {
                SendCustomMessage (IQMSG_FIRE, new byte [] {0x00}, 0);
                CurrentDeviceState = CurrentDeviceState & ~enDeviceState.DeviceInWarning;
            }
        }

        #endregion
#endregion


#region Persistence
        /// <summary>
        /// Refuses to save unless all 50 presets are loaded, logging and throwing
        /// InvalidOperationException; otherwise writes the base node, then an UberRackNode element
        /// holding the last selected preset, the access rights and one PRESET element per preset
        /// numbered from 0.
        /// </summary>
        public override void ToXml(XmlTextWriter w)
        {
            if (_Presets.Count != NUMBER_OF_PRESETS)
            {
                string msg = "Error Saving :: Device not fully loaded";
                string err = string.Format("Only {0} of {1} presets for this device have been loaded", _Presets.Count, NUMBER_OF_PRESETS);
                TelnetLog.Fail(msg, err);
                throw new InvalidOperationException(msg + Environment.NewLine + err);
            }
            base.ToXml(w);

            w.WriteStartElement("UberRackNode");
            w.WriteAttributeString("LastSelectedPreset", LastSelectedPreset.ToString());

            w.WriteStartElement("ACCESS_RIGHTS");
            _ACDefaultsAttribute.ToXml(w);
            w.WriteEndElement();

            for (int i = 0; i < _Presets.Count; i++)
            {
                w.WriteStartElement("PRESET");
                w.WriteAttributeString("Number", i.ToString());
                _Presets[i].ToXml(w);
                w.WriteEndElement();
            }

            w.WriteEndElement();
        }

        /// <summary>
        /// Reads the base node, then the UberRackNode element written by ToXml: the last selected
        /// preset, the access rights and each PRESET inserted at its Number. Empty elements are
        /// skipped and reading stops at the UberRackNode end tag; any count other than 50
        /// afterwards logs and throws InvalidOperationException.
        /// </summary>
        public override void FromXml(XmlTextReader r)
        {
            base.FromXml(r);
            // One Read steps past the base data; if the next element is not UberRackNode, the
            // presets are left as they are and the count check below decides.
            r.Read();
            if (r.Name == "UberRackNode")
            {
                LastSelectedPreset = XmlConvert.ToInt32(r.GetAttribute("LastSelectedPreset"));
                _Presets.Clear();
                while (r.Read())
                {
                    if (!r.IsEmptyElement)
                    {
                        if (r.NodeType == XmlNodeType.Element && r.Name == "ACCESS_RIGHTS")
                        {
                            ACDefaults defaultValues = new ACDefaults();
                            defaultValues.FromXml(r);
                            _ACDefaultsAttribute = defaultValues;
                        }
                        if (r.NodeType == XmlNodeType.Element && r.Name == "PRESET")
                        {
                            int p = XmlConvert.ToInt32(r.GetAttribute("Number"));
                            Preset UberRackPresetObject = new Preset();
                            UberRackPresetObject.FromXml(r);
                            _Presets.Insert(p, UberRackPresetObject);
                        }
                        else if (r.NodeType == XmlNodeType.EndElement && r.Name == "UberRackNode")
                        {
                            break;
                        }
                    }
                }
            }

            if (_Presets.Count != NUMBER_OF_PRESETS)
            {
                string msg = "Error Loading :: Device missing information";
                string err = string.Format("Only {0} of {1} presets for this device have been loaded", _Presets.Count, NUMBER_OF_PRESETS);
                TelnetLog.Fail(msg, err);
                throw new InvalidOperationException(msg + Environment.NewLine + err);
            }
        }
#endregion
        #region IMuteable Members

        /// <summary>
        /// Mutes output Number (1-based) by setting its mute state variable to 1.0 and notifying as
        /// a user change; output 3 uses state variable 2. Inputs are not muted here and return
        /// false, as does a non-writeable mute.
        /// </summary>
        public override bool Mute(int Number, eChannelType Type)
        {
            UberRackSV mt = null;
            
            if (Type == eChannelType.Output)
                mt = (UberRackSV)((UberRackVirtualDevice)VirtualDevices[(byte)2]).FindObject(MUTE_OBJ_COLUMN, MUTE_OBJ_ROW).StateVariables[0 + (Number - 1)];
            else // inputs can't be muted
                return false;
            
            if (mt.IsWriteable)
            {
                mt.UnitValue = 1.0;
                mt.FireChangeNotification(this, eSvChangeType.UserChanged);
                return true;
            }
            else
                return false;
        }

        public override void Mute()
        {
            for (int i = 1; i <= NUM_OUTPUT_CHANNELS; i++)
                Mute(i, eChannelType.Output);

        }

        /// <summary>
        /// Unmutes output Number the same way with 0.0; inputs and non-writeable mutes return
        /// false.
        /// </summary>
        public override bool UnMute(int Number, eChannelType Type)
        {
            UberRackSV mt = null;
            if (Type == eChannelType.Output)
                mt = (UberRackSV)((UberRackVirtualDevice)VirtualDevices[(byte)2]).FindObject(MUTE_OBJ_COLUMN, MUTE_OBJ_ROW).StateVariables[0 + (Number - 1)];
            else //UberRack doesn't support inputs 
                return false;

            if (mt.IsWriteable)
            {
                mt.UnitValue = 0.0;
                mt.FireChangeNotification(this, eSvChangeType.UserChanged);                
                return true;
            }
            else
                return false;
        }

        public override void UnMute()
        {
            for (int i = 1; i <= NUM_OUTPUT_CHANNELS; i++)
                UnMute(i, eChannelType.Output);
        }

        /// <summary>
        /// Toggles a solo on output Number: if all eight output mutes are writeable and the pattern
        /// "only Number unmuted" is not set yet, it unmutes Number and mutes the other seven; if
        /// that pattern is already set, it unmutes every output. Solo(3) with all outputs open
        /// mutes 1, 2 and 4-8, and a second Solo(3) opens them all. Input type or any non-writeable
        /// mute returns false; numbers outside 1-8 change nothing and return true.
        /// </summary>
        public override bool Solo(int Number, eChannelType Type)
        {
            UberRackSV oMute1 = null;
            UberRackSV oMute2 = null;
            UberRackSV oMute3 = null;
            UberRackSV oMute4 = null;
            UberRackSV oMute5 = null;
            UberRackSV oMute6 = null;
            UberRackSV oMute7 = null;
            UberRackSV oMute8 = null;
            if (Type == eChannelType.Output)
            {
                UberRackObject o = ((UberRackVirtualDevice)VirtualDevices[(byte)2]).FindObject(MUTE_OBJ_COLUMN, MUTE_OBJ_ROW);
                oMute1 = (UberRackSV)o.StateVariables[0];
                oMute2 = (UberRackSV)o.StateVariables[1];
                oMute3 = (UberRackSV)o.StateVariables[2];
                oMute4 = (UberRackSV)o.StateVariables[3];
                oMute5 = (UberRackSV)o.StateVariables[4];
                oMute6 = (UberRackSV)o.StateVariables[5];
                oMute7 = (UberRackSV)o.StateVariables[6];
                oMute8 = (UberRackSV)o.StateVariables[7];
            }
            else // no inputs (or sources for that matter)
                return false;

            if (!oMute1.IsWriteable || !oMute2.IsWriteable || !oMute3.IsWriteable || !oMute4.IsWriteable ||
                !oMute5.IsWriteable || !oMute6.IsWriteable || !oMute7.IsWriteable || !oMute8.IsWriteable)
                return false;
            else if (Number == 1)
            {
                if (oMute1.UnitValue != 0.0 || oMute2.UnitValue != 1.0 || oMute3.UnitValue != 1.0 || oMute4.UnitValue != 1.0 ||
                    oMute5.UnitValue != 1.0 || oMute6.UnitValue != 1.0 || oMute7.UnitValue != 1.0 || oMute8.UnitValue != 1.0)
                {
                    UnMute(1, eChannelType.Output);
                    Mute(2, eChannelType.Output);
                    Mute(3, eChannelType.Output);
                    Mute(4, eChannelType.Output);
                    Mute(5, eChannelType.Output);
                    Mute(6, eChannelType.Output);
                    Mute(7, eChannelType.Output);
                    Mute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }
            else if (Number == 2)
            {
                if (oMute1.UnitValue != 1.0 || oMute2.UnitValue != 0.0 || oMute3.UnitValue != 1.0 || oMute4.UnitValue != 1.0 ||
                    oMute5.UnitValue != 1.0 || oMute6.UnitValue != 1.0 || oMute7.UnitValue != 1.0 || oMute8.UnitValue != 1.0)
                {
                    Mute(1, eChannelType.Output);
                    UnMute(2, eChannelType.Output);
                    Mute(3, eChannelType.Output);
                    Mute(4, eChannelType.Output);
                    Mute(5, eChannelType.Output);
                    Mute(6, eChannelType.Output);
                    Mute(7, eChannelType.Output);
                    Mute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }
            else if (Number == 3)
            {
                if (oMute1.UnitValue != 1.0 || oMute2.UnitValue != 1.0 || oMute3.UnitValue != 0.0 || oMute4.UnitValue != 1.0 ||
                    oMute5.UnitValue != 1.0 || oMute6.UnitValue != 1.0 || oMute7.UnitValue != 1.0 || oMute8.UnitValue != 1.0)
                {
                    Mute(1, eChannelType.Output);
                    Mute(2, eChannelType.Output);
                    UnMute(3, eChannelType.Output);
                    Mute(4, eChannelType.Output);
                    Mute(5, eChannelType.Output);
                    Mute(6, eChannelType.Output);
                    Mute(7, eChannelType.Output);
                    Mute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }
            else if (Number == 4)
            {
                if (oMute1.UnitValue != 1.0 || oMute2.UnitValue != 1.0 || oMute3.UnitValue != 1.0 || oMute4.UnitValue != 0.0 ||
                    oMute5.UnitValue != 1.0 || oMute6.UnitValue != 1.0 || oMute7.UnitValue != 1.0 || oMute8.UnitValue != 1.0)
                {
                    Mute(1, eChannelType.Output);
                    Mute(2, eChannelType.Output);
                    Mute(3, eChannelType.Output);
                    UnMute(4, eChannelType.Output);
                    Mute(5, eChannelType.Output);
                    Mute(6, eChannelType.Output);
                    Mute(7, eChannelType.Output);
                    Mute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }         
            else if (Number == 5)
            {
                if (oMute1.UnitValue != 1.0 || oMute2.UnitValue != 1.0 || oMute3.UnitValue != 1.0 || oMute4.UnitValue != 1.0 ||
                    oMute5.UnitValue != 0.0 || oMute6.UnitValue != 1.0 || oMute7.UnitValue != 1.0 || oMute8.UnitValue != 1.0)
                {
                    Mute(1, eChannelType.Output);
                    Mute(2, eChannelType.Output);
                    Mute(3, eChannelType.Output);
                    Mute(4, eChannelType.Output);
                    UnMute(5, eChannelType.Output);
                    Mute(6, eChannelType.Output);
                    Mute(7, eChannelType.Output);
                    Mute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }
            else if (Number == 6)
            {
                if (oMute1.UnitValue != 1.0 || oMute2.UnitValue != 1.0 || oMute3.UnitValue != 1.0 || oMute4.UnitValue != 1.0 ||
                    oMute5.UnitValue != 1.0 || oMute6.UnitValue != 0.0 || oMute7.UnitValue != 1.0 || oMute8.UnitValue != 1.0)
                {
                    Mute(1, eChannelType.Output);
                    Mute(2, eChannelType.Output);
                    Mute(3, eChannelType.Output);
                    Mute(4, eChannelType.Output);
                    Mute(5, eChannelType.Output);
                    UnMute(6, eChannelType.Output);
                    Mute(7, eChannelType.Output);
                    Mute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }
            else if (Number == 7)
            {
                if (oMute1.UnitValue != 1.0 || oMute2.UnitValue != 1.0 || oMute3.UnitValue != 1.0 || oMute4.UnitValue != 1.0 ||
                    oMute5.UnitValue != 1.0 || oMute6.UnitValue != 1.0 || oMute7.UnitValue != 0.0 || oMute8.UnitValue != 1.0)
                {
                    Mute(1, eChannelType.Output);
                    Mute(2, eChannelType.Output);
                    Mute(3, eChannelType.Output);
                    Mute(4, eChannelType.Output);
                    Mute(5, eChannelType.Output);
                    Mute(6, eChannelType.Output);
                    UnMute(7, eChannelType.Output);
                    Mute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }
            else if (Number == 8)
            {
                if (oMute1.UnitValue != 1.0 || oMute2.UnitValue != 1.0 || oMute3.UnitValue != 1.0 || oMute4.UnitValue != 1.0 ||
                    oMute5.UnitValue != 1.0 || oMute6.UnitValue != 1.0 || oMute7.UnitValue != 1.0 || oMute8.UnitValue != 0.0)
                {
                    Mute(1, eChannelType.Output);
                    Mute(2, eChannelType.Output);
                    Mute(3, eChannelType.Output);
                    Mute(4, eChannelType.Output);
                    Mute(5, eChannelType.Output);
                    Mute(6, eChannelType.Output);
                    Mute(7, eChannelType.Output);
                    UnMute(8, eChannelType.Output);
                }
                else
                    UnMute();
            }

            return true;
        }

        /// <summary>
        /// Clearing the solo unmutes every output.
        /// </summary>
        public override void Solo()
        {
            UnMute();
        }

        #endregion

        #region Time Related
        /// <summary>
        /// Reads the device clock from seven bytes (years since 2000, month, day, weekday, hour,
        /// minute, second), ignores the weekday, and records the PC time of the reading for Time.
        /// Invalid fields make the DateTime constructor throw.
        /// </summary>
        public void SetTime(BufferedPacket packet)
        {
            int year = packet.ReadByte(0) + 2000;
            byte month = packet.ReadByte(1);
            byte day = packet.ReadByte(2);
            byte _weekday = packet.ReadByte(3);
            byte hour = packet.ReadByte(4);
            byte minute = packet.ReadByte(5);
            byte second = packet.ReadByte(6);

            dllTime = new DateTime(year, month, day, hour, minute, second, 0);
            pcTime = System.DateTime.Now;
        }

        public void SendGetTime()
        {
            SendCustomMessage(IQMSG_GETTIME, null, 0);
        }

        /// <summary>
        /// Sends dllTime as eight bytes in the layout SetTime reads, plus a final byte, with the
        /// information flag set.
        /// </summary>
        public void SendSetTime()
        {
            BufferedPacket timePacket = new BufferedPacket(0,0);
            timePacket.AddToBack(8);
            timePacket.WriteByte(0,(byte)(dllTime.Year - 2000));  
            timePacket.WriteByte(1, (byte)dllTime.Month);
            timePacket.WriteByte(2, (byte)dllTime.Day);
            timePacket.WriteByte(3, (byte)((byte)dllTime.DayOfWeek + 1));  //sunday is 1 and saturday is 7
            timePacket.WriteByte(4, (byte)dllTime.Hour);
            timePacket.WriteByte(5, (byte)dllTime.Minute);
            timePacket.WriteByte(6, (byte)dllTime.Second);
            timePacket.WriteByte(7, (byte)(0));//haven't figured out what DST byte is yet, but it seems to always be zero.

            SendCustomMessage(IQMSG_SETTIME, timePacket.ReadByteArray(0, timePacket.Size), FLAGS.IQMSGFLAG_INFORMATION);
        }

        public void SendSynchSampleRate()
        {
            SendCustomMessage(IQMSG_SYNCHCLOCK, null, 0);
        }

        /// <summary>
        /// Sends this assembly's four version parts, each as its low byte, so a build number of 300
        /// goes out as 44.
        /// </summary>
        public void SendGuiVersion ()
        {
            Version softwareVersion = Assembly.GetExecutingAssembly().GetName().Version;
            byte [] versionArray = new byte [4];
            versionArray[0] = (byte) ((softwareVersion.Major) & 0xff);
            versionArray[1] = (byte) ((softwareVersion.Minor) & 0xff);
            versionArray[2] = (byte) ((softwareVersion.Build) & 0xff);
            versionArray[3] = (byte) ((softwareVersion.Revision) & 0xff);
            SendCustomMessage (IQMSG_SEND_GUI_VERSION , versionArray, FLAGS.IQMSGFLAG_INFORMATION);
        }
        #endregion
        #region Utility
        /// <summary>
        /// Accepts names from the product's own class name list and otherwise defers to the base
        /// check.
        /// </summary>
        protected override bool IsValidClassName(string name)
        {
            if (DriveRack4800ClassNames.Contains(name))
                return true;
            else
                return base.IsValidClassName(name);
        }
        #endregion

        /// <summary>
        /// None means idle, SendData a push that ends by switching to a pull, and RequestData a
        /// pull.
        /// </summary>
        private enum SyncState
        {
            None = 0,
            SendData = 1,
            RequestData = 2,
        }
    }
}
