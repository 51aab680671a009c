using System;
using System.Collections.Generic;
using System.Drawing;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>
    /// The factory channel master panel of the MCH products: a Crown master product panel over
    /// channel nodes, titled with its model; the products name the model and their channels, and
    /// the panel has a load icon per channel (its Tag the channel) opening that load's master panel.
    /// </summary>
    public class MCHCHMasterProductForm : CrownMasterProductForm
    {
        public MCHCHMasterProductForm()
        {
        }

        public MCHCHMasterProductForm(List<PanelNodeChannel> nodes)
            : base(nodes)
        {
            List<Channel> channels = GetDefaultChannels();
            foreach (Channel channel in channels)
            {
                CrownProgIcon icon = new CrownProgIcon { Name = "piLoad" + channel.Number, Text = "Load " + channel.Number, TextDisplay = "Load " + channel.Number, Tag = channel.Number };
                icon.Bounds = new Rectangle(10, 10 + (channel.Number - 1) * 45, 80, 40);
                icon.DoubleClick += new EventHandler(Load_DoubleClick);
                Controls.Add(icon);
            }
            ClientSize = new Size(300, 20 + channels.Count * 45);
        }

        /// <summary>The model the panel is for, shown as its title.</summary>
        public string ModelName
        {
            get { return Text; }
            set { Text = value; }
        }

        private void Load_DoubleClick(object sender, EventArgs e)
        {
            if (BraveRia.GetNodeWithMostChannels(_NodeList) != null)
            {
                short tag = Convert.ToInt16(((CrownProgIcon)sender).Tag);
                LaunchForm(new MCHMasterLoadForm(_NodeList, tag), 7, tag);
            }
        }
    }
}
