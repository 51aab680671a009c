/*
 * Defines a read-only meter setting value that stores a linear ratio but presents it in decibels,
 * converting with 10^(dB/20) and 20·log10 before the base conversions run.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

    [Serializable]
    public class FloatMeterSV : UberRackSV
    {
        public FloatMeterSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = eSvControlLaw.SVC_NONE;

            this.UnitsSet = eSvUnits.SVU_NONE | eSvUnits.SVU_DB_RELATIVE | eSvUnits.SVU_SYNTH;
            this.UnitType = eSvUnits.SVU_SYNTH;

            this.DeveloperIsWritable = false;
            // Don't serialize Meters in save block. 
            this.IsSerializeable = false;
        }

        // Copy Ctor
        public FloatMeterSV(FloatMeterSV sv)
            : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
        }

        public override object UnitValueToValue(double Val)
        {
            // 20 dB becomes 10^(20/20) = 10, 0 dB becomes 1, and -20 dB becomes 0.1.
            return base.UnitValueToValue(Math.Pow(10, Val / 20));    // 10 to the power of new value over 20

        }


        public override double ValueToUnitValue(object Val)
        {
            // This reverses the conversion above: 0.1 gives -20 dB, a raw 0 gives negative
            // infinity, and a negative value gives NaN from Math.Log10.
            return base.ValueToUnitValue(20 * Math.Log10(Convert.ToDouble(Val)));

        }
    }
}
