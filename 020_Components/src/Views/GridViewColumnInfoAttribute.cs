/*
 * Repeatable attribute on classes or properties that describes a grid column (header, width,
 * template, position and property name), plus a comparer that matches attributes by property name,
 * ignoring case.
 */
using System;
using System.Collections.Generic;

namespace Components.Views
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple=true)]
    public class GridViewColumnInfoAttribute : Attribute
    {
        public string HeaderName { get; set; }
        public int Width { get; set; }
        public string ColumnTemplate { get; set; }
        public int Position { get; set; }
        public string PropertyName { get; set; }

    }

    public class GridViewColumnInfoAttributeComparer : IEqualityComparer<GridViewColumnInfoAttribute>
    {
        public bool Equals(GridViewColumnInfoAttribute x, GridViewColumnInfoAttribute y)
        {
            // A null on either side, even on both, counts as unequal.
            if (x == null || y == null)
            {
                return false;
            }

            // Lower-casing both names makes "Name" and "NAME" equal; two null PropertyName values
            // also compare equal.
            return x.PropertyName?.ToLowerInvariant() == y.PropertyName?.ToLowerInvariant();
        }

        public int GetHashCode(GridViewColumnInfoAttribute obj)
        {
            // Null attributes and null names hash to 0, which matches Equals treating two null
            // names as equal.
            if (obj == null || obj.PropertyName == null)
            {
                return 0;
            }

            return obj.PropertyName.ToLowerInvariant().GetHashCode();
        }
    }

}
