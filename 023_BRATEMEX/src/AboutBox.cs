/*
 * A fixed-size About dialog. The constructor builds only the frame and the OK button, and OnLoad
 * adds the text label. The public fields must therefore be set after construction and before the
 * form is first shown, or the label shows their defaults.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    /// <summary>Program name, version and revision text, and the activation state.</summary>
    internal class AboutBox : Form
    {
        public string VersionTxt = "";
        public string DataTxt = "";
        public bool bActivate;
        public int Days;
        public string ActKey = "";
        public bool bLAC_PM;

        public AboutBox()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 170);
            var btn = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(290, 135) };
            Controls.Add(btn);
            AcceptButton = btn;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // bLAC_PM wins and blanks the activation line. Otherwise bActivate picks the key or
            // the day count, so Days = 12 with bActivate false gives "Not activated: 12 days
            // left".
            string act = bLAC_PM ? "" : bActivate ? "Activated, key " + ActKey : "Not activated: " + Days + " days left";
            Controls.Add(new Label
            {
                Location = new Point(12, 12), Size = new Size(356, 115),
                Text = "DRADETIA Line Array Calculator II\n" + VersionTxt + "\n" + DataTxt + "\n\n" + act
            });
        }
    }
}
