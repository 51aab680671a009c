/*
 * Defines a decibel gain setting value whose bottom step is negative infinity. The constructor
 * builds a table that is coarse at low levels and fine near 0 dB, plus five label positions. The
 * two overrides show negative infinity as "-Inf" and parse any text starting with "-inf", in any
 * case, back to it. All other values go to the base.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

    [Serializable]
    public class MixGainSV : UberRackSV
    {
        //--------------------------------------------------------------------------------

        public MixGainSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            ControlLaw = eSvControlLaw.SVC_SNAP2LOG;

            UnitType = eSvUnits.SVU_DECIBEL;

            // Exactly 416 slots are filled. They are six fixed entries (-inf, -60, -50, -40, -35,
            // -30), then ten whole decibels from -29 to -20, then 400 tenth-decibel steps from
            // -19.9 to +20.0. Changing any range means resizing the array to match.
            int I = 0;
            double[] Val = new double[416];
            Val[I++] = double.NegativeInfinity;
            Val[I++] = (-60);
            Val[I++] = (-50);
            Val[I++] = (-40);
            Val[I++] = (-35);
            Val[I++] = (-30);
            for (int J = -29; J <= -20; ++J)
              Val[I++] = J;
            for (int J= -199; J <= 200; ++J)
              Val[I++] = J / 10.0;
            UnitValues = Val;

            UnitLabels = new double[]{ Double.NegativeInfinity, -10d, 0d, 10d, 20d };

        }

        // Copy Ctor
        public MixGainSV(MixGainSV sv)
            : base(sv)
        {
            ControlLaw = sv.ControlLaw;
            UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }

public override double UnitStringToUnitValueAttributed(string sVal, eSvUnits unit)
        {
            if (sVal.ToUpper().StartsWith("-INF"))
            {
                return double.NegativeInfinity;
            }

            return base.UnitStringToUnitValueAttributed(sVal, unit);
        }

        public override string UnitValueToUnitStringAttributed(double dVal, eSvUnits unit, string Format, bool AppendAttribute)
        {
            if (dVal == double.NegativeInfinity)
            {
                return "-Inf";
            }

            return base.UnitValueToUnitStringAttributed(dVal, unit, Format, AppendAttribute);
        }

        //--------------------------------------------------------------------------------
    }
}
