using System;
using System.Collections.Generic;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace CrownCommon
{
    /// <summary>
    /// The control panel of one object group of a single Crown device: a Crown control form over
    /// the one node, with its title label and channel selector strip, the channel titles the
    /// title shows, and change handlers hooked while the panel is loaded.
    /// </summary>
    public class CrownControlForm : CrownMasterControlForm
    {
        protected Node node;
        protected TeltaNexLabel lblTitle;
        protected TeltaNexPanel pnlChSelector;
        private readonly string[] channelTitles = new string[8];

        /// <summary>Builds the layout only: no node, so nothing is bound.</summary>
        public CrownControlForm()
        {
            CreateTitleControls();
        }

        public CrownControlForm(Node node)
            : base(new List<PanelNode> { new PanelNode(node) })
        {
            this.node = node;
            CreateTitleControls();
        }

        public CrownControlForm(Node node, int channel)
            : this(node)
        {
            selChannel = (byte)channel;
        }

        private void CreateTitleControls()
        {
            lblTitle = new TeltaNexLabel();
            lblTitle.Name = "lblTitle";
            lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            pnlChSelector = new TeltaNexPanel();
            pnlChSelector.Name = "pnlChSelector";
            pnlChSelector.Dock = System.Windows.Forms.DockStyle.Top;
            pnlChSelector.Size = new System.Drawing.Size(0, 0);
            Controls.Add(pnlChSelector);
            Controls.Add(lblTitle);
        }

        public string TitleCh1 { get { return channelTitles[0]; } set { channelTitles[0] = value; } }
        public string TitleCh2 { get { return channelTitles[1]; } set { channelTitles[1] = value; } }
        public string TitleCh3 { get { return channelTitles[2]; } set { channelTitles[2] = value; } }
        public string TitleCh4 { get { return channelTitles[3]; } set { channelTitles[3] = value; } }
        public string TitleCh5 { get { return channelTitles[4]; } set { channelTitles[4] = value; } }
        public string TitleCh6 { get { return channelTitles[5]; } set { channelTitles[5] = value; } }
        public string TitleCh7 { get { return channelTitles[6]; } set { channelTitles[6] = value; } }
        public string TitleCh8 { get { return channelTitles[7]; } set { channelTitles[7] = value; } }

        /// <summary>The title of channel 1..8, null for any other channel.</summary>
        public string GetChannelTitle(int channel)
        {
            return channel >= 1 && channel <= channelTitles.Length ? channelTitles[channel - 1] : null;
        }

        /// <summary>
        /// Shows the form's title on its title label, led by the selected channel's title where
        /// the channel has one.
        /// </summary>
        protected void UpdateLabelTitleText()
        {
            string channelTitle = GetChannelTitle(selChannel);
            if (string.IsNullOrEmpty(channelTitle))
                UpdateLabelTitleText(lblTitle);
            else
                BraveRia.SetupTitles(node, this, lblTitle, titleText, channelTitle, selChannel);
        }

        /// <summary>Hooks the panel's state-variable handlers; called when the panel loads.</summary>
        public virtual void InitializeChangeHandlers()
        {
        }

        /// <summary>Unhooks what InitializeChangeHandlers hooked; called when the panel closes.</summary>
        public virtual void UnInitializeChangeHandlers()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (node != null && !IsDisposed)
            {
                InitializeChangeHandlers();
                UpdateLabelTitleText();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            if (node != null)
                UnInitializeChangeHandlers();
            base.OnClosed(e);
        }
    }
}
