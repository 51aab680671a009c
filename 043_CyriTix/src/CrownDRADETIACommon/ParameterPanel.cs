using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CrownDRADETIACommon
{
    /// <summary>
    /// The plainest panel of an object: one row per state variable of the object, in id order,
    /// its name beside a control bound to it (a text box for text, a spinner for numbers; data
    /// blocks are not shown).
    /// Windows the code names but that exist nowhere show their object through it.
    /// </summary>
    public class ParameterPanel : TeltaNexPanel
    {
        const int RowHeight = 22;

        public ParameterPanel(Object obj)
        {
            Name = "pnlBackground";
            AutoScroll = true;
            Dock = DockStyle.Fill;
            BackColor = Color.DimGray;
            if (obj == null)
                return;
            int y = 4;
            foreach (StateVariable sv in obj.StateVariables.IDOrderedCollection.Cast<StateVariable>().Where(v => v.DataType != eSvValueTypes.Block))
            {
                TeltaNexLabel name = new TeltaNexLabel { Text = sv.Name, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White, Location = new Point(4, y), Size = new Size(200, RowHeight - 2) };
                TeltaNexSVControl ctrl = sv.DataType == eSvValueTypes.UTF8 ? (TeltaNexSVControl)new TeltaNexTextBox() : new TeltaNexSpinner();
                ctrl.Name = "sv" + sv.ID;
                ctrl.Location = new Point(208, y);
                ctrl.Size = new Size(120, RowHeight - 2);
                ctrl.StateVariableItems = new[] { new StateVariableItem(obj, sv.ID) };
                ctrl.Attach(obj);
                Controls.Add(name);
                Controls.Add(ctrl);
                y += RowHeight;
            }
        }

        /// <summary>The control bound to a state variable id, or null.</summary>
        public TeltaNexSVControl ControlOf(ushort svid)
        {
            return Controls.OfType<TeltaNexSVControl>().FirstOrDefault(c => c.Name == "sv" + svid);
        }
    }
}
