/*
 * Keeps one array's imported amplifier settings in an ImportDataSet and moves them between venue
 * XML, memory and live amplifier state variables. Per circuit it holds calibration filters, gain,
 * fine delay, polarity, EQ, input source and mute; for the whole array it holds master delay and
 * gain, two delay-on flags, crossovers and throw. ReadData parses XML into that set and WriteData
 * emits it again, one CircID element per circuit. CacheData and the private pull methods read the
 * same fields from the amp channels behind each circuit's associated bandpasses.
 * PushAllImportDataToAmps writes them back, and can reset channels whose circuit has no data.
 * CanPreserveDelayData fills _onlineDelays, which CalculateDelayValue then reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Storage;
using Storage.Band;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
   /// <summary>
   /// ArrayDataHelper represents the storage capabilities for all the data related to an array that Unity stores
   /// Used to store a venues' data in memory
   /// Can be serialized into a venue xml by using the readxml/writexml methods
   /// Can push/pull from array to cache this venue's data and to recall it later
   /// </summary>
   public class ArrayDataHelper : IDisposable
   {
      /// <summary>
      /// Not assigned in any constructor, so it holds 0 and every index derived from it equals the
      /// raw loop value. For example, PullDataFromArray reads amp filter indices 0, 2, 3, 4 and 5.
      /// </summary>
      private readonly int ReservedFilterOffset;

      /// <summary>Number of reserved filter in amp</summary>
      private readonly int ReservedFilterCount = 6;

      /// <summary>
      /// Number of calibration filter slots PullDataFromArray reads per channel; it is also the
      /// initial capacity of that list.
      /// </summary>
      private readonly int NumReservedFilters = 5;

      /// <summary>
      /// _importData stores all the data related to the array that was present within venue being imported
      /// </summary>
      private readonly ImportDataSet _importData = new ImportDataSet();

      /// <summary>
      /// Null when the parameterless or copy constructor is used. ReadData falls back to it only
      /// when it is non-null, while the Set* crossover, throw and preset methods and UpdateDirty
      /// use it directly.
      /// </summary>
      private readonly SpeakerTuningData _tuningData;

      private string _name = string.Empty;

      /// <summary>
      /// Delay per circuit id, taken from another helper's import data by PopulateOnlineDelayData.
      /// It stays null until CanPreserveDelayData runs; GetOnlineDelayValue treats null as empty.
      /// </summary>
      private Dictionary<int, double> _onlineDelays;

      /// <summary>
      /// Starts with a C3WX crossover; the sub and V20 crossovers keep whatever ImportDataSet
      /// starts with.
      /// </summary>
      public ArrayDataHelper()
      {
         _importData.Crossover = Crossover.C3WX;
      }

      public ArrayDataHelper(SpeakerTuningData tuningData)
      {
         _tuningData = tuningData;
         // A null tuningData gives C3WX for both the main and the sub crossover; V20Crossover is
         // not seeded here.
         _importData.Crossover = _tuningData?.Crossover ?? Crossover.C3WX;
         _importData.SubCrossover = _tuningData?.SubCrossover ?? Crossover.C3WX;
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      /// <param name="dataHelper">Reference to ArrayDataHelper for copying</param>
      public ArrayDataHelper(ArrayDataHelper dataHelper)
      {
         // Only the import data is filled from the source; _tuningData and _onlineDelays stay null
         // in the copy.
         FillImportDataHelperFrom(dataHelper);
      }

      public void Dispose()
      {
         // Only the owned ImportDataSet is disposed; the shared SpeakerTuningData is left alone.
         _importData.Dispose();
      }

      /// <summary>
      /// Similar to Readdata method - static version with list as input which returns circuitdataelement for appending into unity file 
      /// </summary>
      /// <param name="circuitDataCollection"> List of xelements with circuitdata</param>
      /// <returns></returns>
      public static XElement CreateCircuitDataElement(List<XElement> circuitDataCollection)
      {
         // Wraps CircID elements, such as those returned by WriteData, into one CircuitData
         // element. ReadData expects to find this element as a child of the element it receives.
         XElement info = XMLTagUtility.CreateElement(XMLTag.CircuitData);

         foreach (XElement circuitDataElement in circuitDataCollection)
         {
            info.Add(circuitDataElement);
         }
         return info;
      }

      /// <summary>
      /// Writes the imported file data of the specified circuit ID.
      /// </summary>
      /// <param name="circuitID">Circuit ID for which to write imported data.</param>
      /// <returns></returns>
      public XElement WriteData(int circuitID)
      {
         // A CircID element is returned even for an unknown circuit; it then carries only the
         // array-level attributes added at the end.
         XElement info = XMLTagUtility.CreateElement(XMLTag.CircID);                          // Should be one per circuit.

         if (_importData.HasCircuit(circuitID))
         {
            CircuitDataSet circuitData = _importData[circuitID];                    // Circuitdata has its own xelement pullvalues for one circuitid

            // Each calibration filter writes itself into the CircID element. ReadData reads them
            // back with FilterDataSet.MakeFromXml on the same element.
            foreach (FilterDataSet calFilter in circuitData.CalibrationFilters)
            {
               calFilter.ToXml(info);
            }

            // The CID attribute is what ReadData needs to accept a circuit at all; without it the
            // per-circuit values in this element are ignored on read.
            XElement topBoxFilters = XMLTagUtility.CreateElement(XMLTag.AdditionalData)
               .WriteAttributeValue(XMLTag.CID, circuitID)
               .WriteAttributeValue(XMLTag.SpeakerModel, circuitData.SpeakerModel)
               .WriteAttributeValue(XMLTag.Gain, circuitData.Gain)
               .WriteAttributeValue(XMLTag.Delay, circuitData.FineDelay)
               .WriteAttributeValue(XMLTag.FiltersEnabled, circuitData.FiltersEnabled)
               .WriteAttributeValue(XMLTag.PolarityInverted, circuitData.PolarityInverted);

            info.Add(topBoxFilters);
         }

         // Array-level values are repeated on every CircID element. An unset MasterDelayOn or
         // CircuitDelayOn is written as an empty string, which ReadData skips, so the flag stays
         // null on reload.
         info.WriteAttributeValue(XMLTag.MasterDelay, _importData.MasterDelay)
            .WriteAttributeValue(XMLTag.MasterGain, _importData.MasterGain)
             .WriteAttributeValue(XMLTag.MasterDelayOn, _importData.MasterDelayOn.HasValue ? _importData.MasterDelayOn.Value.ToString() : "")
             .WriteAttributeValue(XMLTag.CircuitDelayOn, _importData.CircuitDelayOn.HasValue ? _importData.CircuitDelayOn.Value.ToString() : "")
            .WriteAttributeValue(XMLTag.Crossover, _importData.Crossover)
            .WriteAttributeValue(XMLTag.SubCrossover, _importData.SubCrossover)
            .WriteAttributeValue(XMLTag.V20Crossover, _importData.V20Crossover)
            .WriteAttributeValue(XMLTag.Throw, _importData.Throw);

         return info;
      }

      /// <summary>
      /// Reads and stores the import data for a single circuit ID.
      /// </summary>
      /// <param name="info"></param>
      public void ReadData(XElement info)
      {
         XElement circuitdataElement = XMLTagUtility.ReadElement(info, XMLTag.CircuitData);             // Finding circuitdata element from generic info element.

         if (circuitdataElement == null)
         {
            return;
         }

         // Each CircID element is processed in document order. Array-level attributes found on
         // later elements overwrite those from earlier ones.
         foreach (XElement circuitId in XMLTagUtility.ReadXElements(circuitdataElement, XMLTag.CircID))       // Finding more than one circuitid element - in case of multiple circuits on same amp.
         {
            var filterData = FilterDataSet.MakeFromXml(circuitId);
            // -1 marks "no CID found". The other locals are the defaults a circuit gets when its
            // attribute is missing.
            int circuit = -1;
            Model speakerModel = Model.NONE;
            double gain = 0.0;
            bool filtersEnabled = true;
            double delay = 0.0;
            bool polarityInverted = false;

            XElement element = circuitId.ReadElement(XMLTag.AdditionalData);
            if (element != null)
            {
               XAttribute circuitIDAttr = element.ReadAttribute(XMLTag.CID);
               if (circuitIDAttr != null)
               {
                  // TryParse writes 0 on failure, so a CID that is present but unparsable yields
                  // circuit 0 and the circuit is still added. The other TryParse calls behave the
                  // same way: FiltersEnabled="yes" gives false, not the default true.
                  int.TryParse(circuitIDAttr.Value, out circuit);
               }

               XAttribute topBoxAttr = element.ReadAttribute(XMLTag.SpeakerModel);
               if (topBoxAttr != null)
               {
                  Enum.TryParse<Model>(topBoxAttr.Value, out speakerModel);
               }

               XAttribute gainAttr = element.ReadAttribute(XMLTag.Gain);
               if (gainAttr != null)
               {
                  double.TryParse(gainAttr.Value, out gain);
               }

               XAttribute filterAttr = element.ReadAttribute(XMLTag.FiltersEnabled);
               if (filterAttr != null)
               {
                  bool.TryParse(filterAttr.Value, out filtersEnabled);
               }

               XAttribute delayAttr = element.ReadAttribute(XMLTag.Delay);
               if (delayAttr != null)
               {
                  double.TryParse(delayAttr.Value, out delay);
               }

               XAttribute polarityAttr = element.ReadAttribute(XMLTag.PolarityInverted);
               if (polarityAttr != null)
               {
                  bool.TryParse(polarityAttr.Value, out polarityInverted);
               }
            }

            // Only circuits with a CID are stored. Without one, the filter data and AdditionalData
            // values are dropped, but the array-level attributes below are still read.
            if (circuit != -1)
            {
               // These three reads run after AdditionalData and overwrite it: first the
               // PolarityData child, then Delay and PolarityInverted directly on CircID. A failed
               // parse here also overwrites: Delay="x" turns an earlier 2.5 into 0.
               XElement polarityState = circuitId.ReadElement(XMLTag.PolarityData);
               if (polarityState != null)
               {
                  XAttribute polarityAttr = polarityState.ReadAttribute(XMLTag.PolarityInverted);
                  if (polarityAttr != null)
                  {
                     bool.TryParse(polarityAttr.Value, out polarityInverted);
                  }
               }

               XAttribute delayAttr = circuitId.ReadAttribute(XMLTag.Delay);
               if (delayAttr != null)
               {
                  double.TryParse(delayAttr.Value, out delay);
               }

               XAttribute polarityAttribute = circuitId.ReadAttribute(XMLTag.PolarityInverted);
               if (polarityAttribute != null)
               {
                  bool.TryParse(polarityAttribute.Value, out polarityInverted);
               }

               // The stored set always uses the CID from AdditionalData, not the element's
               // position.
               _importData.AddCircuitData(circuit, new CircuitDataSet(circuit, speakerModel, filtersEnabled, filterData, gain, delay, polarityInverted));
            }

            // Master delay might be in the older EOLA files where master delay is in each of the circuit ids.
            // Priority to the one defined outside circuit id as it should be overwritten.
            XAttribute masterDelayAttr = circuitId.ReadAttribute(XMLTag.MasterDelay);
            if (masterDelayAttr != null)
            {
               // double.Parse throws on malformed text, unlike the TryParse calls above, so a bad
               // MasterDelay aborts the whole read.
               _importData.MasterDelay = double.Parse(masterDelayAttr.Value);
            }

            XAttribute masterDelayOnAttr = circuitId.ReadAttribute(XMLTag.MasterDelayOn);
            // Empty or whitespace values, which WriteData emits for an unset flag, are skipped, as
            // is unparsable text, so MasterDelayOn keeps its current value.
            if (masterDelayOnAttr != null && !string.IsNullOrWhiteSpace(masterDelayOnAttr.Value))
            {
                if(bool.TryParse(masterDelayOnAttr.Value, out bool isOn))
                {
                    _importData.MasterDelayOn = isOn;
                }    
            }

            XAttribute circuitDelayOnAttr = circuitId.ReadAttribute(XMLTag.CircuitDelayOn);
            if (circuitDelayOnAttr != null && !string.IsNullOrWhiteSpace(circuitDelayOnAttr.Value))
            {
                if(bool.TryParse(circuitDelayOnAttr.Value, out bool isOn))
                {
                    _importData.CircuitDelayOn = isOn;
                }    
            }

            // _masterGain might be in the older EOLA files where master delay is in each of the circuit ids.
            // Priority to the one defined outside circuit id as it should be overwritten.
            XAttribute masterGainAttr = circuitId.ReadAttribute(XMLTag.MasterGain);
            if (masterGainAttr != null)
            {
               // Same rules as MasterDelay: the last CircID that has the attribute wins, and
               // malformed text throws.
               _importData.MasterGain = double.Parse(masterGainAttr.Value);
            }

            XAttribute crossoverAttr = circuitId.ReadAttribute(XMLTag.Crossover);
            if (crossoverAttr != null)
            {
               // The legacy value "C2W_STX_VRX" is renamed to "C2W_BA" before parsing; Enum.Parse
               // throws on any other name Crossover does not define. When the attribute is absent,
               // the tuning data's crossover is used if there is one, otherwise the current value
               // stays.
               string crossoverStr = crossoverAttr.Value;
               // Backwards compatibility check for user presets built with deprecated C2W crossovers
               if (crossoverStr == "C2W_STX_VRX")
               {
                  crossoverStr = "C2W_BA";
               }
               _importData.Crossover = (Crossover)Enum.Parse(typeof(Crossover), crossoverStr);
            }
            else if (_tuningData != null)
            {
               _importData.Crossover = _tuningData.Crossover;
            }

            XAttribute subCrossoverAttr = circuitId.ReadAttribute(XMLTag.SubCrossover);
            if (subCrossoverAttr != null)
            {
               // Same legacy rename and fallback as the main crossover, applied to the sub
               // crossover.
               string subCrossoverStr = subCrossoverAttr.Value;
               // Backwards compatibility check for user presets built with deprecated C2W crossovers
               if (subCrossoverStr == "C2W_STX_VRX")
               {
                  subCrossoverStr = "C2W_BA";
               }
               _importData.SubCrossover = (Crossover)Enum.Parse(typeof(Crossover), subCrossoverStr);
            }
            else if (_tuningData != null)
            {
               _importData.SubCrossover = _tuningData.SubCrossover;
            }

            XAttribute v20CrossoverAttr = circuitId.ReadAttribute(XMLTag.V20Crossover);
            if (v20CrossoverAttr != null)
            {
               // No legacy rename is applied here; an unknown name throws.
               _importData.V20Crossover = (Crossover)Enum.Parse(typeof(Crossover), v20CrossoverAttr.Value);
            }
            else if (_tuningData != null)
            {
               _importData.V20Crossover = _tuningData.V20Crossover;
            }

            XAttribute throwAttr = circuitId.ReadAttribute(XMLTag.Throw);
            if (throwAttr != null)
            {
               // No tuning-data fallback: an absent Throw attribute leaves the current value
               // unchanged.
               _importData.Throw = (Throw)Enum.Parse(typeof(Throw), throwAttr.Value);
            }
         }
      }

      /// <summary>
      /// Hydrate <see cref="_importData"/> based on <see cref="fromHelper"/>
      /// </summary>
      /// <param name="fromHelper">Reference to ArrayDataHelper for copying <see cref="_importData"/> info</param>
      /// <returns>True,if fromHelper contains valid info and imported </returns>
      public bool CanPreserveDelayData(ArrayDataHelper fromHelper)
      {
         // Only _onlineDelays is set here; _importData is not changed. A uniform non-zero delay
         // across fromHelper's circuits wins. For example, {1: 3.0, 2: 3.0} returns true.
         // Otherwise the result comes from the import data's own CanPreserveDelay, as with {1:
         // 3.0, 2: 4.0}.
         bool canPreserveData = false;
         PopulateOnlineDelayData(fromHelper);
         canPreserveData = CanPreserveOnlineDelayData();
         if (!canPreserveData)
         {
            canPreserveData = _importData.CanPreserveDelay;
         }
         return canPreserveData;
      }

      public double CalculateDelayValue()
      {
         // Returns 0 when there is no circuit data. Otherwise it returns the uniform online delay
         // when CanPreserveOnlineDelayData holds, for example 3.0 for {1: 3.0, 2: 3.0}, or else
         // the import data's FirstDelayValue. If CanPreserveDelayData has not run, _onlineDelays
         // is null and the FirstDelayValue path is taken.
         double value = 0.0;

         if (_importData.HasCircuitData)
         {
            if (CanPreserveOnlineDelayData())
            {
               value = GetOnlineDelayValue();
            }
            else
            {
               value = _importData.FirstDelayValue;
            }
         }
         return value;
      }

      private void PopulateOnlineDelayData(ArrayDataHelper fromHelper)
      {
         if (fromHelper != null)
         {
            // Uses whatever dictionary the other helper's Delays property returns.
            _onlineDelays = fromHelper._importData.Delays;
         }
         else
         {
            // With no source helper the map is empty, so CanPreserveOnlineDelayData returns false.
            _onlineDelays = new Dictionary<int, double>();
         }
      }

      private bool CanPreserveOnlineDelayData()
      {
         double delayDataValue = GetOnlineDelayValue();

         // The first value must be non-zero and every value must equal it. {4: 0.0, 5: 0.0} fails
         // because zero reads as "no delay". When the check passes, it does not matter which entry
         // First returned. The short-circuit also keeps All from running when _onlineDelays is
         // null.
         bool canPreserveOnlineData = delayDataValue != default(double) && _onlineDelays.All(x => x.Value == delayDataValue);

         return canPreserveOnlineData;
      }

      private double GetOnlineDelayValue()
      {
         double value = default(double);

         // A null or empty map gives 0, which callers treat as "no online delay".
         if ((_onlineDelays != null) && (_onlineDelays.Count > 0))
         {
            value = _onlineDelays.First().Value;
         }

         return value;
      }

      /// <summary>
      /// Resets delay and gain parameters to default.
      /// KLA(v3) source of reset.
      /// </summary>
      /// <param name="circuitId">The circuit identifier.</param>
      public void ResetImportData(int circuitId)
      {
         // Only one circuit's data is removed, but the array-wide master values are reset for the
         // whole array; crossovers and throw are kept.
         _importData.RemoveCircuitData(circuitId);

         _importData.MasterDelay = 0.0;
         _importData.MasterGain = 0.0;
         _importData.MasterDelayOn = null;
         _importData.CircuitDelayOn = null;
      }

      public List<ICircuit> CircuitsWithEQData(CircuitableGriddedNodeCollection cgnc)
      {
         return _importData.GetCircuitsWithEQData(cgnc);
      }

      /// <summary>
      /// Checks to see if the import data matches what the CGNC possesses.
      /// We dont need to pull importHelper data since we already have data.
      /// </summary>
      /// <param name="cgnc">The cgnc.</param>
      /// <returns>Returns true if the CGNC possesses relevent data.false otherwise</returns>
      public bool CanRestoreImportData(CircuitableGriddedNodeCollection cgnc, Foundation.SubwooferModes subMode, Foundation.VTX_V20Modes vtxV20Mode)
      {
         // True only when the import data matches the collection and the collection's sub mode or
         // VTX/V20 mode differs from the given one. Matching data with both modes unchanged
         // returns false.
         bool dataMatches = _importData.CanRestoreData(cgnc);

         if (dataMatches)
         {
            dataMatches = !cgnc.SubMode.Equals(subMode) || !cgnc.VTX_V20Mode.Equals(vtxV20Mode);
         }

         return dataMatches;
      }

      /// <summary>
      /// Adds the speaker model, gain, delay and polarity to an circuit.
      /// </summary>
      /// <param name="circuit">The circuit.</param>
      /// <param name="speakerModel">The speaker model.</param>
      /// <param name="gain">The gain.</param>
      /// <param name="fineDelay">The fine delay.</param>
      /// <param name="polarityInverted">true if polarity is inverted, otherwise false.</param>
      public void AddImportFilterData(ICircuit circuit, List<FilterDataSet> filterData, 
         Model speakerModel, 
         double gain, 
         double fineDelay, 
         bool polarityInverted, 
         IReadOnlyDictionary<int, FilterDataCollection> eqFilterData = null,
         IReadOnlyDictionary<int, InputSourceValue> inputSourceData = null,
         IReadOnlyDictionary<int, bool> muteState = null)
      {
         // A null circuit is ignored, so nothing is stored.
         if (circuit == null)
         {
            return;
         }

         // Filters are always recorded as enabled for data added this way.
         _importData.AddCircuitData(circuit.Id, new CircuitDataSet(circuit.Id, speakerModel, true, filterData, gain, fineDelay, polarityInverted, eqFilterData, inputSourceData, muteState));
      }

      /// <summary>
      /// Clear the <see cref="ArrayDataHelper"/>
      /// </summary>
      public void Clear()
      {
         _importData.Clear();
      }

      /// <summary>
      /// Pull the data from an the array related to the specified circuit's related array circuits
      /// </summary>
      /// <param name="circuit">Reference to ICircuit for which to pull EQ Filter data</param>
      public void PullAssociatedImportDataFromArray(ICircuit circuit, bool byPassInputFromArray, bool bypassPolarity)
      {
         // Circuits without an associated bandpass have no amp channel to read, so they are
         // skipped.
         if ((circuit == null) || !circuit.HasAssociatedBandpass)
         {
            return;
         }

         this.PullDataFromArray(circuit, byPassInputFromArray, bypassPolarity);
      }


      /// <summary>
      /// Cache the data from an the array related to the specified List of circuits
      /// </summary>
      /// <param name="circuit">Reference to List of ICircuit for which to pull data</param>
      public void CacheData(List<ICircuit> circuits, bool byPassInputFromArray)
      {
         // The device mapping is cleared before re-reading every circuit; Push_EQData rebuilds it
         // on the next push. Polarity is always read here, since PullDataFromArray defaults
         // bypassPolarity to false.
         _importData.ClearDeviceMapping();
         foreach (ICircuit circuit in circuits)
         {
            this.PullDataFromArray(circuit, byPassInputFromArray);
         }
      }

      public void Log(string name)
      {
         HLogger.Information($"Log: {name}", "Cache");
         HLogger.Information(_importData.ToJSONLog(), "Cache");
      }

      private void PullDataFromArray(ICircuit circuit, bool byPassInputFromArray, bool bypassPolarity = false)
      {
         // The first associated channel-data bandpass creates the circuit's CircuitDataSet, along
         // with the array-level values read from its channel. Each later bandpass only adds its
         // own EQ, input, mute and polarity entries to that set. If the first node is missing,
         // circuitData stays null and the next bandpass tries again.
         CircuitDataSet circuitData = null;
         // make a filter data for each circuit 
         foreach (IBandpass bandpass in circuit.Bandpasses)
         {
            // A hard cast, so every bandpass of a circuit passed here is expected to be a
            // SpeakerBandpass.
            SpeakerBandpass speakerBandpass = (SpeakerBandpass)bandpass;
            if (speakerBandpass.IsAssociated)
            {
                 // fetch channel type amplifier EQ and broadband gain from amplifier
                 if (speakerBandpass.AssociatedBandpass is IChannelData associatedBandpass)
                 {
                     if(circuitData == null)
                     {
                          circuitData = PullDataFromArray(associatedBandpass.DeviceKey, circuit, speakerBandpass.Index, associatedBandpass.ChannelNumber, _importData, bypassPolarity, byPassInputFromArray);
                     }
                     else
                     {
                          PullBandpassDataFromArray(associatedBandpass.DeviceKey, speakerBandpass.Index, associatedBandpass.ChannelNumber, circuitData, byPassInputFromArray, bypassPolarity);
                     }
                 }
               
            }
         }
      }

      /// <summary>
      /// Fills the per-bandpass maps of one circuit set, keyed by bandpass index, from one amp
      /// channel.
      /// </summary>
      private void PullBandpassDataFromArray(IVenueElementKey nodeKey, int bandpassIndex, int chNum, CircuitDataSet circuitDataSet, bool byPassInputFromArray, bool bypassPolarity)
      {
          PullEQDataFromArray(nodeKey, bandpassIndex, chNum, circuitDataSet);
          PullInputSourceFromArray(nodeKey, bandpassIndex, chNum, circuitDataSet, byPassInputFromArray);
          PullMuteStateFromArray(nodeKey, bandpassIndex, chNum, circuitDataSet);
          PullPolarityStateFromArray(nodeKey, bandpassIndex, chNum, circuitDataSet, bypassPolarity);
      }

      private void PullPolarityStateFromArray(IVenueElementKey nodeKey, int bandpassIndex, int chNum, CircuitDataSet circuitDataSet, bool bypassPolarity)
      {
         // With bypassPolarity no entry is made, so Push_PolarityData later leaves that channel's
         // polarity untouched.
         if (bypassPolarity)
         {
            return;
         }

         bool? state = null;

         StateVariable sv = GetPolaritySV(nodeKey, chNum);

         if (sv != null)
         {
            // A byte value of 1 means inverted. A missing SV still records a null entry, which
            // Push_PolarityData skips.
            state = (byte)sv.Value == 1;
         }

         circuitDataSet.AddPolarityState(bandpassIndex, state);
      }

      private void PullMuteStateFromArray(IVenueElementKey nodeKey, int bandpassIndex, int chNum, CircuitDataSet circuitDataSet)
      {
         // Nothing is recorded when the SV or its value is missing, so Push_MuteState leaves that
         // channel alone.
         bool? muteState = PullMuteStateFromArray(nodeKey, chNum);

         if (muteState.HasValue)
         {
            circuitDataSet.AddMuteState(bandpassIndex, muteState.Value);
         }
      }

      private bool? PullMuteStateFromArray(IVenueElementKey nodeKey, int chNum)
      {
         bool? muteState = null;

         StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, chNum, PMMonitorParameterType.OutputMute);

         if (sv != null)
         {
            var value = sv.Value;
            if (value != null)
            {
               // The flag is true when the SV byte is 0. Push_MuteState writes 0 for true and 1
               // for false, so a pull followed by a push restores the same SV value.
               muteState = (byte)value == 0;
            }
         }

         return muteState;
      }


      private void PullEQDataFromArray(IVenueElementKey nodeKey, int bandpassIndex, int chNum, CircuitDataSet circuitDataSet)
      {
         // A missing node gives null, and then no EQ entry is added for the bandpass.
         FilterDataCollection filterCollection = PullEQDataFromArray(nodeKey, chNum);

         if (filterCollection != null)
         {
            circuitDataSet.AddEQFilters(bandpassIndex, filterCollection);
         }
      }

      private void PullInputSourceFromArray(IVenueElementKey nodeKey, int bandpassIndex, int chNum, CircuitDataSet circuitDataSet, bool byPassInputFromArray)
      {
         // The input source is stored as a node key and channel pair; its Restore method applies
         // it again on push.
         if (!byPassInputFromArray)
         {
            circuitDataSet.AddInputSource(bandpassIndex, new InputSourceValue(nodeKey, chNum));
         }
      }

      public Dictionary<int, IReadOnlyDictionary<int, bool>> PullMuteStateFromArray(List<ICircuit> circuits)
      {
          // Cached circuits come first; live amp reads are added only for circuits not in the
          // cache. A circuit whose channels have no readable mute still gets an empty map.
          Dictionary<int, IReadOnlyDictionary<int, bool>> muteStateData = new Dictionary<int, IReadOnlyDictionary<int, bool>>(circuits.Count);
         foreach (KeyValuePair<int, CircuitDataSet> kvp in _importData.CircuitData)
         {
            muteStateData[kvp.Key] = kvp.Value.MuteState.Cast();
         }

         // make a filter data for each circuit 
         foreach (ICircuit circuit in circuits)
         {
            // A circuit id already present, either from the cache or from an earlier duplicate in
            // the list, is not read again.
            if (muteStateData.ContainsKey(circuit.Id) || !circuit.HasAssociatedBandpass)
            {
               continue;
            }

            Dictionary<int, bool> dict = new Dictionary<int, bool>();
            foreach (IBandpass bandpass in circuit.Bandpasses)
            {
               SpeakerBandpass speakerBandpass = bandpass as SpeakerBandpass;
               if ((speakerBandpass == default(SpeakerBandpass)) || !speakerBandpass.IsAssociated)
               {
                  continue;
               }

               // fetch channel type amplifier EQ and broadband gain from amplifier
               if (speakerBandpass.AssociatedBandpass is IChannelData associatedBandpass)
               {
                  bool? muteState = PullMuteStateFromArray(associatedBandpass.DeviceKey, associatedBandpass.ChannelNumber);

                  if (muteState.HasValue)
                  {
                     dict.Add(speakerBandpass.Index, muteState.Value);
                  }
               }
            }
            muteStateData.Add(circuit.Id, dict);
         }

         return muteStateData;
      }


      public Dictionary<int, IReadOnlyDictionary<int, InputSourceValue>> PullInputSourceFromArray(List<ICircuit> circuits)
      {
         // Only the cached import data is used; no amp is read here.
         Dictionary<int, IReadOnlyDictionary<int, InputSourceValue>> inputSource = new Dictionary<int, IReadOnlyDictionary<int, InputSourceValue>>(_importData.CircuitData.Count);
         foreach (KeyValuePair<int, CircuitDataSet> kvp in _importData.CircuitData)
         {
            inputSource[kvp.Key] = kvp.Value.InputSource.Cast();
         }

         return inputSource;
      }

      public Dictionary<int, double> PulldelayfromArray()
      {
         // Returns the cached fine delay per circuit id; no amp is read.
         Dictionary<int, double> delayData = new Dictionary<int, double>(_importData.CircuitData.Count);
         foreach(KeyValuePair<int, CircuitDataSet> kvp in _importData.CircuitData)
         {
            delayData[kvp.Key] = kvp.Value.FineDelay;
         }

         return delayData;
      }

      public Dictionary<int, List<FilterDataSet>> PullCalibrationFromArray()
      {
         // Copies each cached circuit's calibration filters into a new list per circuit id.
         Dictionary<int, List<FilterDataSet>> calfilters = new Dictionary<int, List<FilterDataSet>>(_importData.CircuitData.Count);
         foreach (KeyValuePair<int, CircuitDataSet> kvp in _importData.CircuitData)
         {
            calfilters[kvp.Key] = kvp.Value.CalibrationFilters.ToList();
         }

         return calfilters;
      }

      public Dictionary<int, double> PullGainfromArray()
      {
         // Returns the cached gain per circuit id; no amp is read.
         Dictionary<int, double> gainData = new Dictionary<int, double>(_importData.CircuitData.Count);
         foreach (KeyValuePair<int, CircuitDataSet> kvp in _importData.CircuitData)
         {
            gainData[kvp.Key] = kvp.Value.Gain;
         }

         return gainData;
      }


      /// <summary>
      /// Pulls the EQ data of the specified circuits
      /// </summary>
      /// <param name="circuits"></param>
      /// <returns></returns>
      public Dictionary<int, IReadOnlyDictionary<int, FilterDataCollection>> PullEQDataFromArray(List<ICircuit> circuits)
      {
         // start with the cached EQ data
         Dictionary<int, IReadOnlyDictionary<int, FilterDataCollection>> filterData = new Dictionary<int, IReadOnlyDictionary<int, FilterDataCollection>>(circuits.Count);
         // Cached EQ maps go in first. Circuits missing from the cache that have an associated
         // bandpass get a live read below.
         foreach (KeyValuePair<int, CircuitDataSet> kvp in _importData.CircuitData)
         {
            filterData[kvp.Key] = kvp.Value.EQFilters.Cast();
         }

         // add fresh data for circuits not cached
         foreach (ICircuit circuit in circuits)
         {
            if (filterData.ContainsKey(circuit.Id) || !circuit.HasAssociatedBandpass)
            {
               continue;
            }

            Dictionary<int, FilterDataCollection> nodeIndexAndFilters = new Dictionary<int, FilterDataCollection>();
            foreach (IBandpass bandpass in circuit.Bandpasses)
            {
               SpeakerBandpass speakerBandpass = bandpass as SpeakerBandpass;
               if ((speakerBandpass == default(SpeakerBandpass)) || !speakerBandpass.IsAssociated)
               {
                  continue;
               }

               // fetch channel type amplifier EQ and broadband gain from amplifier
               if (speakerBandpass.AssociatedBandpass is IChannelData associatedBandpass)
               {
                  // Unlike the per-bandpass overload, a null collection from a missing node is
                  // still stored under the bandpass index.
                  FilterDataCollection filterCollection = PullEQDataFromArray(associatedBandpass.DeviceKey, associatedBandpass.ChannelNumber);

                  nodeIndexAndFilters.Add(speakerBandpass.Index, filterCollection);
               }
            }

            filterData.Add(circuit.Id, nodeIndexAndFilters);
         }

         return filterData;
      }

      private FilterDataCollection PullEQDataFromArray(IVenueElementKey nodeKey, int chNum)
      {
         FilterDataCollection filterData = null;

         // Returns null only when the node is missing; a node with zero filters gives an empty
         // collection.
         Node node = NodeCollectionManager.Instance.GetNodeByKey(nodeKey);

         if (node != null)
         {
            filterData = new FilterDataCollection(node.Key, chNum);

            int num = PMAmplifierSVTableBasic.GetFilterParamsCount(node, chNum);
            if (num != 0)
            {
               for (int filternumber = 0; filternumber < num; filternumber++)
               {
                  // Amp filter indices 2 to 5 are skipped as EQ. With 10 filters, indices 0, 1, 6,
                  // 7, 8 and 9 are collected, keyed by their amp index so that Push_EQData can
                  // write each one back to the same slot.
                  if ((filternumber < 2) || (filternumber > 5))
                  {
                     PMAmplifierSVTableBasic.FilterParams ampFilter = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, filternumber);
                     var filterset = FormFilterDataSet(ampFilter);
                     if (filterset != null)
                     {
                        filterData.Add(filternumber, (FilterDataSet)filterset);
                     }
                  }
               }
            }
         }

         return filterData;
      }

      /// <summary>
      /// Pulls the calibration filters, gain, delays and polarity of an amplifier channel into a new circuit data set
      /// and adds it to the specified data set.
      /// </summary>
      /// <param name="nodeKey"></param>
      /// <param name="circuit"></param>
      /// <param name="bandpassIndex"></param>
      /// <param name="chNum"></param>
      /// <param name="dataSet"></param>
      /// <returns></returns>
      private CircuitDataSet PullDataFromArray(IVenueElementKey nodeKey, ICircuit circuit, int bandpassIndex, int chNum, ArrayDataSet dataSet, bool bypassPolarity, bool byPassInputFromArray)
      {
         Node node = NodeCollectionManager.Instance.GetNodeByKey(nodeKey);

         // A missing node returns null and nothing is added to the data set; the per-circuit
         // caller then tries its next bandpass.
         if (node == null)
         {
            return null;
         }

         int num = PMAmplifierSVTableBasic.GetFilterParamsCount(node, chNum);
         List<FilterDataSet> filterData = new List<FilterDataSet>(NumReservedFilters);
         bool isDpda = Utilities.TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID);

         // A channel reporting no filters stores an empty calibration list.
         if (num != 0)
         {
            for (int filternumber = 0; filternumber < NumReservedFilters; filternumber++)
            {
               PMAmplifierSVTableBasic.FilterParams ampFilter = null;
               bool? enableValue = null;
               double? gainValue = null;
               // Slot 0 reads amp filter 0 and slots 1 to 4 read indices 2 to 5, skipping 1. On
               // non-DPDA amps, slot 0 takes its enable and gain from the array compensation
               // Enable1 and Gain1, which is the same place Push_EQData writes them back to.
               if (filternumber == 0)
               {
                  ampFilter = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, filternumber + ReservedFilterOffset);
                  if (!isDpda)
                  {
                     PMAmplifierSVTableBasic.ArrayCompensationParams arrayCompensationParams = PMAmplifierSVTableBasic.GetArrayCompensationParams(node, chNum);
                     enableValue = (byte)arrayCompensationParams.Enable1.Value == 1;
                     // The SV value is unboxed as Single before widening to double.
                     gainValue = (Double)(Single)arrayCompensationParams.Gain1.Value;
                  }
               }
               else
               {
                  ampFilter = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, filternumber + ReservedFilterOffset + 1);
               }

               if (ampFilter != null)
               {
                  // Incomplete filters are dropped, so the list can hold fewer than five entries.
                  // Later ones then move down: if slot 2 is missing, slot 3's filter sits at list
                  // index 2 and Push_EQData writes it to amp filter 3 instead of 4.
                  FilterDataSet? filterset = FormFilterDataSet(ampFilter, enableValue, gainValue);
                  if (filterset != null)
                  {
                     filterData.Add((FilterDataSet)filterset);
                  }
               }
            }
         }

         // Note the master delay and master gain are assigned within dataSet.Add()
         var fineDelay = 0.0;
         StateVariable svParam = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.FineInputDelay);
         if (svParam != null)
         {
            // Values are converted from the SV's raw value to unit values, the same scale the push
            // side writes back.
            fineDelay = svParam.ValueToUnitValue(svParam.Value);
         }

         bool? masterDelayOn = null;
         svParam = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.CoarseDelayBypass);
         if (svParam != null && svParam.Value != null)
         {
             // True when the SV byte is 1; left null when the SV or its value is missing, so
             // Push_DelayData will not write it.
             masterDelayOn = (byte)svParam.Value == 1;
         }

         bool? circuitDelayOn = null;
         svParam = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.FineDelayBypass);
         if (svParam != null && svParam.Value != null)
         {
             circuitDelayOn = (byte)svParam.Value == 1;
         }

        var masterGain = 0.0;
         svParam = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.ArrayVolumeControl);
         if (svParam != null)
         {
            masterGain = svParam.ValueToUnitValue(svParam.Value);
         }

         StateVariable outputLevelSV = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.OutputLevel);
         // Channel gain comes from OutputLevel and master delay from CoarseInputDelay; each falls
         // back to 0 when its SV is missing.
         double gain = outputLevelSV != null ? outputLevelSV.ValueToUnitValue(outputLevelSV.Value) : 0.0;

         StateVariable coarseInputDelaySV = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.CoarseInputDelay);
         double masterDelay = coarseInputDelaySV != null ? coarseInputDelaySV.ValueToUnitValue(coarseInputDelaySV.Value) : 0.0;

         bool? polarityInverted = null;

         if (!bypassPolarity)
         {
            StateVariable polaritySV = GetPolaritySV(nodeKey, chNum);

            // Unlike PullPolarityStateFromArray, a missing SV yields false here, not null. With
            // bypassPolarity the value stays null.
            polarityInverted = polaritySV == null ? false : ((byte)polaritySV.Value == 1);
         }

         bool filtersEnabled = false;
         Model speakerModel = Model.NONE;

         // A circuit already in the set, for example from imported XML, keeps its speaker model
         // and FiltersEnabled flag. A new one takes the model from its SpeakerCircuit, or NONE,
         // and is marked enabled.
         if (dataSet.HasCircuit(circuit.Id))
         {
            speakerModel = dataSet[circuit.Id].SpeakerModel;
            filtersEnabled = dataSet[circuit.Id].FiltersEnabled;
         }
         else
         {
            SpeakerCircuit speakerCircuit = circuit as SpeakerCircuit;
            speakerModel = speakerCircuit?.SpeakerModel?.Model ?? Model.NONE;
            filtersEnabled = true;
         }

         var circuitDataSet = new CircuitDataSet(circuit.Id, speakerModel, filtersEnabled, filterData, gain, fineDelay, polarityInverted);
         // The per-bandpass maps are filled before the set is added, so the stored set already
         // holds this first bandpass's data.
         PullBandpassDataFromArray(nodeKey, bandpassIndex, chNum, circuitDataSet, byPassInputFromArray, bypassPolarity);

         dataSet.Add(circuit.Id, masterDelay, masterGain, masterDelayOn, circuitDelayOn, circuitDataSet);

         // Returned so the caller can append the remaining bandpasses of the same circuit to this
         // same instance.
         return circuitDataSet;
      }

      /// <summary>
      /// Populates a filterset with the data from a state table filter
      /// </summary>
      /// <param name="ampFilter">Reference to generic filter object for which to create a filter data set from</param>
      /// <returns>Reference to populated filterdataset</returns>
      private FilterDataSet? FormFilterDataSet(PMAmplifierSVTableBasic.FilterParams ampFilter, bool? enableValue = null, double? gainValue = null)
      {
         // Type, Enable, Frequency, Gain and Q must all be present with values. Slope is optional,
         // but if its SV exists it must have a value.
         if ((ampFilter == null) || ampFilter.Type == null || ampFilter.Type.Value == null || ampFilter.Enable == null || ampFilter.Enable.Value == null ||
             ampFilter.Frequency == null || ampFilter.Frequency.Value == null || ampFilter.Gain == null || ampFilter.Gain.Value == null ||
             ampFilter.Q == null || ampFilter.Q.Value == null || ((ampFilter.Slope != null) && (ampFilter.Slope.Value == null)))
         {
            return null;
         }

         // The filter type is stored by label. The label is found by matching the SV's current
         // unit string in its list, and PushFilterData does the reverse lookup from label to unit
         // string.
         string unitStr = ampFilter.Type.GetUnitString(0, "", false);
         Foundation.StringData[] filterList = ampFilter.Type.GetList();
         Foundation.StringData dataRef = null;

         foreach (Foundation.StringData data in filterList)
         {
            if (data.UnitString.Equals(unitStr))
            {
               dataRef = data;
               break;
            }
         }

         // Caller-supplied enable and gain replace the filter's own values. For example, array
         // compensation gain 2.5 replaces the filter gain.
         var enable = enableValue ?? (byte)ampFilter.Enable.Value == 1;
         var freq = (Single)ampFilter.Frequency.Value;
         var gain = gainValue ?? (Single)ampFilter.Gain.Value;
         var q = (Single)ampFilter.Q.Value;
         // Filters without a Slope SV get slope 0.
         var slope = 0.0;

         if (ampFilter.Slope != null)
         {
            slope = (Single)ampFilter.Slope.Value;
         }

         string type = dataRef.Label;

         return new FilterDataSet(enable, freq, gain, q, slope, type);
      }

      /// <summary>
      /// Push the data in the associated circuit. 
      /// Only called at Online Staging
      /// </summary>
      /// <param name="circuit">Reference to ICircuit for which to push shadow NVM data to associated SpeakerBandpass</param>
      public void PushAssociatedImportDataToArray(ICircuit circuit)
      {
         // Each associated channel is pushed with reset enabled and without preserving delay.
         if (!circuit.HasAssociatedBandpass)
         {
            return;
         }

         foreach (IBandpass bandpass in circuit.Bandpasses)
         {
            if (bandpass.IsAssociated && (bandpass.AssociatedBandpass is IChannelData associatedBandpass))
            {
               PushAllImportDataToAmps(associatedBandpass.DeviceKey, bandpass.CircuitId, bandpass.Index, associatedBandpass.ChannelNumber, true, false, default(double));
            }
         }
      }

      /// <summary>
      /// Writes cached data to one amp channel: delay, then polarity, then EQ with gain, then input
      /// source, then mute. With doReset, a circuit that has no cached data has its channel set to
      /// defaults rather than left as is.
      /// </summary>
      public void PushAllImportDataToAmps(IVenueElementKey nodeKey, int circuitID, int bandpassIndex, int channelNumber, bool doReset, bool doPreserveDelayData = false, double delaydata = 0.0)
      {
         ArrayDataSet dataSet = _importData;

         Push_DelayData(dataSet, nodeKey, circuitID, channelNumber, doReset, doPreserveDelayData, delaydata);
         Push_PolarityData(dataSet, nodeKey, circuitID, bandpassIndex, channelNumber, doReset);
         Push_EQData(dataSet, nodeKey, circuitID, bandpassIndex, channelNumber, doReset);
         Push_InputSource(dataSet, nodeKey, circuitID, bandpassIndex, channelNumber, doReset);
         Push_MuteState(dataSet, nodeKey, circuitID, bandpassIndex, channelNumber, doReset);
      }

      private void Push_MuteState(ArrayDataSet dataSet, IVenueElementKey nodeKey, int circuitID, int bandpassIndex, int chNum, bool doReset)
      {
         // Channels without a mute SV are skipped entirely.
         StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, chNum, PMMonitorParameterType.OutputMute);
         if (sv == null)
         {
            return;
         }

         if (!dataSet.HasCircuit(circuitID))
         {
            if (doReset)
            {
               // State variable notifications are suspended while the default or cached value is
               // written.
               using (new SuspendAction(SuspendAction.SuspendActionType.StateVariableNotification))
               {
                  SetSVToDefaultValue(this, sv);
               }
            }
         }
         else if (dataSet[circuitID].MuteState.ContainsKey(bandpassIndex))
         {
            using (new SuspendAction(SuspendAction.SuspendActionType.StateVariableNotification))
            {
               // Writes 0 for a stored true and 1 for false, mirroring how the pull reads it.
               sv.SetValue(this, dataSet[circuitID].MuteState[bandpassIndex] ? 0 : 1);
            }
         }
      }

      private void Push_InputSource(ArrayDataSet dataSet, IVenueElementKey nodeKey, int circuitID, int bandpassIndex, int chNum, bool doReset)
      {
         // For a circuit with no data and doReset, every combiner SV of the channel and the node's
         // AES mode SV go back to their defaults. A known circuit restores only the bandpasses it
         // has an input entry for.
         if (!dataSet.HasCircuit(circuitID))
         {
            if (doReset)
            {
               Node node = NodeCollectionManager.Instance.GetNodeByKey(nodeKey);

               if (node != null)
               {
                  InputSourceData combinerSVs = PMAmplifierSVTableBasic.GetInputSourceData(node, chNum);
                  if ((combinerSVs != null) && (combinerSVs.Pairs != null))
                  {
                     foreach (var pair in combinerSVs.Pairs)
                     {
                        SetSVToDefaultValue(this, pair.Key);
                     }
                  }

                  StateVariable deepAES67ModeSV = InputSourceValue.GetAESModeSV(node);
                  if (deepAES67ModeSV != null)
                  {
                     SetSVToDefaultValue(this, deepAES67ModeSV);
                  }
               }
            }

         }
         else if (dataSet[circuitID].InputSource.ContainsKey(bandpassIndex))
         {
            dataSet[circuitID].InputSource[bandpassIndex].Restore(nodeKey, chNum);
         }
      }

      private void Push_EQData(ArrayDataSet dataSet, IVenueElementKey nodeKey, int circuitID, int bandpassIndex, int chNum, bool doReset)
      {
         Node node = NodeCollectionManager.Instance.GetNodeByKey(nodeKey);

         if (node == null)
         {
            return;
         }

         bool isDPDA = Utilities.TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID);

         // Master gain is written to every channel pushed, even when the circuit has no data.
         StateVariable svMonitor = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.ArrayVolumeControl);

         if (svMonitor != null)
         {
            // The unit value is converted to a position and the change notification is fired
            // explicitly.
            svMonitor.UnitPosition = svMonitor.UnitValToPos(dataSet.MasterGain);
            svMonitor.FireChangeNotification(this, eSvChangeType.Value);
         }

         if (!dataSet.HasCircuit(circuitID))
         {
            if (doReset)
            {
               // With no cached data and doReset, the channel's EQ, compensation and output level
               // are reset; without doReset they are left as they are.
               SetEQParamsToDefaultValues(nodeKey, chNum);
            }
         }
         else
         {
            CircuitDataSet circuitDataSet = dataSet[circuitID];
            IReadOnlyList<FilterDataSet> filterData = circuitDataSet.CalibrationFilters;
            // The first calibration filter goes to amp filter 0 on DPDA amps, and to array
            // compensation Gain1 and Bypass on others. Each later list index n goes to amp filter
            // n+1, so indices 1 to 4 land on filters 2 to 5, matching the pull.
            if (filterData?.Count > 0)
            {
               if (isDPDA)
               {
                  PMAmplifierSVTableBasic.FilterParams ampFilter = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, 0);
                  PushFilterData(filterData[0], ampFilter);
               }
               else
               {
                  double gain = filterData[0].Gain;
                  bool bypass = filterData[0].Enable;
                  PMAmplifierSVTableBasic.ArrayCompensationParams arrayComp = PMAmplifierSVTableBasic.GetArrayCompensationParams(node, chNum);
                  arrayComp.Gain1.SetValue(null, gain);
                  // Bypass is set to the opposite of the filter's Enable flag.
                  arrayComp.Bypass.SetValue(null, !bypass);
               }

               for (int cnt = 1; cnt < filterData.Count; cnt++)
               {
                  PMAmplifierSVTableBasic.FilterParams ampFilter = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, cnt + 1);
                  PushFilterData(filterData[cnt], ampFilter);
               }
            }


            // The EQ filters for this bandpass are written to the same amp filter indices they
            // were read from. The mapping from the recorded source device and channel to this
            // target is stored in DeviceChannelMapping.
            if ((circuitDataSet.EQFilters != null) && (circuitDataSet.EQFilters.Count > 0))
            {
               if (circuitDataSet.EQFilters.ContainsKey(bandpassIndex))
               {
                  FilterDataCollection bandpassEQFilters = circuitDataSet.EQFilters[bandpassIndex];

                  dataSet.AddDeviceMapping(bandpassEQFilters.DeviceKey, bandpassEQFilters.ChannelNumber, nodeKey, chNum);

                  foreach (int key in bandpassEQFilters.Keys)
                  {
                     PMAmplifierSVTableBasic.FilterParams ampFilter = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, key);
                     PushFilterData(circuitDataSet.EQFilters[bandpassIndex][key], ampFilter);
                  }
               }
            }

            // The circuit gain goes to OutputLevel in the same position-plus-notification way as
            // the master gain.
            StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.OutputLevel);
            if (sv != null)
            {
               sv.UnitPosition = sv.UnitValToPos(circuitDataSet.Gain);
               sv.FireChangeNotification(this, eSvChangeType.Value);
            }
         }
      }

      private void PushFilterData(FilterDataSet filterData, PMAmplifierSVTableBasic.FilterParams ampFilter)
      {
         // The filter label is mapped back to the amp's unit string through the type list, and the
         // type is set before the other fields.
         Foundation.StringData[] filterList = ampFilter.Type.GetList();
         string filterName = filterData.Type;

         Foundation.StringData dataRef = null;
         foreach (Foundation.StringData data in filterList)
         {
            if (data.Label.Equals(filterName))
            {
               dataRef = data;
               break;
            }
         }

         ampFilter.Type.SetUnitString(0, dataRef.UnitString);
         ampFilter.Enable.SetValue(this, filterData.Enable);
         ampFilter.Frequency.SetValue(this, filterData.Freq);
         ampFilter.Q.SetValue(this, filterData.Q);
         // Slope is written only when the amp filter has a Slope SV.
         ampFilter.Slope?.SetValue(this, filterData.Slope);
         ampFilter.Gain.SetValue(this, filterData.Gain);
      }


      /// <summary>
      /// This method sets the parameters of an amplifier channel to default values
      /// </summary>
      /// <param name="nodeKey">nodeKey of the amplifier node</param>
      /// <param name="chNum">Channel number whose parameters are to be set to default</param>
      private void SetEQParamsToDefaultValues(IVenueElementKey nodeKey, int chNum)
      {
         Node node = NodeCollectionManager.Instance.GetNodeByKey(nodeKey);

         if (node == null)
         {
            return;
         }

         // With ReservedFilterOffset at 0, index runs from 0 to 5. DPDA amps reset filters 1, 3, 4
         // and 5; other amps reset 3, 4 and 5.
         for (int i = 0; i < ReservedFilterCount; i++)
         {
            int index = i + ReservedFilterOffset;
            bool isValidFilter = Utilities.TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID) 
               ? index == 1 || index >= 3 && index <= 6 
               : index >= 3 && index <= 6;

            if (isValidFilter)
            {
               PMAmplifierSVTableBasic.FilterParams ampFilter = PMAmplifierSVTableBasic.GetFilterParams(node, chNum, index);
               SetEQParamsToDefaultValues(ampFilter);
            }
         }

         // For these two class IDs, the array compensation SVs are also reset. Gain1 first gets
         // SetDefaultValue with 0 and is then set to its DefaultValue along with the rest.
         if (node.ClassID == 140 || node.ClassID == 76)
         {
            PMAmplifierSVTableBasic.ArrayCompensationParams arrayComp = PMAmplifierSVTableBasic.GetArrayCompensationParams(node, chNum);

            arrayComp.Gain1.SetDefaultValue(this, 0);

            SetSVToDefaultValue(this, arrayComp.Bypass);
            SetSVToDefaultValue(this, arrayComp.Enable1);
            SetSVToDefaultValue(this, arrayComp.Type1);
            SetSVToDefaultValue(this, arrayComp.Frequency1);
            SetSVToDefaultValue(this, arrayComp.Slope1);
            SetSVToDefaultValue(this, arrayComp.Q1);
            SetSVToDefaultValue(this, arrayComp.Gain1);
            SetSVToDefaultValue(this, arrayComp.Enable2);
            SetSVToDefaultValue(this, arrayComp.Type2);
            SetSVToDefaultValue(this, arrayComp.Frequency2);
            SetSVToDefaultValue(this, arrayComp.Slope2);
            SetSVToDefaultValue(this, arrayComp.Q2);
            SetSVToDefaultValue(this, arrayComp.Gain2);
         }

         // Assert since OnlineStateTable always properly implements OutputLevel
         StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(node, chNum, PMMonitorParameterType.OutputLevel);
         Foundation.TelnetLog.Assert(sv != null);
         // Output level is set through its percent unit string to "0".
         sv.SetUnitString(eSvUnits.Percent, "0");
      }

      private void SetEQParamsToDefaultValues(PMAmplifierSVTableBasic.FilterParams filter)
      {
         if (filter != null)
         {
            SetSVToDefaultValue(this, filter.Enable);
            SetSVToDefaultValue(this, filter.Frequency);
            SetSVToDefaultValue(this, filter.Q);
            if (filter.Slope != null)
            {
               SetSVToDefaultValue(this, filter.Slope);
            }
            SetSVToDefaultValue(this, filter.Gain);
            SetSVToDefaultValue(this, filter.Type);
         }
      }

      private void Push_DelayData(ArrayDataSet dataSet, IVenueElementKey nodeKey, int circuitID, int channelNumber, bool doReset, bool doPreserveDelayData = false, double delayData = 0.0)
      {
          // Master delay is always written when the channel has the SV; the two bypass flags are
          // written only when they are set.
          StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, channelNumber, PMMonitorParameterType.CoarseInputDelay);
          if (sv != null)
          {
             sv.SetValue(this, dataSet.MasterDelay);
          }
            
          if (dataSet.MasterDelayOn.HasValue)
          {
              StateVariable syncDelayBypass = PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, channelNumber, PMMonitorParameterType.CoarseDelayBypass);
              if (syncDelayBypass != null)
              {
                  syncDelayBypass.SetValue(this, dataSet.MasterDelayOn.Value);
              }
          }

          if (dataSet.CircuitDelayOn.HasValue)
          {
              StateVariable delayBypass = PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, channelNumber, PMMonitorParameterType.FineDelayBypass);
              if (delayBypass != null)
              {
                  delayBypass.SetValue(this, dataSet.CircuitDelayOn.Value);
              } 
          }

          sv = PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, channelNumber, PMMonitorParameterType.FineInputDelay);
         if (sv == null)
         {
            return;
         }

         // A caller-supplied delay overrides cached data. Otherwise an unknown circuit gets the
         // default only under doReset, and a known circuit gets its cached FineDelay.
         if (doPreserveDelayData)
         {
            sv.SetValue(this, delayData);
         }
         else if (!dataSet.HasCircuit(circuitID))
         {
            if (doReset)
            {
               SetSVToDefaultValue(this, sv);
            }
         }
         else
         {
            sv.SetValue(this, dataSet[circuitID].FineDelay);
         }
      }

      private void Push_PolarityData(ArrayDataSet dataSet, IVenueElementKey nodeKey, int circuitID, int bandpassIndex, int channelNumber, bool doReset)
      {
         // Polarity is written only for a known circuit whose bandpass has a non-null entry; it is
         // never reset to a default.
         if (dataSet.HasCircuit(circuitID))
         {
            if (dataSet[circuitID].PolarityState.ContainsKey(bandpassIndex))
            {
               if (dataSet[circuitID].PolarityState[bandpassIndex].HasValue)
               {
                  SetPolaritySV(nodeKey, channelNumber, dataSet[circuitID].PolarityState[bandpassIndex].Value);
               }
            }
         }
      }

      public static void SetSVToDefaultValue(object sender, StateVariable sv)
      {
         // Writes the SV's own DefaultValue with the given sender.
         sv.SetValue(sender, sv.DefaultValue);
      }

      public StateVariable GetPolaritySV(IVenueElementKey nodeKey, int channelNumber)
      {
         Node node = NodeCollectionManager.Instance.GetNodeByKey(nodeKey);

         // Only nodes implementing IDoSignalGeneration expose polarity; for any other node, or a
         // missing one, the result is null.
         if (node is IDoSignalGeneration ampNode)
         {
            return ampNode.GetPolarity(channelNumber);
         }

         return null;
      }

      public void SetPolaritySV(IVenueElementKey nodeKey, int channelNumber, bool polarityInverted)
      {
         var value = (byte)(polarityInverted ? 1 : 0);
         StateVariable polaritySV = GetPolaritySV(nodeKey, channelNumber);

         // The SV is written only when its byte value differs from the target, so unchanged
         // polarity triggers no set.
         if (polaritySV != null && (byte)polaritySV.Value != value)
         {
            polaritySV.SetValue(null, value);
         }
      }

      public void SetCrossover(Crossover pxover)
      {
         // Both the shared tuning data and the import data are updated, so the next WriteData
         // emits the new crossover.
         _tuningData.Crossover = pxover;
         _importData.Crossover = pxover; // updated to avoid circular hange
      }

      public void SetSubCrossover(Crossover pxover)
      {
         _tuningData.SubCrossover = pxover;
         _importData.SubCrossover = pxover;
         // Both the sub and V20 crossover setters mark the sub as user-overridden in the tuning
         // data.
         _tuningData.SetSubUserOverride(true);
      }

      public void SetV20Crossover(Crossover pxover)
      {
         _tuningData.V20Crossover = pxover;
         _importData.V20Crossover = pxover;
         _tuningData.SetSubUserOverride(true);
      }

      public void SetThrow(Throw newThrow)
      {
         // Changing the throw marks the top box as user-overridden.
         _tuningData.SetThrow(newThrow);
         _importData.Throw = newThrow;
         _tuningData.SetTopBoxUserOverride(true);
         // triggering calibration dirty is cause circular change
      }

      public void SetPresetDependency(SpeakerModel model)
      {
         // Null and Empty models are ignored; others set the sub or the top box of the tuning
         // data, depending on IsSub.
         if (model == null || model == SpeakerModels.Empty)
         {
            return;
         }

         if (model.IsSub)
         {
            _tuningData.SetSub(model);
         }
         else
         {
            _tuningData.SetTopBox(model);
         }

      }

      public void SetMasterDelay(double value)
      {
         _importData.MasterDelay = value;
      }

      public void SetMasterGain(double value)
      {
         _importData.MasterGain = value;
      }

      public void SetMasterControlValues(ArrayDataHelper dataHelper)
      {
         // Copies all four array-level master values from another helper; per-circuit data is left
         // as is.
         this.SetMasterDelay(dataHelper._importData.MasterDelay);
         this.SetMasterGain(dataHelper._importData.MasterGain);
         this._importData.MasterDelayOn = dataHelper._importData.MasterDelayOn;
         this._importData.CircuitDelayOn = dataHelper._importData.CircuitDelayOn;
      }

      public void FillImportDataHelperFrom(ArrayDataHelper dataHelper)
      {
         // A null helper leaves this helper's data unchanged.
         if ((dataHelper != null) && (dataHelper._importData != null))
         {
            _importData.FillData(dataHelper._importData);
         }
      }

      public bool HasEQData => _importData.HasEQData;

      public bool HasDelayOrGain => _importData.HasDelayOrGain;

      public void UpdateDirty()
      {
         // Marks the shared tuning data as changed.
         _tuningData.Dirty = TuningDataStatus.SettingChanged;
      }

      /// <summary>
      /// Filled by Push_EQData from source to target channel and cleared by CacheData.
      /// </summary>
      public IReadOnlyDictionary<BandGroupIndex, BandGroupIndex> DeviceChannelMapping => _importData.DeviceChannelMapping;

            /// <summary>
            /// Members are the keys passed to XMLTagUtility and the attribute extensions for every
            /// element and attribute this class reads or writes. The six members marked
            /// XMLBackwardCompatibileTag each carry an additional tag string.
            /// </summary>
            private enum XMLTag
      {
         [XMLBackwardCompatibileTag("LACCircuitData")]
         CircuitData,
         CircID,
         [XMLBackwardCompatibileTag("AdditionalLACData")]
         AdditionalData,
         CID,
         SpeakerModel,
         Gain,
         Delay,
         FiltersEnabled,
         PolarityInverted,
         [XMLBackwardCompatibileTag("CoarseDelay")]
         MasterDelay,
         MasterGain,
         [XMLBackwardCompatibileTag("LACCrossover")]
         Crossover,
         [XMLBackwardCompatibileTag("LACSubCrossover")]
         SubCrossover,
         [XMLBackwardCompatibileTag("PolarityLACData")]
         PolarityData,
         Throw,
         V20Crossover,
         MasterDelayOn,
         CircuitDelayOn
      }
   }
}
