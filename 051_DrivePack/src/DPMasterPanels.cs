/*
 * Defines a family of master panels that share one layout: a ParameterPanel fed with the node
 * manager of the first valid node, under a title built from the runtime type name. The subclasses
 * add no members of their own. They differ only in the type name that becomes their title and in
 * whether they take an output channel. The amplifier, load and speaker-processing panels take one
 * and can be opened per output; every other panel opens for the whole device with channel 0.
 */
using System.Collections.Generic;
using CrownDRADETIACommon;
using TELTANEX.VALRIBEX.Controls;

namespace DrivePack
{
    /// <summary>
    /// A DrivePack master panel that the form manager and the flow panel name but whose code is
    /// nowhere in the tree: titled with its name (and channel), it shows the parameters of the
    /// first device of its nodes in a ParameterPanel. The named panels below are this panel.
    /// </summary>
    public class DPMasterParameterForm : CyriTix.CrownMasterProductForm
    {
        /// <summary>
        /// Chaining with channel 0 gives the whole-device panel, so the title is the bare type
        /// name, such as "DPMasterInputForm".
        /// </summary>
        public DPMasterParameterForm(List<PanelNode> nodes)
            : this(nodes, 0)
        {
        }

        public DPMasterParameterForm(List<PanelNode> nodes, int channel)
            : base(nodes)
        {
            // Channel is stored as given, so any nonzero value, not only 1 to 3, reaches the title
            // suffix.
            Channel = channel;
            // GetType() returns the most derived type, so a DPMasterAmpForm opened for channel 2
            // is titled "DPMasterAmpForm - Channel 2", while channel 0 leaves the suffix off.
            Text = channel == 0 ? GetType().Name : GetType().Name + " - Channel " + channel;
            // firstValidNode is set by the base constructor, which has already run here; when no
            // node is valid, null is passed as the node manager.
            Parameters = new ParameterPanel(firstValidNode != null ? firstValidNode.NodeManager : null);
            // The size is fixed at 360 by 400 for every panel in the family, because no subclass
            // overrides it.
            ClientSize = new System.Drawing.Size(360, 400);
            Controls.Add(Parameters);
        }

        /// <summary>The output the panel was opened for; 0 for the whole device.</summary>
        public int Channel { get; private set; }

        /// <summary>
        /// Only the constructor assigns this, so it keeps the panel that was added to Controls for
        /// the form's lifetime.
        /// </summary>
        public ParameterPanel Parameters { get; private set; }
    }

    /// <summary>
    /// Each one-argument subclass chains through the one-argument base constructor, so its Channel
    /// is 0 and its title is its own class name.
    /// </summary>
    public class DPMasterFoldbackForm : DPMasterParameterForm { public DPMasterFoldbackForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterSigGenForm : DPMasterParameterForm { public DPMasterSigGenForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterTableForm : DPMasterParameterForm { public DPMasterTableForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterInputForm : DPMasterParameterForm { public DPMasterInputForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterCompressorForm : DPMasterParameterForm { public DPMasterCompressorForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterDelayForm : DPMasterParameterForm { public DPMasterDelayForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterInputEQForm : DPMasterParameterForm { public DPMasterInputEQForm(List<PanelNode> n) : base(n) { } }
    /// <summary>
    /// These three forward their channel, which puts the output number into the title and into
    /// Channel.
    /// </summary>
    public class DPMasterAmpForm : DPMasterParameterForm { public DPMasterAmpForm(List<PanelNode> n, int channel) : base(n, channel) { } }
    public class DPMasterLoadForm : DPMasterParameterForm { public DPMasterLoadForm(List<PanelNode> n, int channel) : base(n, channel) { } }
    public class DPMasterSpkrProcForm : DPMasterParameterForm { public DPMasterSpkrProcForm(List<PanelNode> n, int channel) : base(n, channel) { } }
    public class DPMasterFactoryForm : DPMasterParameterForm { public DPMasterFactoryForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterBasicForm : DPMasterParameterForm { public DPMasterBasicForm(List<PanelNode> n) : base(n) { } }
    /// <summary>
    /// The model-named panels come in AN and CN pairs, and each inherits the shared parameter
    /// layout unchanged.
    /// </summary>
    public class DPMasterVT4888AN : DPMasterParameterForm { public DPMasterVT4888AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4888CN : DPMasterParameterForm { public DPMasterVT4888CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4882AN : DPMasterParameterForm { public DPMasterVT4882AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4882CN : DPMasterParameterForm { public DPMasterVT4882CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4889AN : DPMasterParameterForm { public DPMasterVT4889AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4889CN : DPMasterParameterForm { public DPMasterVT4889CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4880AN : DPMasterParameterForm { public DPMasterVT4880AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4880CN : DPMasterParameterForm { public DPMasterVT4880CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVP7212AN : DPMasterParameterForm { public DPMasterVP7212AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVP7212CN : DPMasterParameterForm { public DPMasterVP7212CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVP7215AN : DPMasterParameterForm { public DPMasterVP7215AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVP7215CN : DPMasterParameterForm { public DPMasterVP7215CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVP7315AN : DPMasterParameterForm { public DPMasterVP7315AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVP7315CN : DPMasterParameterForm { public DPMasterVP7315CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVPSB7118AN : DPMasterParameterForm { public DPMasterVPSB7118AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVPSB7118CN : DPMasterParameterForm { public DPMasterVPSB7118CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4881AN : DPMasterParameterForm { public DPMasterVT4881AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4881CN : DPMasterParameterForm { public DPMasterVT4881CN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4887AN : DPMasterParameterForm { public DPMasterVT4887AN(List<PanelNode> n) : base(n) { } }
    public class DPMasterVT4887CN : DPMasterParameterForm { public DPMasterVT4887CN(List<PanelNode> n) : base(n) { } }
    /// <summary>
    /// The monitor and bandpass panels likewise differ from each other only in their titles.
    /// </summary>
    public class DPMasterMonitorForm : DPMasterParameterForm { public DPMasterMonitorForm(List<PanelNode> n) : base(n) { } }
    public class DPTMMonitorForm : DPMasterParameterForm { public DPTMMonitorForm(List<PanelNode> n) : base(n) { } }
    public class DPMonitorForm : DPMasterParameterForm { public DPMonitorForm(List<PanelNode> n) : base(n) { } }
    public class DPMasterBandpassForm : DPMasterParameterForm { public DPMasterBandpassForm(List<PanelNode> n) : base(n) { } }
}
