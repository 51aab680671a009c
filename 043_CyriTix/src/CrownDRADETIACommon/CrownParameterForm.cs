using TELTANEX.VALRIBEX.Storage;

namespace CrownDRADETIACommon
{
    /// <summary>
    /// A node's control window that the code names but that exists nowhere: titled with the
    /// window's name (and channel), it shows the parameters of the node's object in a
    /// ParameterPanel.
    /// </summary>
    public class CrownParameterForm : CrownControlForm
    {
        public CrownParameterForm(Node node)
            : this(node, 0)
        {
        }

        public CrownParameterForm(Node node, int channel)
            : base(node)
        {
            Channel = channel;
            lblTitle.Text = channel == 0 ? GetType().Name : GetType().Name + " - Channel " + channel;
            Text += " " + lblTitle.Text;
            Parameters = new ParameterPanel(node.VirtualDevices[0]);
            ClientSize = new System.Drawing.Size(360, 400);
            Controls.Add(Parameters);
            Parameters.BringToFront();
        }

        /// <summary>The channel the window was opened for; 0 for the whole node.</summary>
        public int Channel { get; private set; }

        public ParameterPanel Parameters { get; private set; }
    }
}
