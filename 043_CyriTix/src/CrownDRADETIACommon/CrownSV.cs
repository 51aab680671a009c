using CyriTix;

namespace CrownDRADETIACommon
{
    /// <summary>A state variable of a Crown/DRADETIA DSP node's model.</summary>
    public class CrownSV : CrownBaseSV
    {
        public CrownSV(ushort classID, object anObj)
            : base(classID, anObj)
        {
        }
    }
}
