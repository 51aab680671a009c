using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>The main control form of one product (device) over its nodes.</summary>
    public class TeltaNexProductForm : MasterControlPanel
    {
        public TeltaNexProductForm()
        {
        }

        public TeltaNexProductForm(List<PanelNode> nodes)
            : base(nodes)
        {
        }
    }
}
