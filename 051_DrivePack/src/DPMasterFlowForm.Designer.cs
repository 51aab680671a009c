namespace DrivePack
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using CyriTix;
    using TELTANEX.VALRIBEX.Controls;

    // The designer half of the flow panel is not in the tree: rebuilt plainly from what the other
    // half uses. The flow of each output (crossover, EQ, delay, limiter, amplifier, load icons and
    // the thermal/ready lights) stands in a row per output; the menu opens the model's panel.
    public partial class DPMasterFlowForm
    {
        private System.ComponentModel.IContainer components = null;
        private CrownBaseNode node;

        private TeltaNexLabel lblModelName;
        private TeltaNexPanel plLow;
        private TeltaNexLabel lblChannel1;
        private CrownProgIcon piXOver1, piOutEQ1, piOutDelay1, piOutLimiter1, piAmp1, piLoad1;
        private TeltaNexOnOffButton ilThermal1, ilReady1;
        private TeltaNexPanel plMid;
        private TeltaNexPanel plHi;
        private TeltaNexLabel lblChannel2;
        private TeltaNexLabel lblChannel3;
        private CrownProgIcon piXOver2, piOutEQ2, piOutDelay2, piOutLimiter2, piAmp2, piLoad2;
        private CrownProgIcon piXOver3, piOutEQ3, piOutDelay3, piOutLimiter3, piAmp3, piLoad3;
        private TeltaNexOnOffButton ilThermal2, ilReady2, ilThermal3, ilReady3;
        private CrownProgIcon piFactory;
        private CrownProgIcon piTable;
        private ContextMenuStrip menu;
        private ToolStripMenuItem openFactoryMasterPanelToolStripMenuItem;

        /// <summary>The flow panel of the first device of the nodes, showing its outputs.</summary>
        public DPMasterFlowForm(List<PanelNode> nodes)
            : base(nodes)
        {
            InitializeComponent();
            node = firstValidNode;
            if (node == null)
                return;
            lblModelName.Text = node.ClassName;
            SetVisible(((DrivePackBase)node).NumberOfChannels);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblModelName = new TeltaNexLabel { Name = "lblModelName", Location = new Point(8, 4), Size = new Size(320, 20), ForeColor = Color.White };
            plLow = Row("plLow", 1, out lblChannel1, out piXOver1, out piOutEQ1, out piOutDelay1, out piOutLimiter1, out piAmp1, out piLoad1, out ilThermal1, out ilReady1);
            plMid = Row("plMid", 2, out lblChannel2, out piXOver2, out piOutEQ2, out piOutDelay2, out piOutLimiter2, out piAmp2, out piLoad2, out ilThermal2, out ilReady2);
            plHi = Row("plHi", 3, out lblChannel3, out piXOver3, out piOutEQ3, out piOutDelay3, out piOutLimiter3, out piAmp3, out piLoad3, out ilThermal3, out ilReady3);
            piFactory = new CrownProgIcon { Name = "piFactory", Text = "Factory", Location = new Point(8, 120), Size = new Size(60, 24) };
            piTable = new CrownProgIcon { Name = "piTable", Text = "Table", Location = new Point(72, 120), Size = new Size(60, 24) };
            openFactoryMasterPanelToolStripMenuItem = new ToolStripMenuItem("Open Factory Master Panel");
            openFactoryMasterPanelToolStripMenuItem.Click += openFactoryMasterPanelToolStripMenuItem_Click;
            menu = new ContextMenuStrip(components);
            menu.Items.Add(openFactoryMasterPanelToolStripMenuItem);
            ContextMenuStrip = menu;
            Controls.AddRange(new Control[] { lblModelName, plLow, plMid, plHi, piFactory, piTable });
            BackColor = Color.DimGray;
            ClientSize = new Size(460, 150);
            Name = "DPMasterFlowForm";
            Text = "DrivePack";
        }

        private TeltaNexPanel Row(string name, int output, out TeltaNexLabel label, out CrownProgIcon xover, out CrownProgIcon eq,
            out CrownProgIcon delay, out CrownProgIcon limiter, out CrownProgIcon amp, out CrownProgIcon load,
            out TeltaNexOnOffButton thermal, out TeltaNexOnOffButton ready)
        {
            TeltaNexPanel row = new TeltaNexPanel { Name = name, Location = new Point(0, 28 + 30 * (output - 1)), Size = new Size(460, 28) };
            label = new TeltaNexLabel { Name = "lblChannel" + output, Text = "Output " + output, ForeColor = Color.White, Location = new Point(8, 4), Size = new Size(60, 20) };
            xover = Icon("piXOver" + output, "XOver", 0);
            eq = Icon("piOutEQ" + output, "EQ", 1);
            delay = Icon("piOutDelay" + output, "Delay", 2);
            limiter = Icon("piOutLimiter" + output, "Limiter", 3);
            amp = Icon("piAmp" + output, "Amp", 4);
            load = Icon("piLoad" + output, "Load", 5);
            thermal = new TeltaNexOnOffButton { Name = "ilThermal" + output, Text = "Thermal", Location = new Point(392, 4), Size = new Size(30, 20) };
            ready = new TeltaNexOnOffButton { Name = "ilReady" + output, Text = "Ready", Location = new Point(424, 4), Size = new Size(30, 20) };
            row.Controls.AddRange(new Control[] { label, xover, eq, delay, limiter, amp, load, thermal, ready });
            return row;
        }

        private static CrownProgIcon Icon(string name, string text, int place)
        {
            return new CrownProgIcon { Name = name, Text = text, Location = new Point(72 + 52 * place, 2), Size = new Size(48, 24) };
        }
    }
}
