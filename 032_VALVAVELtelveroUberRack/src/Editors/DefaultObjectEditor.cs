using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Foundation;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>
	/// The editor of a module: one row per state variable, its name and a control for its value
	/// (meters and read-only variables as text, a list for variables with unit strings, a spinner
	/// between Min and Max otherwise, seconds in milliseconds as the variables' strings show them).
	/// A change in the control sets the variable, and the control follows a change of the variable;
	/// Revert puts back the values the editor opened with. The tablet layout uses larger rows for touch.
	/// </summary>
	public class DefaultObjectEditor : telveroControlForm
	{
		private readonly TableLayoutPanel _Table = new TableLayoutPanel();

		/// <summary>The handlers by which the controls follow their variables, dropped when the editor is disposed.</summary>
		private readonly List<KeyValuePair<StateVariable, SvChangeHandler>> _Follow = new List<KeyValuePair<StateVariable, SvChangeHandler>>();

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
			_Table.Dock = DockStyle.Top;
			foreach (StateVariable sv in o.StateVariables.Collection)
			{
				_Table.Controls.Add(new Label { Text = sv.Name, AutoSize = true, Anchor = AnchorStyles.Left });
				_Table.Controls.Add(CreateControl(sv));
			}
			Controls.Add(_Table);
			ClientSize = new Size(tablet ? 480 : 320, tablet ? 600 : 400);
			cacheOrigSVVals();
		}

		private Control CreateControl(StateVariable sv)
		{
			if (sv.IsReadOnly)
			{
				Label text = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = sv.GetUnitString() };
				Follow(sv, delegate { text.Text = sv.GetUnitString(); });
				return text;
			}
			if (sv.UnitStrings != null && sv.UnitStrings.Length > 0)
			{
				ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
				list.Items.AddRange(sv.UnitStrings);
				SvChangeHandler show = delegate
				{
					int index = (int)sv.UnitValue;
					if (index >= 0 && index < list.Items.Count)
						list.SelectedIndex = index;
				};
				show(null, sv, eSvChangeType.ValueChanged);
				list.SelectedIndexChanged += delegate { sv.UnitValue = list.SelectedIndex; };
				Follow(sv, show);
				return list;
			}
			double scale = sv.UnitType == eSvUnits.SECONDS ? 1000 : 1;
			NumericUpDown spinner = new NumericUpDown { DecimalPlaces = 2 };
			spinner.Minimum = (decimal)(sv.ValueToUnitValue(sv.Min) * scale);
			spinner.Maximum = Math.Max(spinner.Minimum, (decimal)(sv.ValueToUnitValue(sv.Max) * scale));
			bool showing = false;
			SvChangeHandler follow = delegate
			{
				showing = true;
				spinner.Value = Math.Min(spinner.Maximum, Math.Max(spinner.Minimum, (decimal)(sv.UnitValue * scale)));
				showing = false;
			};
			follow(null, sv, eSvChangeType.ValueChanged);
			spinner.ValueChanged += delegate
			{
				if (!showing)
					sv.UnitValue = (double)spinner.Value / scale;
			};
			Follow(sv, follow);
			return spinner;
		}

		private void Follow(StateVariable sv, SvChangeHandler handler)
		{
			sv.SvChanged += handler;
			_Follow.Add(new KeyValuePair<StateVariable, SvChangeHandler>(sv, handler));
		}

		protected override void Dispose(bool disposing)
		{
			foreach (KeyValuePair<StateVariable, SvChangeHandler> f in _Follow)
				f.Key.SvChanged -= f.Value;
			_Follow.Clear();
			base.Dispose(disposing);
		}
	}
}
