using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The main panel's handlers the designer part wires (menus, buttons, icons) and the state
	/// variable handlers initializeNode subscribes: redrawing the program, the preset label,
	/// mute/solo, meters and the sync indicator, device and preset files, copy/paste, printing,
	/// help, device info and locate.
	/// </summary>
	public partial class ProductForm
	{
		/// <summary>Shows a program in the panel without making it the device's (the recall dialog's preview).</summary>
		public static void Preview(UberRackVirtualDevice vd, ProductForm form)
		{
			form.RedrawConfiguration(vd, true);
		}

		/// <summary>Lays the program's modules out in the panel; a preview leaves the preset label alone.</summary>
		public void RedrawConfiguration(TELTANEX.VALRIBEX.Storage.VirtualDevice prog, bool preview)
		{
			if (InvokeRequired)
			{
				Invoke(new RedrawDelegate(RedrawConfiguration), prog, preview);
				return;
			}
			IconPanel.Configure(prog, preview);
			if (!preview)
				UpdatePresetLabel(_Node.LastSelectedPreset, prog.Name);
		}

		/// <summary>The device the panel controls (the recall dialog builds its previews on it).</summary>
		internal UberRackNode DeviceNode
		{
			get { return _Node; }
		}

		/// <summary>Shows the preset last selected (one-based) and the program's name.</summary>
		public void UpdatePresetLabel(int preset, string name)
		{
			PresetLabel.Text = (preset + 1) + ": " + name;
		}

		private UberRackObject NodeObject(UberRackModIDNodeManager module)
		{
			return ((UberRackVirtualDevice)_Node.VirtualDevices[(byte)UberRackVDeviceID.NodeManager]).FindObject((ushort)module);
		}

		private TELTANEX.VALRIBEX.Controls.TeltaNexBtnList[] SoloButtons
		{
			get { return new[] { Solo1Button, Solo2Button, Solo3Button, Solo4Button, Solo5Button, Solo6Button, Solo7Button, Solo8Button }; }
		}

		/// <summary>A mute or solo changed: the solo buttons show which outputs are soloed.</summary>
		private void MuteChanged(object sender, StateVariable sv, eSvChangeType type)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new SvChangeHandler(MuteChanged), sender, sv, type);
				return;
			}
			UberRackObject muteObj = NodeObject(UberRackModIDNodeManager.MuteSolo);
			TELTANEX.VALRIBEX.Controls.TeltaNexBtnList[] solos = SoloButtons;
			for (int i = 0; i < solos.Length; i++)
				solos[i].SelectedIndex = muteObj.StateVariables[(ushort)((int)UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_1 + i)].UnitValue != 0 ? 1 : 0;
		}

		/// <summary>A meter reading came in: the meters redraw (they read their variables when drawn).</summary>
		private void MeterChanged(object sender, StateVariable sv, eSvChangeType type)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new SvChangeHandler(MeterChanged), sender, sv, type);
				return;
			}
			DevicePanel.Invalidate(true);
		}

		/// <summary>The device's sync state changed: the sync indicator blinks while it synchronises.</summary>
		private void SyncChanged(object sender, StateVariable sv, eSvChangeType type)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new SvChangeHandler(SyncChanged), sender, sv, type);
				return;
			}
			if (sv.UnitValue != 0)
				_SyncBlinkTimer.Start();
			else
				_SyncBlinkTimer.Stop();
		}

		/// <summary>Turns the node's meter subscription to the opposite of what the button shows.</summary>
		private void MeterButton_Click(object sender, EventArgs e)
		{
			_Node.SubscribeToMeters = !MeterButton.State;
		}

		/// <summary>Solo buttons are momentary: the output is soloed while the button is held.</summary>
		private void Solo_MouseDown(object sender, MouseEventArgs e)
		{
			SetSolo(sender, 1.0);
		}

		private void Solo_MouseUp(object sender, MouseEventArgs e)
		{
			SetSolo(sender, 0.0);
		}

		private void SetSolo(object button, double value)
		{
			int channel = Array.IndexOf(SoloButtons, button);
			if (channel < 0)
				return;
			StateVariable sv = NodeObject(UberRackModIDNodeManager.MuteSolo).StateVariables[(ushort)((int)UberRackMuteSolo.ModIDMuteSolo_StateVarSel_Channel_1 + channel)];
			sv.UnitValue = value;
			sv.FireChangeNotification(button, eSvChangeType.FromControl);
		}

		/// <summary>Opens the editor of the module whose icon was double-clicked.</summary>
		private void Icons_DoubleClick(object sender, EventArgs e)
		{
			telveroObjectIcon icon = sender as telveroObjectIcon;
			if (icon == null || icon.Object == null)
				return;
			FormProxy proxy = icon.Object.Edit(FormTypes.Normal);
			Form form = proxy.Form as Form;
			if (form != null)
				form.Show();
		}

		/// <summary>Loads the whole device (its presets and access control) from a device file.</summary>
		private void OpenDeviceFileMenu_Click(object sender, EventArgs e)
		{
			if (OpenDeviceDialog.ShowDialog(this) != DialogResult.OK)
				return;
			using (XmlTextReader r = new XmlTextReader(OpenDeviceDialog.FileName))
			{
				r.MoveToContent();
				_Node.FromXml(r);
			}
			RedrawConfiguration(_Node.VirtualDevices[(byte)UberRackVDeviceID.ProgramManager], false);
		}

		/// <summary>Saves the whole device to a device file.</summary>
		private void SaveDeviceFileMenu_Click(object sender, EventArgs e)
		{
			if (SaveDeviceDialog.ShowDialog(this) != DialogResult.OK)
				return;
			using (XmlTextWriter w = new XmlTextWriter(SaveDeviceDialog.FileName, Encoding.UTF8))
			{
				w.Formatting = Formatting.Indented;
				_Node.ToXml(w);
			}
		}

		/// <summary>Loads a preset file into the current program.</summary>
		private void OpenPresetFileMenu_Click(object sender, EventArgs e)
		{
			if (OpenPresetDialog.ShowDialog(this) != DialogResult.OK)
				return;
			Preset preset = new Preset(File.ReadAllBytes(OpenPresetDialog.FileName));
			UberRackVirtualDevice program = (UberRackVirtualDevice)_Node.VirtualDevices[(byte)UberRackVDeviceID.ProgramManager];
			UberRackVirtualDevice loaded = preset.CreateVirtualDevice(program.Index, _Node);
			program.Name = loaded.Name;
			program.ChangeConfig(loaded.Objects, true);
			RedrawConfiguration(program, false);
		}

		/// <summary>Saves the current program to a preset file.</summary>
		private void SavePresetFileMenu_Click(object sender, EventArgs e)
		{
			if (SavePresetDialog.ShowDialog(this) != DialogResult.OK)
				return;
			Preset preset = new Preset((UberRackVirtualDevice)_Node.VirtualDevices[(byte)UberRackVDeviceID.ProgramManager]);
			File.WriteAllBytes(SavePresetDialog.FileName, preset.Data);
		}

		/// <summary>Prints every module of the program with the values of its state variables.</summary>
		private void PrintParamMenu_Click(object sender, EventArgs e)
		{
			StringBuilder text = new StringBuilder();
			TELTANEX.VALRIBEX.Storage.VirtualDevice program = _Node.VirtualDevices[(byte)UberRackVDeviceID.ProgramManager];
			text.AppendLine(_Node.Name + " - " + program.Name);
			foreach (TELTANEX.VALRIBEX.Storage.Object o in program.Objects.Collection)
			{
				text.AppendLine();
				text.AppendLine(o.Name);
				foreach (StateVariable sv in o.StateVariables.Collection)
					text.AppendLine("    " + sv.Name + ": " + sv.UnitValue);
			}
			string[] lines = text.ToString().Split('\n');
			int next = 0;
			using (PrintDocument doc = new PrintDocument())
			using (PrintDialog dialog = new PrintDialog { Document = doc })
			{
				doc.PrintPage += delegate (object s, PrintPageEventArgs p)
				{
					float y = p.MarginBounds.Top;
					while (next < lines.Length && y + Font.Height < p.MarginBounds.Bottom)
					{
						p.Graphics.DrawString(lines[next++].TrimEnd('\r'), Font, Brushes.Black, p.MarginBounds.Left, y);
						y += Font.Height;
					}
					p.HasMorePages = next < lines.Length;
				};
				if (dialog.ShowDialog(this) == DialogResult.OK)
					doc.Print();
			}
		}

		private void CloseMenu_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>Paste is offered while a module icon is selected or a program is on the clipboard.</summary>
		private void EditMenu_MenuPopup(object sender, EventArgs e)
		{
			pasteToolStripMenuItem.Enabled = IconPanel.ActiveControl is telveroObjectIcon
				|| TELTANEX.VALRIBEX.Storage.Object.GetClipboardFormat() == PRESET_COPY_ID;
		}

		private void CopyIconMenu_Click(object sender, EventArgs e)
		{
			IconPanel.CopyActiveIcon();
		}

		/// <summary>Copies the whole program; PasteIconMenu_Click puts it back.</summary>
		private void CopyProgramMenu_Click(object sender, EventArgs e)
		{
			_Node.VirtualDevices[(byte)UberRackVDeviceID.ProgramManager].CopyToClipboard(PRESET_COPY_ID);
		}

		/// <summary>The configuration wizard edits a copy of the program and applies it on Finish.</summary>
		private void ConfigWizardMenu_Click(object sender, EventArgs e)
		{
			using (Form wizard = new Wizards.ConfigWizard(_Node))
				wizard.ShowDialog(this);
		}

		/// <summary>The zone-controller wizard sets up the controllers and their links; Finish commits them.</summary>
		private void ZCMenu_Click(object sender, EventArgs e)
		{
			using (Form wizard = new Wizards.ZCWizard(_Node))
				wizard.ShowDialog(this);
		}

		/// <summary>The device's access-control form (which control groups give rights).</summary>
		private void UtilitiesMenu_Click(object sender, EventArgs e)
		{
			using (Form form = _Node.NodeManager.GetAccessControlDeviceFunctionForm())
				form.ShowDialog(this);
		}

		private void ManageRolesMenu_Click(object sender, EventArgs e)
		{
			UtilitiesMenu_Click(sender, e);
		}

		private const string HELP_FILE = "AudioArchitectHelp.chm";

		private void ContentsMenu_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, HELP_FILE, HelpNavigator.TableOfContents);
		}

		private void IndexMenu_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, HELP_FILE, HelpNavigator.Index);
		}

		private void SearchMenu_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, HELP_FILE, HelpNavigator.Find, "");
		}

		/// <summary>The hardware information window, kept up to date by the node's globals messages.</summary>
		private void DeviceInfoMenu_Click(object sender, EventArgs e)
		{
			if (HardwareInfoDialog == null || HardwareInfoDialog.IsDisposed)
				HardwareInfoDialog = new GlobalsDialog(_Node.Glob);
			HardwareInfoDialog.Show(this);
		}

		private void DeviceLocateOnMenu_Click(object sender, EventArgs e)
		{
			_Node.Locate(true);
		}

		private void DeviceLocateOffMenu_Click(object sender, EventArgs e)
		{
			_Node.Locate(false);
		}

		private void AboutMenu_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, _Node.ProductName + Environment.NewLine + "Software version " + _Node.NodeManager.SoftwareVersion, "About " + _Node.ProductName);
		}
	}
}
