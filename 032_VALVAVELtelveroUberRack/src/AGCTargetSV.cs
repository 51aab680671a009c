/*
 * Defines the AGC target setting as a SLOPE law over 41 whole-decibel peak-level steps. The full
 * constructor builds the table, and the copy constructor takes the law, unit type and table from
 * an existing instance.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for AGCTargetControlType.
    /// </summary>
    [Serializable]
    public class AGCTargetSV : UberRackSV
    {
        // Populate the array of AGC Target values
        public AGCTargetSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            // UnitsSet offers dB as the unit, while UnitType marks the steps as PEAKLEVEL values.
            this.UnitsSet = Foundation.eSvUnits.dB;
            this.UnitType = Foundation.eSvUnits.PEAKLEVEL;

            // 41 entries, so that index 40 lands exactly on 0.
            double[] tempArray = new double[41];
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Index i holds i - 40, so the table runs -40, -39, ... 0.
                tempArray[i] = i - 40;
            }
            this.UnitValues = tempArray;
        }

        public AGCTargetSV(AGCTargetSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}
