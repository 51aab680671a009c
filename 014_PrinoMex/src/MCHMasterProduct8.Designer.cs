using CyriTix;

namespace PrinoMex
{
    partial class MCHMasterProduct8
    {
        private System.ComponentModel.IContainer components = null;
        private CrownProgIcon piANInput;
        private CrownProgIcon piCNInput;
        private CrownProgIcon[] piLoad;

        /// <summary>
        /// The analog and CobraNet input icons and one load icon per channel (its Tag the load
        /// number); a double-click opens the icon's master panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.piANInput = new CrownProgIcon();
            this.piANInput.Name = "piANInput";
            this.piANInput.Text = "Analog Inputs";
            this.piANInput.TextDisplay = "Analog Inputs";
            this.piANInput.Location = new System.Drawing.Point(10, 40);
            this.piANInput.Size = new System.Drawing.Size(80, 40);
            this.piANInput.DoubleClick += new System.EventHandler(this.ANInput_DoubleClick);
            this.piCNInput = new CrownProgIcon();
            this.piCNInput.Name = "piCNInput";
            this.piCNInput.Text = "CobraNet Inputs";
            this.piCNInput.TextDisplay = "CobraNet Inputs";
            this.piCNInput.Location = new System.Drawing.Point(10, 90);
            this.piCNInput.Size = new System.Drawing.Size(80, 40);
            this.piCNInput.DoubleClick += new System.EventHandler(this.CNInput_DoubleClick);
            this.piLoad = new CrownProgIcon[8];
            for (int i = 0; i < this.piLoad.Length; i++)
            {
                this.piLoad[i] = new CrownProgIcon();
                this.piLoad[i].Name = "piLoad" + (i + 1);
                this.piLoad[i].Text = "Load " + (i + 1);
                this.piLoad[i].TextDisplay = "Load " + (i + 1);
                this.piLoad[i].Tag = i + 1;
                this.piLoad[i].Location = new System.Drawing.Point(110, 40 + i * 45);
                this.piLoad[i].Size = new System.Drawing.Size(80, 40);
                this.piLoad[i].DoubleClick += new System.EventHandler(this.Load_DoubleClick);
                this.Controls.Add(this.piLoad[i]);
            }
            this.Controls.Add(this.piANInput);
            this.Controls.Add(this.piCNInput);
            this.ClientSize = new System.Drawing.Size(300, 420);
            this.Name = "MCHMasterProduct8";
            this.Text = "CTs 8200USPCN Factory Master";
            this.ResumeLayout(false);
        }
    }
}
