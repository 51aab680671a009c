/*
 * Provides delay-length settings whose unit value is a time in seconds and whose raw value is that
 * time multiplied by 96000. BaseDelayLengthSV holds all of the conversion logic. ResolveDelay
 * rounds the raw count down to an even number when the parent node's SampleRate is 0, and the text
 * conversions show and accept SECONDS as milliseconds after that rounding. Because display and
 * parsing both pass through ResolveDelay, shown and entered values stay on the same grid. The six
 * DelayLength subclasses repeat the base unit setup and add nothing else, so a change in behaviour
 * belongs in the base class.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    public class BaseDelayLengthSV : UberRackSV
    {
        public BaseDelayLengthSV(TELTANEX.VALRIBEX.Storage.Object parent,
                                            UberRackTables.eSvTypes classID,
                                            ushort svID,
                                            Foundation.eSvValueTypes type,
                                            string name,
                                            object min,
                                            object max,
                                            object defaultVal,
                                            byte flags) : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.UnitType = Foundation.eSvUnits.SECONDS;
            // Seconds is the working unit; feet and meters are offered as alternatives in the unit
            // set.
            this.UnitsSet = Foundation.eSvUnits.SECONDS | Foundation.eSvUnits.FEET | Foundation.eSvUnits.METERS;

            this.ControlLaw = Foundation.eSvControlLaw.SCALAR; // Allows for introduction of legacy controlLaw
        }

        /// <summary>
        /// Copies the law and table from the source instance.
        /// </summary>
        public BaseDelayLengthSV(BaseDelayLengthSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitValues = sv.UnitValues;
        }

        /// <summary>
        /// Scales a unit value in seconds by 96000 before the base conversion, so 0.001 becomes 96.
        /// </summary>
        public override object UnitValueToValue(double Val)
        {
            return base.UnitValueToValue((Val * 96000.0));
        }

        /// <summary>
        /// Works the other way from UnitValueToValue but does not call the base: the raw value is
        /// converted to double and divided by 96000, so 96 gives 0.001.
        /// </summary>
        public override double ValueToUnitValue(object Val)
        {
            return (Convert.ToDouble(Val) / 96000.0);
        }

        /// <summary>
        /// Converts a unit value to its raw count and, when the node's SampleRate is 0, rounds that
        /// count down to an even number before converting it back. For any other rate it returns
        /// the input untouched. Both text conversions call it first.
        /// </summary>
        public double ResolveDelay(double unitValue)
        {
            // Convert.ToUInt32 turns the raw value into a whole count; a negative value cannot be
            // represented and throws.
            uint val = Convert.ToUInt32(UnitValueToValue(unitValue));
            // Requires Parent to be an UberRackObject whose Node is an UberRackNode; otherwise the
            // casts throw InvalidCastException.
            if (((UberRackNode)((UberRackObject)this.Parent).Node).Glob.SampleRate == 0x0)
            { //96k
                // Clears the lowest bit, so a count of 97 becomes 96 and is returned as 0.001 s,
                // while 96 is kept.
                uint tmp = val - (val % 2);
                return ValueToUnitValue(tmp);
            }
            else
            {
                // Other SampleRate values leave the value as given, not even rounded to a whole
                // raw count.
                return unitValue;
            }
        }

        /// <summary>
        /// Snaps the value through ResolveDelay, then shows SECONDS as milliseconds with at most
        /// three decimals, e.g. 0.0015 s as "1.5ms". Other units go to the base with the snapped
        /// value, and Format and AppendAttribute only reach the base in that case.
        /// </summary>
        public override string UnitValueToUnitStringAttributed(double dVal,
                                                              Foundation.eSvUnits unit,
                                                              string Format,
                                                              bool AppendAttribute)
        {
            dVal = (this as BaseDelayLengthSV).ResolveDelay(dVal);
            if (unit == Foundation.eSvUnits.SECONDS)
                return string.Format("{0:0.###}ms", (dVal * 1000.0));
            return base.UnitValueToUnitStringAttributed(dVal, unit, Format, AppendAttribute);
        }

        /// <summary>
        /// Reads SECONDS text as a number of milliseconds: "1.5" is divided by 1000 to 0.0015,
        /// snapped by ResolveDelay and written back as plain text for the base to parse. Text that
        /// double.Parse rejects, such as "1.5ms", goes to the base unchanged, as does text in any
        /// other unit.
        /// </summary>
        public override double UnitStringToUnitValueAttributed(string sVal, Foundation.eSvUnits unit)
        {
            double val = 0;
            bool valueParsed = false;
            // Only FormatException is swallowed; a null string still throws from double.Parse.
            try
            {
                val = double.Parse(sVal);
                valueParsed = true;
            }
            catch (System.FormatException e)
            {
            }

            if (unit == Foundation.eSvUnits.SECONDS && valueParsed)
                return base.UnitStringToUnitValueAttributed(string.Format("{0}", (this as BaseDelayLengthSV).ResolveDelay((val / 1000.0))), unit);
            return base.UnitStringToUnitValueAttributed(sVal, unit);
        }
    }

    /// <summary>
    /// DelayLength0SV and the five subclasses after it repeat the base constructor's law and unit
    /// settings and add no behaviour of their own.
    /// </summary>
    [Serializable]
    public class DelayLength0SV : BaseDelayLengthSV
    {
        public DelayLength0SV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SECONDS;
            this.UnitsSet = Foundation.eSvUnits.SECONDS |
                Foundation.eSvUnits.FEET |
                Foundation.eSvUnits.METERS;

            this.ControlLaw = Foundation.eSvControlLaw.SCALAR; // Allows for introduction of legacy controlLaw
        }

        /// <summary>
        /// Like the base copy constructor, takes the law and table from the source.
        /// </summary>
        public DelayLength0SV(DelayLength0SV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitValues = sv.UnitValues;
        }
    }

    /// <summary>
    /// Same settings and conversions as DelayLength0SV.
    /// </summary>
    [Serializable]
    public class DelayLength85SV : BaseDelayLengthSV
    {
        public DelayLength85SV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SECONDS;
            this.UnitsSet = Foundation.eSvUnits.SECONDS |
                Foundation.eSvUnits.FEET |
                Foundation.eSvUnits.METERS;

            this.ControlLaw = Foundation.eSvControlLaw.SCALAR; // Allows for introduction of legacy controlLaw
        }

        public DelayLength85SV(DelayLength85SV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitValues = sv.UnitValues;
        }
    }

    /// <summary>
    /// Same settings and conversions as DelayLength0SV.
    /// </summary>
    [Serializable]
    public class DelayLength170SV : BaseDelayLengthSV
    {
        public DelayLength170SV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SECONDS;
            this.UnitsSet = Foundation.eSvUnits.SECONDS |
                Foundation.eSvUnits.FEET |
                Foundation.eSvUnits.METERS;

            this.ControlLaw = Foundation.eSvControlLaw.SCALAR; // Allows for introduction of legacy controlLaw
        }

        public DelayLength170SV(DelayLength170SV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitValues = sv.UnitValues;
        }
    }

    /// <summary>
    /// Same settings and conversions as DelayLength0SV.
    /// </summary>
    [Serializable]
    public class DelayLength340SV : BaseDelayLengthSV
    {
        public DelayLength340SV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SECONDS;
            this.UnitsSet = Foundation.eSvUnits.SECONDS |
                Foundation.eSvUnits.FEET |
                Foundation.eSvUnits.METERS;

            this.ControlLaw = Foundation.eSvControlLaw.SCALAR; // Allows for introduction of legacy controlLaw
        }

        public DelayLength340SV(DelayLength340SV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitValues = sv.UnitValues;
        }
    }

    /// <summary>
    /// Same settings and conversions as DelayLength0SV.
    /// </summary>
    [Serializable]
    public class DelayLength680SV : BaseDelayLengthSV
    {
        public DelayLength680SV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SECONDS;
            this.UnitsSet = Foundation.eSvUnits.SECONDS |
                Foundation.eSvUnits.FEET |
                Foundation.eSvUnits.METERS;

            this.ControlLaw = Foundation.eSvControlLaw.SCALAR; // Allows for introduction of legacy controlLaw
        }

        public DelayLength680SV(DelayLength680SV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitValues = sv.UnitValues;
        }
    }

    /// <summary>
    /// Same settings and conversions as DelayLength0SV.
    /// </summary>
    [Serializable]
    public class DelayLength1360SV : BaseDelayLengthSV
    {
        public DelayLength1360SV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SECONDS;
            this.UnitsSet = Foundation.eSvUnits.SECONDS |
                Foundation.eSvUnits.FEET |
                Foundation.eSvUnits.METERS;

            this.ControlLaw = Foundation.eSvControlLaw.SCALAR; // Allows for introduction of legacy controlLaw
        }

        public DelayLength1360SV(DelayLength1360SV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitValues = sv.UnitValues;
        }
    }
}
