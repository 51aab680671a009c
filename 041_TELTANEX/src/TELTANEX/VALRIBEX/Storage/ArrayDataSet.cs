/*
 * Holds one array's master delay and gain, the two delay-on flags, three crossover selections, a
 * throw selection, per-circuit data keyed by circuit id, and a map from one device channel to
 * another. Data arrives one circuit at a time through Add or AddCircuitData, or all at once
 * through FillData, which deep-copies another set's circuits. Clear, which Dispose also runs,
 * resets every field to its empty value. HasData reports whether any delay, gain, delay flag or
 * circuit EQ is set, and ToJSONLog writes the whole state, nested circuits included, as one JSON
 * string.
 */
using Foundation.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Storage.Band;

namespace TELTANEX.VALRIBEX.Storage
{
	public class ArrayDataSet : IDisposable
	{
		public CircuitDataCollection CircuitData { get; private set; }
		public Crossover Crossover { get; set; }		// Specific for top level circuits or nodes
		public Crossover SubCrossover { get; set; }		// Specific for subs
		public Crossover V20Crossover { get; set; }		// Specific for SOLO or V20
		public Throw Throw { get; set; }
		public double MasterDelay { get; set; }
		public bool? MasterDelayOn { get; set; }
		public bool? CircuitDelayOn { get; set; }
		public double MasterGain { get; set; }

		/// <summary>
		/// Keyed by source device and channel. AddDeviceMapping assigns through the indexer, so a
		/// second mapping for the same source replaces the first and each source has one target.
		/// </summary>
		private Dictionary<BandGroupIndex, BandGroupIndex> _deviceChannelMapping = new Dictionary<BandGroupIndex, BandGroupIndex>();

		public ArrayDataSet()
		{
			CircuitData = new CircuitDataCollection();
		}

		/// <summary>
		/// Scalar settings are copied as they are. Circuit data goes through
		/// CircuitDataCollection.Clone, which builds a new CircuitDataSet for each key, so later
		/// edits to one set do not reach the other. This instance's device channel mapping is not
		/// touched.
		/// </summary>
		public void FillData(ArrayDataSet arrayData)
		{
			Crossover = arrayData.Crossover;
			SubCrossover = arrayData.SubCrossover;
			V20Crossover = arrayData.V20Crossover;
			Throw = arrayData.Throw;
			MasterDelay = arrayData.MasterDelay;
			MasterDelayOn = arrayData.MasterDelayOn;
			CircuitDelayOn = arrayData.CircuitDelayOn;
			MasterGain = arrayData.MasterGain;
			CircuitData = arrayData.CircuitData.Clone();
		}

		public void Dispose()
		{
			Clear();
		}

		public bool HasCircuit(int circuitId)
		{
			return CircuitData.ContainsKey(circuitId);
		}

		public void AddCircuitData(int circuitId, CircuitDataSet circuitData)
		{
			CircuitData.Add(circuitId, circuitData);
		}

		/// <summary>
		/// The master values are overwritten on every call, so after several circuits are added
		/// they hold the last call's values. The circuit goes through CircuitDataCollection.Add,
		/// which replaces any entry that has the same id.
		/// </summary>
		public void Add(int circuitId, double masterDelay, double masterGain,
			bool? masterDelayOn, bool? circuitDelayOn, CircuitDataSet circuitData)
		{	
			MasterDelay = masterDelay;
			MasterGain = masterGain;
			MasterDelayOn = masterDelayOn;
			CircuitDelayOn = circuitDelayOn;
			AddCircuitData(circuitId, circuitData);
		}

		public CircuitDataSet this[int circuitId]
		{
			get
			{
				// An unknown id gives null instead of the KeyNotFoundException a plain Dictionary
				// indexer throws.
				CircuitDataSet circuitResult = null;
				if (CircuitData.ContainsKey(circuitId))
				{
					circuitResult = CircuitData[circuitId];
				}
				return circuitResult;
			}
		}

		public void AddDeviceMapping(IVenueElementKey fromKey, int fromChannel, IVenueElementKey toKey, int toChannel)
		{
			_deviceChannelMapping[new BandGroupIndex(fromKey, fromChannel)] = new BandGroupIndex(toKey, toChannel);
		}

		public void ClearDeviceMapping()
		{
			_deviceChannelMapping.Clear();
		}

		public IReadOnlyDictionary<BandGroupIndex, BandGroupIndex> DeviceChannelMapping => _deviceChannelMapping;

		public void Clear()
		{
			MasterDelay = 0.0;
			MasterDelayOn = null;
			CircuitDelayOn = null;
			MasterGain = 0.0;
			Throw = Throw.NA;
			V20Crossover = Crossover.NONE;
			Crossover = Crossover.NONE;
			SubCrossover = Crossover.NONE;
			CircuitData.Clear();
			ClearDeviceMapping();
		}
		
		protected bool HasMasterDelayOrGain => MasterDelay != 0.0 || MasterGain != 0.0;
		
		public bool HasData
		{
			get
			{
				// Crossover, throw and device mapping are not counted, so a set holding only those
				// reports no data. A null flag counts as unset, but false counts as data.
				return HasMasterDelayOrGain || MasterDelayOn.HasValue || CircuitDelayOn.HasValue || CircuitData.HasDelayOrGain || CircuitData.HasEQData;
			}
		}

		public virtual string ToJSONLog()
		{
			StringBuilder sb = new StringBuilder(8192);
			sb.Append('{');
			sb.Append("\"Crossover\":\"");
			sb.Append(Crossover.ToString());
			sb.Append("\",\"SubCrossover\":\"");
			sb.Append(SubCrossover.ToString());
			sb.Append("\",\"V20Crossover\":\"");
			sb.Append(V20Crossover.ToString());
			sb.Append("\",\"Throw\":\"");
			sb.Append(Throw.ToString());
			sb.Append('"');
			sb.Append(",\"MasterDelay\":");
			// Invariant culture keeps '.' as the decimal separator on every locale, so 0.0015 is
			// written as 0.0015 and not 0,0015, and the output stays valid JSON.
			sb.Append(MasterDelay.ToString(CultureInfo.InvariantCulture));
			sb.Append(",\"MasterDelayOn\":");
			sb.Append(MasterDelayOn.HasValue ? (MasterDelayOn.Value ? "true" : "false") : "null");
			sb.Append(",\"CircuitDelayOn\":");
			sb.Append(CircuitDelayOn.HasValue? (CircuitDelayOn.Value ? "true" : "false") : "null");
			sb.Append(",\"MasterGain\":");
			sb.Append(MasterGain.ToString(CultureInfo.InvariantCulture));
			sb.Append(",\"HasData\":");
			sb.Append(HasData ? "true" : "false");
			sb.Append(",\"CircuitData\":");
			// Nested circuits are embedded as a JSON object, not as a quoted string.
			sb.Append(CircuitData?.ToJSONLog() ?? "null");
			sb.Append(",\"DeviceChannelMapping\":{");
			bool firstKey = true;
			foreach (KeyValuePair<BandGroupIndex, BandGroupIndex> kvp in _deviceChannelMapping)
			{
				// A comma goes before every entry but the first, so there is no trailing comma,
				// and an empty mapping is written as {}.
				if (!firstKey)
				{
					sb.Append(',');
				}
				firstKey = false;
				sb.Append('"');
				sb.Append(kvp.Key.ToString());
				sb.Append("\":\"");
				sb.Append(kvp.Value.ToString());
				sb.Append('"');
			}
			// This brace closes DeviceChannelMapping and the next one closes the root object.
			sb.Append('}');
			sb.Append('}');
			return sb.ToString();
		}
	}
}
