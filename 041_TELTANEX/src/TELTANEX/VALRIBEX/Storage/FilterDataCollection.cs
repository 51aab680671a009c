/*
 * Holds the filter sets of one channel on one device, keyed by int, behind the read-only
 * dictionary interface, with an Add for filling it. Add follows Dictionary.Add, so a repeated key
 * throws instead of replacing the value. Clone builds a new collection for a device key and
 * channel given by the caller and rebuilds every FilterDataSet from its six properties. ToJSONLog
 * writes the channel number, the device key and each filter as one JSON object, and delegates each
 * filter's body to FilterDataSet.ToJSONLog.
 */
using Foundation.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TELTANEX.VALRIBEX.Storage
{
    public class FilterDataCollection : IReadOnlyDictionary<int, FilterDataSet>
    {
        private const int DefaultCapacity = 8;
        
        private readonly Dictionary<int, FilterDataSet> _filters;

        /// <summary>
        /// DeviceKey and ChannelNumber are set only here, because their setters are private.
        /// </summary>
        public FilterDataCollection(IVenueElementKey deviceKey, int channelNumber)
        {
            DeviceKey = deviceKey;
            ChannelNumber = channelNumber;
            _filters = new Dictionary<int, FilterDataSet>(DefaultCapacity);
        }

        public FilterDataSet this[int key] => _filters[key];
        public int Count => _filters.Count;
        public IEnumerable<int> Keys => _filters.Keys;
        public IEnumerable<FilterDataSet> Values => _filters.Values;
        public IVenueElementKey DeviceKey { get; private set; }
        public int ChannelNumber { get; private set; }

        public bool ContainsKey(int key)
        {
            return _filters.ContainsKey(key);
        }
        public IEnumerator<KeyValuePair<int, FilterDataSet>> GetEnumerator()
        {
            return _filters.GetEnumerator();
        }

        public bool TryGetValue(int key, out FilterDataSet value)
        {
            return _filters.TryGetValue(key, out value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _filters.GetEnumerator();
        }

        public void Add(int key, FilterDataSet value)
        {
            // Unlike BandPassCollection.Add, a duplicate key throws ArgumentException here.
            _filters.Add(key, value);
        }

        /// <summary>
        /// The clone's identity comes from the arguments, not from this instance. Keys are kept as
        /// they are, and each value is rebuilt from Enable, Freq, Gain, Q, Slope and Type.
        /// </summary>
        public FilterDataCollection Clone(IVenueElementKey deviceKey, int channelNumber)
        {
            FilterDataCollection clone = new FilterDataCollection(deviceKey, channelNumber);
            foreach(int key in this._filters.Keys)
            {
                FilterDataSet ds = this._filters[key];
                clone.Add(key, new FilterDataSet(ds.Enable, ds.Freq, ds.Gain, ds.Q, ds.Slope, ds.Type));
            }
            return clone;
        }

        public string ToJSONLog()
        {
            StringBuilder sb = new StringBuilder(512);

            // Start root object
            sb.Append('{');

            // ChannelNumber - direct number conversion, no escaping needed
            sb.Append("\"ChannelNumber\":");
            sb.Append(ChannelNumber);

            // DeviceKey - convert to string
            sb.Append(",\"DeviceKey\":\"");
            // A missing key is written as the quoted text "null", not as a JSON null.
            sb.Append(DeviceKey?.ToString() ?? "null");
            sb.Append("\"");

            // Filters collection - start nested object
            sb.Append(",\"Filters\":{");

            // The flag puts a comma before every entry except the first. Two filters under keys 0
            // and 1 give "Filters":{"0":{...},"1":{...}}.
            bool first = true;
            foreach (int key in _filters.Keys)
            {
                // Comma separator between filter entries
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;

                // Filter key as string with quotes
                sb.Append('"');
                // JSON object names must be strings, so the int key is wrapped in quotes; key 2
                // becomes "2".
                sb.Append(key);
                sb.Append("\":");

                // Filter value - call its ToJSONLog method and append result
                FilterDataSet filter = _filters[key];
                sb.Append(filter.ToJSONLog());
            }

            // Close Filters object
            sb.Append('}');

            // Close root object
            sb.Append('}');

            return sb.ToString();
        }
    }
}
