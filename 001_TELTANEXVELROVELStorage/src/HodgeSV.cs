using System.ComponentModel;
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Base of the generated wireless state variables: a Storage state variable described by its
    /// class id, id, value type, control law, units, name, range, default, flags and access
    /// byte. It starts at its default value.
    /// </summary>
    public class HodgeSV : StateVariable
    {
        public HodgeSV(Object parent, ushort classId, ushort id, eSvValueTypes valueType, eSvControlLaw controlLaw,
            eSvUnits unitType, eSvUnits unitsSet, string name, object min, object max, object defaultValue,
            SVFLAGS flags, byte access)
            : base(classId, parent, null)
        {
            ID = id;
            DataType = valueType;
            ControlLaw = controlLaw;
            UnitType = unitType;
            UnitsSet = unitsSet;
            Name = name;
            Min = min;
            Max = max;
            AccessRights = access;
            SetFlagsWithoutNotifying(flags);
            SetDefaultValue(this, defaultValue);
            SetToDefault();
            IsModified = false;
        }

        /// <summary>Describing text shown as help for this value.</summary>
        [Browsable(false)]
        public string Info { get; set; }

        /// <summary>True keeps the value out of the explorer grid.</summary>
        [Browsable(false)]
        public bool ExplorerExcludeHelper { get; set; }
    }
}
