/*
 * Converts EQ filter settings between the storage FilterDataSet, which holds a filter type as a
 * display name, and LACFilter, which holds it as a short abbreviation. One fixed
 * abbreviation-to-name dictionary drives both directions, and the static constructor builds its
 * inverse before first use.
 */
using TELTANEX.VALRIBEX.Storage;
using System.Collections.Generic;
using Foundation;

namespace PMComponents
{
    internal static class FilterExtensions
    {
        static readonly Dictionary<string, string> FilterLookup = new Dictionary<string, string>() {
            { "PEQ"   , "Parametric EQ"},
            { "LPSh2" , "LP Shelf EQ"},
            { "HPSh2" , "HP Shelf EQ"},
            { "LPSh1" , "LP Shelf 6dB/oct"},
            { "HPSh1" , "HP Shelf 6dB/oct"},
            { "LPBw6" , "LP Butterworth 6dB/oct"},
            { "HPBw6" , "HP Butterworth 6dB/oct"},
            { "LPEQ"  , "LP EQ"},
            { "HPEQ"  , "HP EQ"},
            { "AP1"   , "All Pass 1"},
            { "AP2"   , "All Pass 2" },
        };

        static readonly Dictionary<string, string> ReverseFilterLookup = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so every display name in FilterLookup must be
        /// distinct for this type to initialize.
        /// </summary>
        static FilterExtensions() 
        {
            // construct the reversed filter lookup table from the filter lookup table
            foreach (var pair in FilterLookup)
                ReverseFilterLookup.Add(pair.Value, pair.Key);
        }

        public static string AbbreviationToFilterString(string filterShortName)
        {                        
            TelnetLog.Assert(FilterLookup.ContainsKey(filterShortName), "The filter name from LAC does not match a valid LACFilter type");
            // For example "LPSh1" gives "LP Shelf 6dB/oct"; if execution continues past the assert
            // with an unknown name, the indexer throws KeyNotFoundException.
            return FilterLookup[filterShortName];
        }

        public static string FilterStringToAbbreviation(string filterName)
        {            
            TelnetLog.Assert(ReverseFilterLookup.ContainsKey(filterName), "Conversion from the parameter int value to a valid Filter type failed");
            return ReverseFilterLookup[filterName];
        }

        public static LACFilter ToLACFilter(this FilterDataSet storageFilter)
        {
            return new LACFilter
            {
                Enable = storageFilter.Enable,
                Freq   = storageFilter.Freq, 
                Gain   = storageFilter.Gain, 
                Q      = storageFilter.Q, 
                Slope  = storageFilter.Slope,                 
                Type   = FilterStringToAbbreviation(storageFilter.Type),                
            };
        }

        public static FilterDataSet ToStorageFilter(this LACFilter filter)
        {
            // A LACFilter without a type is stored as a parametric EQ, the name mapped from "PEQ";
            // every other field is passed through unchanged.
            return filter.Type != null
                ? new FilterDataSet(filter.Enable, filter.Freq, filter.Gain, filter.Q, filter.Slope, AbbreviationToFilterString(filter.Type))
                : new FilterDataSet(filter.Enable, filter.Freq, filter.Gain, filter.Q, filter.Slope, "Parametric EQ");
        }
    }
}
