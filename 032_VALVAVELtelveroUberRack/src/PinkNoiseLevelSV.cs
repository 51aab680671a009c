/*
 * Defines the PinkNoiseLevelSV setting value, a decibel level whose unit-value table runs from -20
 * to +20 dB in whole-decibel steps.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

    //================================================================================================
    //
    //================================================================================================

    [Serializable]
    public class PinkNoiseLevelSV : UberRackSV
    {
        //--------------------------------------------------------------------------------

        public PinkNoiseLevelSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            ControlLaw = eSvControlLaw.SVC_SNAP2LOG;

            UnitType = eSvUnits.SVU_DECIBEL;

            // The declared size of 41 must equal the number of initializers or the compiler
            // rejects it: 20 negative steps, then 0, then 20 positive steps.
            UnitValues = new double[41] { -20, -19, -18, -17, -16, -15, -14, -13, -12, -11, -10, -9, -8, -7, -6, -5, -4, -3, -2, -1, 0, 1, 2, 3,4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
            // These label positions are the same five values that MixGainSV uses.
            UnitLabels = new double[] { Double.NegativeInfinity, -10, 0, 10, 20 };
        }

        // Copy Ctor
        public PinkNoiseLevelSV(PinkNoiseLevelSV sv)
            : base(sv)
        {
            ControlLaw = sv.ControlLaw;
            UnitType = sv.UnitType;
            UnitValues = sv.UnitValues;
        }

        //--------------------------------------------------------------------------------
    }
}
