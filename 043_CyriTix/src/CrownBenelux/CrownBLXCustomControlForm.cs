using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace CrownBenelux
{
    /// <summary>A custom panel of a Benelux amplifier, loaded from the layout a device assembly embeds.</summary>
    public class CrownBLXCustomControlForm : CrownMasterCustomControlForm
    {
        public CrownBLXCustomControlForm(List<PanelNode> nodes, byte channel)
            : base(nodes, channel)
        {
        }

        /// <summary>
        /// The custom panel panelName of the calling device assembly over one node
        /// ("&lt;assembly&gt;.Resources.Panels.&lt;panelName&gt;.panel", as CrownMasterCustomControlForm reads it).
        /// </summary>
        public static Form LoadCustomPanel<T>(Node node, string panelName, FormId formId, byte channel, FormTypes formType, PresetCollection presets, int unused)
            where T : CrownMasterCustomControlForm
        {
            // The layout is the calling device assembly's, so it is looked up here rather than
            // through CrownMasterCustomControlForm.LoadCustomPanel (which would see this one).
            Assembly me = Assembly.GetCallingAssembly();
            string resourceName = string.Format("{0}.Resources.Panels.{1}.panel", me.GetName().Name, panelName);
            var nodes = new List<PanelNode> { new PanelNode(node) };
            var panel = System.Activator.CreateInstance(typeof(T), nodes, channel) as T;
            BraveRia.LoadCustomPanel(ref panel, me, resourceName, node.ClassID, formId, channel, formType);
            if (panel != null && presets != null)
                panel.PanelPresets = presets;
            return panel;
        }
    }
}
