/*
 * Builds a fixed-size form with three caption-and-value rows: the amplifier's model, firmware and
 * thermal reading. When the panel has a first valid node, the model and thermal labels go to
 * InitializeControl with their SV ids and the object at ampGlobalAddress on that node's node
 * manager. The firmware label instead takes the node manager's SoftwareVersion text once.
 */
using System.Collections.Generic;
using System.Drawing;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;

namespace CrownBenelux
{
    /// <summary>
    /// The amplifier information panel of a Benelux amplifier whose product code has none of its
    /// own: its model and global thermal reading (SVs of its amp-global object) and its firmware.
    /// </summary>
    public class CrownBLXAmpInfoPanel : CrownMasterControlForm
    {
        /// <summary>
        /// The value labels sit at x 110, 30 pixels apart (y 10, 40, 70), and AddRow reads each
        /// one's Top to place its caption on the same row.
        /// </summary>
        private readonly TeltaNexLabel lblModel = new TeltaNexLabel { Name = "lblModel", Location = new Point(110, 10), Size = new Size(160, 20) };
        private readonly TeltaNexLabel lblFirmware = new TeltaNexLabel { Name = "lblFirmware", Location = new Point(110, 40), Size = new Size(160, 20) };
        private readonly TeltaNexLabel lblThermal = new TeltaNexLabel { Name = "lblThermal", Location = new Point(110, 70), Size = new Size(160, 20) };

        public CrownBLXAmpInfoPanel(List<PanelNode> nodes, uint ampGlobalAddress, ushort modelSVID, ushort thermalSVID)
            : base(nodes)
        {
            titleText = "Amplifier Information";
            Text = titleText;
            ClientSize = new Size(280, 100);
            AddRow("MODEL", lblModel);
            AddRow("FIRMWARE", lblFirmware);
            AddRow("THERMAL", lblThermal);
            // Without a valid node the value labels stay blank and only the captions show.
            if (firstValidNode != null)
            {
                TELTANEX.VALRIBEX.Storage.Object global = firstValidNode.NodeManager.Objects[ampGlobalAddress];
                InitializeControl(lblModel, global, modelSVID);
                InitializeControl(lblThermal, global, thermalSVID);
                // Firmware is copied in as plain text when the panel is built; it is not given an
                // SV id.
                lblFirmware.Text = firstValidNode.NodeManager.SoftwareVersion;
            }
        }

        private void AddRow(string caption, TeltaNexLabel value)
        {
            Controls.Add(new TeltaNexLabel { Text = caption, Location = new Point(10, value.Top), Size = new Size(95, 20) });
            Controls.Add(value);
        }
    }
}
