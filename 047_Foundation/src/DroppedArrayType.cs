/*
 * Turns stored array-type names, legacy ones included, into DroppedArrayType values and reads
 * template metadata attached to those values. ConvertToEnum uses the private _map to fold each
 * legacy name into one current value. IsRowStack and IsFlownArrayStack test a raw string against a
 * legacy name directly. GetAttribute returns the TemplateAttribute, holding category and name,
 * declared on an enum member.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
    /// <summary>
    /// DroppedArrayTypeUtility is a static class
    /// </summary>
    public static class DroppedArrayTypeUtility
    {
        private enum LegacyDroppedArrayType
        {
            Invalid,
            RowStack,
            ColumnStack,
            FlownArray,
            FlownArrayStack,
            DistributedFill
        }

        /// <summary>
        /// Maps each current value to the legacy names it absorbs. No legacy name appears in two
        /// lists, so a legacy string converts to exactly one value. RepeatingArray takes two of
        /// them: FlownArrayStack and ColumnStack.
        /// </summary>
        private static Dictionary<DroppedArrayType, List<LegacyDroppedArrayType>> _map = 
            new Dictionary<DroppedArrayType, List<LegacyDroppedArrayType>>()
            {
                {DroppedArrayType.FlownArray, new List<LegacyDroppedArrayType>(){LegacyDroppedArrayType.FlownArray}},
                {DroppedArrayType.RepeatingArray, new List<LegacyDroppedArrayType>(){LegacyDroppedArrayType.FlownArrayStack, LegacyDroppedArrayType.ColumnStack}},
                {DroppedArrayType.DistributedFill, new List<LegacyDroppedArrayType>(){LegacyDroppedArrayType.DistributedFill}},
                {DroppedArrayType.DistributedSubwoofer, new List<LegacyDroppedArrayType>(){LegacyDroppedArrayType.RowStack}},
                {DroppedArrayType.Invalid, new List<LegacyDroppedArrayType>(){LegacyDroppedArrayType.Invalid}}
            };

        /// <summary>
        /// Walks the values in declaration order and returns the first whose own name, or one of
        /// whose legacy names, equals value exactly and case-sensitively. For "ColumnStack" no name
        /// matches, so the walk reaches RepeatingArray, whose legacy list holds it. A null, empty
        /// or unknown string stays Invalid.
        /// </summary>
        public static DroppedArrayType ConvertToEnum(string value)
        {
            DroppedArrayType result = DroppedArrayType.Invalid;

            foreach (DroppedArrayType type in Enum.GetValues(typeof(DroppedArrayType)))
            {
                if (value == type.ToString())
                {
                    result = type;
                    break;
                }

                if (_map.ContainsKey(type) && _map[type].Any(t=>t.ToString() == value))
                {
                    result = type;
                    break;
                }
            }
            return result;
        }

        public static TemplateAttribute GetAttribute(DroppedArrayType arrayType)
        {
            // Enum members are public static fields, so this reads the attribute off the member's
            // field. It returns null when that member declares no TemplateAttribute.
            return typeof(DroppedArrayType).GetField(arrayType.ToString()).GetCustomAttribute<TemplateAttribute>(false);
        }

        public static bool IsRowStack(string value)
        {
            // ConvertToEnum folds RowStack into DistributedSubwoofer, so the legacy name can only
            // be told apart on the unconverted string.
            return value == DroppedArrayTypeUtility.LegacyDroppedArrayType.RowStack.ToString();
        }

        public static bool IsFlownArrayStack(string value)
        {
            // FlownArrayStack and ColumnStack both convert to RepeatingArray, so only the raw
            // string separates them.
            return value == DroppedArrayTypeUtility.LegacyDroppedArrayType.FlownArrayStack.ToString();
        }
    }

    public class TemplateAttribute : Attribute
    {
        public string Category { get; private set; } 
        public string Name { get; private set; }

        public TemplateAttribute(string category, string name)
        {
            // Null arguments become empty strings, so Category and Name are never null.
            this.Category = category ?? string.Empty;
            this.Name = name ?? string.Empty;
        }
    }
}

namespace Foundation
{
    /// <summary>
    /// How a speaker array was dropped onto the venue; the names are also read from array
    /// templates and venue files (see DroppedArrayTypeUtility.ConvertToEnum).
    /// </summary>
    public enum DroppedArrayType
    {
        Invalid,
        NONE,
        Default,
        LineArray,
        FlownArray,
        HangingArray,
        PointSource,
        Delay,
        Combo,
        CustomRack,
        LoadRack,
        MoveArray,
        Aliased,
        RepeatingArray,
        RepeatingAlias,
        RepeatingTemplate,
        RepeatingArrayTraditional,
        RepeatingArrayDistributedSubwoofer,
        RepeatingArray_DifferentHardware,
        EndDrawnRepeatArray,
        HybridDrawnRepeatArray,
        RAT,
        RATPair,
        MANRAT,
        DistributedFill,
        DFILL,
        DistributedSubwoofer,
        DistributedSubwooferArray,
        DistributedSubArray,
        DSW,
        AdminDSW,
        Wall,
        Grid
    }
}
