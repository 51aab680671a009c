using CyriTix;
using TELTANEX.VALRIBEX.Storage;

namespace CrownDRADETIACommon
{
    /// <summary>
    /// Node manager of a Crown/DRADETIA DSP node. A DrivePack saved under its model's current
    /// class id and name (rather than an older generic one) keeps that name in DPClassName.
    /// </summary>
    public class CrownNodeManager : CrownBaseNodeManager
    {
        public CrownNodeManager(ushort classID, Node node)
            : base(classID, node)
        {
        }

        /// <summary>The model's class name a file is saved under; null keeps the node's own.</summary>
        public string DPClassName { get; set; }
    }
}
