using CrownCommon;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace CrownBenelux
{
    /// <summary>
    /// The control panel of one object group of a single Benelux amplifier: a Crown control
    /// form over the one node, with the node as a Benelux node and the object being bound.
    /// </summary>
    public class CrownBLXControlForm : CrownControlForm
    {
        /// <summary>The panel's node as a Benelux node; null for any other node.</summary>
        protected CrownBeneluxBase cNode;
        /// <summary>The object the panel's controls are being bound to.</summary>
        protected Object obj;

        /// <summary>Builds the layout only: no node.</summary>
        public CrownBLXControlForm()
        {
        }

        public CrownBLXControlForm(Node node)
            : base(node)
        {
            cNode = node as CrownBeneluxBase;
        }

        public CrownBLXControlForm(Node node, int channel)
            : base(node, channel)
        {
            cNode = node as CrownBeneluxBase;
        }

        /// <summary>The crossover graph of a panel that shows one (built by its designer half); null otherwise.</summary>
        protected TeltaNexEQGraph eqGraph;

        /// <summary>
        /// Builds the crossover graph's channels afresh, one per output (two), each holding the
        /// curves GraphCurves gives it; the old channels and curves are detached first.
        /// </summary>
        protected virtual void SetupGraph()
        {
            if (eqGraph == null)
                return;
            BraveRiaGraphs.InitializeGraphDefaults(eqGraph);
            if (eqGraph.Channels != null)
                foreach (EQChannel channel in eqGraph.Channels)
                {
                    foreach (TeltaNexEQCurve curve in channel.Curves)
                        curve.Detach();
                    channel.Detach();
                }
            eqGraph.ShowSumCurves = false;
            EQChannel[] channels = new EQChannel[2];
            for (int index = 0; index < channels.Length; ++index)
            {
                EQChannel channel = new EQChannel();
                channel.ChannelColor = CrownColors.GetCurveColor((byte)index);
                channel.ChannelLabel = "Channel " + (index + 1).ToString();
                channel.ChannelNumber = index;
                channel.Name = "eqChannel" + (index + 1).ToString();
                channel.ParentGraph = eqGraph;
                channel.Size = new System.Drawing.Size(eqGraph.Width - 2 * eqGraph.MarginWidth, eqGraph.Height - 2 * eqGraph.MarginHeight);
                channel.StateVariableItems = new StateVariableItem[0];
                channel.Curves = GraphCurves(channel);
                foreach (TeltaNexEQCurve curve in channel.Curves)
                    eqGraph.Controls.Add(curve);
                channels[index] = channel;
            }
            eqGraph.Channels = channels;
        }

        /// <summary>The curves one channel of the crossover graph shows, bound to the panel's filters; none here.</summary>
        protected virtual TeltaNexEQCurve[] GraphCurves(EQChannel channel)
        {
            return new TeltaNexEQCurve[0];
        }

        /// <summary>A filter value changed (null sender and sv: a batch of writes ended): the crossover graph is redrawn from the values.</summary>
        protected virtual void FilterFamilySvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            if (eqGraph != null)
                eqGraph.Invalidate(true);
        }
    }
}
