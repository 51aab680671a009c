/*
 * Defines a LIST setting that picks the unit delays are shown in, pairing a byte enum with the
 * display strings at the same positions.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for DelayUnitsControlType.
    /// </summary>
    public class DelayUnitsSV : UberRackSV
    {
        /// <summary>
        /// Indexed by Type: SECONDS (0) shows as "Milliseconds", and the last entry lines up with
        /// UNKNOWN. This one static array fills UnitStrings in every full construction.
        /// </summary>
        private static string[] _StringValues = { "Milliseconds", "Feet", "Meters", "??" };

        public enum Type : byte
        {
            SECONDS = 0,
            FEET,
            METERS,
            UNKNOWN
        }

        public DelayUnitsSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.ControlLaw = Foundation.eSvControlLaw.LIST;
            this.UnitStrings = _StringValues;
        }

        public DelayUnitsSV(DelayUnitsSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitStrings = sv.UnitStrings;
        }

    }
}
