using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

    /// <summary>
    /// A zone controller's level: the value is a step (0 to 80) of the 81 whole-decibel levels
    /// from -80 to 0 dB, which the wizard's trackbars step through by index.
    /// </summary>
    [Serializable]
    public class ZCLevelSV : UberRackSV
    {
        public ZCLevelSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            UnitType = eSvUnits.SVU_DECIBEL;

            double[] Val = new double[81];
            for (int I = 0; I < Val.Length; ++I)
                Val[I] = I - 80;
            UnitValues = Val;
        }

        // Copy Ctor
        public ZCLevelSV(ZCLevelSV sv)
            : base(sv)
        {
            UnitType = sv.UnitType;
            UnitValues = sv.UnitValues;
        }
    }
}
