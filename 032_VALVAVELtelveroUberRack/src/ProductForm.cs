/*
 * Provides the control window for one UberRackNode, binding on-screen meters, threshold lights,
 * mute and solo buttons, a sync indicator and an object icon panel to state variables the node
 * exposes. The node-taking constructor runs InitializeComponent first, builds and places the icon
 * panel, and configures the buttons, timers and permission-based menu items. It then stores the
 * node and calls initializeNode, which attaches the controls and subscribes to node and
 * state-variable events. OnLoad redraws the configuration from the ProgramManager device once the
 * form loads. Dispose undoes those attachments and subscriptions in the same groups, so every
 * subscription added in initializeNode needs a matching removal there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VALVAVEL.telveroCommon.Nodes;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Storage;
using Utilities;

namespace VALVAVEL.telvero.UberRack
{
    public partial class ProductForm : TeltaNexProductForm
    {
        private const uint PRESET_COPY_ID = 0xF0F0F0F0;

        #region Variable Declarations

        /// <summary>
        /// Ticks once a second from construction until Dispose, calling _StoreTimer_Tick.
        /// </summary>
        protected Timer _StoreTimer = new Timer();
        /// <summary>
        /// Interval and Tick handler are set in the node constructor, but that constructor does not
        /// start this timer.
        /// </summary>
        protected Timer _SyncBlinkTimer = new Timer();

        /// <summary>
        /// Created in code rather than by the designer, so it is only present when the node-taking
        /// constructor runs.
        /// </summary>
        protected telveroObjectIconPanel IconPanel;
        /// <summary>
        /// The device this window controls; it is null when the parameterless designer constructor
        /// is used.
        /// </summary>
        protected UberRackNode _Node;
        protected int _BlinkIndex;

        public GlobalsDialog HardwareInfoDialog;

        #region Windows Forms Designer Variables

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ToolTip Tooltips;
        protected System.Windows.Forms.OpenFileDialog OpenDeviceDialog;
        protected System.Windows.Forms.SaveFileDialog SaveDeviceDialog;
        protected System.Windows.Forms.OpenFileDialog OpenPresetDialog;
        protected System.Windows.Forms.SaveFileDialog SavePresetDialog;
        protected System.Windows.Forms.ImageList BlinkImageList;
        // this is the Main menu 
        protected System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip ProductMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem printParameterValuesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem presetFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceFileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem presetFileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyPresetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationWizardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoneControllerWizardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem utilitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageRolesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem deviceInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceLocateOnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceLocateOffToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem aboutDriveRackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateFactoryPresetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateConfigStateFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forceGarbageCollectionToolStripMenuItem;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexPanel DevicePanel;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList Sync;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton DeleteButton;   
        protected System.Windows.Forms.Label PresetLabel;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold8;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold7;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold6;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold5;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold4;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold3;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold2;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexImgList OutputThreshold1;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo8Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo7Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo6Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo5Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo4Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo3Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo2Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Solo1Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute8Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute7Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute6Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute5Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute4Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute3Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute2Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexBtnList Mute1Button;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton StoreButton;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton LoadButton;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton MeterButton;
        protected telveroGradMeter InputMeter1;
        protected telveroGradMeter InputMeter2;
        protected telveroGradMeter InputMeter3;
        protected telveroGradMeter InputMeter4;
        protected telveroGradMeter OutputMeter1;
        protected telveroGradMeter OutputMeter2;
        protected telveroGradMeter OutputMeter3;
        protected telveroGradMeter OutputMeter4;
        protected telveroGradMeter OutputMeter5;
        protected telveroGradMeter OutputMeter6;
        protected telveroGradMeter OutputMeter7;
        protected telveroGradMeter OutputMeter8;
        protected System.Windows.Forms.Label EmptyLabel;
        protected telveroObjectIcon RTAIcon;
        protected System.Windows.Forms.Label Output8Label;
        protected System.Windows.Forms.Label Output7Label;
        protected System.Windows.Forms.Label Output6Label;
        protected System.Windows.Forms.Label Output5Label;
        protected System.Windows.Forms.Label Output4Label;
        protected System.Windows.Forms.Label Output3Label;
        protected System.Windows.Forms.Label Output2Label;
        protected System.Windows.Forms.Label Output1Label;
        protected System.Windows.Forms.Label Input4Label;
        protected System.Windows.Forms.Label Input3Label;
        protected System.Windows.Forms.Label Input2Label;
        protected System.Windows.Forms.Label Input1Label;
        
       
        protected object soloSender;
 
        #endregion

      
        #endregion

        public PostPreview postPreview = new PostPreview(Preview);

#region Constructors
        /// <summary>
        /// Constructor for Winforms designer required parameter-less constructor - do not use
        /// </summary>
        public ProductForm() : base()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Provides a device control window for the given device
        /// </summary>
        /// <param name="node">UberRack device that will be controlled by this window</param>
        public ProductForm(UberRackNode node)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // The panel is built after InitializeComponent because placeIconPanel and
            // DevicePanel.Controls.Add below need the designer-created DevicePanel.
            IconPanel = new telveroObjectIconPanel();
            IconPanel.BackColor = System.Drawing.Color.Transparent;
            IconPanel.FormType = Foundation.FormTypes.KernelPane;
            IconPanel.ImeMode = System.Windows.Forms.ImeMode.Off;
            IconPanel.Name = "IconPanel";
            IconPanel.TabIndex = 8;

            // Virtual, so a derived form can put the panel somewhere else inside DevicePanel.
            placeIconPanel();

            DevicePanel.Controls.Add( IconPanel );

            // remove the debug menu
            ProductMenu.Items.Remove( debugToolStripMenuItem );

            //Set help file name
            string sFile = Foundation.ApplicationState.IsPerformanceManager ? "Performance_Manager_Help.chm" : "AudioArchitectHelp.chm";
            // The same help topic is used whichever of the two help files was chosen above.
            string sKeyword = "/Device_Help_Files/4800_Help/Control_Panel_4800.htm";
            SetHelp( TeltaNexApplication.HelpNameSpace, sFile, sKeyword );

            // All eight solo buttons get the same alert override in one chained assignment.
            Solo1Button.OverrideAlert = Solo2Button.OverrideAlert =
                Solo3Button.OverrideAlert = Solo4Button.OverrideAlert =
                Solo5Button.OverrideAlert = Solo6Button.OverrideAlert =
                Solo7Button.OverrideAlert = Solo8Button.OverrideAlert = true;

            // Every solo button starts on its first image or state, index 0.
            Solo1Button.SelectedIndex = 0;
            Solo2Button.SelectedIndex = 0;
            Solo3Button.SelectedIndex = 0;
            Solo4Button.SelectedIndex = 0;
            Solo5Button.SelectedIndex = 0;
            Solo6Button.SelectedIndex = 0;
            Solo7Button.SelectedIndex = 0;
            Solo8Button.SelectedIndex = 0;

            // Solo buttons cannot be dragged off the panel.
            Solo1Button._IsDragable = Solo2Button._IsDragable =
                            Solo3Button._IsDragable = Solo4Button._IsDragable =
                            Solo5Button._IsDragable = Solo6Button._IsDragable =
                            Solo7Button._IsDragable = Solo8Button._IsDragable = false;

            // The four action buttons share the solo buttons' alert override and, below, their
            // non-draggable setting.
            MeterButton.OverrideAlert = LoadButton.OverrideAlert = StoreButton.OverrideAlert = DeleteButton.OverrideAlert = true;

            MeterButton._IsDragable = LoadButton._IsDragable = 
                            StoreButton._IsDragable = DeleteButton._IsDragable = false;

            // Interval is in milliseconds, so the store timer fires once per second; it starts
            // before the node is assigned.
            _StoreTimer.Interval = 1000;
            _StoreTimer.Tick += new EventHandler(_StoreTimer_Tick);
            _StoreTimer.Start();

            _SyncBlinkTimer.Interval = 1000;
            _SyncBlinkTimer.Tick += new EventHandler(_SyncBlinkTimer_Tick);

            // Must be set before the permission checks below and before initializeNode, which both
            // read _Node.
            _Node = node;

            // set file menu item states for permissions
            deviceFileToolStripMenuItem.Enabled = _Node.NodeManager.IsDoable( Foundation.eNmPermissions.Manage ) &&
                _Node.NodeManager.IsDoable( Foundation.eNmPermissions.View ) &&
                _Node.NodeManager.IsDoable( Foundation.eNmPermissions.Update ) &&
                _Node.NodeManager.IsDoable( Foundation.eNmPermissions.DeviceRead );

            // The second device-file item needs Manage together with DeviceWrite.
            deviceFileToolStripMenuItem1.Enabled = _Node.NodeManager.IsDoable( Foundation.eNmPermissions.Manage ) &&
                _Node.NodeManager.IsDoable( Foundation.eNmPermissions.DeviceWrite );

            // The preset-file item only needs Manage.
            presetFileToolStripMenuItem.Enabled = _Node.NodeManager.IsDoable( Foundation.eNmPermissions.Manage );

            // set wizards menu item states for permissions
            configurationWizardToolStripMenuItem.Enabled = _Node.NodeManager.IsDoable( Foundation.eNmPermissions.Manage );
            zoneControllerWizardToolStripMenuItem.Enabled = _Node.NodeManager.IsDoable( Foundation.eNmPermissions.Manage );

            // set tools menu item states for permissions
            utilitiesToolStripMenuItem.Enabled = NodeHasAdminRights( _Node.Address );
            manageRolesToolStripMenuItem.Enabled = NodeHasAdminRights( _Node.Address );
			
            // Runs last so that every control, timer and menu state above is in place before
            // controls are attached to the node.
            initializeNode();
        }


#endregion

        /// <summary>
        /// Setup the control panel 
        /// </summary>
        protected void initializeNode()
        {
            //Bind IconPanel node reference to device
            IconPanel.Node = _Node;
     
            // The button is first set to the inverse of the node's meter subscription, the click
            // handler is run with null sender and args, and then the button is set to match the
            // node's SubscribeToMeters value.
            MeterButton.State = !_Node.SubscribeToMeters;
            MeterButton_Click( null, null );
            MeterButton.State = _Node.SubscribeToMeters;

            //Setup device events
            _Node.NodeOnlineStatusChanged += new Node.NodeOnlineStatusChangedHandler( NodeOnlineStatusChanged );
            // Both node events are removed again in Dispose; Node.NodeNameChangedHandler passes
            // the old and new names, but the title is rebuilt from the node itself.
            _Node.NodeNameChanged += new Node.NodeNameChangedHandler( NodeNameChanged );

            //Set panel caption
            Text = _Node.Address + " - " + _Node.Name + " - DriveRack Device Window - " + (_Node.Online ? "Online" : "Offline");

            //Initialize device controls
            InitializeControls();

            // The meters, mute/solo and device-settings objects all come from the NodeManager
            // virtual device; the cast throws InvalidCastException if that entry is not an
            // UberRackVirtualDevice.
            UberRackObject metersObj = ((UberRackVirtualDevice) _Node.VirtualDevices[(byte) UberRackVDeviceID.NodeManager]).FindObject( (ushort) UberRackModIDNodeManager.NodeMeters );
            UberRackObject muteObj = ((UberRackVirtualDevice) _Node.VirtualDevices[(byte) UberRackVDeviceID.NodeManager]).FindObject( (ushort) UberRackModIDNodeManager.MuteSolo );
            UberRackObject syncObj = ((UberRackVirtualDevice) _Node.VirtualDevices[(byte) UberRackVDeviceID.NodeManager]).FindObject( (ushort) UberRackModIDNodeManager.DeviceSettings );

            // Meter state variables 0 through 11, twelve in all, each route to MeterChanged.
            metersObj.StateVariables[0].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[1].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[2].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[3].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[4].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[5].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[6].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[7].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[8].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[9].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[10].SvChanged += new SvChangeHandler(MeterChanged);
            metersObj.StateVariables[11].SvChanged += new SvChangeHandler(MeterChanged);

            // Mute state variables 0 through 7, eight in all, each route to MuteChanged.
            muteObj.StateVariables[0].SvChanged += new SvChangeHandler(MuteChanged);
            muteObj.StateVariables[1].SvChanged += new SvChangeHandler(MuteChanged);
            muteObj.StateVariables[2].SvChanged += new SvChangeHandler(MuteChanged);
            muteObj.StateVariables[3].SvChanged += new SvChangeHandler(MuteChanged);
            muteObj.StateVariables[4].SvChanged += new SvChangeHandler(MuteChanged);
            muteObj.StateVariables[5].SvChanged += new SvChangeHandler(MuteChanged);
            muteObj.StateVariables[6].SvChanged += new SvChangeHandler(MuteChanged);
            muteObj.StateVariables[7].SvChanged += new SvChangeHandler(MuteChanged);

            // Only state variable 5 of the device-settings object drives the sync indicator.
            syncObj.StateVariables[5].SvChanged += new SvChangeHandler( SyncChanged );

            //  Initialized the image index to the current RTA setting
            SyncChanged(this.Sync, syncObj.StateVariables[5], Foundation.eSvChangeType.Upload);

            // manage the label based on the program object name
            _Node.VirtualDevices[(byte) UberRackVDeviceID.ProgramManager].ObjectChanged += new ObjectChangeHandler(ProgramManagerChanged);
            // Locate on and off are available only while the node is online;
            // NodeOnlineStatusChanged keeps them in step later.
            deviceLocateOnToolStripMenuItem.Enabled = _Node.Online;
            deviceLocateOffToolStripMenuItem.Enabled = _Node.Online;

        }

        /// <summary>
        /// Runs on the UI thread; when called from another thread, Invoke blocks until the
        /// re-entered call has finished and the return skips the rest.
        /// </summary>
        void NodeOnlineStatusChanged( Node node )
        {
            // The node may raise this event off the UI thread, so the whole handler is marshalled
            // when needed.
            if ( InvokeRequired )
            {
                Invoke( new MethodInvoker( () => NodeOnlineStatusChanged( node ) ) );
                return;
            }
            else
            {
                // Once on the UI thread, the title is refreshed and then the locate items are
                // enabled or disabled to match node.Online.
                UpdateTitle();
            }

            deviceLocateOnToolStripMenuItem.Enabled = node.Online;
            deviceLocateOffToolStripMenuItem.Enabled = node.Online;
        }

        /// <summary>
        /// The old and new names are not used; UpdateTitle reads the current name from _Node, and
        /// the call always goes through Invoke whatever thread raised the event.
        /// </summary>
        void NodeNameChanged( Node node, string oldName, string newName )
        {
            this.Invoke( new UpdateTitleDelegate( UpdateTitle ) );
        }

        /// <summary>
        /// For example, address 5, name "Rack" and online gives "5 - Rack - DriveRack Device Window
        /// - Online".
        /// </summary>
        private void UpdateTitle()
        {
            Text = _Node.Address + " - " + _Node.Name + " - DriveRack Device Window - " + (_Node.Online ? "Online" : "Offline");
        }

        /// <summary>
        /// Every object change on the ProgramManager device arrives here, but only program-change
        /// events update the preset label.
        /// </summary>
        void ProgramManagerChanged( object Sender, TELTANEX.VALRIBEX.Storage.Object o, ulong type )
        {
            if ( type == ( ulong ) UberRackEventTypes.UberRackEvTypeProgramChange )
            {
                // The label gets the node's last selected preset together with the name of the
                // object that changed.
                UpdatePresetLabel( _Node.LastSelectedPreset, o.Name );
            }
        }

        /// <summary>
        /// base.OnLoad runs first so the base form's load handling completes before the
        /// configuration redraw.
        /// </summary>
        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Guards the designer constructor path, where _Node is never assigned.
            if ( !ReferenceEquals( _Node, null ) )
            {
                // Redraws from the ProgramManager virtual device, passing false as the second
                // argument.
                RedrawConfiguration( _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.ProgramManager ], false );
            }
        }
      
        /// <summary>
        /// Set the initial state of the device controls
        /// </summary>
        public void InitializeControls()
        {
            // Three objects come from the NodeManager device, while aboutObj comes from the
            // ProgramManager device.
            UberRackObject rtaObj = ( ( UberRackVirtualDevice ) _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.NodeManager ] ).FindObject( ( ushort ) UberRackModIDNodeManager.DeviceSettings );
            UberRackObject muteObj = ( ( UberRackVirtualDevice ) _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.NodeManager ] ).FindObject( ( ushort ) UberRackModIDNodeManager.MuteSolo );
            UberRackObject meterObj = ( ( UberRackVirtualDevice ) _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.NodeManager ] ).FindObject( ( ushort ) UberRackModIDNodeManager.NodeMeters );
            UberRackObject aboutObj = ( ( UberRackVirtualDevice ) _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.ProgramManager ] ).FindObject( ( ushort ) UberRackModIDProgramManager.AboutDevice );

            // The sync indicator is bound to the device-settings object, the same object whose
            // state variable 5 initializeNode watches.
            Sync.Attach(rtaObj);

            // All twelve meters and all eight threshold lights share a single meters object; each
            // control attaches to it separately.
            InputMeter1.Attach( meterObj );
            InputMeter2.Attach( meterObj );
            InputMeter3.Attach( meterObj );
            InputMeter4.Attach( meterObj );

            OutputMeter1.Attach( meterObj );
            OutputMeter2.Attach( meterObj );
            OutputMeter3.Attach( meterObj );
            OutputMeter4.Attach( meterObj );
            OutputMeter5.Attach( meterObj );
            OutputMeter6.Attach( meterObj );
            OutputMeter7.Attach( meterObj );
            OutputMeter8.Attach( meterObj );

            OutputThreshold1.Attach( meterObj );
            OutputThreshold2.Attach( meterObj );
            OutputThreshold3.Attach( meterObj );
            OutputThreshold4.Attach( meterObj );
            OutputThreshold5.Attach( meterObj );
            OutputThreshold6.Attach( meterObj );
            OutputThreshold7.Attach( meterObj );
            OutputThreshold8.Attach( meterObj );

            // All eight mute buttons attach to the same mute/solo object; the solo buttons are not
            // attached here.
            Mute1Button.Attach( muteObj );
            Mute2Button.Attach( muteObj );
            Mute3Button.Attach( muteObj );
            Mute4Button.Attach( muteObj );
            Mute5Button.Attach( muteObj );
            Mute6Button.Attach( muteObj );
            Mute7Button.Attach( muteObj );
            Mute8Button.Attach( muteObj );

            // setup About Device object for RTA control
            RTAIcon.Object = aboutObj;
            // Starts the icon on image index 0.
            RTAIcon.IconIndex = 0;

            // if muteObj does not have all valid stateVariables, hide the solo buttons
            if ( !muteObj.StateVariables[(ushort) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_1].IsReadable ||
                !muteObj.StateVariables[ ( ushort ) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_2 ].IsReadable ||
                !muteObj.StateVariables[ ( ushort ) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_3 ].IsReadable ||
                !muteObj.StateVariables[ ( ushort ) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_4 ].IsReadable ||
                !muteObj.StateVariables[ ( ushort ) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_5 ].IsReadable ||
                !muteObj.StateVariables[ ( ushort ) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_6 ].IsReadable ||
                !muteObj.StateVariables[ ( ushort ) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_7 ].IsReadable ||
                !muteObj.StateVariables[ ( ushort ) UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_8 ].IsReadable )
            {
                // hide solos
                Solo1Button.Visible = Solo2Button.Visible =
                    Solo3Button.Visible = Solo4Button.Visible =
                    Solo5Button.Visible = Solo6Button.Visible =
                    Solo7Button.Visible = Solo8Button.Visible = false;

            }
            // force redraw of mute solo colors
            MuteChanged(this, null, Foundation.eSvChangeType.Upload);
        }

        /// <summary>
        /// Location is relative to DevicePanel, because that panel is set as the parent first.
        /// </summary>
        virtual protected void placeIconPanel()
        {
            IconPanel.Parent = DevicePanel;
            IconPanel.Location = new System.Drawing.Point( 86, 97 );
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both timers are stopped before anything else so no Tick runs while controls are
            // being detached.
            _SyncBlinkTimer.Stop();

         	_StoreTimer.Stop();

            //Detach controls from device
            Sync.Detach();

            // Each Attach made in InitializeControls has its Detach here, in the same groups.
            InputMeter1.Detach();
            InputMeter2.Detach();
            InputMeter3.Detach();
            InputMeter4.Detach();

            OutputMeter1.Detach();
            OutputMeter2.Detach();
            OutputMeter3.Detach();
            OutputMeter4.Detach();
            OutputMeter5.Detach();
            OutputMeter6.Detach();
            OutputMeter7.Detach();
            OutputMeter8.Detach();

            OutputThreshold1.Detach();
            OutputThreshold2.Detach();
            OutputThreshold3.Detach();
            OutputThreshold4.Detach();
            OutputThreshold5.Detach();
            OutputThreshold6.Detach();
            OutputThreshold7.Detach();
            OutputThreshold8.Detach();

            Mute1Button.Detach();
            Mute2Button.Detach();
            Mute3Button.Detach();
            Mute4Button.Detach();
            Mute5Button.Detach();
            Mute6Button.Detach();
            Mute7Button.Detach();
            Mute8Button.Detach();

            // Removing with a new delegate works because delegate equality compares target and
            // method, so this removes the handler added in initializeNode.
            _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.ProgramManager ].ObjectChanged -= new ObjectChangeHandler( ProgramManagerChanged );

            _Node.NodeOnlineStatusChanged -= new Node.NodeOnlineStatusChangedHandler( NodeOnlineStatusChanged );
            _Node.NodeNameChanged -= new Node.NodeNameChangedHandler( NodeNameChanged );

            // Drops the click handlers from the four action buttons.
            MeterButton.Click -= new EventHandler( MeterButton_Click );
            DeleteButton.Click -= new EventHandler( DeleteButton_Click );
            StoreButton.Click -= new EventHandler( StoreButton_Click );
            LoadButton.Click -= new EventHandler( LoadButton_Click );

            // Any exception from the lookups or unsubscriptions is caught and ignored, so disposal
            // still reaches components.Dispose and base.Dispose.
            try
            {
                // The objects are looked up again with the same IDs as in initializeNode, so the
                // handlers are removed from the same state variables they were added to.
                UberRackObject metersObj = ( ( UberRackVirtualDevice ) _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.NodeManager ] ).FindObject( ( ushort ) UberRackModIDNodeManager.NodeMeters );
                UberRackObject muteObj = ( ( UberRackVirtualDevice ) _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.NodeManager ] ).FindObject( ( ushort ) UberRackModIDNodeManager.MuteSolo );
                UberRackObject syncObj = ( ( UberRackVirtualDevice ) _Node.VirtualDevices[ ( byte ) UberRackVDeviceID.NodeManager ] ).FindObject( ( ushort ) UberRackModIDNodeManager.DeviceSettings );


                // Indices 0 to 11 mirror the twelve MeterChanged subscriptions made in
                // initializeNode.
                metersObj.StateVariables[0].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[1].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[2].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[3].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[4].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[5].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[6].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[7].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[8].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[9].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[10].SvChanged -= new SvChangeHandler(MeterChanged);
                metersObj.StateVariables[11].SvChanged -= new SvChangeHandler(MeterChanged);

                // Indices 0 to 7 mirror the eight MuteChanged subscriptions.
                muteObj.StateVariables[0].SvChanged -= new SvChangeHandler(MuteChanged);
                muteObj.StateVariables[1].SvChanged -= new SvChangeHandler(MuteChanged);
                muteObj.StateVariables[2].SvChanged -= new SvChangeHandler(MuteChanged);
                muteObj.StateVariables[3].SvChanged -= new SvChangeHandler(MuteChanged);
                muteObj.StateVariables[4].SvChanged -= new SvChangeHandler(MuteChanged);
                muteObj.StateVariables[5].SvChanged -= new SvChangeHandler(MuteChanged);
                muteObj.StateVariables[6].SvChanged -= new SvChangeHandler(MuteChanged);
                muteObj.StateVariables[7].SvChanged -= new SvChangeHandler(MuteChanged);

                // Removes the single SyncChanged handler from state variable 5.
                syncObj.StateVariables[5].SvChanged -= new SvChangeHandler( SyncChanged );
            }
            catch ( Exception ) { }

            // components is only disposed on an explicit Dispose call, not when called from a
            // finalizer.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion
    }
}
