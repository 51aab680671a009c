using CyriTix;
using TELTANEX.VALRIBEX.Graphs;

namespace CrownBenelux
{
    /// <summary>The composite EQ graphs of the Benelux product panels.</summary>
    public static class CrownBeneluxUtils
    {
        /// <summary>Puts the composite graph (made when there is none) on the page at the EQ graph's place, hidden until the composite view is on.</summary>
        public static void InitCompositeEQGraph(ref TeltaNexEQGraph composite, ref TeltaNexEQGraph eqGraph, ref System.Windows.Forms.TabPage page)
        {
            if (composite == null)
                composite = new TeltaNexEQGraph { Name = eqGraph.Name + "Composite" };
            BraveRiaGraphs.InitializeGraphDefaults(composite);
            composite.Bounds = eqGraph.Bounds;
            composite.Anchor = eqGraph.Anchor;
            composite.Visible = false;
            page.Controls.Add(composite);
        }

        /// <summary>The composite of filters 1-8 shows the channels of the whole channel's composite.</summary>
        public static TeltaNexEQGraph AttachCompositeEQGraph2(TeltaNexEQGraph all, ref TeltaNexEQGraph target)
        {
            target.Channels = all.Channels;
            return target;
        }

        /// <summary>The composite of filters 9-16 shows the channels of the whole channel's composite.</summary>
        public static TeltaNexEQGraph AttachCompositeEQGraph3(TeltaNexEQGraph all, ref TeltaNexEQGraph target)
        {
            return AttachCompositeEQGraph2(all, ref target);
        }
    }
}
