/*
 * Defines a SLOPE-law setting whose steps are a fixed ascending table of times in seconds, built
 * once in the full constructor. The copy constructor takes the law, unit type and table from an
 * existing instance instead of rebuilding them.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for AGCAttackControlType.
    /// </summary>
    [Serializable]
    public class AGCAttackSV : UberRackSV
    {
        public AGCAttackSV(TELTANEX.VALRIBEX.Storage.Object parent,
                                    UberRackTables.eSvTypes classID,
                                    ushort svID,
                                    Foundation.eSvValueTypes type,
                                    string name,
                                    object min,
                                    object max,
                                    object defaultVal,
                                    byte flags) : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
            this.UnitType = Foundation.eSvUnits.SECONDS;

            // 121 steps, 0.05 apart from 1.0 until the running value reaches about 3.95, then 0.1
            // apart.
            double[] tmp = new double[121];
            double cur = 1.0;
            for (int i = 0; i < tmp.Length; i++)
            {
                // Rounding to two places keeps accumulated floating-point error out of the stored
                // steps. The test below still compares the unrounded running value.
                tmp[i] = Math.Round(cur, 2);
                if (cur < 3.95)
                    cur += 0.05;
                else
                    cur += 0.1;
            }
            this.UnitValues = tmp;
        }

        public AGCAttackSV(AGCAttackSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}
