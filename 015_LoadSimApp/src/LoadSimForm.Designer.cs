namespace LoadSimApp
{
    partial class LoadSimForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadSimForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._loadDPDASettings = new System.Windows.Forms.ToolStripMenuItem();
            this._saveDPDASettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkStartItem = new System.Windows.Forms.ToolStripMenuItem();
            this._normalStart = new System.Windows.Forms.ToolStripMenuItem();
            this._routeSharingStart = new System.Windows.Forms.ToolStripMenuItem();
            this._bridgingStart = new System.Windows.Forms.ToolStripMenuItem();
            this.networkStopItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hiQnetListenerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simulateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clippingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locateOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locatingOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signalGenerationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.differentMetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allSameMetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._nodeBotList = new System.Windows.Forms.ListBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this._networkStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._hiqnetAppList = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._outboundTotal = new System.Windows.Forms.TextBox();
            this._outboundPerSecond = new System.Windows.Forms.TextBox();
            this._inboundTotal = new System.Windows.Forms.TextBox();
            this._inboundPerSecond = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nodeBotsLabel = new System.Windows.Forms.Label();
            this.hiqnetAppsLabel = new System.Windows.Forms.Label();
            this._dpdaSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this._dpdaPosition = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this._dpdaMechAddrRotaryEnc4 = new System.Windows.Forms.NumericUpDown();
            this._dpdaMechAddrRotaryEnc3 = new System.Windows.Forms.NumericUpDown();
            this._dpdaMechAddrRotaryEnc2 = new System.Windows.Forms.NumericUpDown();
            this._dpdaMechAddrRotaryEnc1 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._dpdaNodeID = new System.Windows.Forms.Label();
            this._dpdaContainerSize = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this._dpdaSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaContainerSize)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.networkToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.simulateToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(548, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this._loadDPDASettings,
            this._saveDPDASettings,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.loadToolStripMenuItem.Text = "Load...";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.saveToolStripMenuItem.Text = "Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // _loadDPDASettings
            // 
            this._loadDPDASettings.Enabled = false;
            this._loadDPDASettings.Name = "_loadDPDASettings";
            this._loadDPDASettings.Size = new System.Drawing.Size(193, 22);
            this._loadDPDASettings.Text = "Load DPDA Settings...";
            this._loadDPDASettings.Click += new System.EventHandler(this._loadDPDASettings_Click);
            // 
            // _saveDPDASettings
            // 
            this._saveDPDASettings.Enabled = false;
            this._saveDPDASettings.Name = "_saveDPDASettings";
            this._saveDPDASettings.Size = new System.Drawing.Size(193, 22);
            this._saveDPDASettings.Text = "Save DPDA Settings...";
            this._saveDPDASettings.Click += new System.EventHandler(this._saveDPDASettings_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(190, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(190, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // networkToolStripMenuItem
            // 
            this.networkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkStartItem,
            this.networkStopItem,
            this.toolStripSeparator3});
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            this.networkToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.networkToolStripMenuItem.Text = "Network";
            // 
            // networkStartItem
            // 
            this.networkStartItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._normalStart,
            this._routeSharingStart,
            this._bridgingStart});
            this.networkStartItem.Enabled = false;
            this.networkStartItem.Name = "networkStartItem";
            this.networkStartItem.Size = new System.Drawing.Size(109, 22);
            this.networkStartItem.Text = "Start";
            this.networkStartItem.Click += new System.EventHandler(this.networkStartItem_Click);
            // 
            // _normalStart
            // 
            this._normalStart.Checked = true;
            this._normalStart.CheckOnClick = true;
            this._normalStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this._normalStart.Name = "_normalStart";
            this._normalStart.Size = new System.Drawing.Size(158, 22);
            this._normalStart.Text = "Normal Routing";
            this._normalStart.Click += new System.EventHandler(this._normalStart_Click);
            // 
            // _routeSharingStart
            // 
            this._routeSharingStart.CheckOnClick = true;
            this._routeSharingStart.Name = "_routeSharingStart";
            this._routeSharingStart.Size = new System.Drawing.Size(158, 22);
            this._routeSharingStart.Text = "Route Sharing";
            this._routeSharingStart.Click += new System.EventHandler(this._routeSharingStart_Click);
            // 
            // _bridgingStart
            // 
            this._bridgingStart.CheckOnClick = true;
            this._bridgingStart.Name = "_bridgingStart";
            this._bridgingStart.Size = new System.Drawing.Size(158, 22);
            this._bridgingStart.Text = "Bridging";
            this._bridgingStart.Click += new System.EventHandler(this._bridgingStart_Click);
            // 
            // networkStopItem
            // 
            this.networkStopItem.Enabled = false;
            this.networkStopItem.Name = "networkStopItem";
            this.networkStopItem.Size = new System.Drawing.Size(109, 22);
            this.networkStopItem.Text = "Stop";
            this.networkStopItem.Click += new System.EventHandler(this.networkStopItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(106, 6);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eventLogToolStripMenuItem,
            this.hiQnetListenerToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // eventLogToolStripMenuItem
            // 
            this.eventLogToolStripMenuItem.Name = "eventLogToolStripMenuItem";
            this.eventLogToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.eventLogToolStripMenuItem.Text = "Event Log...";
            this.eventLogToolStripMenuItem.Click += new System.EventHandler(this.eventLogToolStripMenuItem_Click);
            // 
            // hiQnetListenerToolStripMenuItem
            // 
            this.hiQnetListenerToolStripMenuItem.Name = "hiQnetListenerToolStripMenuItem";
            this.hiQnetListenerToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.hiQnetListenerToolStripMenuItem.Text = "HiQnetListener...";
            this.hiQnetListenerToolStripMenuItem.Click += new System.EventHandler(this.hiQnetListenerToolStripMenuItem_Click);
            // 
            // simulateToolStripMenuItem
            // 
            this.simulateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clippingToolStripMenuItem,
            this.locateOnToolStripMenuItem,
            this.locatingOffToolStripMenuItem,
            this.signalGenerationToolStripMenuItem});
            this.simulateToolStripMenuItem.Name = "simulateToolStripMenuItem";
            this.simulateToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.simulateToolStripMenuItem.Text = "Simulate";
            // 
            // clippingToolStripMenuItem
            // 
            this.clippingToolStripMenuItem.Name = "clippingToolStripMenuItem";
            this.clippingToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.clippingToolStripMenuItem.Text = "Clipping On";
            this.clippingToolStripMenuItem.Click += new System.EventHandler(this.clippingToolStripMenuItem_Click);
            // 
            // locateOnToolStripMenuItem
            // 
            this.locateOnToolStripMenuItem.Name = "locateOnToolStripMenuItem";
            this.locateOnToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.locateOnToolStripMenuItem.Text = "Locate On";
            this.locateOnToolStripMenuItem.Click += new System.EventHandler(this.locateOnToolStripMenuItem_Click);
            // 
            // locatingOffToolStripMenuItem
            // 
            this.locatingOffToolStripMenuItem.Name = "locatingOffToolStripMenuItem";
            this.locatingOffToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.locatingOffToolStripMenuItem.Text = "Locate Off";
            this.locatingOffToolStripMenuItem.Click += new System.EventHandler(this.locatingOffToolStripMenuItem_Click);
            // 
            // signalGenerationToolStripMenuItem
            // 
            this.signalGenerationToolStripMenuItem.CheckOnClick = true;
            this.signalGenerationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.differentMetersToolStripMenuItem,
            this.allSameMetersToolStripMenuItem});
            this.signalGenerationToolStripMenuItem.Name = "signalGenerationToolStripMenuItem";
            this.signalGenerationToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.signalGenerationToolStripMenuItem.Text = "Signal Generation";
            this.signalGenerationToolStripMenuItem.Click += new System.EventHandler(this.signalGenerationToolStripMenuItem_Click);
            // 
            // differentMetersToolStripMenuItem
            // 
            this.differentMetersToolStripMenuItem.Checked = true;
            this.differentMetersToolStripMenuItem.CheckOnClick = true;
            this.differentMetersToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.differentMetersToolStripMenuItem.Name = "differentMetersToolStripMenuItem";
            this.differentMetersToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.differentMetersToolStripMenuItem.Text = "Different Meters";
            this.differentMetersToolStripMenuItem.Click += new System.EventHandler(this.differentMetersToolStripMenuItem_Click);
            // 
            // allSameMetersToolStripMenuItem
            // 
            this.allSameMetersToolStripMenuItem.CheckOnClick = true;
            this.allSameMetersToolStripMenuItem.Name = "allSameMetersToolStripMenuItem";
            this.allSameMetersToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.allSameMetersToolStripMenuItem.Text = "All Same Meters";
            this.allSameMetersToolStripMenuItem.Click += new System.EventHandler(this.allSameMetersToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // _nodeBotList
            // 
            this._nodeBotList.FormattingEnabled = true;
            this._nodeBotList.HorizontalScrollbar = true;
            this._nodeBotList.Location = new System.Drawing.Point(196, 223);
            this._nodeBotList.Name = "_nodeBotList";
            this._nodeBotList.ScrollAlwaysVisible = true;
            this._nodeBotList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._nodeBotList.Size = new System.Drawing.Size(340, 199);
            this._nodeBotList.TabIndex = 1;
            this._nodeBotList.SelectedIndexChanged += new System.EventHandler(this._nodeBotList_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._networkStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 448);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(548, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // _networkStatusLabel
            // 
            this._networkStatusLabel.Name = "_networkStatusLabel";
            this._networkStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this._networkStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // _hiqnetAppList
            // 
            this._hiqnetAppList.FormattingEnabled = true;
            this._hiqnetAppList.HorizontalScrollbar = true;
            this._hiqnetAppList.Location = new System.Drawing.Point(12, 223);
            this._hiqnetAppList.Name = "_hiqnetAppList";
            this._hiqnetAppList.Size = new System.Drawing.Size(178, 199);
            this._hiqnetAppList.Sorted = true;
            this._hiqnetAppList.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._outboundTotal);
            this.groupBox1.Controls.Add(this._outboundPerSecond);
            this.groupBox1.Controls.Add(this._inboundTotal);
            this.groupBox1.Controls.Add(this._inboundPerSecond);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(294, 130);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "HiQnet Message Counts";
            // 
            // _outboundTotal
            // 
            this._outboundTotal.Enabled = false;
            this._outboundTotal.Location = new System.Drawing.Point(179, 91);
            this._outboundTotal.Name = "_outboundTotal";
            this._outboundTotal.ReadOnly = true;
            this._outboundTotal.Size = new System.Drawing.Size(89, 20);
            this._outboundTotal.TabIndex = 7;
            this._outboundTotal.TabStop = false;
            // 
            // _outboundPerSecond
            // 
            this._outboundPerSecond.Enabled = false;
            this._outboundPerSecond.Location = new System.Drawing.Point(84, 91);
            this._outboundPerSecond.Name = "_outboundPerSecond";
            this._outboundPerSecond.ReadOnly = true;
            this._outboundPerSecond.Size = new System.Drawing.Size(74, 20);
            this._outboundPerSecond.TabIndex = 6;
            this._outboundPerSecond.TabStop = false;
            // 
            // _inboundTotal
            // 
            this._inboundTotal.Enabled = false;
            this._inboundTotal.Location = new System.Drawing.Point(179, 52);
            this._inboundTotal.Name = "_inboundTotal";
            this._inboundTotal.ReadOnly = true;
            this._inboundTotal.Size = new System.Drawing.Size(89, 20);
            this._inboundTotal.TabIndex = 5;
            this._inboundTotal.TabStop = false;
            // 
            // _inboundPerSecond
            // 
            this._inboundPerSecond.Enabled = false;
            this._inboundPerSecond.Location = new System.Drawing.Point(84, 52);
            this._inboundPerSecond.Name = "_inboundPerSecond";
            this._inboundPerSecond.ReadOnly = true;
            this._inboundPerSecond.Size = new System.Drawing.Size(74, 20);
            this._inboundPerSecond.TabIndex = 4;
            this._inboundPerSecond.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(176, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Total";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(81, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Per Second";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Outbound:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Inbound:";
            // 
            // nodeBotsLabel
            // 
            this.nodeBotsLabel.AutoSize = true;
            this.nodeBotsLabel.Location = new System.Drawing.Point(193, 207);
            this.nodeBotsLabel.Name = "nodeBotsLabel";
            this.nodeBotsLabel.Size = new System.Drawing.Size(69, 13);
            this.nodeBotsLabel.TabIndex = 5;
            this.nodeBotsLabel.Text = "Node Bots: 0";
            // 
            // hiqnetAppsLabel
            // 
            this.hiqnetAppsLabel.AutoSize = true;
            this.hiqnetAppsLabel.Location = new System.Drawing.Point(9, 207);
            this.hiqnetAppsLabel.Name = "hiqnetAppsLabel";
            this.hiqnetAppsLabel.Size = new System.Drawing.Size(112, 13);
            this.hiqnetAppsLabel.TabIndex = 6;
            this.hiqnetAppsLabel.Text = "HiQnet Applications: 0";
            // 
            // _dpdaSettingsGroupBox
            // 
            this._dpdaSettingsGroupBox.Controls.Add(this._dpdaPosition);
            this._dpdaSettingsGroupBox.Controls.Add(this.label9);
            this._dpdaSettingsGroupBox.Controls.Add(this._dpdaMechAddrRotaryEnc4);
            this._dpdaSettingsGroupBox.Controls.Add(this._dpdaMechAddrRotaryEnc3);
            this._dpdaSettingsGroupBox.Controls.Add(this._dpdaMechAddrRotaryEnc2);
            this._dpdaSettingsGroupBox.Controls.Add(this._dpdaMechAddrRotaryEnc1);
            this._dpdaSettingsGroupBox.Controls.Add(this.label8);
            this._dpdaSettingsGroupBox.Controls.Add(this.label7);
            this._dpdaSettingsGroupBox.Controls.Add(this._dpdaNodeID);
            this._dpdaSettingsGroupBox.Controls.Add(this._dpdaContainerSize);
            this._dpdaSettingsGroupBox.Controls.Add(this.label6);
            this._dpdaSettingsGroupBox.Controls.Add(this.label5);
            this._dpdaSettingsGroupBox.Location = new System.Drawing.Point(332, 57);
            this._dpdaSettingsGroupBox.Name = "_dpdaSettingsGroupBox";
            this._dpdaSettingsGroupBox.Size = new System.Drawing.Size(204, 130);
            this._dpdaSettingsGroupBox.TabIndex = 7;
            this._dpdaSettingsGroupBox.TabStop = false;
            this._dpdaSettingsGroupBox.Text = "DPDA Settings";
            this._dpdaSettingsGroupBox.Visible = false;
            // 
            // _dpdaPosition
            // 
            this._dpdaPosition.Location = new System.Drawing.Point(109, 104);
            this._dpdaPosition.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this._dpdaPosition.Name = "_dpdaPosition";
            this._dpdaPosition.Size = new System.Drawing.Size(40, 20);
            this._dpdaPosition.TabIndex = 12;
            this._dpdaPosition.ValueChanged += new System.EventHandler(this._dpdaPosition_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Automatch Position:";
            // 
            // _dpdaMechAddrRotaryEnc4
            // 
            this._dpdaMechAddrRotaryEnc4.Location = new System.Drawing.Point(145, 78);
            this._dpdaMechAddrRotaryEnc4.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this._dpdaMechAddrRotaryEnc4.Name = "_dpdaMechAddrRotaryEnc4";
            this._dpdaMechAddrRotaryEnc4.Size = new System.Drawing.Size(30, 20);
            this._dpdaMechAddrRotaryEnc4.TabIndex = 10;
            this._dpdaMechAddrRotaryEnc4.ValueChanged += new System.EventHandler(this._dpdaMechAddrRotaryEnc4_ValueChanged);
            // 
            // _dpdaMechAddrRotaryEnc3
            // 
            this._dpdaMechAddrRotaryEnc3.Location = new System.Drawing.Point(109, 78);
            this._dpdaMechAddrRotaryEnc3.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this._dpdaMechAddrRotaryEnc3.Name = "_dpdaMechAddrRotaryEnc3";
            this._dpdaMechAddrRotaryEnc3.Size = new System.Drawing.Size(30, 20);
            this._dpdaMechAddrRotaryEnc3.TabIndex = 9;
            this._dpdaMechAddrRotaryEnc3.ValueChanged += new System.EventHandler(this._dpdaMechAddrRotaryEnc3_ValueChanged);
            // 
            // _dpdaMechAddrRotaryEnc2
            // 
            this._dpdaMechAddrRotaryEnc2.Location = new System.Drawing.Point(45, 78);
            this._dpdaMechAddrRotaryEnc2.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this._dpdaMechAddrRotaryEnc2.Name = "_dpdaMechAddrRotaryEnc2";
            this._dpdaMechAddrRotaryEnc2.Size = new System.Drawing.Size(30, 20);
            this._dpdaMechAddrRotaryEnc2.TabIndex = 8;
            this._dpdaMechAddrRotaryEnc2.ValueChanged += new System.EventHandler(this._dpdaMechAddrRotaryEnc2_ValueChanged);
            // 
            // _dpdaMechAddrRotaryEnc1
            // 
            this._dpdaMechAddrRotaryEnc1.Location = new System.Drawing.Point(9, 78);
            this._dpdaMechAddrRotaryEnc1.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this._dpdaMechAddrRotaryEnc1.Name = "_dpdaMechAddrRotaryEnc1";
            this._dpdaMechAddrRotaryEnc1.Size = new System.Drawing.Size(30, 20);
            this._dpdaMechAddrRotaryEnc1.TabIndex = 7;
            this._dpdaMechAddrRotaryEnc1.ValueChanged += new System.EventHandler(this._dpdaMechAddrRotaryEnc1_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(106, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Container Position";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Container ID";
            // 
            // _dpdaNodeID
            // 
            this._dpdaNodeID.Location = new System.Drawing.Point(106, 41);
            this._dpdaNodeID.Name = "_dpdaNodeID";
            this._dpdaNodeID.Size = new System.Drawing.Size(86, 17);
            this._dpdaNodeID.TabIndex = 4;
            this._dpdaNodeID.Text = "0";
            // 
            // _dpdaContainerSize
            // 
            this._dpdaContainerSize.Location = new System.Drawing.Point(123, 18);
            this._dpdaContainerSize.Maximum = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this._dpdaContainerSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._dpdaContainerSize.Name = "_dpdaContainerSize";
            this._dpdaContainerSize.Size = new System.Drawing.Size(40, 20);
            this._dpdaContainerSize.TabIndex = 3;
            this._dpdaContainerSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._dpdaContainerSize.ValueChanged += new System.EventHandler(this._dpdaContainerSize_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Node Address:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Global Container Size:";
            // 
            // LoadSimForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 470);
            this.Controls.Add(this._dpdaSettingsGroupBox);
            this.Controls.Add(this.hiqnetAppsLabel);
            this.Controls.Add(this.nodeBotsLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._hiqnetAppList);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this._nodeBotList);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "LoadSimForm";
            this.Text = "LoadSim";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoadSimForm_FormClosing);
            this.Load += new System.EventHandler(this.LoadSimForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this._dpdaSettingsGroupBox.ResumeLayout(false);
            this._dpdaSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaMechAddrRotaryEnc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dpdaContainerSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ListBox _nodeBotList;
        private System.Windows.Forms.ToolStripMenuItem networkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem simulateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clippingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel _networkStatusLabel;
        private System.Windows.Forms.ListBox _hiqnetAppList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label nodeBotsLabel;
        private System.Windows.Forms.Label hiqnetAppsLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem networkStartItem;
        private System.Windows.Forms.ToolStripMenuItem networkStopItem;
        private System.Windows.Forms.TextBox _outboundTotal;
        private System.Windows.Forms.TextBox _outboundPerSecond;
        private System.Windows.Forms.TextBox _inboundTotal;
        private System.Windows.Forms.TextBox _inboundPerSecond;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem locateOnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem locatingOffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signalGenerationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hiQnetListenerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _normalStart;
        private System.Windows.Forms.ToolStripMenuItem _routeSharingStart;
        private System.Windows.Forms.ToolStripMenuItem _bridgingStart;
        private System.Windows.Forms.ToolStripMenuItem differentMetersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allSameMetersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _loadDPDASettings;
        private System.Windows.Forms.ToolStripMenuItem _saveDPDASettings;
        private System.Windows.Forms.GroupBox _dpdaSettingsGroupBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown _dpdaContainerSize;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label _dpdaNodeID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown _dpdaMechAddrRotaryEnc1;
        private System.Windows.Forms.NumericUpDown _dpdaMechAddrRotaryEnc2;
        private System.Windows.Forms.NumericUpDown _dpdaMechAddrRotaryEnc3;
        private System.Windows.Forms.NumericUpDown _dpdaMechAddrRotaryEnc4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown _dpdaPosition;
    }
}
