using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrownDRADETIACommon;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace PrinoMex
{
    /// <summary>
    /// The MCH panels the code opens but that exist nowhere: the objects of the panel's list (for
    /// its channel, or all of them for channel 0), each shown by a ParameterPanel, one bound
    /// control per parameter.
    /// </summary>
    public class MCHParameterForm : CrownControlFormMCH
    {
        public MCHParameterForm(Node node, MCPanels panel, int channel)
            : base(node, channel)
        {
            titleText = channel == 0 ? GetType().Name : GetType().Name + " - Channel " + channel;
            lblTitle.Text = titleText;
            Text = titleText;
            Parameters = ShowObjects(this, PanelObjects(node, panel, channel));
        }

        /// <summary>The parameter panels, one per object shown.</summary>
        public List<ParameterPanel> Parameters { get; private set; }

        /// <summary>The objects of a node in a panel list, of one channel or (channel 0) all.</summary>
        public static IEnumerable<Object> PanelObjects(Node node, MCPanels panel, int channel)
        {
            return node.VirtualDevices[0].Objects.AddressOrderedCollection.Cast<Object>().Where(o =>
            {
                byte list, type, ord;
                BraveRia.SplitObjectAddress(o.Address, out list, out type, out ord);
                return list == (byte)panel && (channel == 0 || ord == channel);
            });
        }

        /// <summary>
        /// Stacks a ParameterPanel per object on the form's background panel, under the form's
        /// title; the background holds all rows, scrolling past 600 pixels.
        /// </summary>
        public static List<ParameterPanel> ShowObjects(Form form, IEnumerable<Object> objects)
        {
            List<ParameterPanel> panels = new List<ParameterPanel>();
            form.SuspendLayout();
            TeltaNexPanel background = new TeltaNexPanel { Name = "pnlBackground", AutoScroll = true };
            int y = 0;
            foreach (Object obj in objects)
            {
                ParameterPanel p = new ParameterPanel(obj);
                p.Dock = DockStyle.None;
                p.Bounds = new System.Drawing.Rectangle(0, y, 340, obj.StateVariables.Collection.Length * 22 + 8);
                background.Controls.Add(p);
                panels.Add(p);
                y += p.Height;
            }
            int top = form.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Top).Sum(c => c.Height);
            background.Bounds = new System.Drawing.Rectangle(0, top, 340 + SystemInformation.VerticalScrollBarWidth, System.Math.Min(y, 600));
            form.Controls.Add(background);
            form.ResumeLayout(false);
            return panels;
        }
    }

    /// <summary>The master panels the MCH master product opens but that exist nowhere: as MCHParameterForm, for the first valid node.</summary>
    public class MCHMasterParameterForm : CrownMasterControlForm
    {
        public MCHMasterParameterForm(List<PanelNode> nodes, MCPanels panel, int channel)
            : base(nodes, channel)
        {
            titleText = channel == 0 ? GetType().Name : GetType().Name + " - Channel " + channel;
            Text = titleText;
            Node node = BraveRia.GetNodeWithMostChannels(nodes);
            Parameters = MCHParameterForm.ShowObjects(this, node == null ? Enumerable.Empty<Object>() : MCHParameterForm.PanelObjects(node, panel, channel));
        }

        public List<ParameterPanel> Parameters { get; private set; }
    }
}
