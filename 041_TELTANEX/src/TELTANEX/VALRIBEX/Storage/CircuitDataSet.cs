/*
 * Stores one circuit's speaker model, calibration filters, per-bandpass EQ, input source, mute and
 * polarity maps, and its gain, fine delay and polarity settings. Every property has a private
 * setter, so values are fixed at construction, and only the four per-bandpass maps grow
 * afterwards, through the Add methods. The copy constructor feeds the main constructor with new
 * containers and deep-clones the EQ filter collections, which lets CircuitDataCollection.Clone
 * produce independent sets. ToJSONLog writes every field into one JSON object for logging.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Basic data structure used to store speaker model, EQ, gain and delay information
	/// </summary>
	public class CircuitDataSet
	{
		/// <summary>
		/// Set only by the constructor. The collection that holds this set uses its own key, and
		/// nothing here checks that key against Id.
		/// </summary>
		public int Id { get; private set; }

		/// <summary>
		/// Speaker model and model filters for the device
		/// </summary>
		public Model SpeakerModel { get; private set; }

		/// <summary>
		/// One set of filters per installed driver (lf, mf, hf, etc.)
		/// </summary>
		public IReadOnlyList<FilterDataSet> CalibrationFilters { get; private set; }

		/// <summary>
		/// Per bandpass user eq-filters for calibration
		/// </summary>
		public BandPassCollection<FilterDataCollection> EQFilters { get; private set; }

		/// <summary>
		/// Per bandpass inputsources
		/// </summary>
		public BandPassCollection<InputSourceValue> InputSource { get; private set; }

		/// <summary>
		/// Per bandpass mute state
		/// </summary>
		public BandPassCollection<bool> MuteState { get; private set; }

		/// <summary>
		/// Per bandpass polarity state
		/// </summary>
		public BandPassCollection<bool?> PolarityState { get; private set; }

		public bool FiltersEnabled { get; private set; }

		/// <summary>
		/// Linear gain setting
		/// </summary>
		public double Gain { get; private set; }

		/// <summary>
		/// Per device fine tune delay setting in seconds (this is not the master delay)
		/// </summary>
		public double FineDelay { get; private set; }

		/// <summary>
		/// Device level polarity invert setting
		/// </summary>
		public bool? PolarityInverted { get; private set; }

		/// <summary>
		/// The optional per-bandpass dictionaries are keyed by bandpass index. Leaving one out
		/// passes null to the matching BandPassCollection.
		/// </summary>
		public CircuitDataSet(int id, Model speakerModel, bool enabled, List<FilterDataSet> calibrationFilters, 
			double gainSetting, double fineDelay, bool? polarityInverted,
			IReadOnlyDictionary<int, FilterDataCollection> eqFilters = null,
			IReadOnlyDictionary<int, InputSourceValue> inputSourceData = null,
			IReadOnlyDictionary<int, bool> muteState = null,
			IReadOnlyDictionary<int, bool?> polarityState = null)
		{
			Id = id;
			SpeakerModel = speakerModel;
			FiltersEnabled = enabled;
			// A null list becomes an empty one, so CircuitDataCollection.HasEQData and
			// GetCircuitsWithEQData can loop over CalibrationFilters without a null check.
			CalibrationFilters = calibrationFilters ?? new List<FilterDataSet>();

			Gain = gainSetting;
			FineDelay = fineDelay;
			PolarityInverted = polarityInverted;

			// All four maps are created here whatever the optional arguments were, so the Add
			// methods and ToJSONLog always have a collection to work with.
			EQFilters = new BandPassCollection<FilterDataCollection>(eqFilters);
			InputSource = new BandPassCollection<InputSourceValue>(inputSourceData);
			MuteState = new BandPassCollection<bool>(muteState);
			PolarityState = new BandPassCollection<bool?>(polarityState);
		}

		/// <summary>
		/// The calibration list is copied into a new List, but its FilterDataSet entries and
		/// SpeakerModel are the same object references as in the source. EQ filters are cloned band
		/// by band through CloneEQFilters. The input source, mute and polarity maps are passed on
		/// through Cast.
		/// </summary>
		public CircuitDataSet(CircuitDataSet circuitDataSet)
			: this(circuitDataSet.Id, circuitDataSet.SpeakerModel, circuitDataSet.FiltersEnabled, circuitDataSet.CalibrationFilters == null ? new List<FilterDataSet>() : new List<FilterDataSet>(circuitDataSet.CalibrationFilters),
						circuitDataSet.Gain, circuitDataSet.FineDelay, circuitDataSet.PolarityInverted, CloneEQFilters(circuitDataSet.EQFilters),
						circuitDataSet.InputSource?.Cast(), circuitDataSet.MuteState?.Cast(), circuitDataSet.PolarityState?.Cast())
		{
		}
		
		/// <summary>
		/// Clone the BandPassCollection, so a new copy is created, then clone each FilterDataCollection as well.
		/// </summary>
		private static IReadOnlyDictionary<int, FilterDataCollection> CloneEQFilters(BandPassCollection<FilterDataCollection> source)
		{
			// A null source and an empty source both give null, which the constructor then treats
			// the same as an omitted eqFilters argument.
			if (source == null || source.Count == 0)
			{
				return null;
			}

			var clone = new Dictionary<int, FilterDataCollection>(source.Count);
			foreach (var band in source.Keys)
			{
				var fdc = source[band];
				// A null entry stays null. Any other entry is cloned by passing the collection's
				// own device key and channel number to Clone.
				clone[band] = fdc?.Clone(fdc.DeviceKey, fdc.ChannelNumber);
			}
			return clone;
		}

		/// <summary>
		/// This and the next three Add methods pass the bandpass index straight to the matching
		/// BandPassCollection, and that collection's Add decides what happens to a repeated index.
		/// </summary>
		public void AddEQFilters(int bandpassIndex, FilterDataCollection eqFilters)
		{
			EQFilters.Add(bandpassIndex, eqFilters);
		}

		public void AddInputSource(int bandpassIndex, InputSourceValue inputSource)
		{
			InputSource.Add(bandpassIndex, inputSource);
		}

		public void AddMuteState(int bandpassIndex, bool muteState)
		{
			MuteState.Add(bandpassIndex, muteState);
		}

		public void AddPolarityState(int bandpassIndex, bool? polarityState)
		{
			PolarityState.Add(bandpassIndex, polarityState);
		}

		/// <summary>
		/// Output looks like
		/// {"Id":3,"SpeakerModel":"…",…,"CalibrationFilters":[…],"EQFilters":{"0":{…}},…}. JSON
		/// object keys must be strings, so bandpass indices are written quoted: band 0 becomes "0".
		/// </summary>
		public string ToJSONLog()
		{
			StringBuilder sb = new StringBuilder(2048);
			sb.Append('{');
			sb.Append("\"Id\":");
			sb.Append(Id);
			sb.Append(",\"SpeakerModel\":\"");
			sb.Append(SpeakerModel.ToString());
			sb.Append("\",\"FiltersEnabled\":");
			sb.Append(FiltersEnabled ? "true" : "false");
			sb.Append(",\"Gain\":");
			// Invariant culture keeps '.' as the decimal separator, so gain and delay parse the
			// same on any locale.
			sb.Append(Gain.ToString(CultureInfo.InvariantCulture));
			sb.Append(",\"FineDelay\":");
			sb.Append(FineDelay.ToString(CultureInfo.InvariantCulture));
			sb.Append(",\"PolarityInverted\":");
			sb.Append(PolarityInverted.HasValue ? (PolarityInverted.Value ? "true" : "false") : "null");
			// calibration filters array
			sb.Append(",\"CalibrationFilters\":[");
			// A null collection still produces an empty array or object, so every key appears in
			// the output.
			if (CalibrationFilters != null)
			{
				bool firstItem = true;
				foreach (FilterDataSet fd in CalibrationFilters)
				{
					if (!firstItem)
					{
						sb.Append(',');
					}
					firstItem = false;
					sb.Append(fd.ToJSONLog());
				}
			}
			sb.Append(']');
			// EQ filters map
			sb.Append(",\"EQFilters\":{");
			if (EQFilters != null)
			{
				bool firstItem = true;
				foreach (int key in EQFilters.Keys)
				{
					if (!firstItem)
					{
						sb.Append(',');
					}
					firstItem = false;
					sb.Append('"');
					sb.Append(key);
					sb.Append("\":");
					// A band whose filter collection is null is written as the JSON literal null.
					sb.Append(EQFilters[key]?.ToJSONLog() ?? "null");
				}
			}
			sb.Append('}');
			// Input source map
			sb.Append(",\"InputSource\":{");
			if (InputSource != null)
			{
				bool firstItem = true;
				foreach (int key in InputSource.Keys)
				{
					if (!firstItem)
					{
						sb.Append(',');
					}
					firstItem = false;
					sb.Append('"');
					sb.Append(key);
					sb.Append("\":");
					sb.Append(InputSource[key]?.ToJSONLog() ?? "null");
				}
			}
			sb.Append('}');
			// Mute state map
			sb.Append(",\"MuteState\":{");
			if (MuteState != null)
			{
				bool firstItem = true;
				foreach (int key in MuteState.Keys)
				{
					if (!firstItem)
					{
						sb.Append(',');
					}
					firstItem = false;
					sb.Append('"');
					sb.Append(key);
					sb.Append("\":");
					sb.Append(MuteState[key] ? "true" : "false");
				}
			}
			sb.Append('}');
			// polarity state map
			sb.Append(",\"PolarityState\":{");
			if (PolarityState != null)
			{
				bool firstItem = true;
				foreach (int key in PolarityState.Keys)
				{
					if (!firstItem)
					{
						sb.Append(',');
					}
					firstItem = false;
					sb.Append('"');
					sb.Append(key);
					sb.Append("\":");
					// The nullable polarity becomes null, true or false, the same way
					// PolarityInverted is rendered above.
					string polarityState = string.Empty;
					if (!PolarityState[key].HasValue)
					{
						polarityState = "null";
					}
					else
					{
						if (PolarityState[key].Value)
						{
							polarityState = "true";
						}
						else
						{
							polarityState = "false";
						}
					}
					sb.Append(polarityState);
				}
			}
			sb.Append('}');
			return sb.ToString();
		}
	}
}
