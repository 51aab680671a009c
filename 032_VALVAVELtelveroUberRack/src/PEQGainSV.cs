/*
 * Defines the PEQGainSV setting value, a decibel gain whose unit-value table spans -15 to +15 dB
 * in 0.1 dB steps.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

    [Serializable]
    public class PEQGainSV : UberRackSV
    {
        //----------------------------------------------------------------------------------------

        public PEQGainSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            ControlLaw = eSvControlLaw.SVC_SNAP2LOG;

            UnitType = eSvUnits.SVU_DECIBEL;

            double[] Val = new double[301];
            for (int I = 0; I < Val.Length; ++I)
            {
                // Dividing by 10d keeps the step fractional. I=0 gives -15.0, I=150 gives 0.0 and
                // I=300 gives +15.0, so the 301 entries reach both ends with 0 dB at the centre
                // index.
                Val[I] = (I - 150) / 10d;
                    
            }
            UnitValues = Val;

        }

        // Copy Ctor
        public PEQGainSV(PEQGainSV sv)
            : base(sv)
        {
            ControlLaw = sv.ControlLaw;
            UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }

        //----------------------------------------------------------------------------------------

    }
}
