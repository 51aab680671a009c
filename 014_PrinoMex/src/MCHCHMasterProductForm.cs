using System.Collections.Generic;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;

namespace PrinoMex
{
    /// <summary>
    /// The factory channel master panel of the MCH products: a Crown master product panel over
    /// channel nodes, titled with its model; the products name the model and their channels.
    /// </summary>
    public class MCHCHMasterProductForm : CrownMasterProductForm
    {
        public MCHCHMasterProductForm()
        {
        }

        public MCHCHMasterProductForm(List<PanelNodeChannel> nodes)
            : base(nodes)
        {
        }

        /// <summary>The model the panel is for, shown as its title.</summary>
        public string ModelName
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
