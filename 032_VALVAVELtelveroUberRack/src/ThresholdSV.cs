/*
 * Defines a threshold setting as a SLOPE law over 61 whole-decibel peak-level steps. The copy
 * constructor carries the law, unit type and table over from another instance.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for CompThresholdControlType.
    /// </summary>
    [Serializable]
    public class ThresholdSV : UberRackSV
    {

        public ThresholdSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            // Offers dB as the unit set and marks the steps as PEAKLEVEL values.
            this.UnitsSet = Foundation.eSvUnits.dB;
            this.UnitType = Foundation.eSvUnits.PEAKLEVEL;

            double[] tmp = new double[61];
            for (int i = 0; i < tmp.Length; i++)
            {
                // Index i holds i - 60, giving -60 dB at index 0 and 0 dB at index 60 in 1 dB
                // steps.
                tmp[i] = i - 60;
            }
            this.UnitValues = tmp;
        }

        public ThresholdSV(ThresholdSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}
