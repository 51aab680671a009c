/*
 * Gives the AGC gain setting a SLOPE law over a fixed table of twenty plain scalar steps. The full
 * constructor builds the table and the copy constructor carries it over unchanged.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// This defines a pop-up of fixed pre-defined settings for the AGC
    /// Gain control.
    /// </summary>
    [Serializable]
    public class AGCGainSV : UberRackSV
    {
        public AGCGainSV(TELTANEX.VALRIBEX.Storage.Object parent,
                        UberRackTables.eSvTypes classID,
                        ushort svID,
                        Foundation.eSvValueTypes type,
                        string name,
                        object min,
                        object max,
                        object defaultVal,
                        byte flags
            ) :
            base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
            this.UnitType = Foundation.eSvUnits.SCALAR;
            double[] tmp = new double[20];
            // Fills indices 0 to 19 with 1 through 20, so index n holds the value n+1.
            for (int i = 1; i <= 20; i++)
                tmp[i - 1] = i;
            this.UnitValues = tmp;
        }

        public AGCGainSV(AGCGainSV sv) : base(sv)
        {
            // Takes the law, unit type and table from the source rather than rebuilding them.
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}
