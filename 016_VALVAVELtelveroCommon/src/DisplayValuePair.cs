using System;

namespace VALVAVEL.telvero.Common
{
    /// <summary>
    /// Simple class to hold a list of Display and Value items in a generic manner
    /// </summary>
    public struct DisplayValuePair<ValueType>
    {
        /// <summary>
        /// Immutable once built; default(DisplayValuePair) has a null display and the default
        /// value.
        /// </summary>
        private string _display;
        private ValueType _value;

        public DisplayValuePair(string display, ValueType value) { _display = display; _value = value; }

        public string Display { get { return _display; } }
        public ValueType Value { get { return _value; } }

        /// <summary>
        /// Returns only the display text, so controls that call ToString show the label and not the
        /// value.
        /// </summary>
        public override string ToString()
        {
            return _display;
        }
    }
}
