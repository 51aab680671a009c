using CrownCommon;
using CyriTix;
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
    }
}
