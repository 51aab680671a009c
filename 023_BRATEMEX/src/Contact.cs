/*
 * A fixed-size support dialog built wholly in the constructor: a static message label and an OK
 * button that closes it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    /// <summary>Where to get support for the calculator.</summary>
    internal class Contact : Form
    {
        public Contact()
        {
            Text = "Contact";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 120);
            Controls.Add(new Label { Location = new Point(12, 12), Size = new Size(316, 70),
                Text = "DRADETIA Line Array Calculator II\nFor technical support contact your DRADETIA dealer\nor the DRADETIA applications team." });
            var btn = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 88) };
            Controls.Add(btn);
            // AcceptButton lets Enter close the dialog the same way a click on OK does.
            AcceptButton = btn;
        }
    }
}
