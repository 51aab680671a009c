using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// A drop-down of choices for a bound variable: the choice whose value the variable holds is
    /// shown (or the variable's unit strings when ValueArray is empty); picking one writes its value.
    /// </summary>
    public class TeltaNexComboBox : TeltaNexSVControl
    {
        private readonly ComboBox _combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private bool _updating;

        public TeltaNexComboBox()
        {
            Controls.Add(_combo);
            _combo.SelectedIndexChanged += (s, e) => { if (!_updating) Pick(_combo.SelectedIndex); };
        }

        public DiscreteItem[] ValueArray { get; set; } = new DiscreteItem[0];

        /// <summary>How the choices are picked (a list, or a box the text can be typed into).</summary>
        public ComboBoxStyle DropDownStyle { get { return _combo.DropDownStyle; } set { _combo.DropDownStyle = value; } }

        /// <summary>The colour the chosen entry is shown in.</summary>
        public Color SelectedItemColor { get { return _combo.ForeColor; } set { _combo.ForeColor = value; } }

        public int SelectedIndex { get { return _combo.SelectedIndex; } }

        private string[] Labels
        {
            get
            {
                if (ValueArray.Length > 0) return ValueArray.Select(d => d.Label).ToArray();
                return SV != null && SV.UnitStrings != null ? SV.UnitStrings : new string[0];
            }
        }

        private void Pick(int index)
        {
            if (index < 0 || SV == null) return;
            if (ValueArray.Length > 0) SetValue(ValueArray[index].Value);
            else SV.SetUnitString(SV.UnitStrings[index], SV.UnitType);
        }

        public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid)
        {
            _updating = true;
            _combo.Items.Clear();
            _combo.Items.AddRange(Labels);
            string shown = SV == null ? null : ValueArray.Length > 0
                ? ValueArray.Where(d => d.Value == SV.StringValue).Select(d => d.Label).FirstOrDefault()
                : SV.GetUnitString();
            _combo.SelectedIndex = shown == null ? -1 : Array.IndexOf(Labels, shown);
            _updating = false;
            base.StateVariableValueChanged(o, svid);
        }
    }
}
