using System;
using System.Drawing;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace WelneTix
{
    // The designer half of XOver1x2 (not in the tree), rebuilt plainly from what the other half
    // uses: a two-way / four-way tab strip, the quick-set buttons, the response buttons and the
    // crossover graph, over one WelneTix node (the I-Tech HD node the other half names ithdNode).
    public partial class XOver1x2
    {
        private System.ComponentModel.IContainer components;
        private WelneTixBase ithdNode;
        private TeltaNexTabControl2 tabControl;
        private Button btnQuickSet1;
        private Button btnQuickSet2;
        private Button btnQuickSet3;
        private Button btnQuickSet4;
        private TeltaNexOnOffButton btnMagnitudeResponse;
        private TeltaNexOnOffButton btnPhaseResponse;

        public XOver1x2(Node node)
            : base(node)
        {
            this.ithdNode = node as WelneTixBase;
            InitializeComponent();
            this.titleText = "Crossover Filters (1x2)";
            this.SetupGraph();
            this.FilterFamilySvChanged(null, null, Foundation.eSvChangeType.Programmatic);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.lblTitle.Size = new Size(560, 23);
            this.tabControl = Make<TeltaNexTabControl2>(this, "tabControl", 8, 30, null);
            this.tabControl.Size = new Size(520, 24);
            this.tabControl.TabPages.AddRange(new TabPage[] { new TeltaNexTabPage2 { Name = "tpTwoWay", Text = "2-Way" }, new TeltaNexTabPage2 { Name = "tpFourWay", Text = "4-Way" } });
            this.btnQuickSet1 = Make<Button>(this, "btnQuickSet1", 8, 60, "Low-Mid");
            this.btnQuickSet2 = Make<Button>(this, "btnQuickSet2", 98, 60, "Mid-High");
            this.btnQuickSet3 = Make<Button>(this, "btnQuickSet3", 188, 60, "Low-Mid L");
            this.btnQuickSet4 = Make<Button>(this, "btnQuickSet4", 278, 60, "Mid-High L");
            this.btnMagnitudeResponse = Make<TeltaNexOnOffButton>(this, "btnMagnitudeResponse", 368, 60, null);
            this.btnPhaseResponse = Make<TeltaNexOnOffButton>(this, "btnPhaseResponse", 474, 60, null);
            this.btnMagnitudeResponse.State = true;
            this.btnMagnitudeResponse.Size = this.btnPhaseResponse.Size = new Size(40, 23);
            this.Controls.Add(new Label { Text = "Magnitude", Location = new Point(410, 64), AutoSize = true });
            this.Controls.Add(new Label { Text = "Phase", Location = new Point(516, 64), AutoSize = true });
            this.eqGraph = Make<TeltaNexEQGraph>(this, "eqGraph", 8, 90, null);
            this.eqGraph.Size = new Size(520, 220);
            this.eqGraph.Channels = new EQChannel[0];

            this.btnQuickSet4.Click += new EventHandler(this.btnQuickStart4_Click);
            this.btnPhaseResponse.Click += new EventHandler(this.btnPhaseResponse_Click);
            this.btnMagnitudeResponse.Click += new EventHandler(this.btnMaginitudeResponse_Click);
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);

            this.ClientSize = new Size(560, 318);
            this.Name = "XOver1x2";
            this.Text = "Crossover Filters (1x2)";
            this.ResumeLayout(false);
        }

        private static T Make<T>(Control parent, string name, int x, int y, string text) where T : Control, new()
        {
            T control = new T { Name = name, Location = new Point(x, y) };
            if (text != null)
                control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>Each graph channel shows the FIR/IIR crossover curve of its output.</summary>
        protected override TeltaNexEQCurve[] GraphCurves(EQChannel channel)
        {
            TeltaNexFIRCurve curve = new TeltaNexFIRCurve();
            curve.ChannelNumber = channel.ChannelNumber;
            curve.Color = channel.ChannelColor;
            curve.CurveLabel = "FIR" + (channel.ChannelNumber + 1).ToString();
            curve.InSelector = false;
            curve.Name = "teltaNexFirCurve" + (channel.ChannelNumber + 1).ToString();
            curve.ParentChannel = channel;
            curve.ParentGraph = this.eqGraph;
            curve.Size = channel.Size;
            if (this.ithdNode != null)
            {
                FIRIIR_Params[] parameters = new FIRIIR_Params[] { new FIRIIR_Params() };
                MasterXOver1x2.BindFilterCurve(0, channel.ChannelNumber, parameters, this.ithdNode);
                curve.Parameters = (GraphParamBase[])parameters;
            }
            return new TeltaNexEQCurve[] { curve };
        }

        /// <summary>In the four-way tab both outputs share one IIR crossover: output 2 takes output 1's.</summary>
        private void SyncIIRFilters()
        {
            foreach (StateVariable sv in ithdNode.ObjIirCrossoverFilters[0].StateVariables.IDOrderedCollection)
                ithdNode.ObjIirCrossoverFilters[1].StateVariables[sv.ID].SetValue(null, sv.Value);
        }
    }
}
