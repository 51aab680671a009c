/*
 * Keeps one panel's presets, with number-based lookups and position-based access side by side. Add
 * and Insert do not keep number order; only Sort restores it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The presets of one control panel, ordered by preset number.
    /// </summary>
    public class PresetCollection : IEnumerable
    {
        private readonly List<PanelPreset> _presets = new List<PanelPreset>();

        public PresetCollection()
        {
        }

        /// <summary>
        /// Copies the other collection's preset references into a new list, so both share
        /// PanelPreset instances. LastStoredPresetName is not copied.
        /// </summary>
        public PresetCollection(PresetCollection presets, FormId panelId)
        {
            PanelId = panelId;
            _presets.AddRange(presets._presets);
        }

        public FormId PanelId { get; private set; }

        public string LastStoredPresetName { get; set; }

        public int Count { get { return _presets.Count; } }

        public PanelPreset this[int index] { get { return _presets[index]; } }

        /// <summary>The key of a panel's preset: panel id and number.</summary>
        public static string ToKey(FormId panelId, int presetNumber)
        {
            // The key uses FormId's text form, so panel text "P" and preset 3 give "P:3".
            return panelId + ":" + presetNumber;
        }

        public void Add(PanelPreset preset)
        {
            _presets.Add(preset);
        }

        public void Insert(int index, PanelPreset preset)
        {
            _presets.Insert(index, preset);
        }

        public bool Contains(int presetNumber)
        {
            // Matches the preset number, not the list position that the indexer and RemoveAt use.
            return _presets.Any(p => p.Number == presetNumber);
        }

        public void RemoveAt(int index)
        {
            _presets.RemoveAt(index);
        }

        public bool RemovePreset(int presetNumber)
        {
            return _presets.RemoveAll(p => p.Number == presetNumber) > 0;
        }

        public void Sort()
        {
            // List.Sort is not stable, so presets with equal numbers may swap.
            _presets.Sort((a, b) => a.Number.CompareTo(b.Number));
        }

        public void Clear()
        {
            _presets.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _presets.GetEnumerator();
        }
    }
}
