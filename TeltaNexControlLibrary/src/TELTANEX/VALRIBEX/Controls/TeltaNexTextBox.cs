/*
 * Hosts a borderless TextBox that fills the control. The typed text goes to the bound variables
 * through SetValue when Enter is pressed or the box loses focus. Each change of the variable
 * copies its StringValue back into the box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Edits a text (or numeric) state variable; Enter or leaving the box writes the text.</summary>
    public class TeltaNexTextBox : TeltaNexSVControl
    {
        private readonly TextBox _box = new TextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };

        public TeltaNexTextBox()
        {
            Controls.Add(_box);
            _box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Commit(); };
            _box.Leave += (s, e) => Commit();
        }

        public ScrollSpeed BannerScrollSpeed { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public int MaxLength { get { return _box.MaxLength; } set { _box.MaxLength = value; } }
        public HorizontalAlignment TextAlign { get { return _box.TextAlign; } set { _box.TextAlign = value; } }
        public string ResetParamString { get; set; }
        public int SelectionStart { get { return _box.SelectionStart; } set { _box.SelectionStart = value; } }
        public int SelectionLength { get { return _box.SelectionLength; } set { _box.SelectionLength = value; } }

        public string BoxText { get { return _box.Text; } set { _box.Text = value; } }

        private void Commit()
        {
            // The write is skipped when unbound or when the text already equals the value. Leaving
            // an unedited box therefore writes nothing and raises no ValueChanged.
            if (SV == null || _box.Text == SV.StringValue) return;
            SetValue(_box.Text);
        }

        public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid)
        {
            // A focused box is not overwritten, so an incoming value cannot replace text the user
            // is still typing.
            if (SV != null && !_box.Focused) _box.Text = SV.StringValue;
            base.StateVariableValueChanged(o, svid);
        }
    }
}
