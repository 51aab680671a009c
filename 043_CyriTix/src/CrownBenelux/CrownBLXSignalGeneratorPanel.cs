/*
 * Builds a fixed-size signal generator form with an on/off button, a vertical level slider and a
 * level label. When the panel has a first valid node, each control goes to InitializeControl with
 * its SV id and the object at sigGenAddress on that node's node manager.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;

namespace CrownBenelux
{
    /// <summary>The signal generator panel of a Benelux amplifier: on/off and level of its signal generator object.</summary>
    public class CrownBLXSignalGeneratorPanel : CrownMasterControlForm
    {
        private readonly TeltaNexOnOffButton btnOn = new TeltaNexOnOffButton { Name = "btnOn", Text = "ON", Location = new Point(10, 10), Size = new Size(60, 24) };
        private readonly TeltaNexSliderV slLevel = new TeltaNexSliderV { Name = "slLevel", Location = new Point(90, 10), Size = new Size(40, 160), Increment = 1 };
        private readonly TeltaNexLabel lblLevel = new TeltaNexLabel { Name = "lblLevel", Location = new Point(140, 80), Size = new Size(80, 20) };

        public CrownBLXSignalGeneratorPanel(List<PanelNode> nodes, uint sigGenAddress, ushort onSVID, ushort levelSVID)
            : base(nodes)
        {
            titleText = "Signal Generator";
            Text = titleText;
            ClientSize = new Size(230, 180);
            // The controls are added before the node check, so a panel without a valid node still
            // shows them, with no variable bound.
            Controls.AddRange(new Control[] { btnOn, slLevel, lblLevel });
            if (firstValidNode != null)
            {
                TELTANEX.VALRIBEX.Storage.Object sigGen = firstValidNode.NodeManager.Objects[sigGenAddress];
                InitializeControl(btnOn, sigGen, onSVID);
                InitializeControl(slLevel, sigGen, levelSVID);
                // The label takes levelSVID, the same variable as the slider above.
                InitializeControl(lblLevel, sigGen, levelSVID);
            }
        }
    }
}
