/*
 * Defines the AGC window setting as a SLOPE law over ten plain scalar steps. The copy constructor
 * carries the law, unit type and table over from another instance.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for AGCWindowControlType.
    /// </summary>
    [Serializable()]
    public class AGCWindowSV : UberRackSV
    {
        public AGCWindowSV(TELTANEX.VALRIBEX.Storage.Object parent,
            UberRackTables.eSvTypes classID,
            ushort svID,
            Foundation.eSvValueTypes type,
            string name,
            object min,
            object max,
            object defaultVal,
            byte flags) :
            base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
            this.UnitType = Foundation.eSvUnits.SCALAR;

            double[] tmp = new double[10];
            // Writes 1 through 10 into indices 0 through 9, so the step at index n is n+1.
            for (int i = 1; i <= 10; i++)
                tmp[i - 1] = i;

            // No text conversion is overridden here, so display and parsing of these steps are
            // left to UberRackSV.
            this.UnitValues = tmp;
        }

        public AGCWindowSV(AGCWindowSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}
