/*
 * Hands out colors from a fixed eleven-entry palette in turn through one shared, lazily created
 * instance, with Color, Set and Reset all moving the same cursor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Utilities
{
    public sealed class PMGroupColorHelper
    {
        List<string> _colorCollection = new List<string>
        {
            "#b71c1c",
            "#311b92",
            "#880e4f",
            "#e65100",
            "#0d47a1",
            "#9e005d",
            "#1b5e20",
            "#4a148c",
            "#827717",
            "#440e62",
            "#f57f17"
        };

        private static Lazy<PMGroupColorHelper> _instance = new Lazy<PMGroupColorHelper>(() => new PMGroupColorHelper());
        public static PMGroupColorHelper Instance { get => _instance.Value; }

        int _count, _index;

        PMGroupColorHelper()
        {
            _count = _colorCollection.Count;
            _index = 0;
        }

        public ReadOnlyCollection<string> PaletteColor { get => _colorCollection.AsReadOnly(); }

        public string Color
        {
            get
            {
                // Wraps after the last entry, so the twelfth read returns "#b71c1c" again.
                if (_index == _count) Reset();
                return _colorCollection[_index++];
            }
        }

        public void Reset() => _index = 0;

        public void Set(string color)
        {
            // Blank or unknown colors restart the rotation at the first entry.
            if (string.IsNullOrWhiteSpace(color) || !_colorCollection.Contains(color))
            {
                _index = 0;
                return;
            }

            // Resumes after the given color: setting "#b71c1c" makes the next Color "#311b92", and
            // setting "#f57f17" gives index 11, which the getter wraps to 0.
            _index = _colorCollection.IndexOf(color) + 1;
        }
    }
}
