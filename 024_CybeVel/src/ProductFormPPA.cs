/*
 * Sets up per-channel program icons, hover help text and a hidden service panel for the node held
 * in ppaNode. InitializeProgramIcons makes an ID pass and then a copy-paste pass over output
 * channels 1 through OutputChannels, both against pnlBackground. Enter and MouseEnter handlers are
 * hooked recursively into every nested control and unhooked by a matching recursive pass. Hovering
 * over or focusing a control shows its tooltip text in lblHelp.
 */
using System;
using System.Windows.Forms;

using Foundation;
using Utilities;

using CrownBenelux;

namespace CybeVel
{
    public partial class ProductFormPPA : CrownBeneluxProductForm
    {
        private void pnlBackground_Click(object sender, EventArgs e)
        {   // for hidden sv config
            // ModifierKeys reports only Shift, Control and Alt, so this equality opens the panel
            // only while all three are held during the click.
            if (ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt))
            {
                // The same formid goes to both the panel loader and the proxy, so the two refer to
                // one form.
                FormId formid = new FormId(this.Node.Address, 1, 107);
                FormProxy tmp = new FormProxy(
                    CrownBenelux.CrownBLXCustomControlForm.LoadCustomPanel<CrownBenelux.CrownBLXCustomControlForm>(this.Node, "MiscUnrefSVs", formid, 0, FormTypes.CUSTOM_6, null, 0),
                    formid, new FormsAvailable(4), FormTypes.CUSTOM_6);

                TeltaNexApplication.IDisplayPanel.DisplayPanel(tmp);
            }
        }

        private void InitializeProgramIcons()
        {
            this.SetupProgIconSVIDs();
            this.SetupProgIconCopyPaste();
        }
        private void SetupProgIconSVIDs()
        {
            // Channels are numbered from 1, and idx serves as both the icon index and the channel;
            // zero channels sets up nothing.
            for (int idx = 1; idx <= this.ppaNode.OutputChannels; ++idx)
            {
                CybeVelUtils.SetupProgIconSVIDs(idx, this.ppaNode, idx, this.pnlBackground);
            }
        }
        private void SetupProgIconCopyPaste()
        {
            for (int idx = 1; idx <= this.ppaNode.OutputChannels; ++idx)
            {
                CybeVelUtils.SetupProgIconCopyPaste(idx, this.ppaNode, idx, this.pnlBackground);
            }
        }

        protected override void ApplySpeakerProtectionToProgramIcons()
        {
            bool protectionEnabled = this.ppaNode.SpeakerTuningProtectionEnabled;

            // With protection on, copy-paste is turned off for both channels' crossover, EQ, delay
            // and limiter icons; with it off, they are turned back on.
            this.piXOver1.AllowCopyPaste = !protectionEnabled;
            this.piXOver2.AllowCopyPaste = !protectionEnabled;
            this.piOutEQ1.AllowCopyPaste = !protectionEnabled;
            this.piOutEQ2.AllowCopyPaste = !protectionEnabled;
            this.piOutDelay1.AllowCopyPaste = !protectionEnabled;
            this.piOutDelay2.AllowCopyPaste = !protectionEnabled;
            this.piLimit1.AllowCopyPaste = !protectionEnabled;
            this.piLimit2.AllowCopyPaste = !protectionEnabled;
        }

        private void InitializeMouseHandlers()
        {
            AttachMouseHandlers(this.Controls);
        }
        private void AttachMouseHandlers(Control.ControlCollection ctrls)
        {
            foreach (Control c in ctrls)
            {
                c.Enter += new EventHandler(this.pi_MouseEnter);
                c.MouseEnter += new EventHandler(this.pi_MouseEnter);
                // The recursion reaches controls inside nested containers, not just the form's
                // direct children.
                this.AttachMouseHandlers(c.Controls);
            }
        }

        private void UninitializeMouseHandlers()
        {
            DetachMouseHandlers(this.Controls);
        }
        private void DetachMouseHandlers(Control.ControlCollection ctrls)
        {
            foreach (Control c in ctrls)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the earlier subscription; if attaching ran twice, each detach pass removes only
                // one.
                c.Enter -= new EventHandler(this.pi_MouseEnter);
                c.MouseEnter -= new EventHandler(this.pi_MouseEnter);
                this.DetachMouseHandlers(c.Controls);
            }
        }

        private void pi_MouseEnter(object sender, EventArgs e)
        {
            // When the sender is not a Control, lblHelp itself is passed instead.
            lblHelp.Text = CybeVelUtils.DisplayControlTooltip(this.ppaNode, sender as Control ?? lblHelp);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
