/*
 * Marks an enum member with an older XML tag, which XMLTagUtility tries when the member's own name
 * finds nothing.
 */
using System;

namespace TELTANEX.VALRIBEX.Storage
{
    internal class XMLBackwardCompatibileTagAttribute : Attribute
    {
        public string Value { get; private set; }
        public XMLBackwardCompatibileTagAttribute(string value)
        {
            this.Value = value;
        }
    }
}
