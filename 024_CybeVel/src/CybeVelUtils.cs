using System.Linq;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;

namespace CybeVel
{
    /// <summary>Helpers of the PPA product panel: its program icons and help line.</summary>
    public static class CybeVelUtils
    {
        /// <summary>The program icons on the panel whose name ends with the icon index (piXOver1, piLimit1 …).</summary>
        static CrownProgIcon[] Icons(int iconIdx, Control panel)
        {
            return Descendants(panel).OfType<CrownProgIcon>().Where(i => i.Name.EndsWith(iconIdx.ToString())).ToArray();
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }

        /// <summary>A channel's icons show the channel's mute as their on/off state.</summary>
        public static void SetupProgIconSVIDs(int iconIdx, CybeVelBase node, int channel, Control panel)
        {
            foreach (CrownProgIcon icon in Icons(iconIdx, panel))
                icon.AddMonitorSV(node.NodeManager, (ushort)(100 * channel + 2));
        }

        /// <summary>A channel's icons copy and paste the device's settings object.</summary>
        public static void SetupProgIconCopyPaste(int iconIdx, CybeVelBase node, int channel, Control panel)
        {
            foreach (CrownProgIcon icon in Icons(iconIdx, panel))
                icon.CopyPasteObject = node.NodeManager;
        }

        /// <summary>The help line for a control: its tool tip, else its accessible description, else its name.</summary>
        public static string DisplayControlTooltip(CybeVelBase node, Control control)
        {
            TeltaNexControl tc = control as TeltaNexControl;
            if (tc != null && !string.IsNullOrEmpty(tc.ToolTipText))
                return tc.ToolTipText;
            return !string.IsNullOrEmpty(control.AccessibleDescription) ? control.AccessibleDescription : control.Name;
        }
    }
}
