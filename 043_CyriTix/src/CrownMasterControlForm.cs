using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using System.Windows.Forms;

namespace CyriTix
{
	public partial class CrownMasterControlForm : MasterChannelPanel
    {
        /// <summary>
        /// Unlike the node-list constructors, this one skips Initialize, so no node or help lookup
        /// runs.
        /// </summary>
        public CrownMasterControlForm()
        {
            this.InitializeComponent();
        }
    }
}
