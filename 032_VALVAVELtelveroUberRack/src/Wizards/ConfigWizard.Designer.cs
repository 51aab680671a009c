namespace VALVAVEL.telvero.UberRack.Wizards
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	using VALVAVEL.telvero.Common;

	// The designer half of the configuration wizard, rebuilt plainly from what ConfigWizard.cs uses:
	// a column of links (one per page) beside the wizard, whose ten pages hold the rows of controls
	// the handlers read. The wizard edits a copy of the program (tempProg); OnClosed hands it to the
	// node's program when the wizard ends with Finish.
	public partial class ConfigWizard
	{
		private readonly Color WIZARD_DARK_BLUE = Color.FromArgb(0, 32, 96);
		private readonly Color WIZARD_LIGHT_GREY = Color.FromArgb(224, 224, 224);
		private const byte OUTPUT_COLUMN = 14;

		private UberRackNode origNode;
		private UberRackVirtualDevice tempProg;

		private AdvancedWizard advancedWizard1;
		private ErrorProvider ErrorProvider;
		private ErrorProvider WarningProvider;
		private Label OutDelayTotalTimeLabel;

		private ArrayList LinkPanels = new ArrayList(), LinkLabels = new ArrayList();
		private ArrayList SourceTBs = new ArrayList(), InputTBs = new ArrayList(), OutChanNameTBs = new ArrayList();
		private ArrayList InRouteButtons = new ArrayList(), InMixButtons = new ArrayList(), InMixPanels = new ArrayList(), InRouteSourceCombos = new ArrayList();
		private ArrayList InEQInputLabels = new ArrayList(), InDSPInputLabels = new ArrayList(), In1EQLabels = new ArrayList(), In1EQLinkChecks = new ArrayList();
		private ArrayList In2EQPanels = new ArrayList(), In2EQGraphButtons = new ArrayList(), In2EQParamButtons = new ArrayList(), In2EQLinkChecks = new ArrayList();
		private ArrayList In1InsertCombos = new ArrayList(), In2InsertCombos = new ArrayList(), In1InsertLinkChecks = new ArrayList(), In2InsertLinkChecks = new ArrayList();
		private ArrayList InDelayLinkChecks = new ArrayList(), OutMidMixButtons = new ArrayList(), OutRouteInputCombos = new ArrayList(), OutRouteCombos = new ArrayList();

		private static readonly string[] InputInserts = { "Mixer", "Delay", "EQ", "Auto Limit", "System Health", "AFS", "Comp/Lim", "VCA" };
		private static readonly string[] Output2Inserts = { "Mixer", "Delay", "EQ", "Auto Limit", "Comp/Lim" };

		public ConfigWizard(UberRackNode node)
		{
			origNode = node;
			tempProg = new Preset((UberRackVirtualDevice)node.VirtualDevices[UberRackVirtualDevice._Index]).CreateVirtualDevice(UberRackVirtualDevice._Index, node);
			InitializeComponent();
			LoadProgram();
			AttachHandlers();
		}

		/// <summary>Shows the copied program: channel names, router or mixer per input, route sources, output names and routes.</summary>
		private void LoadProgram()
		{
			for (byte row = 0; row < 4; row++)
			{
				UberRackObject obj = tempProg.FindObject((byte)eColumnIndex.kInputChannelNames, row);
				if (obj == null)
					continue;
				((TextBox)InputTBs[row]).Text = obj.Name;
				bool router = obj.isSameClass((ushort)eClassID.kInputRouter);
				((RadioButton)InRouteButtons[row]).Checked = router;
				((RadioButton)InMixButtons[row]).Checked = !router;
				((ComboBox)InRouteSourceCombos[row]).Enabled = router;
				if (router)
					SetRouteIndex((ComboBox)InRouteSourceCombos[row], obj);
			}
			for (byte row = 0; row < 8; row++)
			{
				UberRackObject obj = tempProg.FindObject(OUTPUT_COLUMN, row);
				if (obj == null)
					continue;
				((TextBox)OutChanNameTBs[row]).Text = obj.Name;
				SetOutRouteIndex(obj);
			}
		}

		private void InitializeComponent()
		{
			this.advancedWizard1 = new AdvancedWizard();
			this.ErrorProvider = new ErrorProvider();
			this.WarningProvider = new ErrorProvider();
			this.OutDelayTotalTimeLabel = new Label();
			FlowLayoutPanel links = new FlowLayoutPanel();
			this.SuspendLayout();

			links.Dock = DockStyle.Left;
			links.Width = 160;
			links.FlowDirection = FlowDirection.TopDown;
			links.BackColor = WIZARD_DARK_BLUE;
			string[] titles = { "Welcome", "Input Sources", "Input Channels", "Input EQs", "Input Inserts", "Crossovers",
				"Output Mixer", "Output Inserts", "Output Delays", "Output Routing" };
			LinkLabelLinkClickedEventHandler[] linkClicks = { WelcomeLink_LinkClicked, InputSrcLink_LinkClicked, InputChanLink_LinkClicked,
				InputEQsLink_LinkClicked, InputInsertsLink_LinkClicked, XOverLink_LinkClicked, OutputMixerLink_LinkClicked,
				OutputInsertsLink_LinkClicked, OutputPEQLink_LinkClicked, OutputRoutingLink_LinkClicked };
			EventHandler[] panelClicks = { WelcomePanel_Click, InputSrcPanel_Click, InputChanPanel_Click, InputEQsPanel_Click,
				InputInsertsPanel_Click, XOverPanel_Click, OutputMixerPanel_Click, OutputInsertsPanel_Click, OutputPEQPanel_Click,
				OutputRoutingPanel_Click };
			FlowLayoutPanel[] pages = new FlowLayoutPanel[titles.Length];
			for (int i = 0; i < titles.Length; i++)
			{
				Panel panel = new Panel();
				panel.Size = new Size(150, 28);
				panel.BackColor = WIZARD_DARK_BLUE;
				panel.Click += panelClicks[i];
				LinkLabel link = new LinkLabel();
				link.Text = titles[i];
				link.LinkColor = link.VisitedLinkColor = Color.White;
				link.Location = new Point(8, 6);
				link.AutoSize = true;
				link.LinkClicked += linkClicks[i];
				panel.Controls.Add(link);
				links.Controls.Add(panel);
				LinkPanels.Add(panel);
				LinkLabels.Add(link);

				WizardPage page = new WizardPage();
				pages[i] = new FlowLayoutPanel();
				pages[i].Dock = DockStyle.Fill;
				pages[i].AutoScroll = true;
				pages[i].Controls.Add(Caption(titles[i], 600));
				page.Controls.Add(pages[i]);
				this.advancedWizard1.AddPage(page);
			}
			pages[0].Controls.Add(Caption("This wizard sets up the program of " + origNode.Name + ": its inputs, equalisers, inserts, crossovers and outputs.", 600));

			for (byte row = 0; row < 4; row++)
			{
				// Input sources (page 1) and input channel names (page 2).
				pages[1].Controls.Add(Caption("Source " + (row + 1), 120));
				pages[1].Controls.Add(Box(SourceTBs, 0, row, "Source " + (row + 1), 460));
				pages[2].Controls.Add(Box(InputTBs, (byte)eColumnIndex.kInputChannelNames, row, "Input " + (row + 1), 120));
				RadioButton mix = new RadioButton();
				mix.Text = "Mixer";
				InMixButtons.Add(mix);
				Panel mixPanel = new Panel();
				mixPanel.Size = new Size(200, 24);
				telveroRadioButton route = new telveroRadioButton((byte)eColumnIndex.kInputChannelNames, row);
				route.Text = "Router";
				InRouteButtons.Add(route);
				route.Location = new Point(100, 0);
				mixPanel.Controls.Add(mix);
				mixPanel.Controls.Add(route);
				InMixPanels.Add(mixPanel);
				pages[2].Controls.Add(mixPanel);
				telveroComboBox source = Combo(InRouteSourceCombos, (byte)eColumnIndex.kInputChannelNames, row, 240);
				source.Items.Add("None");
				for (int s = 1; s <= 4; s++)
					source.Items.Add("Source " + s);
				pages[2].Controls.Add(source);

				// Input EQs (page 3): the first EQ's label and link, the second's graphic/parametric choice and link.
				pages[3].Controls.Add(Caption("Input " + (row + 1), 120, InEQInputLabels));
				pages[3].Controls.Add(Caption("EQ 1", 60, In1EQLabels));
				Panel eq2 = new Panel();
				eq2.Size = new Size(220, 24);
				telveroRadioButton graph = new telveroRadioButton(4, row);
				graph.Text = "Graphic";
				telveroRadioButton param = new telveroRadioButton(4, row);
				param.Text = "Parametric";
				param.Location = new Point(110, 0);
				eq2.Controls.Add(graph);
				eq2.Controls.Add(param);
				In2EQGraphButtons.Add(graph);
				In2EQParamButtons.Add(param);
				In2EQPanels.Add(eq2);
				pages[3].Controls.Add(eq2);

				// Input inserts (page 4).
				pages[4].Controls.Add(Caption("Input " + (row + 1), 120, InDSPInputLabels));
				Combo(In1InsertCombos, 5, row, 180).Items.AddRange(InputInserts);
				Combo(In2InsertCombos, 6, row, 180).Items.AddRange(InputInserts);
				pages[4].Controls.Add((Control)In1InsertCombos[row]);
				pages[4].Controls.Add((Control)In2InsertCombos[row]);
				if (row < 3)
				{
					pages[3].Controls.Add(Check(In1EQLinkChecks, 3, row));
					pages[3].Controls.Add(Check(In2EQLinkChecks, 4, row));
					pages[4].Controls.Add(Check(In1InsertLinkChecks, 5, row));
					pages[4].Controls.Add(Check(In2InsertLinkChecks, 6, row));
					pages[4].Controls.Add(Check(InDelayLinkChecks, 7, row));
				}
				pages[4].SetFlowBreak(pages[4].Controls[pages[4].Controls.Count - 1], true);
				pages[3].SetFlowBreak(pages[3].Controls[pages[3].Controls.Count - 1], true);
			}

			for (byte row = 0; row < 8; row++)
			{
				// Output names and mid mixers (page 6), routing (page 9).
				pages[6].Controls.Add(Box(OutChanNameTBs, OUTPUT_COLUMN, row, "Output " + (row + 1), 200));
				telveroRadioButton midMix = new telveroRadioButton(11, row);
				midMix.Text = "Mid Mixer";
				midMix.AutoCheck = false;
				midMix.Click += delegate(object sender, EventArgs e) { ((RadioButton)sender).Checked = !((RadioButton)sender).Checked; };
				OutMidMixButtons.Add(midMix);
				pages[6].Controls.Add(midMix);
				pages[6].SetFlowBreak(midMix, true);
				ComboBox input = Combo(OutRouteInputCombos, 11, row, 200);
				input.Items.Add("None");
				for (int s = 1; s <= 4; s++)
					input.Items.Add("Input " + s);
				input.SelectedIndex = 0;
				ComboBox output = Combo(OutRouteCombos, OUTPUT_COLUMN, row, 200);
				for (int o = 1; o <= 8; o++)
					output.Items.Add("Output " + o);
				pages[9].Controls.Add(Caption("Output " + (row + 1), 120));
				pages[9].Controls.Add(input);
				pages[9].Controls.Add(output);
				pages[9].SetFlowBreak(output, true);
			}
			pages[5].Controls.Add(Caption("The crossovers are set in the program's crossover editors.", 600));
			pages[7].Controls.Add(Caption("The output inserts are set in the program's module editors.", 600));
			this.OutDelayTotalTimeLabel.AutoSize = true;
			this.OutDelayTotalTimeLabel.Text = "Total Delay Time: 0 ms";
			pages[8].Controls.Add(this.OutDelayTotalTimeLabel);

			this.ErrorProvider.ContainerControl = this;
			this.WarningProvider.ContainerControl = this;
			this.advancedWizard1.Dock = DockStyle.Fill;
			this.Controls.Add(this.advancedWizard1);
			this.Controls.Add(links);
			this.ClientSize = new Size(800, 520);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Configuration Wizard";
			this.ResumeLayout(false);
		}

		/// <summary>Hooks the handlers once the controls show the program, so loading changes nothing in it.</summary>
		private void AttachHandlers()
		{
			this.advancedWizard1.PageChanged += new PageChangedEventHandler(this.advancedWizard1_PageChanged);
			this.advancedWizard1.Next += new WizardEventHandler(this.wizard_Next);
			this.advancedWizard1.Help += new EventHandler(this.wizard_Help);
			this.advancedWizard1.Back += new WizardEventHandler(this.wizard_Back);
			this.advancedWizard1.Finish += new EventHandler(this.wizard_Finish);
			this.advancedWizard1.Cancel += new EventHandler(this.wizard_Cancel);
			this.advancedWizard1_PageChanged(this.advancedWizard1, new PageChangedEventArgs(0));
			foreach (Control c in SourceTBs) c.TextChanged += this.SourceTB_TextChanged;
			foreach (Control c in InputTBs) c.TextChanged += this.InputTB_TextChanged;
			foreach (RadioButton c in InRouteButtons) c.CheckedChanged += this.InRouteButton_CheckedChanged;
			foreach (ComboBox c in InRouteSourceCombos) c.SelectedIndexChanged += this.InRouteSourceCombo_SelectedIndexChanged;
			foreach (CheckBox c in In1EQLinkChecks) c.CheckedChanged += this.In1EQLinkCheck_CheckedChanged;
			foreach (CheckBox c in In2EQLinkChecks) c.CheckedChanged += this.In2EQLinkCheck_CheckedChanged;
			foreach (RadioButton c in In2EQGraphButtons) c.CheckedChanged += this.In2EQGraphButton_CheckedChanged;
			foreach (RadioButton c in In2EQParamButtons) c.CheckedChanged += this.In2EQParamButton_CheckedChanged;
			foreach (CheckBox c in In1InsertLinkChecks) c.CheckedChanged += this.In1InsertLinkCheck_CheckedChanged;
			foreach (CheckBox c in In2InsertLinkChecks) c.CheckedChanged += this.In2InsertLinkCheck_CheckedChanged;
			foreach (CheckBox c in InDelayLinkChecks) c.CheckedChanged += this.InDelayLinkCheck_CheckedChanged;
			foreach (ComboBox c in In1InsertCombos) c.SelectedIndexChanged += this.In1InsertCombo_SelectedIndexChanged;
			foreach (ComboBox c in In2InsertCombos) c.SelectedIndexChanged += this.In2InsertCombo_SelectedIndexChanged;
		}

		private static Label Caption(string text, int width, ArrayList list = null)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true; // as wide as given, as high as its wrapped text
			label.MinimumSize = label.MaximumSize = new Size(width, 0);
			if (list != null)
				list.Add(label);
			return label;
		}

		private static telveroTextBox Box(ArrayList list, byte col, byte row, string text, int width)
		{
			telveroTextBox box = new telveroTextBox(col, row);
			box.Text = text;
			box.Width = width;
			list.Add(box);
			return box;
		}

		private static telveroComboBox Combo(ArrayList list, byte col, byte row, int width)
		{
			telveroComboBox combo = new telveroComboBox(col, row);
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = width;
			list.Add(combo);
			return combo;
		}

		private static telveroCheckBox Check(ArrayList list, byte col, byte row)
		{
			telveroCheckBox check = new telveroCheckBox(col, row);
			check.Text = "Link";
			check.AutoSize = true;
			list.Add(check);
			return check;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ErrorProvider.Dispose();
				this.WarningProvider.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
