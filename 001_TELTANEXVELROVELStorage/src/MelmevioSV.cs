/*
 * Adds no members of its own: the constructor passes every argument unchanged to HodgeSV, which
 * sets the value's fields, flags and access byte and then puts the value at its default.
 */
using Foundation;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>Base of the generated Brain/McFly state variables.</summary>
    public class MelmevioSV : HodgeSV
    {
        public MelmevioSV(Object parent, ushort classId, ushort id, eSvValueTypes valueType, eSvControlLaw controlLaw,
            eSvUnits unitType, eSvUnits unitsSet, string name, object min, object max, object defaultValue,
            SVFLAGS flags, byte access)
            : base(parent, classId, id, valueType, controlLaw, unitType, unitsSet, name, min, max, defaultValue, flags, access)
        {
        }
    }
}
