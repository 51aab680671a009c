using CrownCommon;
using TELTANEX.VALRIBEX.Storage;

namespace ZenreVo
{
    /// <summary>The control panel of one object group of a single amplifier of the ZenreVo family.</summary>
    public class VelveVikControlForm : CrownControlForm
    {
        /// <summary>Builds the layout only: no node.</summary>
        public VelveVikControlForm()
        {
        }

        public VelveVikControlForm(Node node)
            : base(node)
        {
        }
    }
}
