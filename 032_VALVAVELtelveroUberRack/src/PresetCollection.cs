using System;
using System.Collections;
using System.Collections.Generic;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A node's presets, each knowing its slot number (Preset.Index). Add puts a preset in the next
	/// slot, Insert in a given one; Sort orders them by slot, so that once all slots are filled
	/// the list position is the slot number. Contains and RemovePreset go by slot number,
	/// the indexer and RemoveAt by list position.
	/// </summary>
	public class PresetCollection : IEnumerable
	{
		private List<Preset> _Presets = new List<Preset>();

		public int Count
		{
			get { return _Presets.Count; }
		}

		public Preset this[int position]
		{
			get { return _Presets[position]; }
			set { _Presets[position] = value; }
		}

		public void Add(Preset preset)
		{
			preset.Index = _Presets.Count;
			_Presets.Add(preset);
		}

		public void Insert(int presetNum, Preset preset)
		{
			preset.Index = presetNum;
			_Presets.Insert(Math.Min(presetNum, _Presets.Count), preset);
		}

		public bool Contains(int presetNum)
		{
			return _Presets.Exists(p => p.Index == presetNum);
		}

		public void RemovePreset(int presetNum)
		{
			_Presets.RemoveAll(p => p.Index == presetNum);
		}

		public void RemoveAt(int position)
		{
			_Presets.RemoveAt(position);
		}

		public void Clear()
		{
			_Presets.Clear();
		}

		public void Sort()
		{
			_Presets.Sort();
		}

		public IEnumerator GetEnumerator()
		{
			return _Presets.GetEnumerator();
		}
	}
}
