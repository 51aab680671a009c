namespace VALVAVEL.telvero.UberRack.Wizards
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	using TELTANEX.VALRIBEX.Controls;
	using VALVAVEL.telvero.Common;

	// The designer half of the zone-controller wizard, rebuilt plainly from what ZCWizard.cs uses:
	// a welcome page; the controller addresses (a link label per address beside a panel with the
	// address's type and name, and a setup panel per controller kind); the routing of the input
	// and output mixers to the controllers. The wizard edits a copy of the utility device (tempVD)
	// that OnClosed commits, with the links, when the wizard ends with Finish.
	public partial class ZCWizard
	{
		private readonly Color WIZARD_DARK_BLUE = Color.FromArgb(0, 32, 96);
		private readonly Color WIZARD_LIGHT_GREY = Color.FromArgb(224, 224, 224);
		private const string ZCSourceWarning = "Source Select ZCs can only be associated with mid-mixers.";
		private const int ADDRESSES = 8, INPUTS = 4, OUTPUTS = 8;

		private UberRackNode _Node;
		private UberRackVirtualDevice tempVD;
		private bool _HasMidRouters;
		private int currConfigPanel, currInputPanel;
		private byte currObj;

		private AdvancedWizard zcWiz;
		private ErrorProvider WarningProvider;
		private telveroComboBox Addr11Type;
		private CheckBox PresetControlCheck;
		private Label ZC1PanelLabel, ZC3PanelLabel, ZC4PanelLabel, ZC5PanelLabel, ZC8PanelLabel, ZC9PanelLabel;
		private TrackBar ZC1MinGainTrackBar, ZC1MaxGainTrackBar, ZC8MinGainTrackBar, ZC8MaxGainTrackBar;
		private TextBox ZC1MinGainText, ZC1MaxGainText, ZC8MinGainText, ZC8MaxGainText;
		private TeltaNexRadBtns ZC5RelayRadio;

		private ArrayList AddrTypes = new ArrayList(), AddrNames = new ArrayList(), InputLinkLabels = new ArrayList(), InputPanels = new ArrayList();
		private ArrayList ConfigPanels = new ArrayList(), ZC3Combos = new ArrayList(), ZC4Combos = new ArrayList(), ZC8Combos = new ArrayList(), ZC9Combos = new ArrayList();
		private ArrayList InLevelCombos = new ArrayList(), OutLevelCombos = new ArrayList(), OutSourceCombos = new ArrayList();
		private ArrayList ZCTypeComboItems = new ArrayList(), InLevelItems = new ArrayList(), OutLevelItems = new ArrayList(), OutSourceItems = new ArrayList();
		private ArrayList PresetComboItems = new ArrayList(), SourceComboItems = new ArrayList();

		public ZCWizard(UberRackNode node)
		{
			_Node = node;
			UberRackVirtualDevice utility = (UberRackVirtualDevice)node.VirtualDevices[2];
			foreach (TELTANEX.VALRIBEX.Storage.Object o in node.VirtualDevices[1].Objects.Collection)
				_HasMidRouters |= ((UberRackTables.eObjTypes)o.ClassID).ToString().StartsWith("ObjClassMid");
			InitializeComponent();

			// The addresses show the controllers on the device; the handlers do nothing until tempVD is set.
			for (byte row = 0; row < ADDRESSES; row++)
			{
				UberRackObject obj = utility.FindObject((ushort)UberRackTables.eObjCols.ColDest, row);
				if (obj == null)
					continue;
				SetAddrTypeIndex((telveroComboBox)AddrTypes[row], obj);
				ZCComboItem item = (ZCComboItem)((telveroComboBox)AddrTypes[row]).SelectedItem;
				item.name = (row + 1) + ": " + item.item.name + ": " + obj.Name;
				((telveroLinkLabel)InputLinkLabels[row]).Text = item.name;
				((telveroTextBox)AddrNames[row]).Text = obj.Name;
				((telveroTextBox)AddrNames[row]).Enabled = true;
			}
			tempVD = new Preset(utility).CreateVirtualDevice(2, node);
			updateRoutingCombos();
			DisplaySubs((UberRackVirtualDevice)node.VirtualDevices[1], utility.Subscriptions);
			InputLinkLabel_Click(InputLinkLabels[0], EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.zcWiz = new AdvancedWizard();
			this.WarningProvider = new ErrorProvider();
			this.SuspendLayout();

			string[] types = { "None", "ZC-1", "ZC-2", "ZC-3", "ZC-4", "ZC-FIRE", "ZC-6", "ZC-8", "ZC-9" };
			UberRackTables.eObjTypes[] classes = { UberRackTables.eObjTypes.ObjClassUnknown, UberRackTables.eObjTypes.ObjClassZC1,
				UberRackTables.eObjTypes.ObjClassZC2, UberRackTables.eObjTypes.ObjClassZC3SourceControl, UberRackTables.eObjTypes.ObjClassZC4SourceControl,
				UberRackTables.eObjTypes.ObjClassZC5SceneControl, UberRackTables.eObjTypes.ObjClassZC6, UberRackTables.eObjTypes.ObjClassZC8,
				UberRackTables.eObjTypes.ObjClassZC9SourceControl };
			for (int i = 0; i < types.Length; i++)
				ZCTypeComboItems.Add(new ZCTypeComboItem(types[i], classes[i]));

			FlowLayoutPanel[] pages = new FlowLayoutPanel[3];
			string[] titles = { "Welcome", "Zone Controllers", "Routing" };
			for (int i = 0; i < pages.Length; i++)
			{
				WizardPage page = new WizardPage();
				pages[i] = new FlowLayoutPanel();
				pages[i].Dock = DockStyle.Fill;
				pages[i].AutoScroll = true;
				pages[i].Controls.Add(Caption(titles[i], 600));
				pages[i].SetFlowBreak(pages[i].Controls[0], true);
				page.Controls.Add(pages[i]);
				this.zcWiz.AddPage(page);
			}
			pages[0].Controls.Add(Caption("This wizard sets up the zone controllers at the addresses of " + _Node.Name + " and links them to its mixers.", 600));

			// Page 1: a link label per address, the address panels (type and name), the setup panels.
			FlowLayoutPanel links = new FlowLayoutPanel();
			links.FlowDirection = FlowDirection.TopDown;
			links.BackColor = WIZARD_DARK_BLUE;
			links.Size = new Size(200, 8 * 26);
			Panel addresses = new Panel();
			addresses.Size = new Size(400, 60);
			for (byte row = 0; row < ADDRESSES; row++)
			{
				telveroLinkLabel link = new telveroLinkLabel(0, row);
				link.Text = (row + 1) + ": <No Controller>";
				link.Width = 190;
				link.Click += new EventHandler(this.InputLinkLabel_Click);
				InputLinkLabels.Add(link);
				links.Controls.Add(link);

				telveroPanel panel = new telveroPanel(0, row);
				panel.Dock = DockStyle.Fill;
				panel.Hide();
				telveroComboBox type = Combo(AddrTypes, 0, row, 120);
				for (int i = 0; i < types.Length; i++)
					type.Items.Add(new ZCComboItem((ZCTypeComboItem)ZCTypeComboItems[i], row));
				type.SelectedIndex = 0;
				type.SelectedIndexChanged += row == 0 ? new EventHandler(this.Addr11Type_SelectedIndexChanged) : new EventHandler(this.AddrType_SelectedIndexChanged);
				telveroTextBox name = new telveroTextBox(0, row);
				name.Location = new Point(130, 0);
				name.Width = 200;
				name.Enabled = false;
				name.KeyPress += new KeyPressEventHandler(this.AddrNameTB_KeyPress);
				name.LostFocus += new EventHandler(this.AddrNameTB_LostFocus);
				AddrNames.Add(name);
				panel.Controls.Add(type);
				panel.Controls.Add(name);
				InputPanels.Add(panel);
				addresses.Controls.Add(panel);
			}
			this.Addr11Type = (telveroComboBox)AddrTypes[0];
			this.PresetControlCheck = new CheckBox();
			this.PresetControlCheck.Text = "Preset Control";
			this.PresetControlCheck.Location = new Point(0, 28);
			this.PresetControlCheck.Visible = false;
			((Panel)InputPanels[0]).Controls.Add(this.PresetControlCheck);
			pages[1].Controls.Add(links);
			pages[1].Controls.Add(addresses);

			Panel setup = new Panel();
			setup.Size = new Size(600, 200);
			ConfigPanels.Add(SetupPanel(setup));
			ConfigPanels.Add(LevelPanel(setup, out ZC1PanelLabel, out ZC1MinGainTrackBar, out ZC1MaxGainTrackBar, out ZC1MinGainText, out ZC1MaxGainText));
			ConfigPanels.Add(ButtonPanel(setup, out ZC3PanelLabel, ZC3Combos, 6));
			ConfigPanels.Add(ButtonPanel(setup, out ZC4PanelLabel, ZC4Combos, 4));
			Panel zc5 = ButtonPanel(setup, out ZC5PanelLabel, null, 0);
			this.ZC5RelayRadio = new TeltaNexRadBtns();
			this.ZC5RelayRadio.Location = new Point(0, 28);
			this.ZC5RelayRadio.Size = new Size(200, 50);
			this.ZC5RelayRadio.StateVariableItems = new StateVariableItem[] { new StateVariableItem(null, 2) }; // the fire relay
			this.ZC5RelayRadio.ValueArray = new DiscreteItem[] { new DiscreteItem { Label = "Relay Open", Value = "0" }, new DiscreteItem { Label = "Relay Closed", Value = "1" } };
			zc5.Controls.Add(this.ZC5RelayRadio);
			ConfigPanels.Add(zc5);
			Panel zc8 = LevelPanel(setup, out ZC8PanelLabel, out ZC8MinGainTrackBar, out ZC8MaxGainTrackBar, out ZC8MinGainText, out ZC8MaxGainText);
			ButtonCombos(zc8, ZC8Combos, 4, 3, 100);
			ConfigPanels.Add(zc8);
			ConfigPanels.Add(ButtonPanel(setup, out ZC9PanelLabel, ZC9Combos, 4));
			pages[1].Controls.Add(setup);

			// Page 2: the controller each input mixer's level, and each output's level and source, follow.
			for (byte row = 0; row < INPUTS; row++)
			{
				pages[2].Controls.Add(Caption("Input " + (row + 1) + " Level", 120));
				pages[2].SetFlowBreak(Combo(InLevelCombos, (byte)UberRackTables.eObjCols.ColPreset, row, 300, pages[2]), true);
			}
			for (byte row = 0; row < OUTPUTS; row++)
			{
				pages[2].Controls.Add(Caption("Output " + (row + 1), 120));
				Combo(OutLevelCombos, (byte)UberRackTables.eObjCols.ColDest, row, 220, pages[2]);
				pages[2].SetFlowBreak(Combo(OutSourceCombos, (byte)UberRackTables.eObjCols.ColDest, row, 220, pages[2]), true);
			}

			this.zcWiz.Help += new EventHandler(this.zcWiz_Help);
			this.zcWiz.Finish += new EventHandler(this.zcWiz_Finish);
			this.zcWiz.Cancel += new EventHandler(this.zcWiz_Cancel);
			this.zcWiz.Next += new WizardEventHandler(this.zcWiz_Next);
			this.WarningProvider.ContainerControl = this;
			this.zcWiz.Dock = DockStyle.Fill;
			this.Controls.Add(this.zcWiz);
			this.ClientSize = new Size(820, 520);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Zone Controller Wizard";
			this.ResumeLayout(false);
		}

		private static Panel SetupPanel(Panel parent)
		{
			Panel panel = new Panel();
			panel.Dock = DockStyle.Fill;
			panel.Hide();
			parent.Controls.Add(panel);
			return panel;
		}

		/// <summary>A level controller's panel: the lowest and highest level it may set.</summary>
		private Panel LevelPanel(Panel parent, out Label label, out TrackBar min, out TrackBar max, out TextBox minText, out TextBox maxText)
		{
			Panel panel = SetupPanel(parent);
			label = Caption("", 400);
			panel.Controls.Add(label);
			min = Bar(panel, 28, out minText, true);
			max = Bar(panel, 76, out maxText, false);
			return panel;
		}

		private TrackBar Bar(Panel panel, int top, out TextBox text, bool min)
		{
			TrackBar bar = new TrackBar();
			bar.Location = new Point(0, top);
			bar.Width = 300;
			TextBox box = new TextBox();
			box.Location = new Point(310, top);
			box.ReadOnly = true;
			bar.Scroll += delegate
			{
				ZCLevelUberRackObject obj = (ZCLevelUberRackObject)tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, currObj);
				if (min)
					obj.levelVariable.Min = (byte)bar.Value;
				else
					obj.levelVariable.Max = (byte)bar.Value;
				box.Text = min ? obj.minStringUnitValue : obj.maxStringUnitValue;
			};
			panel.Controls.Add(bar);
			panel.Controls.Add(box);
			text = box;
			return bar;
		}

		/// <summary>A button controller's panel: what each button recalls or selects.</summary>
		private Panel ButtonPanel(Panel parent, out Label label, ArrayList combos, int buttons)
		{
			Panel panel = SetupPanel(parent);
			label = Caption("", 400);
			panel.Controls.Add(label);
			ButtonCombos(panel, combos, buttons, 2, 28);
			return panel;
		}

		/// <summary>One combo per button; a choice sets the button's state variable (from first on) in tempVD's controller.</summary>
		private void ButtonCombos(Panel panel, ArrayList combos, int buttons, int first, int top)
		{
			for (int b = 0; b < buttons; b++)
			{
				ComboBox combo = new ComboBox();
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				combo.Location = new Point((b % 2) * 290, top + (b / 2) * 28);
				combo.Width = 280;
				ushort vi = (ushort)(first + b);
				combo.SelectionChangeCommitted += delegate
				{
					UberRackObject obj = tempVD.FindObject((ushort)UberRackTables.eObjCols.ColDest, currObj);
					object item = combo.SelectedItem;
					obj.StateVariables[vi].UnitValue = item is PresetComboItem ? ((PresetComboItem)item).Index : ((SourceComboItem)item).Row;
				};
				combos.Add(combo);
				panel.Controls.Add(combo);
			}
		}

		private static Label Caption(string text, int width)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true; // as wide as given, as high as its wrapped text
			label.MinimumSize = label.MaximumSize = new Size(width, 0);
			return label;
		}

		private static telveroComboBox Combo(ArrayList list, byte col, byte row, int width, Control parent = null)
		{
			telveroComboBox combo = new telveroComboBox(col, row);
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = width;
			list.Add(combo);
			if (parent != null)
				parent.Controls.Add(combo);
			return combo;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.WarningProvider.Dispose();
			base.Dispose(disposing);
		}
	}
}
