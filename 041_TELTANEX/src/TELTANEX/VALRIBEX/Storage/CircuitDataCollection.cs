using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TELTANEX.VALRIBEX.Storage
{
	public class CircuitDataCollection : IReadOnlyDictionary<int, CircuitDataSet>
	{
		// 8 will be sufficient for all known designs (venue speaker setup for a single design will never include more.)
		// This capacity will be exceeded if an export array design is the source for a venue speaker import.
		// When we support that capability, we will need to modify the capacity.
		private const int DefaultCapacity = 8;

		private readonly Dictionary<int, CircuitDataSet> _collection;

		/// <summary>
		/// A missing key returns null instead of throwing, unlike the TryGetValue path.
		/// </summary>
		public CircuitDataSet this[int key]
		{
			get
			{
				CircuitDataSet circuitDataSet = null;
				if (ContainsKey(key))
				{
					circuitDataSet = _collection[key];
				}
				return circuitDataSet;
			}
		}

		public int Count
		{
			get { return _collection.Count; }
		}

		public IEnumerable<int> Keys
		{
			get { return _collection.Keys; }
		}

		public IEnumerable<CircuitDataSet> Values
		{
			get { return _collection.Values; }
		}

		public bool ContainsKey(int key)
		{
			return _collection.ContainsKey(key);
		}

		public IEnumerator<KeyValuePair<int, CircuitDataSet>> GetEnumerator()
		{
			return _collection.GetEnumerator();
		}

		public bool TryGetValue(int key, out CircuitDataSet value)
		{
			return _collection.TryGetValue(key, out value);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _collection.GetEnumerator();
		}
		
		public bool HasData => Count > 0;
		
		public bool HasDelayOrGain => Values.Any(c => c.Gain != 0.0 || c.FineDelay != 0.0);

		public Dictionary<int, double> Delays => _collection.ToDictionary(k => k.Key, v => v.Value?.FineDelay ?? 0.0);

		public bool HasEQData
		{
			get 
			{
				if (!HasData) { return false; }

				foreach (CircuitDataSet cd in _collection.Values)
				{	// Check the circuits to see if any EQ was applied
					foreach (FilterDataSet fds in cd.CalibrationFilters)
					{
						if (SvValuesShowIsInUse(fds)) { return true; }
					}
				}

				// No EQ was applied to any circuit
				return false;
			}
		}

		public bool CanPreserveDelay
		{
			get 
			{
				double delayDataValue = FirstDelayValue;

				// True only when every circuit has data and the same fine delay as the first
				// entry. An empty collection gives true, because All on no items is true.
				bool canPreserve = this.All(x => x.Value != null && x.Value.FineDelay == delayDataValue);

				return canPreserve;
			}
		}

		/// <summary>
		/// Gives 0.0 when the collection is empty or the first entry is null. "First" means the
		/// dictionary's enumeration order, not the lowest key.
		/// </summary>
		public double FirstDelayValue
		{
			get
			{
				double result = 0.0;

				if (HasData)
				{
					KeyValuePair<int, CircuitDataSet> kv = this.First();
					if (kv.Value != null)
					{
						result = kv.Value.FineDelay;
					}
				}
				return result;
			}
		}

		public CircuitDataCollection()
		{	// Assumes that data objects for the export will start at index 0x00 and end at index 0x07
			_collection = new Dictionary<int, CircuitDataSet>(DefaultCapacity);
		}

		public CircuitDataCollection Clone()
		{
			var clone = new CircuitDataCollection();
			foreach (var c in _collection.Keys)
			{
				CircuitDataSet cd = new CircuitDataSet(_collection[c]);
				clone.Add(c, cd);
			}
			return clone;
		}

		/// <summary>
		/// Add overwrites an existing key instead of throwing, so adding the same circuit twice
		/// keeps the last value.
		/// </summary>
		public void Add(int key, CircuitDataSet value)
		{
			if (ContainsKey(key))
			{
				_collection[key] = value;
			}
			else
			{
				_collection.Add(key, value);
			}
		}

		public void Remove(int key)
		{
			if (ContainsKey(key))
			{
				_collection.Remove(key);
			}
		}

		public void Clear()
		{
			_collection.Clear();
		}

		/// <summary>
		/// A circuit is picked once it has at least one calibration filter in use. The result keeps
		/// the order that cgnc returns circuits in, not key order.
		/// </summary>
		public List<ICircuit> GetCircuitsWithEQData(CircuitableGriddedNodeCollection cgnc)
		{
			// Circuits that have a calibration filter in use are known to have EQ data
			var circuitIds = new HashSet<int>();
			foreach (KeyValuePair<int, CircuitDataSet> kvp in _collection)
			{
				foreach (FilterDataSet fds in kvp.Value.CalibrationFilters)
				{
					if (SvValuesShowIsInUse(fds))
					{
						circuitIds.Add(kvp.Key);
						break;
					}
				}
			}
			
			List<ICircuit> circuits = cgnc.GetCircuits();
			var circuitsWithEQ = new List<ICircuit>(circuitIds.Count);
			foreach (ICircuit circuit in circuits)
			{
				if (circuitIds.Contains(circuit.Id))
				{
					circuitsWithEQ.Add(circuit);
				}
			}
			return circuitsWithEQ;
		}

		/// <summary>
		/// Restore needs a non-empty data set with exactly one entry per circuit. For each entry
		/// the circuit must be a SpeakerCircuit with the same model, and its rear-firing flag must
		/// equal the stored PolarityInverted. A null PolarityInverted never matches. Any miss
		/// rejects the whole restore.
		/// </summary>
		public bool CanRestoreData(CircuitableGriddedNodeCollection cgnc)
		{
			bool canRestore = false;
			int dataCount = Count;
			List<ICircuit> circuits = cgnc.GetCircuits();
			if (dataCount > 0 && dataCount == circuits.Count)
			{
				canRestore = true;		// default to preserving the EQ data
				foreach (KeyValuePair<int, CircuitDataSet> circuit in this)
				{
					SpeakerCircuit sc = circuits.FirstOrDefault(ckt => ckt.Id == circuit.Key) as SpeakerCircuit;
					if (sc != null && sc.SpeakerModel.Model == circuit.Value.SpeakerModel
						&& cgnc.IsCircuitRearFiring(sc.Id) == circuit.Value.PolarityInverted)
					{
						continue;
					}
					canRestore = false;
					break;
				}
			}
			return canRestore;
		}
		
		/// <summary>
		/// The data in VAL and NOM columns can be the same but we only care about VAL so that's what check
		/// This is a replicate of the model side which can be found in Model.cs
		/// </summary>
		private bool SvValuesShowIsInUse(FilterDataSet filter)
		{
			// These filter types count as in use whatever their gain. Any other filter counts only
			// when its gain is not exactly 0.0.
			if (filter.Type.Contains("Butterworth") 
				|| filter.Type.Contains("All Pass") 
				|| filter.Type == "LP EQ" 
				|| filter.Type == "HP EQ")
			{
				return true;
			}
			
			return filter.Gain != 0.0;
		}

		public string ToJSONLog()
		{
			StringBuilder sb = new StringBuilder(4096);
			sb.Append('{');
			sb.Append("\"Circuits\":{");
			bool firstItem = true;
			foreach (int key in _collection.Keys)
			{
				if (!firstItem)
				{
					sb.Append(',');
				}
				firstItem = false;
				sb.Append('"');
				sb.Append(key);
				sb.Append("\":");
				CircuitDataSet circuitData = _collection[key];
				sb.Append(circuitData?.ToJSONLog() ?? "null");
			}
			// Closes the Circuits map and then the outer object.
			sb.Append("}}");
			return sb.ToString();
		}
	}
}
