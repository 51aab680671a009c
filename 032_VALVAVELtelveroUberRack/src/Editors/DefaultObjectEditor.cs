using System;
using System.Drawing;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>
	/// The editor of a module: one row per state variable, its name and a control for its value
	/// (a list for variables with unit strings, a spinner between Min and Max otherwise). A change
	/// in the control sets the variable; Revert puts back the values the editor opened with.
	/// The tablet layout uses larger rows for touch.
	/// </summary>
	public class DefaultObjectEditor : telveroControlForm
	{
		private readonly TableLayoutPanel _Table = new TableLayoutPanel();

		public DefaultObjectEditor(TELTANEX.VALRIBEX.Storage.Object o)
			: this(o, false)
		{
		}

		protected DefaultObjectEditor(TELTANEX.VALRIBEX.Storage.Object o, bool tablet)
			: base(o)
		{
			Text = o.Name;
			if (tablet)
				Font = new Font(Font.FontFamily, Font.Size * 1.5f);
			_Table.ColumnCount = 2;
			_Table.AutoSize = true;
			_Table.AutoScroll = true;
			_Table.Dock = DockStyle.Fill;
			foreach (StateVariable sv in o.StateVariables.Collection)
			{
				_Table.Controls.Add(new Label { Text = sv.Name, AutoSize = true, Anchor = AnchorStyles.Left });
				_Table.Controls.Add(CreateControl(sv));
			}
			Controls.Add(_Table);
			ClientSize = new Size(tablet ? 480 : 320, tablet ? 600 : 400);
			cacheOrigSVVals();
		}

		private static Control CreateControl(StateVariable sv)
		{
			if (sv.UnitStrings != null && sv.UnitStrings.Length > 0)
			{
				ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
				list.Items.AddRange(sv.UnitStrings);
				int index = (int)sv.UnitValue;
				if (index >= 0 && index < list.Items.Count)
					list.SelectedIndex = index;
				list.SelectedIndexChanged += delegate { sv.UnitValue = list.SelectedIndex; };
				return list;
			}
			NumericUpDown spinner = new NumericUpDown { DecimalPlaces = 2 };
			spinner.Minimum = (decimal)sv.ValueToUnitValue(sv.Min);
			spinner.Maximum = Math.Max(spinner.Minimum, (decimal)sv.ValueToUnitValue(sv.Max));
			spinner.Value = Math.Min(spinner.Maximum, Math.Max(spinner.Minimum, (decimal)sv.UnitValue));
			spinner.ValueChanged += delegate { sv.UnitValue = (double)spinner.Value; };
			return spinner;
		}
	}
}
