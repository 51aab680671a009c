/*
 * Designer that hosts a panel form inside itself and edits that form's child controls. Attach
 * gives a control the controls context menu and the mouse-down handler that selects it, and
 * SelectedControls, with the reference control first, drives every menu command. The clipboard is
 * static, so it is shared by all designers. Commands that need the host's dialogs are passed on
 * through PanelCommand, together with the menu text and a snapshot of the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Components
{
	/// <summary>
	/// The control panel designer: it hosts a panel form (CustomForm) and lays out the controls
	/// selected on it (click selects, Ctrl+click adds) from its context menus. Layout commands take
	/// the first selected control as the reference.
	/// </summary>
	public partial class ControlPanelForm
	{
		/// <summary>Step of the layout grid and of spacing changes.</summary>
		public const int GridSize = 8;

		/// <summary>
		/// Disposed with the designer in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip panelContextMenuStrip, controlsContextMenuStrip;
		private ToolStripMenuItem insertToolStripMenuItem, pastePanelToolStripMenuItem, pasteAsPanelToolStripMenuItem,
			importFromClipboardAsPanelToolStripMenuItem, runPanelToolStripMenuItem, helpPanelToolStripMenuItem,
			insertControlsToolStripMenuItem, cutToolStripMenuItem, copyToolStripMenuItem, pasteControlToolStripMenuItem,
			pasteAsControlToolStripMenuItem, deleteToolStripMenuItem, importFromClipboardControlToolStripMenuItem,
			importFromClipboardAsControlToolStripMenuItem, exportToClipboardToolStripMenuItem, duplicateToolStripMenuItem,
			duplicateSpecialToolStripMenuItem, copyVisualPropertoesToolStripMenuItem, pasteVisualPropertiesStripMenuItem,
			groupToolStripMenuItem, ungroupToolStripMenuItem, layoutToolStripMenuItem, alignmentToolStripMenuItem,
			alignToGridMenuItem, alignLeftsMenuItem, alignHorizontalCentersMenuItem, alignRightsMenuItem, alignTopsMenuItem,
			alignVerticalCentersMenuItem, alignBottomsMenuItem, sizeToolStripMenuItem, sizeToGridMenuItem,
			makeSameWidthMenuItem, makeSameHeightMenuItem, makeSameSizeMenuItem, spacingToolStripMenuItem,
			makeHorizontalSpaceEqualMenuItem, increaseHorizontalSpaceMenuItem, decreaseHorizontalSpaceMenuItem,
			removeHorizontalSpaceMenuItem, makeVerticalSpaceEqualMenuItem, increaseVerticalSpaceMenuItem,
			decreaseVerticalSpaceMenuItem, removeVerticalSpaceMenuItem, orderToolStripMenuItem, bringToFrontMenuItem,
			sendToBackMenuItem, morphToolStripMenuItem, readdressToolStripMenuItem, editParametersToolStripMenuItem,
			removeParametersToolStripMenuItem, attachAlertInfoToolStripMenuItem, collaborateToolStripMenuItem,
			customScaleToolStripMenuItem, makeLabelToolStripMenuItem, regionVertexToolStripMenuItem, helpControlsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1, toolStripSeparator2, toolStripSeparator3, toolStripSeparator4,
			toolStripSeparator5, toolStripSeparator6, verbsToolStripSeparator, lastToolStripSeparator;

		/// <summary>
		/// Static, so controls copied in one designer can be pasted in another; it holds the
		/// original controls themselves, not copies.
		/// </summary>
		private static readonly List<Control> _clipboard = new List<Control>();
		/// <summary>
		/// True after Cut: the next paste moves the held controls and then empties the clipboard.
		/// </summary>
		private static bool _clipboardIsCut;
		/// <summary>
		/// The control whose colours, font and size Paste Visual Properties applies; it is kept per
		/// designer.
		/// </summary>
		private Control _propertiesSource;

		public ControlPanelForm(TeltaNexFormBase customForm)
		{
			InitializeComponent();
			CustomForm = customForm;
			if (customForm == null)
				return;
			// A form can only be added as a child control once it is no longer top-level, so this
			// has to happen before Controls.Add.
			customForm.TopLevel = false;
			customForm.FormBorderStyle = FormBorderStyle.None;
			customForm.Dock = DockStyle.Fill;
			customForm.ContextMenuStrip = panelContextMenuStrip;
			// Only the form's direct children get attached here.
			foreach (Control control in customForm.Controls)
				Attach(control);
			Controls.Add(customForm);
			customForm.Show();
		}

		/// <summary>The panel being designed.</summary>
		public TeltaNexFormBase CustomForm { get; private set; }

		/// <summary>The form the panel's menus and saved state belong to: the panel itself.</summary>
		public TeltaNexFormBase MenuForm
		{
			get { return CustomForm; }
		}

		/// <summary>The selected controls, the reference control first.</summary>
		public List<Control> SelectedControls { get; } = new List<Control>();

		/// <summary>Raised by Run Panel: the designer closes and the host shows the panel to run.</summary>
		public event EventHandler RunPanel;

		/// <summary>
		/// Every control that enters the panel through the designer passes through here, so that it
		/// can be selected and gets the controls menu.
		/// </summary>
		private void Attach(Control control)
		{
			control.ContextMenuStrip = controlsContextMenuStrip;
			control.MouseDown += OnControlMouseDown;
		}

		private void OnControlMouseDown(object sender, MouseEventArgs e)
		{
			var control = (Control)sender;
			// A plain click replaces the selection and Ctrl+click adds to it; a right-click on a
			// control already selected keeps the selection, so the context menu acts on all of the
			// selected controls.
			if ((ModifierKeys & Keys.Control) == 0 && !(e.Button == MouseButtons.Right && SelectedControls.Contains(control)))
				SelectedControls.Clear();
			// No control is added twice, so the first one clicked stays the reference.
			if (!SelectedControls.Contains(control))
				SelectedControls.Add(control);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void ControlPanelForm_Closed(object sender, EventArgs e)
		{
			SelectedControls.Clear();
		}

		private void OnRunPanel(object sender, EventArgs e)
		{
			// Raised before Close, so the host handles it while the designer is still open.
			RunPanel?.Invoke(this, EventArgs.Empty);
			Close();
		}

		/// <summary>
		/// Raised for the menu commands carried out by the host's dialogs and services (readdress,
		/// parameters, alert information, collaboration, custom scale, labels, region vertices,
		/// duplicate special, clipboard import and export, help), with the menu item's text.
		/// </summary>
		public event EventHandler<PanelCommandEventArgs> PanelCommand;

		private void RaisePanelCommand(object sender)
		{
			// The menu item's text names the command, and the selection is copied so that later
			// clicks don't change the host's list.
			PanelCommand?.Invoke(this, new PanelCommandEventArgs(((ToolStripItem)sender).Text, SelectedControls.ToList()));
		}

		private void OnReaddressControls(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnEditParameters(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnRemoveParameters(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnAlertInfo(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnCollaborationMenu(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnCustomScale(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnMakeLabel(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnVertexOperation(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnCopyRepeat(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void OnClickHelp(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void importFromClipboardToolStripMenuItem_Click(object sender, EventArgs e) { RaisePanelCommand(sender); }
		private void exportToClipboardToolStripMenuItem_Click(object sender, EventArgs e) { RaisePanelCommand(sender); }

		#region Clipboard

		private void OnCut(object sender, EventArgs e)
		{
			// Copying first puts the very controls being removed into the clipboard; OnCopy clears
			// the cut flag, so the flag must be set after it. Removed controls are not disposed,
			// so a paste can add them back.
			OnCopy(sender, e);
			_clipboardIsCut = true;
			foreach (var control in SelectedControls)
				control.Parent.Controls.Remove(control);
			SelectedControls.Clear();
		}

		private void OnCopy(object sender, EventArgs e)
		{
			_clipboard.Clear();
			_clipboard.AddRange(SelectedControls);
			_clipboardIsCut = false;
		}

		/// <summary>Cut controls move onto this panel (once); copied ones are pasted as duplicates.</summary>
		private void OnPaste(object sender, EventArgs e)
		{
			if (CustomForm == null)
				return;
			SelectedControls.Clear();
			foreach (var control in _clipboard)
			{
				// A cut moves the same control instance. A copy makes a fresh duplicate on each
				// paste, so two pastes give two copies, both offset one grid step from the
				// original.
				var pasted = _clipboardIsCut ? control : Duplicate(control);
				CustomForm.Controls.Add(pasted);
				Attach(pasted);
				SelectedControls.Add(pasted);
			}
			// After a cut is pasted the clipboard is empty, so a second paste adds nothing.
			if (_clipboardIsCut)
				_clipboard.Clear();
		}

		private void OnDelete(object sender, EventArgs e)
		{
			foreach (var control in SelectedControls)
			{
				control.Parent.Controls.Remove(control);
				// Deleted controls are disposed, unlike cut ones.
				control.Dispose();
			}
			SelectedControls.Clear();
		}

		private void OnDuplicate(object sender, EventArgs e)
		{
			var copies = SelectedControls.Select(Duplicate).ToList();
			SelectedControls.Clear();
			foreach (var copy in copies)
			{
				CustomForm.Controls.Add(copy);
				Attach(copy);
				SelectedControls.Add(copy);
			}
		}

		/// <summary>A new control of the same type, text and look, one grid step down and right.</summary>
		private static Control Duplicate(Control control)
		{
			// The control's type needs a public parameterless constructor, or
			// Activator.CreateInstance throws; only the look, the text and the size carry over.
			var copy = (Control)Activator.CreateInstance(control.GetType());
			CopyVisualProperties(control, copy);
			copy.Text = control.Text;
			// For example, a control at (40,16) of size 80x24 is copied to (48,24) with the same
			// size.
			copy.Bounds = new Rectangle(control.Left + GridSize, control.Top + GridSize, control.Width, control.Height);
			return copy;
		}

		private void OnCopyProperties(object sender, EventArgs e)
		{
			_propertiesSource = SelectedControls.FirstOrDefault();
		}

		private void OnPasteProperties(object sender, EventArgs e)
		{
			if (_propertiesSource == null)
				return;
			foreach (var control in SelectedControls)
				CopyVisualProperties(_propertiesSource, control);
		}

		private static void CopyVisualProperties(Control from, Control to)
		{
			to.BackColor = from.BackColor;
			to.ForeColor = from.ForeColor;
			to.Font = from.Font;
			// Size counts as a visual property here, so Paste Visual Properties also resizes the
			// controls.
			to.Size = from.Size;
		}

		#endregion

		#region Grouping and order

		/// <summary>Puts the selected controls into one panel around them.</summary>
		private void OnGroupControls(object sender, EventArgs e)
		{
			if (SelectedControls.Count < 2)
				return;
			// The group covers the union of the controls' bounds: (10,10,20,20) and (50,30,10,10)
			// give (10,10,50,30).
			var bounds = SelectedControls.Select(c => c.Bounds).Aggregate(Rectangle.Union);
			var group = new Panel { Bounds = bounds };
			// The group goes onto the first selected control's parent, and each control moves into
			// it with coordinates relative to the group, so one at (50,30) becomes (40,20).
			SelectedControls[0].Parent.Controls.Add(group);
			foreach (var control in SelectedControls)
			{
				control.Parent.Controls.Remove(control);
				control.Location = new Point(control.Left - bounds.Left, control.Top - bounds.Top);
				group.Controls.Add(control);
			}
			Attach(group);
			SelectedControls.Clear();
			SelectedControls.Add(group);
		}

		/// <summary>Moves the controls of each selected group back onto the group's parent.</summary>
		private void OnUngroupControl(object sender, EventArgs e)
		{
			// A snapshot is needed because the loop removes groups from SelectedControls; any
			// selected Panel counts as a group.
			foreach (var group in SelectedControls.OfType<Panel>().ToList())
			{
				var parent = group.Parent;
				// Copied to a list because removing controls while iterating Controls would change
				// the collection.
				foreach (var control in group.Controls.Cast<Control>().ToList())
				{
					group.Controls.Remove(control);
					// Converts back to the parent's coordinates, the reverse of grouping.
					control.Location = new Point(control.Left + group.Left, control.Top + group.Top);
					parent.Controls.Add(control);
				}
				parent.Controls.Remove(group);
				SelectedControls.Remove(group);
				group.Dispose();
			}
		}

		private void bringToFrontMenuItem_Click(object sender, EventArgs e)
		{
			SelectedControls.ForEach(c => c.BringToFront());
		}

		private void sendToBackMenuItem_Click(object sender, EventArgs e)
		{
			SelectedControls.ForEach(c => c.SendToBack());
		}

		#endregion

		#region Alignment and size

		/// <summary>
		/// The reference stays in place and the others move relative to it; an empty selection does
		/// nothing.
		/// </summary>
		private void Align(Func<Control, Control, Point> location)
		{
			if (SelectedControls.Count == 0)
				return;
			var reference = SelectedControls[0];
			foreach (var control in SelectedControls.Skip(1))
				control.Location = location(reference, control);
		}

		private void alignLeftsMenuItem_Click(object sender, EventArgs e) { Align((r, c) => new Point(r.Left, c.Top)); }
		private void alignRightsMenuItem_Click(object sender, EventArgs e) { Align((r, c) => new Point(r.Right - c.Width, c.Top)); }
		/// <summary>
		/// With a reference at Left 10 of width 100 and a control of width 40, the control's Left
		/// becomes 10 + 30 = 40.
		/// </summary>
		private void alignHorizontalCentersMenuItem_Click(object sender, EventArgs e) { Align((r, c) => new Point(r.Left + (r.Width - c.Width) / 2, c.Top)); }
		private void alignTopsMenuItem_Click(object sender, EventArgs e) { Align((r, c) => new Point(c.Left, r.Top)); }
		private void alignBottomsMenuItem_Click(object sender, EventArgs e) { Align((r, c) => new Point(c.Left, r.Bottom - c.Height)); }
		private void alignVerticalCentersMenuItem_Click(object sender, EventArgs e) { Align((r, c) => new Point(c.Left, r.Top + (r.Height - c.Height) / 2)); }

		private static int ToGrid(int value)
		{
			// Rounds to the nearest multiple of 8; Math.Round sends halves to the even value, so 4
			// gives 0, 12 gives 16 and 20 gives 16.
			return (int)Math.Round(value / (double)GridSize) * GridSize;
		}

		private void alignToGridMenuItem_Click(object sender, EventArgs e)
		{
			SelectedControls.ForEach(c => c.Location = new Point(ToGrid(c.Left), ToGrid(c.Top)));
		}

		private void sizeToGridMenuItem_Click(object sender, EventArgs e)
		{
			// At least one grid step, so a width of 3, which rounds to 0, becomes 8.
			SelectedControls.ForEach(c => c.Size = new Size(Math.Max(GridSize, ToGrid(c.Width)), Math.Max(GridSize, ToGrid(c.Height))));
		}

		private void MakeSame(Func<Control, Control, Size> size)
		{
			if (SelectedControls.Count == 0)
				return;
			var reference = SelectedControls[0];
			foreach (var control in SelectedControls.Skip(1))
				control.Size = size(reference, control);
		}

		private void makeSameWidthMenuItem_Click(object sender, EventArgs e) { MakeSame((r, c) => new Size(r.Width, c.Height)); }
		private void makeSameHeightMenuItem_Click(object sender, EventArgs e) { MakeSame((r, c) => new Size(c.Width, r.Height)); }
		private void makeSameSizeMenuItem_Click(object sender, EventArgs e) { MakeSame((r, c) => r.Size); }

		#endregion

		#region Spacing

		/// <summary>
		/// Lays the selected controls out along one axis in their current order, from the first one,
		/// with the gap gap(current gap) between neighbours.
		/// </summary>
		private void Space(bool horizontal, Func<int, int> gap)
		{
			if (SelectedControls.Count < 2)
				return;
			// The controls are ordered by position, not by selection order, and the first one
			// stays put.
			var ordered = SelectedControls.OrderBy(c => horizontal ? c.Left : c.Top).ToList();
			// The rounded average of the current gaps, which can be negative when controls
			// overlap. At Lefts 0, 20 and 50, each of width 10, the gaps are 10 and 20, so equal
			// spacing averages 15 and moves the controls to 25 and 50.
			int average = (int)Math.Round(Enumerable.Range(1, ordered.Count - 1).Average(i => horizontal
				? ordered[i].Left - ordered[i - 1].Right : ordered[i].Top - ordered[i - 1].Bottom));
			int next = horizontal ? ordered[0].Right : ordered[0].Bottom;
			foreach (var control in ordered.Skip(1))
			{
				if (horizontal)
					control.Left = next + gap(average);
				else
					control.Top = next + gap(average);
				// Each control's new edge is where the next gap is measured from.
				next = horizontal ? control.Right : control.Bottom;
			}
		}

		private void makeHorizontalSpaceEqualMenuItem_Click(object sender, EventArgs e) { Space(true, g => g); }
		private void increaseHorizontalSpaceMenuItem_Click(object sender, EventArgs e) { Space(true, g => g + GridSize); }
		/// <summary>
		/// The gap never drops below zero.
		/// </summary>
		private void decreaseHorizontalSpaceMenuItem_Click(object sender, EventArgs e) { Space(true, g => Math.Max(0, g - GridSize)); }
		private void removeHorizontalSpaceMenuItem_Click(object sender, EventArgs e) { Space(true, g => 0); }
		private void makeVerticalSpaceEqualMenuItem_Click(object sender, EventArgs e) { Space(false, g => g); }
		private void increaseVerticalSpaceMenuItem_Click(object sender, EventArgs e) { Space(false, g => g + GridSize); }
		private void decreaseVerticalSpaceMenuItem_Click(object sender, EventArgs e) { Space(false, g => Math.Max(0, g - GridSize)); }
		private void removeVerticalSpaceMenuItem_Click(object sender, EventArgs e) { Space(false, g => 0); }

		#endregion
	}

	/// <summary>A designer menu command for the host: the menu item's text and the selected controls.</summary>
	public class PanelCommandEventArgs : EventArgs
	{
		/// <summary>
		/// The list is stored as it is passed in; RaisePanelCommand passes a fresh copy.
		/// </summary>
		public PanelCommandEventArgs(string command, IList<Control> selectedControls)
		{
			Command = command;
			SelectedControls = selectedControls;
		}

		public string Command { get; private set; }

		public IList<Control> SelectedControls { get; private set; }
	}
}
