using System;
using CyriTix;

namespace CrownCommon
{
    /// <summary>A state variable of a Crown device as the Crown device families create them.</summary>
    public class CrownSV : CrownBaseSV
    {
        public CrownSV(UInt16 classID, object anObj)
            : base(classID, anObj)
        {
        }

        public CrownSV(TELTANEX.VALRIBEX.Storage.StateVariable sv)
            : base(sv)
        {
        }
    }
}
