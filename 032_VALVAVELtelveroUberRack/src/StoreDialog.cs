using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Asks where to store the current program: a preset slot between the recall range's min and
	/// max (one-based in the list, PresetNumber zero-based) and the name to store it under.
	/// </summary>
	public class StoreDialog : Form
	{
		private readonly ListBox _Slots = new ListBox { Dock = DockStyle.Fill };
		private readonly TextBox _Name = new TextBox { Dock = DockStyle.Top };
		private readonly Button _OK = new Button { Text = "Store", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
		private readonly int _Min;

		public StoreDialog(int lastSelected, PresetCollection presets, int min, int max, string name)
		{
			Text = "Store Preset";
			ClientSize = new Size(280, 360);
			_Min = min;
			for (int i = min; i <= max && i < presets.Count; i++)
				_Slots.Items.Add((i + 1) + ": " + presets[i].Name);
			if (lastSelected >= min && lastSelected - min < _Slots.Items.Count)
				_Slots.SelectedIndex = lastSelected - min;
			_Name.Text = name;
			Controls.Add(_Slots);
			Controls.Add(_Name);
			Controls.Add(_OK);
			AcceptButton = _OK;
		}

		public int PresetNumber
		{
			get { return _Min + Math.Max(0, _Slots.SelectedIndex); }
		}

		public string PresetName
		{
			get { return _Name.Text; }
		}
	}
}
