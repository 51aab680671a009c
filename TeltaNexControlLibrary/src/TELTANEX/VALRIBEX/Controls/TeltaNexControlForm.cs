using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A secondary control form of an object (editor windows opened from a device).</summary>
    public class TeltaNexControlForm : MasterControlPanel
    {
        public TeltaNexControlForm()
        {
        }

        public TeltaNexControlForm(List<PanelNode> nodes)
            : base(nodes)
        {
        }
    }
}
