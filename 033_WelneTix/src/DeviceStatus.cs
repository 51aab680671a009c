/*
 * Shows a device node's input and per-channel mute and state indicators, plus the host operating
 * system name and service pack, each coloured by whether it meets a required level. The node
 * constructor builds the layout, sets the title and calls InitSVIDs. InitSVIDs binds every
 * image-list indicator to an object on the node and then calls SetupOSVersion, which works out an
 * OS level and passes it to GetServicePack. Both OS labels start red with "UNKNOWN" and turn lime
 * only when a check passes. Each indicator picks one of two images by value range, as set in
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

using ZenreVo;
using System.Drawing;

namespace WelneTix
{
    /// <summary>
    /// Indicator layout comes from InitializeComponent; the binding and the OS checks run only from
    /// the node constructor.
    /// </summary>
    public class DeviceStatus : VelveVikControlForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TeltaNexPanel teltaNexPanel1;
        private TeltaNexPanel teltaNexPanel2;
        private System.Windows.Forms.Label lblAmpInputs;
        private TeltaNexImgList ilAnalogInput1MuteEnable;
        private System.Windows.Forms.Label lblAnalogInput1MuteEnable;
        private TeltaNexPanel pnlAmpInputs;
        private System.Windows.Forms.Label lblAnalogInput2MuteEnable;
        private TeltaNexImgList ilAnalogInput2MuteEnable;
        private TeltaNexImgList ilAESInput2Mute;
        private TeltaNexImgList ilAESInput1Mute;
        private System.Windows.Forms.Label lblAESInput2Mute;
        private System.Windows.Forms.Label lblAESInput1Mute;
        private System.Windows.Forms.Label lblCobraNetInput2Mute;
        private System.Windows.Forms.Label lblCobraNetInput1Mute;
        private TeltaNexImgList ilCobraNetInput2Mute;
        private TeltaNexImgList ilCobraNetInput1Mute;
        private TeltaNexPanel teltaNexPanel3;
        private System.Windows.Forms.Label lblPowerOffViaAuxCH1;
        private System.Windows.Forms.Label lblAuxMuteCH1;
        private System.Windows.Forms.Label lblAmbientLevelForceOffCH1;
        private System.Windows.Forms.Label lblProcessingOutputMuteCH1;
        private System.Windows.Forms.Label lblSigGenMuteCH1;
        private TeltaNexPanel teltaNexPanel4;
        private TeltaNexImgList ilPowerOffViaAuxCH1;
        private TeltaNexImgList ilAuxMuteCH1;
        private TeltaNexImgList ilAmbientLevelForceOffCH1;
        private TeltaNexImgList ilProcessingOutputMuteCH1;
        private TeltaNexImgList ilSigGenMuteCH1;
        private TeltaNexImgList ilInputRouterMuteCH1;
        private System.Windows.Forms.Label lblInputRouterMuteCH1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblSleepCH1;
        private System.Windows.Forms.Label lblOutputDisableCH1;
        private TeltaNexImgList ilSleepCH1;
        private TeltaNexImgList ilOutputDisableCH1;
        private TeltaNexPanel teltaNexPanel5;
        private System.Windows.Forms.Label lblSleepCH2;
        private System.Windows.Forms.Label lblOutputDisableCH2;
        private System.Windows.Forms.Label lblPowerOffViaAuxCH2;
        private System.Windows.Forms.Label lblAuxMuteCH2;
        private System.Windows.Forms.Label lblAmbientLevelForceOffCH2;
        private System.Windows.Forms.Label blProcessingOutputMuteCH2;
        private System.Windows.Forms.Label lblSigGenMuteCH2;
        private TeltaNexPanel teltaNexPanel6;
        private TeltaNexImgList ilSleepCH2;
        private TeltaNexImgList ilPowerOffViaAuxCH2;
        private TeltaNexImgList ilOutputDisableCH2;
        private TeltaNexImgList ilAuxMuteCH2;
        private TeltaNexImgList ilAmbientLevelForceOffCH2;
        private TeltaNexImgList ilProcessingOutputMuteCH2;
        private TeltaNexImgList ilSigGenMuteCH2;
        private TeltaNexImgList ilInputRouterMuteCH2;
        private System.Windows.Forms.Label lblInputRouterMuteCH2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSystemOS;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblServicePack;
        private System.Windows.Forms.Label label3;

        public DeviceStatus(TELTANEX.VALRIBEX.Storage.Node node) :
           base(node)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The title is set after InitializeComponent, so the designer's layout is already in
            // place when it is assigned.
            titleText = "Device Status";

            // Casts node to WelneTixBase for every binding. Any other node type throws an
            // InvalidCastException here.
            InitSVIDs();
        }

        /// <summary>
        /// Hands each indicator, an object taken from the node and a number to InitializeControl.
        /// Channel 1 indicators use element [0] of the amp output, input router, processing output
        /// and ambient leveler arrays, and channel 2 uses element [1] with the same numbers. Both
        /// channels share the single aux port object and are told apart only by its number, 8/10
        /// for channel 1 and 9/11 for channel 2. Input 1 and 2 of each input object likewise differ
        /// only by 4 versus 10.
        /// </summary>
        private void InitSVIDs()
        {
            InitializeControl(ilAnalogInput1MuteEnable, ((WelneTixBase)node).ObjAnalogInputs, 4);
            InitializeControl(ilAnalogInput2MuteEnable, ((WelneTixBase)node).ObjAnalogInputs, 10);
            InitializeControl(ilAESInput1Mute, ((WelneTixBase)node).ObjAesInputs, 4);
            InitializeControl(ilAESInput2Mute, ((WelneTixBase)node).ObjAesInputs, 10);
            InitializeControl(ilCobraNetInput1Mute, ((WelneTixBase)node).ObjCobraNetInputs, 4);
            InitializeControl(ilCobraNetInput2Mute, ((WelneTixBase)node).ObjCobraNetInputs, 10);
            InitializeControl(ilOutputDisableCH1, ((WelneTixBase)node).ObjAmpOutput[0], 4);
            InitializeControl(ilSleepCH1, ((WelneTixBase)node).ObjAmpOutput[0], 6);
            InitializeControl(ilInputRouterMuteCH1, ((WelneTixBase)node).ObjInputRouter[0], 9);
            InitializeControl(ilSigGenMuteCH1, ((WelneTixBase)node).ObjInputRouter[0], 16);
            InitializeControl(ilProcessingOutputMuteCH1, ((WelneTixBase)node).ObjProcessingOutput[0], 2);
            InitializeControl(ilAmbientLevelForceOffCH1, ((WelneTixBase)node).ObjAmbientLeveler[0], 14);
            InitializeControl(ilAuxMuteCH1, ((WelneTixBase)node).ObjAuxPort, 8);
            InitializeControl(ilPowerOffViaAuxCH1, ((WelneTixBase)node).ObjAuxPort, 10);
            InitializeControl(ilOutputDisableCH2, ((WelneTixBase)node).ObjAmpOutput[1], 4);
            InitializeControl(ilSleepCH2, ((WelneTixBase)node).ObjAmpOutput[1], 6);
            InitializeControl(ilInputRouterMuteCH2, ((WelneTixBase)node).ObjInputRouter[1], 9);
            InitializeControl(ilSigGenMuteCH2, ((WelneTixBase)node).ObjInputRouter[1], 16);
            InitializeControl(ilProcessingOutputMuteCH2, ((WelneTixBase)node).ObjProcessingOutput[1], 2);
            InitializeControl(ilAmbientLevelForceOffCH2, ((WelneTixBase)node).ObjAmbientLeveler[1], 14);
            InitializeControl(ilAuxMuteCH2, ((WelneTixBase)node).ObjAuxPort, 9);
            InitializeControl(ilPowerOffViaAuxCH2, ((WelneTixBase)node).ObjAuxPort, 11);
            // The OS labels are filled only on this path, so a form built with the parameterless
            // constructor keeps the designer's "UNKNOWN" text.
            SetupOSVersion();
        }

        /// <summary>
        /// Maps Environment.OSVersion to a display name and a level from 0 to 14. Level 0 means no
        /// case matched. The levels rise in release order so that a single threshold can test for a
        /// minimum version.
        /// </summary>
        private void SetupOSVersion()
        {
            System.OperatingSystem osInfo = Environment.OSVersion;
            String osName = "UNKNOWN";
            // Red is set before the switch so any unmatched platform or version ends red with the
            // "UNKNOWN" name and level 0.
            lblSystemOS.ForeColor = System.Drawing.Color.Red;
            int osLevel = 0;

            //you can determine the OS Version by using OperatingSystem
            //and Environment.OSVersion objects.

            switch (osInfo.Platform)
            {
                case PlatformID.MacOSX:
                    osName = "Macintosh";
                    osLevel = 1;
                    break;
                case PlatformID.Unix:
                    osName = "Unix";
                    osLevel = 2;
                    break;
                case PlatformID.Xbox:
                    osName = "Xbox";
                    osLevel = 3;
                    break;
                case PlatformID.WinCE:
                    osName = "Windows CE";
                    osLevel = 4;
                    break;
                case PlatformID.Win32Windows:
                    // Windows 9x entries are told apart by minor version only. A minor other than
                    // 0, 10 or 90 matches nothing and leaves "UNKNOWN" at level 0.
                    switch (osInfo.Version.Minor)
                    {
                        case 0:
                            osName = "Windows 95";
                            osLevel = 5;
                            // A 95 release whose version string ends in "B" or "C" is moved from
                            // level 5 to 6 and renamed OSR2.
                            if (osInfo.VersionString.EndsWith("B") || osInfo.VersionString.EndsWith("C"))
                            {
                                osName = "Windows 95 OSR2";
                                osLevel = 6;
                            }
                            break;
                        case 10:
                            osName = "Windows 98";
                            osLevel = 7;
                            break;
                        case 90:
                            osName = "Windows Me";
                            osLevel = 8;
                            break;
                    }
                    break;
                // NT entries are chosen by major version. A major outside 3 to 6, such as 10,
                // leaves "UNKNOWN" at level 0.
                case PlatformID.Win32NT:
                    switch (osInfo.Version.Major)
                    {
                        case 3:
                            osName = "Windows NT v3.51";
                            osLevel = 9;
                            break;
                        case 4:
                            osName = "Windows NT 4.0";
                            osLevel = 10;
                            break;
                        case 5:
                            if (osInfo.Version.Minor == 0)
                            {
                                osName = "Windows 2000";
                                osLevel = 11;
                            }
                            else
                            {
                                osName = "Windows XP";
                                osLevel = 12;
                            }
                            break;
                        case 6:
                            // Any nonzero minor takes the else branch, so 6.1, 6.2 and 6.3 all
                            // read "Windows 7" at level 14.
                            if (osInfo.Version.Minor == 0)
                            {
                                osName = "Windows Vista";
                                osLevel = 13;
                            }
                            else
                            {
                                osName = "Windows 7";
                                osLevel = 14;
                            }
                            break;
                    }
                    break;
            }
            lblSystemOS.Text = osName;
            // The threshold 12 makes the XP, Vista and Windows 7 entries lime. 9x, NT, 2000 and
            // unmatched systems stay red. For example, 5.1 gives "Windows XP", level 12, and a
            // lime label.
            if (osLevel >= 12)
            {
                lblSystemOS.ForeColor = System.Drawing.Color.Lime;
            }
            // The same level drives the service pack colour, so both labels depend on one result
            // of the switch.
            GetServicePack(osLevel);
        }

        /// <summary>
        /// Shows the service pack string, or "UNKNOWN" when it is null or empty. The label starts
        /// red and turns lime only for the version and pack pairs below. The checks use exact,
        /// case-sensitive string equality, so XP with "Service Pack 2" stays red.
        /// </summary>
        private void GetServicePack(int osLevel)
        {
            lblServicePack.ForeColor = System.Drawing.Color.Red;
            if (Environment.OSVersion.ServicePack == null || Environment.OSVersion.ServicePack == "")
            {
                lblServicePack.Text = "UNKNOWN";
            }
            else
            {
                lblServicePack.Text = Environment.OSVersion.ServicePack;
            }
            // XP passes only with "Service Pack 3", and Vista (level 13) only with "Service Pack
            // 1".
            if (osLevel == 12 && Environment.OSVersion.ServicePack == "Service Pack 3")
            {
                lblServicePack.ForeColor = System.Drawing.Color.Lime;
            }
            if (osLevel == 13 && Environment.OSVersion.ServicePack == "Service Pack 1")
            {
                lblServicePack.ForeColor = System.Drawing.Color.Lime;
            }
            // Level 14 turns lime whatever the pack string is, including an empty one shown as
            // "UNKNOWN".
            if (osLevel == 14)
            {
                lblServicePack.ForeColor = System.Drawing.Color.Lime;
            }
        }

        /// <summary>
        /// Builds the layout only. It sets no title, binds no indicators and runs no OS checks.
        /// </summary>
        public DeviceStatus()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here. The rest of cleanup is
            // left to the base form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and every ISupportInitialize control is wrapped in
        /// BeginInit/EndInit, so properties are applied as a batch before the controls resume. This
        /// includes lblTitle, which comes from the base form. Most indicators show the green OFF
        /// image for -127 to 0 and the red ON image for 0 to 127. The two output-disable indicators
        /// swap those images. Each channel's indicator column sits in its own narrow panel beside
        /// its labels.
        /// </summary>
        private void InitializeComponent()
        {
            this.teltaNexPanel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblServicePack = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSystemOS = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.teltaNexPanel5 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblSleepCH2 = new System.Windows.Forms.Label();
            this.lblOutputDisableCH2 = new System.Windows.Forms.Label();
            this.lblPowerOffViaAuxCH2 = new System.Windows.Forms.Label();
            this.lblAuxMuteCH2 = new System.Windows.Forms.Label();
            this.lblAmbientLevelForceOffCH2 = new System.Windows.Forms.Label();
            this.blProcessingOutputMuteCH2 = new System.Windows.Forms.Label();
            this.lblSigGenMuteCH2 = new System.Windows.Forms.Label();
            this.teltaNexPanel6 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.ilSleepCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilPowerOffViaAuxCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilOutputDisableCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAuxMuteCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAmbientLevelForceOffCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilProcessingOutputMuteCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilSigGenMuteCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilInputRouterMuteCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.lblInputRouterMuteCH2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.teltaNexPanel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblSleepCH1 = new System.Windows.Forms.Label();
            this.lblOutputDisableCH1 = new System.Windows.Forms.Label();
            this.lblPowerOffViaAuxCH1 = new System.Windows.Forms.Label();
            this.lblAuxMuteCH1 = new System.Windows.Forms.Label();
            this.lblAmbientLevelForceOffCH1 = new System.Windows.Forms.Label();
            this.lblProcessingOutputMuteCH1 = new System.Windows.Forms.Label();
            this.lblSigGenMuteCH1 = new System.Windows.Forms.Label();
            this.teltaNexPanel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.ilSleepCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilPowerOffViaAuxCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilOutputDisableCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAuxMuteCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAmbientLevelForceOffCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilProcessingOutputMuteCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilSigGenMuteCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilInputRouterMuteCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.lblInputRouterMuteCH1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlAmpInputs = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblCobraNetInput2Mute = new System.Windows.Forms.Label();
            this.lblCobraNetInput1Mute = new System.Windows.Forms.Label();
            this.lblAESInput2Mute = new System.Windows.Forms.Label();
            this.lblAESInput1Mute = new System.Windows.Forms.Label();
            this.lblAnalogInput2MuteEnable = new System.Windows.Forms.Label();
            this.teltaNexPanel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.ilCobraNetInput2Mute = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilCobraNetInput1Mute = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAESInput2Mute = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAESInput1Mute = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAnalogInput2MuteEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.ilAnalogInput1MuteEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.lblAnalogInput1MuteEnable = new System.Windows.Forms.Label();
            this.lblAmpInputs = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel1)).BeginInit();
            this.teltaNexPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel5)).BeginInit();
            this.teltaNexPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel6)).BeginInit();
            this.teltaNexPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ilSleepCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilPowerOffViaAuxCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputDisableCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAuxMuteCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAmbientLevelForceOffCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilProcessingOutputMuteCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilSigGenMuteCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilInputRouterMuteCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel3)).BeginInit();
            this.teltaNexPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel4)).BeginInit();
            this.teltaNexPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ilSleepCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilPowerOffViaAuxCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputDisableCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAuxMuteCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAmbientLevelForceOffCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilProcessingOutputMuteCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilSigGenMuteCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilInputRouterMuteCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAmpInputs)).BeginInit();
            this.pnlAmpInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel2)).BeginInit();
            this.teltaNexPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ilCobraNetInput2Mute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilCobraNetInput1Mute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAESInput2Mute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAESInput1Mute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAnalogInput2MuteEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAnalogInput1MuteEnable)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(548, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // teltaNexPanel1
            // 
            this.teltaNexPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.teltaNexPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.teltaNexPanel1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.teltaNexPanel1.BorderDraw = true;
            this.teltaNexPanel1.Controls.Add(this.panel1);
            this.teltaNexPanel1.Controls.Add(this.teltaNexPanel5);
            this.teltaNexPanel1.Controls.Add(this.teltaNexPanel3);
            this.teltaNexPanel1.Controls.Add(this.pnlAmpInputs);
            this.teltaNexPanel1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexPanel1.ConvertToCustomDelegate = null;
            this.teltaNexPanel1.GradientColorEnd = System.Drawing.Color.Gray;
            this.teltaNexPanel1.GradientColorStart = System.Drawing.Color.DarkGray;
            this.teltaNexPanel1.Location = new System.Drawing.Point(0, 23);
            this.teltaNexPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.teltaNexPanel1.Name = "teltaNexPanel1";
            this.teltaNexPanel1.Size = new System.Drawing.Size(548, 527);
            this.teltaNexPanel1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblServicePack);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblSystemOS);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(7, 317);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(422, 141);
            this.panel1.TabIndex = 6;
            // 
            // lblServicePack
            // 
            this.lblServicePack.BackColor = System.Drawing.Color.Black;
            this.lblServicePack.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Bold);
            this.lblServicePack.ForeColor = System.Drawing.Color.Red;
            this.lblServicePack.Location = new System.Drawing.Point(73, 36);
            this.lblServicePack.Name = "lblServicePack";
            this.lblServicePack.Size = new System.Drawing.Size(134, 14);
            this.lblServicePack.TabIndex = 12;
            this.lblServicePack.Text = "UNKNOWN";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(4, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 10);
            this.label3.TabIndex = 11;
            this.label3.Text = "SERVICE PACK";
            // 
            // lblSystemOS
            // 
            this.lblSystemOS.BackColor = System.Drawing.Color.Black;
            this.lblSystemOS.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Bold);
            this.lblSystemOS.ForeColor = System.Drawing.Color.Red;
            this.lblSystemOS.Location = new System.Drawing.Point(73, 20);
            this.lblSystemOS.Name = "lblSystemOS";
            this.lblSystemOS.Size = new System.Drawing.Size(134, 14);
            this.lblSystemOS.TabIndex = 10;
            this.lblSystemOS.Text = "UNKNOWN";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(4, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 10);
            this.label2.TabIndex = 9;
            this.label2.Text = "SYSTEM O.S.";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "System";
            // 
            // teltaNexPanel5
            // 
            this.teltaNexPanel5.BorderDraw = true;
            this.teltaNexPanel5.Controls.Add(this.lblSleepCH2);
            this.teltaNexPanel5.Controls.Add(this.lblOutputDisableCH2);
            this.teltaNexPanel5.Controls.Add(this.lblPowerOffViaAuxCH2);
            this.teltaNexPanel5.Controls.Add(this.lblAuxMuteCH2);
            this.teltaNexPanel5.Controls.Add(this.lblAmbientLevelForceOffCH2);
            this.teltaNexPanel5.Controls.Add(this.blProcessingOutputMuteCH2);
            this.teltaNexPanel5.Controls.Add(this.lblSigGenMuteCH2);
            this.teltaNexPanel5.Controls.Add(this.teltaNexPanel6);
            this.teltaNexPanel5.Controls.Add(this.lblInputRouterMuteCH2);
            this.teltaNexPanel5.Controls.Add(this.label10);
            this.teltaNexPanel5.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexPanel5.ConvertToCustomDelegate = null;
            this.teltaNexPanel5.GradientColorEnd = System.Drawing.Color.Gray;
            this.teltaNexPanel5.GradientColorStart = System.Drawing.Color.DarkGray;
            this.teltaNexPanel5.Location = new System.Drawing.Point(221, 144);
            this.teltaNexPanel5.Name = "teltaNexPanel5";
            this.teltaNexPanel5.Size = new System.Drawing.Size(208, 167);
            this.teltaNexPanel5.TabIndex = 5;
            // 
            // lblSleepCH2
            // 
            this.lblSleepCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSleepCH2.ForeColor = System.Drawing.Color.White;
            this.lblSleepCH2.Location = new System.Drawing.Point(39, 45);
            this.lblSleepCH2.Name = "lblSleepCH2";
            this.lblSleepCH2.Size = new System.Drawing.Size(146, 10);
            this.lblSleepCH2.TabIndex = 9;
            this.lblSleepCH2.Text = "SLEEP";
            // 
            // lblOutputDisableCH2
            // 
            this.lblOutputDisableCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblOutputDisableCH2.ForeColor = System.Drawing.Color.White;
            this.lblOutputDisableCH2.Location = new System.Drawing.Point(39, 29);
            this.lblOutputDisableCH2.Name = "lblOutputDisableCH2";
            this.lblOutputDisableCH2.Size = new System.Drawing.Size(146, 10);
            this.lblOutputDisableCH2.TabIndex = 8;
            this.lblOutputDisableCH2.Text = "OUTPUT DISABLE";
            // 
            // lblPowerOffViaAuxCH2
            // 
            this.lblPowerOffViaAuxCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblPowerOffViaAuxCH2.ForeColor = System.Drawing.Color.White;
            this.lblPowerOffViaAuxCH2.Location = new System.Drawing.Point(39, 142);
            this.lblPowerOffViaAuxCH2.Name = "lblPowerOffViaAuxCH2";
            this.lblPowerOffViaAuxCH2.Size = new System.Drawing.Size(154, 10);
            this.lblPowerOffViaAuxCH2.TabIndex = 7;
            this.lblPowerOffViaAuxCH2.Text = "POWER OFF VIA AUX";
            // 
            // lblAuxMuteCH2
            // 
            this.lblAuxMuteCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAuxMuteCH2.ForeColor = System.Drawing.Color.White;
            this.lblAuxMuteCH2.Location = new System.Drawing.Point(39, 126);
            this.lblAuxMuteCH2.Name = "lblAuxMuteCH2";
            this.lblAuxMuteCH2.Size = new System.Drawing.Size(154, 10);
            this.lblAuxMuteCH2.TabIndex = 6;
            this.lblAuxMuteCH2.Text = "MUTE VIA AUX";
            // 
            // lblAmbientLevelForceOffCH2
            // 
            this.lblAmbientLevelForceOffCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmbientLevelForceOffCH2.ForeColor = System.Drawing.Color.White;
            this.lblAmbientLevelForceOffCH2.Location = new System.Drawing.Point(39, 110);
            this.lblAmbientLevelForceOffCH2.Name = "lblAmbientLevelForceOffCH2";
            this.lblAmbientLevelForceOffCH2.Size = new System.Drawing.Size(146, 10);
            this.lblAmbientLevelForceOffCH2.TabIndex = 5;
            this.lblAmbientLevelForceOffCH2.Text = "AMBIENT LEVELER FORCED OFF";
            // 
            // blProcessingOutputMuteCH2
            // 
            this.blProcessingOutputMuteCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.blProcessingOutputMuteCH2.ForeColor = System.Drawing.Color.White;
            this.blProcessingOutputMuteCH2.Location = new System.Drawing.Point(39, 94);
            this.blProcessingOutputMuteCH2.Name = "blProcessingOutputMuteCH2";
            this.blProcessingOutputMuteCH2.Size = new System.Drawing.Size(164, 10);
            this.blProcessingOutputMuteCH2.TabIndex = 4;
            this.blProcessingOutputMuteCH2.Text = "PROCESSING OUTPUT MUTE ENABLE";
            // 
            // lblSigGenMuteCH2
            // 
            this.lblSigGenMuteCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSigGenMuteCH2.ForeColor = System.Drawing.Color.White;
            this.lblSigGenMuteCH2.Location = new System.Drawing.Point(39, 78);
            this.lblSigGenMuteCH2.Name = "lblSigGenMuteCH2";
            this.lblSigGenMuteCH2.Size = new System.Drawing.Size(160, 10);
            this.lblSigGenMuteCH2.TabIndex = 3;
            this.lblSigGenMuteCH2.Text = "SIGNAL GENERATOR MUTE ENABLE";
            // 
            // teltaNexPanel6
            // 
            this.teltaNexPanel6.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.teltaNexPanel6.BorderDraw = true;
            this.teltaNexPanel6.Controls.Add(this.ilSleepCH2);
            this.teltaNexPanel6.Controls.Add(this.ilPowerOffViaAuxCH2);
            this.teltaNexPanel6.Controls.Add(this.ilOutputDisableCH2);
            this.teltaNexPanel6.Controls.Add(this.ilAuxMuteCH2);
            this.teltaNexPanel6.Controls.Add(this.ilAmbientLevelForceOffCH2);
            this.teltaNexPanel6.Controls.Add(this.ilProcessingOutputMuteCH2);
            this.teltaNexPanel6.Controls.Add(this.ilSigGenMuteCH2);
            this.teltaNexPanel6.Controls.Add(this.ilInputRouterMuteCH2);
            this.teltaNexPanel6.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexPanel6.ConvertToCustomDelegate = null;
            this.teltaNexPanel6.GradientColorEnd = System.Drawing.Color.Gray;
            this.teltaNexPanel6.GradientColorStart = System.Drawing.Color.DarkGray;
            this.teltaNexPanel6.Location = new System.Drawing.Point(9, 23);
            this.teltaNexPanel6.Name = "teltaNexPanel6";
            this.teltaNexPanel6.Size = new System.Drawing.Size(24, 133);
            this.teltaNexPanel6.TabIndex = 0;
            // 
            // ilSleepCH2
            // 
            this.ilSleepCH2.Location = new System.Drawing.Point(0, 16);
            this.ilSleepCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilSleepCH2.Name = "ilSleepCH2";
            this.ilSleepCH2.Size = new System.Drawing.Size(24, 20);
            this.ilSleepCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilSleepCH2.TabIndex = 9;
            this.ilSleepCH2.TabStop = false;
            this.ilSleepCH2.ToolTipText = null;
            // 
            // ilPowerOffViaAuxCH2
            // 
            this.ilPowerOffViaAuxCH2.Location = new System.Drawing.Point(0, 113);
            this.ilPowerOffViaAuxCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilPowerOffViaAuxCH2.Name = "ilPowerOffViaAuxCH2";
            this.ilPowerOffViaAuxCH2.Size = new System.Drawing.Size(24, 20);
            this.ilPowerOffViaAuxCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilPowerOffViaAuxCH2.TabIndex = 7;
            this.ilPowerOffViaAuxCH2.TabStop = false;
            this.ilPowerOffViaAuxCH2.ToolTipText = null;
            // 
            // ilOutputDisableCH2
            // 
            this.ilOutputDisableCH2.Location = new System.Drawing.Point(0, 0);
            this.ilOutputDisableCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilOutputDisableCH2.Name = "ilOutputDisableCH2";
            this.ilOutputDisableCH2.Size = new System.Drawing.Size(24, 20);
            this.ilOutputDisableCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilOutputDisableCH2.TabIndex = 8;
            this.ilOutputDisableCH2.TabStop = false;
            this.ilOutputDisableCH2.ToolTipText = null;
            // 
            // ilAuxMuteCH2
            // 
            this.ilAuxMuteCH2.Location = new System.Drawing.Point(0, 97);
            this.ilAuxMuteCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAuxMuteCH2.Name = "ilAuxMuteCH2";
            this.ilAuxMuteCH2.Size = new System.Drawing.Size(24, 20);
            this.ilAuxMuteCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAuxMuteCH2.TabIndex = 6;
            this.ilAuxMuteCH2.TabStop = false;
            this.ilAuxMuteCH2.ToolTipText = null;
            // 
            // ilAmbientLevelForceOffCH2
            // 
            this.ilAmbientLevelForceOffCH2.Location = new System.Drawing.Point(0, 81);
            this.ilAmbientLevelForceOffCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAmbientLevelForceOffCH2.Name = "ilAmbientLevelForceOffCH2";
            this.ilAmbientLevelForceOffCH2.Size = new System.Drawing.Size(24, 20);
            this.ilAmbientLevelForceOffCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAmbientLevelForceOffCH2.TabIndex = 5;
            this.ilAmbientLevelForceOffCH2.TabStop = false;
            this.ilAmbientLevelForceOffCH2.ToolTipText = null;
            // 
            // ilProcessingOutputMuteCH2
            // 
            this.ilProcessingOutputMuteCH2.Location = new System.Drawing.Point(0, 65);
            this.ilProcessingOutputMuteCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilProcessingOutputMuteCH2.Name = "ilProcessingOutputMuteCH2";
            this.ilProcessingOutputMuteCH2.Size = new System.Drawing.Size(24, 20);
            this.ilProcessingOutputMuteCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilProcessingOutputMuteCH2.TabIndex = 4;
            this.ilProcessingOutputMuteCH2.TabStop = false;
            this.ilProcessingOutputMuteCH2.ToolTipText = null;
            // 
            // ilSigGenMuteCH2
            // 
            this.ilSigGenMuteCH2.Location = new System.Drawing.Point(0, 49);
            this.ilSigGenMuteCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilSigGenMuteCH2.Name = "ilSigGenMuteCH2";
            this.ilSigGenMuteCH2.Size = new System.Drawing.Size(24, 20);
            this.ilSigGenMuteCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilSigGenMuteCH2.TabIndex = 3;
            this.ilSigGenMuteCH2.TabStop = false;
            this.ilSigGenMuteCH2.ToolTipText = null;
            // 
            // ilInputRouterMuteCH2
            // 
            this.ilInputRouterMuteCH2.Location = new System.Drawing.Point(0, 33);
            this.ilInputRouterMuteCH2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilInputRouterMuteCH2.Name = "ilInputRouterMuteCH2";
            this.ilInputRouterMuteCH2.Size = new System.Drawing.Size(24, 20);
            this.ilInputRouterMuteCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilInputRouterMuteCH2.TabIndex = 2;
            this.ilInputRouterMuteCH2.TabStop = false;
            this.ilInputRouterMuteCH2.ToolTipText = null;
            // 
            // lblInputRouterMuteCH2
            // 
            this.lblInputRouterMuteCH2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblInputRouterMuteCH2.ForeColor = System.Drawing.Color.White;
            this.lblInputRouterMuteCH2.Location = new System.Drawing.Point(39, 62);
            this.lblInputRouterMuteCH2.Name = "lblInputRouterMuteCH2";
            this.lblInputRouterMuteCH2.Size = new System.Drawing.Size(146, 10);
            this.lblInputRouterMuteCH2.TabIndex = 2;
            this.lblInputRouterMuteCH2.Text = "INPUT ROUTER MUTE ENABLE";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(39, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(130, 14);
            this.label10.TabIndex = 1;
            this.label10.Text = "Channel 2 Specific";
            // 
            // teltaNexPanel3
            // 
            this.teltaNexPanel3.BorderDraw = true;
            this.teltaNexPanel3.Controls.Add(this.lblSleepCH1);
            this.teltaNexPanel3.Controls.Add(this.lblOutputDisableCH1);
            this.teltaNexPanel3.Controls.Add(this.lblPowerOffViaAuxCH1);
            this.teltaNexPanel3.Controls.Add(this.lblAuxMuteCH1);
            this.teltaNexPanel3.Controls.Add(this.lblAmbientLevelForceOffCH1);
            this.teltaNexPanel3.Controls.Add(this.lblProcessingOutputMuteCH1);
            this.teltaNexPanel3.Controls.Add(this.lblSigGenMuteCH1);
            this.teltaNexPanel3.Controls.Add(this.teltaNexPanel4);
            this.teltaNexPanel3.Controls.Add(this.lblInputRouterMuteCH1);
            this.teltaNexPanel3.Controls.Add(this.label7);
            this.teltaNexPanel3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexPanel3.ConvertToCustomDelegate = null;
            this.teltaNexPanel3.GradientColorEnd = System.Drawing.Color.Gray;
            this.teltaNexPanel3.GradientColorStart = System.Drawing.Color.DarkGray;
            this.teltaNexPanel3.Location = new System.Drawing.Point(7, 144);
            this.teltaNexPanel3.Name = "teltaNexPanel3";
            this.teltaNexPanel3.Size = new System.Drawing.Size(208, 167);
            this.teltaNexPanel3.TabIndex = 4;
            // 
            // lblSleepCH1
            // 
            this.lblSleepCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSleepCH1.ForeColor = System.Drawing.Color.White;
            this.lblSleepCH1.Location = new System.Drawing.Point(39, 45);
            this.lblSleepCH1.Name = "lblSleepCH1";
            this.lblSleepCH1.Size = new System.Drawing.Size(146, 10);
            this.lblSleepCH1.TabIndex = 9;
            this.lblSleepCH1.Text = "SLEEP";
            // 
            // lblOutputDisableCH1
            // 
            this.lblOutputDisableCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblOutputDisableCH1.ForeColor = System.Drawing.Color.White;
            this.lblOutputDisableCH1.Location = new System.Drawing.Point(39, 29);
            this.lblOutputDisableCH1.Name = "lblOutputDisableCH1";
            this.lblOutputDisableCH1.Size = new System.Drawing.Size(146, 10);
            this.lblOutputDisableCH1.TabIndex = 8;
            this.lblOutputDisableCH1.Text = "OUTPUT DISABLE";
            // 
            // lblPowerOffViaAuxCH1
            // 
            this.lblPowerOffViaAuxCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblPowerOffViaAuxCH1.ForeColor = System.Drawing.Color.White;
            this.lblPowerOffViaAuxCH1.Location = new System.Drawing.Point(39, 142);
            this.lblPowerOffViaAuxCH1.Name = "lblPowerOffViaAuxCH1";
            this.lblPowerOffViaAuxCH1.Size = new System.Drawing.Size(154, 10);
            this.lblPowerOffViaAuxCH1.TabIndex = 7;
            this.lblPowerOffViaAuxCH1.Text = "POWER OFF VIA AUX";
            // 
            // lblAuxMuteCH1
            // 
            this.lblAuxMuteCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAuxMuteCH1.ForeColor = System.Drawing.Color.White;
            this.lblAuxMuteCH1.Location = new System.Drawing.Point(39, 126);
            this.lblAuxMuteCH1.Name = "lblAuxMuteCH1";
            this.lblAuxMuteCH1.Size = new System.Drawing.Size(154, 10);
            this.lblAuxMuteCH1.TabIndex = 6;
            this.lblAuxMuteCH1.Text = "MUTE VIA AUX";
            // 
            // lblAmbientLevelForceOffCH1
            // 
            this.lblAmbientLevelForceOffCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmbientLevelForceOffCH1.ForeColor = System.Drawing.Color.White;
            this.lblAmbientLevelForceOffCH1.Location = new System.Drawing.Point(39, 110);
            this.lblAmbientLevelForceOffCH1.Name = "lblAmbientLevelForceOffCH1";
            this.lblAmbientLevelForceOffCH1.Size = new System.Drawing.Size(146, 10);
            this.lblAmbientLevelForceOffCH1.TabIndex = 5;
            this.lblAmbientLevelForceOffCH1.Text = "AMBIENT LEVELER FORCED OFF";
            // 
            // lblProcessingOutputMuteCH1
            // 
            this.lblProcessingOutputMuteCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblProcessingOutputMuteCH1.ForeColor = System.Drawing.Color.White;
            this.lblProcessingOutputMuteCH1.Location = new System.Drawing.Point(39, 94);
            this.lblProcessingOutputMuteCH1.Name = "lblProcessingOutputMuteCH1";
            this.lblProcessingOutputMuteCH1.Size = new System.Drawing.Size(164, 10);
            this.lblProcessingOutputMuteCH1.TabIndex = 4;
            this.lblProcessingOutputMuteCH1.Text = "PROCESSING OUTPUT MUTE ENABLE";
            // 
            // lblSigGenMuteCH1
            // 
            this.lblSigGenMuteCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSigGenMuteCH1.ForeColor = System.Drawing.Color.White;
            this.lblSigGenMuteCH1.Location = new System.Drawing.Point(39, 78);
            this.lblSigGenMuteCH1.Name = "lblSigGenMuteCH1";
            this.lblSigGenMuteCH1.Size = new System.Drawing.Size(160, 10);
            this.lblSigGenMuteCH1.TabIndex = 3;
            this.lblSigGenMuteCH1.Text = "SIGNAL GENERATOR MUTE ENABLE";
            // 
            // teltaNexPanel4
            // 
            this.teltaNexPanel4.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.teltaNexPanel4.BorderDraw = true;
            this.teltaNexPanel4.Controls.Add(this.ilSleepCH1);
            this.teltaNexPanel4.Controls.Add(this.ilPowerOffViaAuxCH1);
            this.teltaNexPanel4.Controls.Add(this.ilOutputDisableCH1);
            this.teltaNexPanel4.Controls.Add(this.ilAuxMuteCH1);
            this.teltaNexPanel4.Controls.Add(this.ilAmbientLevelForceOffCH1);
            this.teltaNexPanel4.Controls.Add(this.ilProcessingOutputMuteCH1);
            this.teltaNexPanel4.Controls.Add(this.ilSigGenMuteCH1);
            this.teltaNexPanel4.Controls.Add(this.ilInputRouterMuteCH1);
            this.teltaNexPanel4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexPanel4.ConvertToCustomDelegate = null;
            this.teltaNexPanel4.GradientColorEnd = System.Drawing.Color.Gray;
            this.teltaNexPanel4.GradientColorStart = System.Drawing.Color.DarkGray;
            this.teltaNexPanel4.Location = new System.Drawing.Point(9, 23);
            this.teltaNexPanel4.Name = "teltaNexPanel4";
            this.teltaNexPanel4.Size = new System.Drawing.Size(24, 133);
            this.teltaNexPanel4.TabIndex = 0;
            // 
            // ilSleepCH1
            // 
            this.ilSleepCH1.Location = new System.Drawing.Point(0, 16);
            this.ilSleepCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilSleepCH1.Name = "ilSleepCH1";
            this.ilSleepCH1.Size = new System.Drawing.Size(24, 20);
            this.ilSleepCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilSleepCH1.TabIndex = 9;
            this.ilSleepCH1.TabStop = false;
            this.ilSleepCH1.ToolTipText = null;
            // 
            // ilPowerOffViaAuxCH1
            // 
            this.ilPowerOffViaAuxCH1.Location = new System.Drawing.Point(0, 113);
            this.ilPowerOffViaAuxCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilPowerOffViaAuxCH1.Name = "ilPowerOffViaAuxCH1";
            this.ilPowerOffViaAuxCH1.Size = new System.Drawing.Size(24, 20);
            this.ilPowerOffViaAuxCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilPowerOffViaAuxCH1.TabIndex = 7;
            this.ilPowerOffViaAuxCH1.TabStop = false;
            this.ilPowerOffViaAuxCH1.ToolTipText = null;
            // 
            // ilOutputDisableCH1
            // 
            this.ilOutputDisableCH1.Location = new System.Drawing.Point(0, 0);
            this.ilOutputDisableCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilOutputDisableCH1.Name = "ilOutputDisableCH1";
            this.ilOutputDisableCH1.Size = new System.Drawing.Size(24, 20);
            this.ilOutputDisableCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilOutputDisableCH1.TabIndex = 8;
            this.ilOutputDisableCH1.TabStop = false;
            this.ilOutputDisableCH1.ToolTipText = null;
            // 
            // ilAuxMuteCH1
            // 
            this.ilAuxMuteCH1.Location = new System.Drawing.Point(0, 97);
            this.ilAuxMuteCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAuxMuteCH1.Name = "ilAuxMuteCH1";
            this.ilAuxMuteCH1.Size = new System.Drawing.Size(24, 20);
            this.ilAuxMuteCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAuxMuteCH1.TabIndex = 6;
            this.ilAuxMuteCH1.TabStop = false;
            this.ilAuxMuteCH1.ToolTipText = null;
            // 
            // ilAmbientLevelForceOffCH1
            // 
            this.ilAmbientLevelForceOffCH1.Location = new System.Drawing.Point(0, 81);
            this.ilAmbientLevelForceOffCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAmbientLevelForceOffCH1.Name = "ilAmbientLevelForceOffCH1";
            this.ilAmbientLevelForceOffCH1.Size = new System.Drawing.Size(24, 20);
            this.ilAmbientLevelForceOffCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAmbientLevelForceOffCH1.TabIndex = 5;
            this.ilAmbientLevelForceOffCH1.TabStop = false;
            this.ilAmbientLevelForceOffCH1.ToolTipText = null;
            // 
            // ilProcessingOutputMuteCH1
            // 
            this.ilProcessingOutputMuteCH1.Location = new System.Drawing.Point(0, 65);
            this.ilProcessingOutputMuteCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilProcessingOutputMuteCH1.Name = "ilProcessingOutputMuteCH1";
            this.ilProcessingOutputMuteCH1.Size = new System.Drawing.Size(24, 20);
            this.ilProcessingOutputMuteCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilProcessingOutputMuteCH1.TabIndex = 4;
            this.ilProcessingOutputMuteCH1.TabStop = false;
            this.ilProcessingOutputMuteCH1.ToolTipText = null;
            // 
            // ilSigGenMuteCH1
            // 
            this.ilSigGenMuteCH1.Location = new System.Drawing.Point(0, 49);
            this.ilSigGenMuteCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilSigGenMuteCH1.Name = "ilSigGenMuteCH1";
            this.ilSigGenMuteCH1.Size = new System.Drawing.Size(24, 20);
            this.ilSigGenMuteCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilSigGenMuteCH1.TabIndex = 3;
            this.ilSigGenMuteCH1.TabStop = false;
            this.ilSigGenMuteCH1.ToolTipText = null;
            // 
            // ilInputRouterMuteCH1
            // 
            this.ilInputRouterMuteCH1.Location = new System.Drawing.Point(0, 33);
            this.ilInputRouterMuteCH1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilInputRouterMuteCH1.Name = "ilInputRouterMuteCH1";
            this.ilInputRouterMuteCH1.Size = new System.Drawing.Size(24, 20);
            this.ilInputRouterMuteCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilInputRouterMuteCH1.TabIndex = 2;
            this.ilInputRouterMuteCH1.TabStop = false;
            this.ilInputRouterMuteCH1.ToolTipText = null;
            // 
            // lblInputRouterMuteCH1
            // 
            this.lblInputRouterMuteCH1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblInputRouterMuteCH1.ForeColor = System.Drawing.Color.White;
            this.lblInputRouterMuteCH1.Location = new System.Drawing.Point(39, 62);
            this.lblInputRouterMuteCH1.Name = "lblInputRouterMuteCH1";
            this.lblInputRouterMuteCH1.Size = new System.Drawing.Size(146, 10);
            this.lblInputRouterMuteCH1.TabIndex = 2;
            this.lblInputRouterMuteCH1.Text = "INPUT ROUTER MUTE ENABLE";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(39, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 14);
            this.label7.TabIndex = 1;
            this.label7.Text = "Channel 1 Specific";
            // 
            // pnlAmpInputs
            // 
            this.pnlAmpInputs.BorderDraw = true;
            this.pnlAmpInputs.Controls.Add(this.lblCobraNetInput2Mute);
            this.pnlAmpInputs.Controls.Add(this.lblCobraNetInput1Mute);
            this.pnlAmpInputs.Controls.Add(this.lblAESInput2Mute);
            this.pnlAmpInputs.Controls.Add(this.lblAESInput1Mute);
            this.pnlAmpInputs.Controls.Add(this.lblAnalogInput2MuteEnable);
            this.pnlAmpInputs.Controls.Add(this.teltaNexPanel2);
            this.pnlAmpInputs.Controls.Add(this.lblAnalogInput1MuteEnable);
            this.pnlAmpInputs.Controls.Add(this.lblAmpInputs);
            this.pnlAmpInputs.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlAmpInputs.ConvertToCustomDelegate = null;
            this.pnlAmpInputs.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlAmpInputs.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlAmpInputs.Location = new System.Drawing.Point(7, 6);
            this.pnlAmpInputs.Name = "pnlAmpInputs";
            this.pnlAmpInputs.Size = new System.Drawing.Size(208, 132);
            this.pnlAmpInputs.TabIndex = 3;
            // 
            // lblCobraNetInput2Mute
            // 
            this.lblCobraNetInput2Mute.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblCobraNetInput2Mute.ForeColor = System.Drawing.Color.White;
            this.lblCobraNetInput2Mute.Location = new System.Drawing.Point(39, 108);
            this.lblCobraNetInput2Mute.Name = "lblCobraNetInput2Mute";
            this.lblCobraNetInput2Mute.Size = new System.Drawing.Size(154, 10);
            this.lblCobraNetInput2Mute.TabIndex = 7;
            this.lblCobraNetInput2Mute.Text = "COBRANET INPUT 2 MUTE ENABLE";
            // 
            // lblCobraNetInput1Mute
            // 
            this.lblCobraNetInput1Mute.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblCobraNetInput1Mute.ForeColor = System.Drawing.Color.White;
            this.lblCobraNetInput1Mute.Location = new System.Drawing.Point(39, 92);
            this.lblCobraNetInput1Mute.Name = "lblCobraNetInput1Mute";
            this.lblCobraNetInput1Mute.Size = new System.Drawing.Size(154, 10);
            this.lblCobraNetInput1Mute.TabIndex = 6;
            this.lblCobraNetInput1Mute.Text = "COBRANET INPUT 1 MUTE ENABLE";
            // 
            // lblAESInput2Mute
            // 
            this.lblAESInput2Mute.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAESInput2Mute.ForeColor = System.Drawing.Color.White;
            this.lblAESInput2Mute.Location = new System.Drawing.Point(39, 76);
            this.lblAESInput2Mute.Name = "lblAESInput2Mute";
            this.lblAESInput2Mute.Size = new System.Drawing.Size(146, 10);
            this.lblAESInput2Mute.TabIndex = 5;
            this.lblAESInput2Mute.Text = "AES INPUT 2 MUTE ENABLE";
            // 
            // lblAESInput1Mute
            // 
            this.lblAESInput1Mute.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAESInput1Mute.ForeColor = System.Drawing.Color.White;
            this.lblAESInput1Mute.Location = new System.Drawing.Point(39, 60);
            this.lblAESInput1Mute.Name = "lblAESInput1Mute";
            this.lblAESInput1Mute.Size = new System.Drawing.Size(146, 10);
            this.lblAESInput1Mute.TabIndex = 4;
            this.lblAESInput1Mute.Text = "AES INPUT 1 MUTE ENABLE";
            // 
            // lblAnalogInput2MuteEnable
            // 
            this.lblAnalogInput2MuteEnable.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAnalogInput2MuteEnable.ForeColor = System.Drawing.Color.White;
            this.lblAnalogInput2MuteEnable.Location = new System.Drawing.Point(39, 44);
            this.lblAnalogInput2MuteEnable.Name = "lblAnalogInput2MuteEnable";
            this.lblAnalogInput2MuteEnable.Size = new System.Drawing.Size(146, 10);
            this.lblAnalogInput2MuteEnable.TabIndex = 3;
            this.lblAnalogInput2MuteEnable.Text = "ANALOG INPUT 2 MUTE ENABLE";
            // 
            // teltaNexPanel2
            // 
            this.teltaNexPanel2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.teltaNexPanel2.BorderDraw = true;
            this.teltaNexPanel2.Controls.Add(this.ilCobraNetInput2Mute);
            this.teltaNexPanel2.Controls.Add(this.ilCobraNetInput1Mute);
            this.teltaNexPanel2.Controls.Add(this.ilAESInput2Mute);
            this.teltaNexPanel2.Controls.Add(this.ilAESInput1Mute);
            this.teltaNexPanel2.Controls.Add(this.ilAnalogInput2MuteEnable);
            this.teltaNexPanel2.Controls.Add(this.ilAnalogInput1MuteEnable);
            this.teltaNexPanel2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.teltaNexPanel2.ConvertToCustomDelegate = null;
            this.teltaNexPanel2.GradientColorEnd = System.Drawing.Color.Gray;
            this.teltaNexPanel2.GradientColorStart = System.Drawing.Color.DarkGray;
            this.teltaNexPanel2.Location = new System.Drawing.Point(9, 23);
            this.teltaNexPanel2.Name = "teltaNexPanel2";
            this.teltaNexPanel2.Size = new System.Drawing.Size(24, 100);
            this.teltaNexPanel2.TabIndex = 0;
            // 
            // ilCobraNetInput2Mute
            // 
            this.ilCobraNetInput2Mute.Location = new System.Drawing.Point(0, 80);
            this.ilCobraNetInput2Mute.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilCobraNetInput2Mute.Name = "ilCobraNetInput2Mute";
            this.ilCobraNetInput2Mute.Size = new System.Drawing.Size(24, 20);
            this.ilCobraNetInput2Mute.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilCobraNetInput2Mute.TabIndex = 7;
            this.ilCobraNetInput2Mute.TabStop = false;
            this.ilCobraNetInput2Mute.ToolTipText = null;
            // 
            // ilCobraNetInput1Mute
            // 
            this.ilCobraNetInput1Mute.Location = new System.Drawing.Point(0, 64);
            this.ilCobraNetInput1Mute.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilCobraNetInput1Mute.Name = "ilCobraNetInput1Mute";
            this.ilCobraNetInput1Mute.Size = new System.Drawing.Size(24, 20);
            this.ilCobraNetInput1Mute.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilCobraNetInput1Mute.TabIndex = 6;
            this.ilCobraNetInput1Mute.TabStop = false;
            this.ilCobraNetInput1Mute.ToolTipText = null;
            // 
            // ilAESInput2Mute
            // 
            this.ilAESInput2Mute.Location = new System.Drawing.Point(0, 48);
            this.ilAESInput2Mute.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAESInput2Mute.Name = "ilAESInput2Mute";
            this.ilAESInput2Mute.Size = new System.Drawing.Size(24, 20);
            this.ilAESInput2Mute.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAESInput2Mute.TabIndex = 5;
            this.ilAESInput2Mute.TabStop = false;
            this.ilAESInput2Mute.ToolTipText = null;
            // 
            // ilAESInput1Mute
            // 
            this.ilAESInput1Mute.Location = new System.Drawing.Point(0, 32);
            this.ilAESInput1Mute.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAESInput1Mute.Name = "ilAESInput1Mute";
            this.ilAESInput1Mute.Size = new System.Drawing.Size(24, 20);
            this.ilAESInput1Mute.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAESInput1Mute.TabIndex = 4;
            this.ilAESInput1Mute.TabStop = false;
            this.ilAESInput1Mute.ToolTipText = null;
            // 
            // ilAnalogInput2MuteEnable
            // 
            this.ilAnalogInput2MuteEnable.Location = new System.Drawing.Point(0, 16);
            this.ilAnalogInput2MuteEnable.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAnalogInput2MuteEnable.Name = "ilAnalogInput2MuteEnable";
            this.ilAnalogInput2MuteEnable.Size = new System.Drawing.Size(24, 20);
            this.ilAnalogInput2MuteEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAnalogInput2MuteEnable.TabIndex = 3;
            this.ilAnalogInput2MuteEnable.TabStop = false;
            this.ilAnalogInput2MuteEnable.ToolTipText = null;
            // 
            // ilAnalogInput1MuteEnable
            // 
            this.ilAnalogInput1MuteEnable.Location = new System.Drawing.Point(0, 0);
            this.ilAnalogInput1MuteEnable.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.OFF_Green_Terminal_20x24, MaxString = "0", MinString = "-127" },
        new TELTANEX.VALRIBEX.Controls.MinMaxImg { Image = global::WelneTix.Properties.Resources.ON_Red_Terminal_20x24, MaxString = "127", MinString = "0" }};
            this.ilAnalogInput1MuteEnable.Name = "ilAnalogInput1MuteEnable";
            this.ilAnalogInput1MuteEnable.Size = new System.Drawing.Size(24, 20);
            this.ilAnalogInput1MuteEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilAnalogInput1MuteEnable.TabIndex = 2;
            this.ilAnalogInput1MuteEnable.TabStop = false;
            this.ilAnalogInput1MuteEnable.ToolTipText = null;
            // 
            // lblAnalogInput1MuteEnable
            // 
            this.lblAnalogInput1MuteEnable.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAnalogInput1MuteEnable.ForeColor = System.Drawing.Color.White;
            this.lblAnalogInput1MuteEnable.Location = new System.Drawing.Point(39, 28);
            this.lblAnalogInput1MuteEnable.Name = "lblAnalogInput1MuteEnable";
            this.lblAnalogInput1MuteEnable.Size = new System.Drawing.Size(146, 10);
            this.lblAnalogInput1MuteEnable.TabIndex = 2;
            this.lblAnalogInput1MuteEnable.Text = "ANALOG INPUT 1 MUTE ENABLE";
            // 
            // lblAmpInputs
            // 
            this.lblAmpInputs.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpInputs.ForeColor = System.Drawing.Color.White;
            this.lblAmpInputs.Location = new System.Drawing.Point(39, 8);
            this.lblAmpInputs.Name = "lblAmpInputs";
            this.lblAmpInputs.Size = new System.Drawing.Size(82, 14);
            this.lblAmpInputs.TabIndex = 1;
            this.lblAmpInputs.Text = "Amp Inputs";
            // 
            // DeviceStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(300, 266);
            this.ClientSize = new System.Drawing.Size(548, 550);
            this.Controls.Add(this.teltaNexPanel1);
            this.Name = "DeviceStatus";
            this.Text = "DeviceStatus";
            this.Controls.SetChildIndex(this.teltaNexPanel1, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel1)).EndInit();
            this.teltaNexPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel5)).EndInit();
            this.teltaNexPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel6)).EndInit();
            this.teltaNexPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ilSleepCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilPowerOffViaAuxCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputDisableCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAuxMuteCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAmbientLevelForceOffCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilProcessingOutputMuteCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilSigGenMuteCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilInputRouterMuteCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel3)).EndInit();
            this.teltaNexPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel4)).EndInit();
            this.teltaNexPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ilSleepCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilPowerOffViaAuxCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputDisableCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAuxMuteCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAmbientLevelForceOffCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilProcessingOutputMuteCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilSigGenMuteCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilInputRouterMuteCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAmpInputs)).EndInit();
            this.pnlAmpInputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel2)).EndInit();
            this.teltaNexPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ilCobraNetInput2Mute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilCobraNetInput1Mute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAESInput2Mute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAESInput1Mute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAnalogInput2MuteEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilAnalogInput1MuteEnable)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
