/*
 * Lists presets from min to max so that list position p stands for preset min + p. In recall mode
 * each new selection is built into a virtual device and passed to the main form for preview; in
 * manage mode a selection only sets PresetNumber.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Picks a preset between the recall range's min and max (PresetNumber zero-based): to recall
	/// it, each selection previewed in the main panel, or, managing, to delete it.
	/// </summary>
	public class RecallDialog : Form
	{
		private readonly ListBox _Presets = new ListBox { Dock = DockStyle.Fill };
		private readonly Button _OK = new Button { DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
		private readonly ProductForm _Form;
		private readonly PresetCollection _PresetList;
		private readonly int _Min;

		public RecallDialog(ProductForm form, int lastSelected, PresetCollection presets, int min, int max, bool manage)
		{
			_Form = form;
			_PresetList = presets;
			_Min = min;
			Text = manage ? "Delete Preset" : "Recall Preset";
			_OK.Text = manage ? "Delete" : "Recall";
			ClientSize = new Size(280, 360);
			// Also stops at presets.Count: with min 2, max 5 and four presets, only "3: …" and "4:
			// …" are listed.
			for (int i = min; i <= max && i < presets.Count; i++)
				_Presets.Items.Add((i + 1) + ": " + presets[i].Name);
			if (lastSelected >= min && lastSelected - min < _Presets.Items.Count)
				_Presets.SelectedIndex = lastSelected - min;
			// Subscribed after the initial selection is set, so opening the dialog does not
			// trigger a preview.
			if (!manage)
				_Presets.SelectedIndexChanged += new EventHandler(Presets_SelectedIndexChanged);
			Controls.Add(_Presets);
			Controls.Add(_OK);
			AcceptButton = _OK;
		}

		private void Presets_SelectedIndexChanged(object sender, EventArgs e)
		{
			UberRackVirtualDevice vd = _PresetList[PresetNumber].CreateVirtualDevice(1, _Form.DeviceNode);
			_Form.postPreview(vd, _Form);
		}

		public int PresetNumber
		{
			// With nothing selected, SelectedIndex -1 is lifted to 0, so PresetNumber falls back
			// to min.
			get { return _Min + Math.Max(0, _Presets.SelectedIndex); }
		}
	}
}
