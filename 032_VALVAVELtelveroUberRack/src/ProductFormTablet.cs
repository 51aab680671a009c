/*
 * Lays out a tablet-sized product form: meters, output thresholds and mute buttons are bound to
 * device parameters by ParamID, and the icon panel is placed at a fixed point.
 */
namespace VALVAVEL.telvero.UberRack
{
	using System.Windows.Forms;
	using System.Drawing;

	using TELTANEX.VALRIBEX.Controls;

	using Foundation;

	using VALVAVEL.telvero;
	using VALVAVEL.telvero.Infrastructure.UberRack;
    using TELTANEX.VALRIBEX;


	public class ProductFormTablet : ProductForm
	{
		public ProductFormTablet()
		{
			InitializeComponent();
        }

        public ProductFormTablet(UberRackNode node)
            : base(node)
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the tablet form type replaces whatever the shared
            // layout set.
            IconPanel.FormType = FormTypes.Tablet;

            // Need to do this to get rid of the label that is behind
            //  the icon. Otherwise, you would see the label text behind
            //  the icon.
            RTAIcon.BackImages.RemoveAt(0);
            RTAIcon.IconImages.RemoveAt(0);

            InitializeControls();
        }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductFormTablet));
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem1 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem2 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem3 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem4 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem5 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem6 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem7 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem8 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem9 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem10 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem11 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem12 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem13 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem14 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem15 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem16 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem17 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem18 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem19 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem20 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem21 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem22 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem23 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem24 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem25 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem26 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem27 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem28 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            ImageContainer imageContainer3 = new ImageContainer();
            ImageContainer imageContainer4 = new ImageContainer();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem29 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo8Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo7Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo6Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo5Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo4Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo3Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute8Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute7Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute6Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute5Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute4Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute3Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StoreButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoadButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeterButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sync)).BeginInit();
            this.SuspendLayout();
            // 
            // BlinkImageList
            // 
            this.BlinkImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BlinkImageList.ImageStream")));
            this.BlinkImageList.Images.SetKeyName(0, "");
            this.BlinkImageList.Images.SetKeyName(1, "");
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(966, 599);
            this.toolStripContainer1.Size = new System.Drawing.Size(966, 648);
            this.toolStripContainer1.TopToolStripPanelVisible = true;
            // 
            // devicePanel
            // 
            this.DevicePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DevicePanel.BackgroundImage")));
            // 
            // deleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(707, 23);
            this.DeleteButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // presetLabel
            // 
            this.PresetLabel.Location = new System.Drawing.Point(328, 18);
            // 
            // outputThreshold8
            // 
            this.OutputThreshold8.Location = new System.Drawing.Point(305, 383);
            stateVariableItem1.NodeAddr = ((ushort)(0));
            stateVariableItem1.NubID = ((ushort)(0));
            stateVariableItem1.ObjectAddrStr = "0.0.0";
            stateVariableItem1.ParamID = ((ushort)(20));
            stateVariableItem1.VDAddr = ((byte)(0));
            this.OutputThreshold8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem1};
            // 
            // outputThreshold7
            // 
            this.OutputThreshold7.Location = new System.Drawing.Point(280, 383);
            stateVariableItem2.NodeAddr = ((ushort)(0));
            stateVariableItem2.NubID = ((ushort)(0));
            stateVariableItem2.ObjectAddrStr = "0.0.0";
            stateVariableItem2.ParamID = ((ushort)(19));
            stateVariableItem2.VDAddr = ((byte)(0));
            this.OutputThreshold7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem2};
            // 
            // outputThreshold6
            // 
            this.OutputThreshold6.Location = new System.Drawing.Point(254, 383);
            stateVariableItem3.NodeAddr = ((ushort)(0));
            stateVariableItem3.NubID = ((ushort)(0));
            stateVariableItem3.ObjectAddrStr = "0.0.0";
            stateVariableItem3.ParamID = ((ushort)(18));
            stateVariableItem3.VDAddr = ((byte)(0));
            this.OutputThreshold6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem3};
            // 
            // outputThreshold5
            // 
            this.OutputThreshold5.Location = new System.Drawing.Point(228, 383);
            stateVariableItem4.NodeAddr = ((ushort)(0));
            stateVariableItem4.NubID = ((ushort)(0));
            stateVariableItem4.ObjectAddrStr = "0.0.0";
            stateVariableItem4.ParamID = ((ushort)(17));
            stateVariableItem4.VDAddr = ((byte)(0));
            this.OutputThreshold5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem4};
            // 
            // outputThreshold4
            // 
            this.OutputThreshold4.Location = new System.Drawing.Point(203, 383);
            stateVariableItem5.NodeAddr = ((ushort)(0));
            stateVariableItem5.NubID = ((ushort)(0));
            stateVariableItem5.ObjectAddrStr = "0.0.0";
            stateVariableItem5.ParamID = ((ushort)(16));
            stateVariableItem5.VDAddr = ((byte)(0));
            this.OutputThreshold4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem5};
            // 
            // outputThreshold3
            // 
            this.OutputThreshold3.Location = new System.Drawing.Point(177, 383);
            stateVariableItem6.NodeAddr = ((ushort)(0));
            stateVariableItem6.NubID = ((ushort)(0));
            stateVariableItem6.ObjectAddrStr = "0.0.0";
            stateVariableItem6.ParamID = ((ushort)(15));
            stateVariableItem6.VDAddr = ((byte)(0));
            this.OutputThreshold3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem6};
            // 
            // outputThreshold2
            // 
            this.OutputThreshold2.Location = new System.Drawing.Point(152, 383);
            stateVariableItem7.NodeAddr = ((ushort)(0));
            stateVariableItem7.NubID = ((ushort)(0));
            stateVariableItem7.ObjectAddrStr = "0.0.0";
            stateVariableItem7.ParamID = ((ushort)(14));
            stateVariableItem7.VDAddr = ((byte)(0));
            this.OutputThreshold2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem7};
            // 
            // outputThreshold1
            // 
            this.OutputThreshold1.Location = new System.Drawing.Point(126, 383);
            stateVariableItem8.NodeAddr = ((ushort)(0));
            stateVariableItem8.NubID = ((ushort)(0));
            stateVariableItem8.ObjectAddrStr = "0.0.0";
            stateVariableItem8.ParamID = ((ushort)(13));
            stateVariableItem8.VDAddr = ((byte)(0));
            this.OutputThreshold1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem8};
            // 
            // solo8Button
            // 
            this.Solo8Button.Location = new System.Drawing.Point(292, 556);
            this.Solo8Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.Solo8Button.TabIndex = 53;
            // 
            // solo7Button
            // 
            this.Solo7Button.Location = new System.Drawing.Point(268, 556);
            this.Solo7Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // solo6Button
            // 
            this.Solo6Button.Location = new System.Drawing.Point(244, 556);
            this.Solo6Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // solo5Button
            // 
            this.Solo5Button.Location = new System.Drawing.Point(220, 556);
            this.Solo5Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // solo4Button
            // 
            this.Solo4Button.Location = new System.Drawing.Point(196, 556);
            this.Solo4Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // solo3Button
            // 
            this.Solo3Button.Location = new System.Drawing.Point(172, 556);
            this.Solo3Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // solo2Button
            // 
            this.Solo2Button.Location = new System.Drawing.Point(148, 556);
            this.Solo2Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // solo1Button
            // 
            this.Solo1Button.Location = new System.Drawing.Point(124, 556);
            this.Solo1Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // mute8Button
            // 
            this.Mute8Button.Location = new System.Drawing.Point(292, 519);
            stateVariableItem9.NodeAddr = ((ushort)(0));
            stateVariableItem9.NubID = ((ushort)(0));
            stateVariableItem9.ObjectAddrStr = "0.0.0";
            stateVariableItem9.ParamID = ((ushort)(7));
            stateVariableItem9.VDAddr = ((byte)(0));
            stateVariableItem9.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute8Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem9};
            // 
            // mute7Button
            // 
            this.Mute7Button.Location = new System.Drawing.Point(268, 519);
            stateVariableItem10.NodeAddr = ((ushort)(0));
            stateVariableItem10.NubID = ((ushort)(0));
            stateVariableItem10.ObjectAddrStr = "0.0.0";
            stateVariableItem10.ParamID = ((ushort)(6));
            stateVariableItem10.VDAddr = ((byte)(0));
            stateVariableItem10.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute7Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem10};
            // 
            // mute6Button
            // 
            this.Mute6Button.Location = new System.Drawing.Point(244, 519);
            stateVariableItem11.NodeAddr = ((ushort)(0));
            stateVariableItem11.NubID = ((ushort)(0));
            stateVariableItem11.ObjectAddrStr = "0.0.0";
            stateVariableItem11.ParamID = ((ushort)(5));
            stateVariableItem11.VDAddr = ((byte)(0));
            stateVariableItem11.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute6Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem11};
            // 
            // mute5Button
            // 
            this.Mute5Button.Location = new System.Drawing.Point(220, 519);
            stateVariableItem12.NodeAddr = ((ushort)(0));
            stateVariableItem12.NubID = ((ushort)(0));
            stateVariableItem12.ObjectAddrStr = "0.0.0";
            stateVariableItem12.ParamID = ((ushort)(4));
            stateVariableItem12.VDAddr = ((byte)(0));
            stateVariableItem12.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute5Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem12};
            // 
            // mute4Button
            // 
            this.Mute4Button.Location = new System.Drawing.Point(196, 519);
            stateVariableItem13.NodeAddr = ((ushort)(0));
            stateVariableItem13.NubID = ((ushort)(0));
            stateVariableItem13.ObjectAddrStr = "0.0.0";
            stateVariableItem13.ParamID = ((ushort)(3));
            stateVariableItem13.VDAddr = ((byte)(0));
            stateVariableItem13.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute4Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem13};
            // 
            // mute3Button
            // 
            this.Mute3Button.Location = new System.Drawing.Point(172, 519);
            stateVariableItem14.NodeAddr = ((ushort)(0));
            stateVariableItem14.NubID = ((ushort)(0));
            stateVariableItem14.ObjectAddrStr = "0.0.0";
            stateVariableItem14.ParamID = ((ushort)(2));
            stateVariableItem14.VDAddr = ((byte)(0));
            stateVariableItem14.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute3Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem14};
            // 
            // mute2Button
            // 
            this.Mute2Button.Location = new System.Drawing.Point(148, 519);
            stateVariableItem15.NodeAddr = ((ushort)(0));
            stateVariableItem15.NubID = ((ushort)(0));
            stateVariableItem15.ObjectAddrStr = "0.0.0";
            stateVariableItem15.ParamID = ((ushort)(1));
            stateVariableItem15.VDAddr = ((byte)(0));
            stateVariableItem15.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute2Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem15};
            // 
            // mute1Button
            // 
            this.Mute1Button.Location = new System.Drawing.Point(124, 519);
            stateVariableItem16.NodeAddr = ((ushort)(0));
            stateVariableItem16.NubID = ((ushort)(0));
            stateVariableItem16.ObjectAddrStr = "0.0.0";
            stateVariableItem16.ParamID = ((ushort)(0));
            stateVariableItem16.VDAddr = ((byte)(0));
            stateVariableItem16.Adjunct = new string[] {
        "0",
        "1"};
            this.Mute1Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem16};
            // 
            // storeButton
            // 
            this.StoreButton.Location = new System.Drawing.Point(623, 23);
            this.StoreButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // loadButton
            // 
            this.LoadButton.Location = new System.Drawing.Point(533, 23);
            this.LoadButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // meterButton
            // 
            this.MeterButton.Location = new System.Drawing.Point(339, 478);
            this.MeterButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.MeterButton.TabIndex = 36;
            // 
            // inputMeter1
            // 
            this.InputMeter1.Location = new System.Drawing.Point(20, 395);
            stateVariableItem17.NodeAddr = ((ushort)(0));
            stateVariableItem17.NubID = ((ushort)(0));
            stateVariableItem17.ObjectAddrStr = "0.0.0";
            stateVariableItem17.ParamID = ((ushort)(0));
            stateVariableItem17.VDAddr = ((byte)(0));
            this.InputMeter1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem17};
            this.InputMeter1.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.InputMeter1.Value = 0F;
            this.InputMeter1.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // inputMeter2
            // 
            this.InputMeter2.Location = new System.Drawing.Point(42, 395);
            stateVariableItem18.NodeAddr = ((ushort)(0));
            stateVariableItem18.NubID = ((ushort)(0));
            stateVariableItem18.ObjectAddrStr = "0.0.0";
            stateVariableItem18.ParamID = ((ushort)(1));
            stateVariableItem18.VDAddr = ((byte)(0));
            this.InputMeter2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem18};
            this.InputMeter2.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.InputMeter2.Value = 0F;
            this.InputMeter2.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // inputMeter3
            // 
            this.InputMeter3.Location = new System.Drawing.Point(64, 395);
            stateVariableItem19.NodeAddr = ((ushort)(0));
            stateVariableItem19.NubID = ((ushort)(0));
            stateVariableItem19.ObjectAddrStr = "0.0.0";
            stateVariableItem19.ParamID = ((ushort)(2));
            stateVariableItem19.VDAddr = ((byte)(0));
            this.InputMeter3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem19};
            this.InputMeter3.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.InputMeter3.Value = 0F;
            this.InputMeter3.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // inputMeter4
            // 
            this.InputMeter4.Location = new System.Drawing.Point(86, 395);
            stateVariableItem20.NodeAddr = ((ushort)(0));
            stateVariableItem20.NubID = ((ushort)(0));
            stateVariableItem20.ObjectAddrStr = "0.0.0";
            stateVariableItem20.ParamID = ((ushort)(3));
            stateVariableItem20.VDAddr = ((byte)(0));
            this.InputMeter4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem20};
            this.InputMeter4.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.InputMeter4.Value = 0F;
            this.InputMeter4.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter1
            // 
            this.OutputMeter1.Location = new System.Drawing.Point(126, 395);
            stateVariableItem21.NodeAddr = ((ushort)(0));
            stateVariableItem21.NubID = ((ushort)(0));
            stateVariableItem21.ObjectAddrStr = "0.0.0";
            stateVariableItem21.ParamID = ((ushort)(4));
            stateVariableItem21.VDAddr = ((byte)(0));
            this.OutputMeter1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem21};
            this.OutputMeter1.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter1.Value = 0F;
            this.OutputMeter1.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter2
            // 
            this.OutputMeter2.Location = new System.Drawing.Point(152, 395);
            stateVariableItem22.NodeAddr = ((ushort)(0));
            stateVariableItem22.NubID = ((ushort)(0));
            stateVariableItem22.ObjectAddrStr = "0.0.0";
            stateVariableItem22.ParamID = ((ushort)(5));
            stateVariableItem22.VDAddr = ((byte)(0));
            this.OutputMeter2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem22};
            this.OutputMeter2.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter2.Value = 0F;
            this.OutputMeter2.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter3
            // 
            this.OutputMeter3.Location = new System.Drawing.Point(177, 395);
            stateVariableItem23.NodeAddr = ((ushort)(0));
            stateVariableItem23.NubID = ((ushort)(0));
            stateVariableItem23.ObjectAddrStr = "0.0.0";
            stateVariableItem23.ParamID = ((ushort)(6));
            stateVariableItem23.VDAddr = ((byte)(0));
            this.OutputMeter3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem23};
            this.OutputMeter3.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter3.Value = 0F;
            this.OutputMeter3.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter4
            // 
            this.OutputMeter4.Location = new System.Drawing.Point(203, 395);
            stateVariableItem24.NodeAddr = ((ushort)(0));
            stateVariableItem24.NubID = ((ushort)(0));
            stateVariableItem24.ObjectAddrStr = "0.0.0";
            stateVariableItem24.ParamID = ((ushort)(7));
            stateVariableItem24.VDAddr = ((byte)(0));
            this.OutputMeter4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem24};
            this.OutputMeter4.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter4.Value = 0F;
            this.OutputMeter4.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter5
            // 
            this.OutputMeter5.Location = new System.Drawing.Point(228, 395);
            stateVariableItem25.NodeAddr = ((ushort)(0));
            stateVariableItem25.NubID = ((ushort)(0));
            stateVariableItem25.ObjectAddrStr = "0.0.0";
            stateVariableItem25.ParamID = ((ushort)(8));
            stateVariableItem25.VDAddr = ((byte)(0));
            this.OutputMeter5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem25};
            this.OutputMeter5.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter5.Value = 0F;
            this.OutputMeter5.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter6
            // 
            this.OutputMeter6.Location = new System.Drawing.Point(254, 395);
            stateVariableItem26.NodeAddr = ((ushort)(0));
            stateVariableItem26.NubID = ((ushort)(0));
            stateVariableItem26.ObjectAddrStr = "0.0.0";
            stateVariableItem26.ParamID = ((ushort)(9));
            stateVariableItem26.VDAddr = ((byte)(0));
            this.OutputMeter6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem26};
            this.OutputMeter6.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter6.Value = 0F;
            this.OutputMeter6.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter7
            // 
            this.OutputMeter7.Location = new System.Drawing.Point(280, 395);
            stateVariableItem27.NodeAddr = ((ushort)(0));
            stateVariableItem27.NubID = ((ushort)(0));
            stateVariableItem27.ObjectAddrStr = "0.0.0";
            stateVariableItem27.ParamID = ((ushort)(10));
            stateVariableItem27.VDAddr = ((byte)(0));
            this.OutputMeter7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem27};
            this.OutputMeter7.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter7.Value = 0F;
            this.OutputMeter7.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // outputMeter8
            // 
            this.OutputMeter8.Location = new System.Drawing.Point(305, 395);
            stateVariableItem28.NodeAddr = ((ushort)(0));
            stateVariableItem28.NubID = ((ushort)(0));
            stateVariableItem28.ObjectAddrStr = "0.0.0";
            stateVariableItem28.ParamID = ((ushort)(11));
            stateVariableItem28.VDAddr = ((byte)(0));
            this.OutputMeter8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem28};
            this.OutputMeter8.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
            this.OutputMeter8.Value = 0F;
            this.OutputMeter8.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
            // 
            // emptyLabel
            // 
            this.EmptyLabel.Location = new System.Drawing.Point(544, 184);
            this.EmptyLabel.TabIndex = 58;
            // 
            // RTAIcon
            // 
            imageContainer3.Image = ((System.Drawing.Image)(resources.GetObject("imageContainer3.Image")));
            this.RTAIcon.BackImages.Add(imageContainer3);
            imageContainer4.Image = ((System.Drawing.Image)(resources.GetObject("imageContainer4.Image")));
            this.RTAIcon.IconImages.Add(imageContainer4);
            this.RTAIcon.Location = new System.Drawing.Point(334, 528);
            this.RTAIcon.Size = new System.Drawing.Size(42, 42);
            this.RTAIcon.TabIndex = 54;
            // 
            // output8Label
            // 
            this.Output8Label.Location = new System.Drawing.Point(868, 520);
            this.Output8Label.Size = new System.Drawing.Size(85, 50);
            this.Output8Label.TabIndex = 15;
            // 
            // output7Label
            // 
            this.Output7Label.Location = new System.Drawing.Point(868, 460);
            this.Output7Label.Size = new System.Drawing.Size(85, 50);
            this.Output7Label.TabIndex = 14;
            // 
            // output6Label
            // 
            this.Output6Label.Location = new System.Drawing.Point(868, 400);
            this.Output6Label.Size = new System.Drawing.Size(85, 50);
            this.Output6Label.TabIndex = 13;
            // 
            // output5Label
            // 
            this.Output5Label.Location = new System.Drawing.Point(868, 340);
            this.Output5Label.Size = new System.Drawing.Size(85, 50);
            this.Output5Label.TabIndex = 12;
            // 
            // output4Label
            // 
            this.Output4Label.Location = new System.Drawing.Point(868, 280);
            this.Output4Label.Size = new System.Drawing.Size(85, 50);
            this.Output4Label.TabIndex = 11;
            // 
            // output3Label
            // 
            this.Output3Label.Location = new System.Drawing.Point(868, 220);
            this.Output3Label.Size = new System.Drawing.Size(85, 50);
            this.Output3Label.TabIndex = 10;
            // 
            // output2Label
            // 
            this.Output2Label.Location = new System.Drawing.Point(868, 160);
            this.Output2Label.Size = new System.Drawing.Size(85, 50);
            this.Output2Label.TabIndex = 9;
            // 
            // output1Label
            // 
            this.Output1Label.Location = new System.Drawing.Point(868, 100);
            this.Output1Label.Size = new System.Drawing.Size(85, 50);
            this.Output1Label.TabIndex = 8;
            // 
            // input4Label
            // 
            this.Input4Label.Location = new System.Drawing.Point(10, 280);
            this.Input4Label.Size = new System.Drawing.Size(85, 50);
            // 
            // input3Label
            // 
            this.Input3Label.Location = new System.Drawing.Point(10, 220);
            this.Input3Label.Size = new System.Drawing.Size(85, 50);
            // 
            // input2Label
            // 
            this.Input2Label.Location = new System.Drawing.Point(10, 160);
            this.Input2Label.Size = new System.Drawing.Size(85, 50);
            // 
            // input1Label
            // 
            this.Input1Label.Location = new System.Drawing.Point(10, 100);
            this.Input1Label.Size = new System.Drawing.Size(85, 50);
            // 
            // sync
            // 
            this.Sync.Location = new System.Drawing.Point(42, 563);
            stateVariableItem29.NodeAddr = ((ushort)(0));
            stateVariableItem29.NubID = ((ushort)(0));
            stateVariableItem29.ObjectAddrStr = "0.0.0";
            stateVariableItem29.ParamID = ((ushort)(5));
            stateVariableItem29.VDAddr = ((byte)(0));
            this.Sync.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem29};
            //
            // ProductFormTablet
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScrollMinSize = new System.Drawing.Size(811, 573);
            this.ClientSize = new System.Drawing.Size(966, 648);
            this.Name = "ProductFormTablet";
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo8Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo7Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo6Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo5Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo4Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo3Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Solo1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute8Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute7Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute6Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute5Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute4Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute3Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Mute1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StoreButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoadButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeterButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputMeter4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputMeter8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sync)).EndInit();
            this.ResumeLayout(false);

		}



		protected override void placeIconPanel()
		{
			// Overrides the base placement with fixed tablet coordinates.
			this.IconPanel.Location = new Point(108, 104);
		}
	}
}
