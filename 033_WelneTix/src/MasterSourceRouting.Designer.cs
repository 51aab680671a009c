using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;

namespace WelneTix
{
    /// <summary>
    /// The half of the source routing master panel that is not in the tree, rebuilt plainly: a
    /// source selector and the advanced controls panel with the threshold, attack and release
    /// spinners that SetAdvancedSourceControls binds to the chosen source, each under a label;
    /// it opens on no source, so the spinners stand covered until a source is chosen.
    /// </summary>
    public partial class MasterSourceRouting
    {
        private System.ComponentModel.IContainer components = null;
        private TeltaNexLabel lblTitle;
        private ComboBox cbSource;
        private TeltaNexPanel pnlAdvancedControls;
        private TeltaNexSpinner spThreshold;
        private TeltaNexSpinner spAttack;
        private TeltaNexSpinner spRelease;

        public MasterSourceRouting(List<PanelNodeChannel> nodes)
            : base(nodes)
        {
            InitializeComponent();
            titleText = "Source Routing";
            cbSource.SelectedIndex = 0;
        }

        /// <summary>Binds the advanced controls to a source's threshold, attack and release.</summary>
        public void SelectSource(InputSources source)
        {
            SetAdvancedSourceControls(ChannelNodeList, source, ref spThreshold, ref spAttack, ref spRelease);
        }

        private void cbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectSource((InputSources)cbSource.SelectedItem);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new TeltaNexLabel { Name = "lblTitle", Location = new System.Drawing.Point(0, 0), Size = new System.Drawing.Size(280, 24) };
            this.cbSource = new ComboBox();
            this.pnlAdvancedControls = new TeltaNexPanel();
            this.spThreshold = new TeltaNexSpinner();
            this.spAttack = new TeltaNexSpinner();
            this.spRelease = new TeltaNexSpinner();
            this.pnlAdvancedControls.SuspendLayout();
            this.SuspendLayout();
            this.cbSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSource.Items.AddRange(new object[] { InputSources.None, InputSources.Analog1, InputSources.Analog2, InputSources.Analog1plus2, InputSources.AES1, InputSources.AES2, InputSources.AES1plus2, InputSources.Network1, InputSources.Network2, InputSources.Network1plus2 });
            this.cbSource.Location = new System.Drawing.Point(10, 40);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new System.Drawing.Size(140, 21);
            this.cbSource.SelectedIndexChanged += new EventHandler(this.cbSource_SelectedIndexChanged);
            this.spThreshold.Location = new System.Drawing.Point(10, 24);
            this.spThreshold.Name = "spThreshold";
            this.spThreshold.Size = new System.Drawing.Size(70, 20);
            this.spAttack.Location = new System.Drawing.Point(90, 24);
            this.spAttack.Name = "spAttack";
            this.spAttack.Size = new System.Drawing.Size(70, 20);
            this.spRelease.Location = new System.Drawing.Point(170, 24);
            this.spRelease.Name = "spRelease";
            this.spRelease.Size = new System.Drawing.Size(70, 20);
            this.pnlAdvancedControls.Controls.Add(this.spThreshold);
            this.pnlAdvancedControls.Controls.Add(this.spAttack);
            this.pnlAdvancedControls.Controls.Add(this.spRelease);
            this.pnlAdvancedControls.Controls.Add(new Label { Text = "Threshold", Location = new System.Drawing.Point(10, 4), AutoSize = true });
            this.pnlAdvancedControls.Controls.Add(new Label { Text = "Attack", Location = new System.Drawing.Point(90, 4), AutoSize = true });
            this.pnlAdvancedControls.Controls.Add(new Label { Text = "Release", Location = new System.Drawing.Point(170, 4), AutoSize = true });
            this.pnlAdvancedControls.Location = new System.Drawing.Point(10, 70);
            this.pnlAdvancedControls.Name = "pnlAdvancedControls";
            this.pnlAdvancedControls.Size = new System.Drawing.Size(250, 54);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(new Label { Text = "Source", Location = new System.Drawing.Point(160, 43), AutoSize = true });
            this.Controls.Add(this.cbSource);
            this.Controls.Add(this.pnlAdvancedControls);
            this.ClientSize = new System.Drawing.Size(280, 134);
            this.Name = "MasterSourceRouting";
            this.Text = "Source Routing";
            this.pnlAdvancedControls.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
