using TELTANEX.VALRIBEX.Storage;
using CrownDRADETIACommon;

namespace BriteRa
{
    // The main half of the I-Tech general settings window is not in the tree: rebuilt plainly
    // from its designer half (the controls it lays out, bound to the node's state variables).
    internal partial class PIPGeneralFormITECH : CrownControlForm
    {
        /// <summary>
        /// This stays null unless something creates it, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The fields pair by number: for n from 1 to 20 there are tbChan1Pn and tbChan2Pn, with
        /// lblPresetNamen and teltaNexLabeln beside them.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnCompressorTie;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnOutputLimterTie;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblActiveChannelTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAmpDateCode;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAmpDateCodeTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAmpModel;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAmpModelTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAmpSerial;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAmpSerialTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblCompressorLink;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblFirmwareVersion;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblFirmwareVersionTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblNamePreset19;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutputLimiterLink;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName10;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName11;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName12;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName13;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName14;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName15;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName16;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName17;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName18;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName19;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName20;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetName9;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P10;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P11;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P12;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P13;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P14;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P15;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P16;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P17;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P18;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P19;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P20;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan1P9;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P10;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P11;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P12;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P13;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P14;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P15;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P16;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P17;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P18;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P19;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P20;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChan2P9;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChannelLabel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTextBox tbChannelLabel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel10;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel11;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel12;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel13;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel14;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel15;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel16;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel17;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel18;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel19;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel20;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel9;

        public PIPGeneralFormITECH(Node node)
            : base(node)
        {
            // This has to come first, because the lines after it set text on the controls and bind
            // them.
            InitializeComponent();
            lblTitle.Text = "General Settings";
            // The text is appended to the caption the base gave, hence the leading space.
            Text += " General Settings";
            // Only the node's first virtual device is bound to the controls.
            LinkControls(node.VirtualDevices[0], lm);
            // The node must be a CrownNode: otherwise as yields null and the call throws a
            // NullReferenceException.
            helpContents = (node as CrownNode).GetHelpFileName((uint)CrownForms.General);
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null here, hence the check.
            if (disposing && (components != null))
                components.Dispose();
            // The base always disposes, whether or not components existed.
            base.Dispose(disposing);
        }
    }
}
