using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using Utilities;

namespace CrownBenelux
{
    /// <summary>
    /// The product panel of a Benelux amplifier: a Crown product panel whose program icons open
    /// the panel of the object they show (double click) through the application's panel display.
    /// </summary>
    public class CrownBeneluxProductForm : CrownMasterProductForm
    {
        public CrownBeneluxProductForm()
        {
        }

        public CrownBeneluxProductForm(List<PanelNode> nodes)
            : base(nodes)
        {
        }

        /// <summary>The panel's device.</summary>
        public CrownBaseNode Node { get { return firstValidNode; } }

        /// <summary>Speaker-tuning protection changed: a device panel locks its icons' copy/paste.</summary>
        protected virtual void ApplySpeakerProtectionToProgramIcons()
        {
        }

        /// <summary>Shows the panel of the object a program icon stands for.</summary>
        protected void LaunchObjectPanel(object sender)
        {
            CrownProgIcon icon = sender as CrownProgIcon;
            TELTANEX.VALRIBEX.Storage.Object obj = icon != null ? icon.CopyPasteObject : null;
            if (obj == null || TeltaNexApplication.IDisplayPanel == null)
                return;
            TeltaNexApplication.IDisplayPanel.DisplayPanel(obj.Edit(TeltaNexApplication.ControlFormDisplayMode));
        }

        /// <summary>The collapse button shows the panel's simple view.</summary>
        protected void btnCollapse_Click(object sender, EventArgs e) { OnClickSimple(sender, e); }

        /// <summary>The logo tells which device the panel shows.</summary>
        protected void lblLogo_DoubleClick(object sender, EventArgs e)
        {
            if (Node != null)
                MessageBox.Show(this, Node.GetDeviceInfoString(), Text);
        }

        protected void AmpInfo_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void ErrorReport_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void InputCompressor_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void InputDelay_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void Limit_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void OutputDelay_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void OutputEQ_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void SigGen_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void SpkrTuning_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void SysEQ_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
        protected void XOver_DoubleClick(object sender, EventArgs e) { LaunchObjectPanel(sender); }
    }
}
