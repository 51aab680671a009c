using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using CrownDRADETIACommon;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace DrivePack
{
    /// <summary>
    /// Base of the DrivePack (amplifier module in a loudspeaker) nodes. A model's factory sets its
    /// outputs (count, labels, whether the high section carries the mids), its box in the system
    /// view and, through CrownNode, its class id and device model (OIFNameAN or OIFNameCN).
    /// Its panels are the master panels of DRADETIAMasterFormManager over this node; the product
    /// panel is the flow panel.
    /// </summary>
    public class DrivePackBase : CrownNode
    {
        protected int numOutputChannels = 1;
        protected string output1ShortLabel = "L";
        protected string output1LongLabel = "LOW";
        protected string output2ShortLabel = "M";
        protected string output2LongLabel = "MID";
        protected string output3ShortLabel = "H";
        protected string output3LongLabel = "HIGH";
        protected bool useHighForMids;
        protected Rectangle selectionRect;

        public DrivePackBase(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public DrivePackBase(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        /// <summary>The device models of the analog and CobraNet modules.</summary>
        [Browsable(false)]
        public string OIFNameAN { get { return "DrivePack.oif.DrivePackAN.oif"; } }

        [Browsable(false)]
        public string OIFNameCN { get { return "DrivePack.oif.DrivePackCN.oif"; } }

        [Browsable(false)]
        public override int NumberOfChannels { get { return numOutputChannels; } }

        /// <summary>The model of the speaker the module sits in (its product's model name).</summary>
        [Browsable(false)]
        public string SpeakerType
        {
            get
            {
                ProductDefinitionNode pd = ProductDefinitionNode.Get(GetType());
                return pd == null ? string.Empty : pd.ModelNames[Math.Min(ProductIndex, pd.ModelNames.Length - 1)];
            }
        }

        /// <summary>The user may open the factory panels (a valid super user).</summary>
        [Browsable(false)]
        public bool FactoryGuy { get { return UserIsValidSuperUser; } }

        /// <summary>The short and long label of an output (1-based).</summary>
        public string OutputShortLabel(int output)
        {
            return output == 1 ? output1ShortLabel : output == 2 ? output2ShortLabel : output3ShortLabel;
        }

        public string OutputLongLabel(int output)
        {
            return output == 1 ? output1LongLabel : output == 2 ? output2LongLabel : output3LongLabel;
        }

        /// <summary>Where the speaker is drawn in the system view image.</summary>
        [Browsable(false)]
        public Rectangle SelectionRect { get { return selectionRect; } }

        [Browsable(false)]
        public bool UseHighForMids { get { return useHighForMids; } }

        /// <summary>
        /// The master panel of the form id over this node (at the node's own address, the flow
        /// panel), or null.
        /// </summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            FormId id = formId.obj == NodeAddressing.BASE_UNIT ? new FormId(formId.node, formId.vd, (uint)DRADETIAForms.ProductNormal) : formId;
            MasterControlPanel panel = DRADETIAMasterFormManager.GetMasterFormProxy(id, new List<PanelNode> { new PanelNode(this) }, IsCobraNet, IsItech);
            if (panel == null)
                return null;
            panel.FormId = id;
            panel.NameChanged(Name);
            return new FormProxy(panel, id, new FormsAvailable(FormsAvailable.Single), formType);
        }
    }
}
