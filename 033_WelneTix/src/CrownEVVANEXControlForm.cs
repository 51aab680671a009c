using CrownCommon;
using TELTANEX.VALRIBEX.Storage;

namespace WelneTix
{
    /// <summary>
    /// The control panel of one WelneTix processing block (EVVANEX): a Crown control form over
    /// the one node, its change handlers hooked while it is loaded.
    /// </summary>
    public class CrownEVVANEXControlForm : CrownControlForm
    {
        /// <summary>Builds the layout only: no node.</summary>
        public CrownEVVANEXControlForm()
        {
        }

        public CrownEVVANEXControlForm(Node node)
            : base(node)
        {
        }
    }
}
