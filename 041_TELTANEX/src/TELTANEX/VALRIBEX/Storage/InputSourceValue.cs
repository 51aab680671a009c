/*
 * Takes a snapshot of one device channel's input-source settings as byte values and can write them
 * back later. The constructor looks up the node and collects three things: the channel's
 * input-source state variables, the AES trim variables implied by their unit strings, and, for
 * PM420 nodes, the AES mode variable. It caches every variable whose value parses as a byte, under
 * a string key, and records the node's model. Restore collects the same variables again and writes
 * back only the keys found in the cache, and only when the model still matches. ToJSONLog dumps
 * the cache.
 */
using Foundation.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TELTANEX.VALRIBEX.Storage
{
    public class InputSourceValue
    {
        const string AES_MODE = "AES_MODE";
        const int CacheCapacity = 8;

        /// <summary>
        /// Returns null for any node whose ClassID is not PM420, and the AES mode entry is then
        /// skipped both when caching and when restoring. Only the first virtual device is read.
        /// </summary>
        public static StateVariable GetAESModeSV(Node node)
        {
            StateVariable sv = null;

            if(node.ClassID == (ushort)ProductClassType.PM420)
            {
                var obj = node.VirtualDevices[0].Objects[(uint)PMAmplifierSVTableBasic.PmObjectsIDs.AmpAmplifier];
                sv = obj.StateVariables[(uint)PMAmplifierSVTableBasic.PMAmpAmplifierSVIDs.AESAINMode];
            }

            return sv;
        }

        /// <summary>
        /// Stays empty when the node is not found at construction; combined with an empty cache,
        /// that makes Restore do nothing.
        /// </summary>
        string _deviceModel = string.Empty;
        /// <summary>
        /// Keys are the input-source pair strings, AES trim keys of the form "&lt;unit
        /// string&gt;_&lt;input number&gt;", and AES_MODE.
        /// </summary>
        Dictionary<string, byte> _cache = new Dictionary<string, byte>(CacheCapacity);

        public InputSourceValue(IVenueElementKey nodeKey, int chNum)
        {
            var node = GetDevice(nodeKey);
            if (node != null)
            {
                var data = GetInputSourceData(node, chNum);
                var aesTrimSVs = GetAESTrimStateVariables(nodeKey, data);
                var aesMode = GetAESModeSV(node);

                CacheData(node.Model, data, aesTrimSVs, aesMode);
            }
        }
        /// <summary>
        /// The node key and channel come from the arguments and may differ from the ones given to
        /// the constructor; a matching model is the only check. The steps run in order: input
        /// sources, then AES trims, then AES mode.
        /// </summary>
        public void Restore(IVenueElementKey nodeKey, int chNum)
        {
            if(_cache.Count > 0 && !string.IsNullOrWhiteSpace(_deviceModel))
            {
                var node = GetDevice(nodeKey);

                if (node != null && node.Model == _deviceModel)
                {
                    {
                        var data = GetInputSourceData(node, chNum);
                        SetValue(data);
                    }

                    {
                        // Input-source data is fetched again after the first block's writes, so
                        // the unit strings that select AES trims are read after the input sources
                        // have been set.
                        var data = GetInputSourceData(node, chNum);
                        var aesTrimSVs = GetAESTrimStateVariables(nodeKey, data);
                        SetValue(aesTrimSVs);
                    }

                    SetValue(AES_MODE, GetAESModeSV(node));                   
                }
            }
        }

        Node GetDevice(IVenueElementKey nodeKey)
        {
            return NodeCollectionManager.Instance.GetNodeByKey(nodeKey);
        }
        Dictionary<string, StateVariable> GetInputSourceData(Node device, int chNum)
        {
            Dictionary<string, StateVariable> data = null;
            global::Storage.InputSourceData inputSourceData = PMAmplifierSVTableBasic.GetInputSourceData(device, chNum, false);

            if (inputSourceData != null && inputSourceData.Pairs != null && inputSourceData.Pairs.Length > 0)
            {
                // Each pair is inverted: its string Value becomes the key and its StateVariable
                // Key becomes the value. ToDictionary throws if two pairs share the same string.
                data = inputSourceData.Pairs.ToDictionary(k => k.Value, v => v.Key);
            }
            else
            {
                // Null or empty pairs give an empty dictionary, so callers never receive null.
                data = new Dictionary<string, StateVariable>();
            }

            return data;
        }
        /// <summary>
        /// Each input-source variable's unit string decides which AES inputs' trim parameters are
        /// fetched. For example, "AES Inputs 1 + 2" adds "AES Inputs 1 + 2_1" and "AES Inputs 1 +
        /// 2_2". Unrecognised strings add nothing.
        /// </summary>
        Dictionary<string, StateVariable> GetAESTrimStateVariables(IVenueElementKey nodeKey, Dictionary<string, StateVariable> inputSourceData)
        {
            PMMonitorParameterType mpType = PMMonitorParameterType.AESTrims;
            Dictionary<string, StateVariable> data = new Dictionary<string, StateVariable>(inputSourceData.Count);

            foreach(var kvp in inputSourceData)
            {
                StateVariable isSV = kvp.Value;
                string unitStr = isSV.GetUnitString(isSV.UnitType, isSV.UnitStringFormat, true);

                switch (unitStr)
                {
                    case "AES Input 1":
                    case "AES with Analog Fallback":
                    case "AES Only":
                    case "AES Channel 1":
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 1, mpType), unitStr, 1);
                        break;
                    case "AES Input 2":
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 2, mpType), unitStr, 2);
                        break;
                    case "AES Input 3":
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 3, mpType), unitStr, 3);
                        break;
                    case "AES Input 4":
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 4, mpType), unitStr, 4);
                        break;
                    case "AES Input 1 + AES Input 2":
                    case "AES Inputs 1 + 2":
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 1, mpType), unitStr, 1);
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 2, mpType), unitStr, 2);
                        break;
                    case "AES Input 3 + AES Input 4":
                    case "AES Inputs 3 + 4":
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 3, mpType), unitStr, 3);
                        AddStateVariable(data, PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, 4, mpType), unitStr, 4);
                        break;
                }
            }

            return data;
        }

        /// <summary>
        /// A null variable is skipped, and when a key is already present the first variable is
        /// kept.
        /// </summary>
        private static void AddStateVariable(Dictionary<string, StateVariable> svList, StateVariable svToAdd, string inputValue, int inputValueNumber)
        {
            if (svToAdd != null)
            {
                string key = inputValue + "_" + inputValueNumber;
                if (!svList.ContainsKey(key))
                {
                    svList.Add(key, svToAdd);
                }
            }
        }

        void CacheData(string deviceModel, Dictionary<string, StateVariable> inputSourceData, Dictionary<string, StateVariable> aesTrimSVs, StateVariable aesModeSV)
        {
            // The three key sets are added with Dictionary.Add, so a key that appears in more than
            // one of them would throw.
            _cache.Clear();
            _deviceModel = deviceModel;

            AddCache(inputSourceData);
            AddCache(aesTrimSVs);
            AddCache(AES_MODE, aesModeSV);
        }
        void AddCache(Dictionary<string, StateVariable> data)
        {
            if (data != null)
            {
                foreach (var kvp in data)
                {
                    AddCache(kvp.Key, kvp.Value);
                }
            }
        }
        /// <summary>
        /// Values that do not parse as a byte are dropped silently: "3" is cached as 3, while "-1",
        /// "300" and "1.5" are skipped.
        /// </summary>
        void AddCache(string key, StateVariable sv)
        {
            byte sbyte_value = 0;
            if (TryParse(sv, out sbyte_value))
            {
                this._cache.Add(key, sbyte_value);
            }
        }

        bool TryParse(StateVariable sv, out byte value)
        {
            bool isParsed = false;
            value = 0;

            if (sv != null)
            {
                var sv_obj = sv.Value;

                // Parsing goes through ToString, so any value whose text is an integer from 0 to
                // 255 is accepted.
                isParsed = sv_obj != null && byte.TryParse(sv_obj.ToString(), out value);
            }

            return isParsed;
        }
        void SetValue(Dictionary<string, StateVariable> data)
        {
            if(data != null)
            {
                foreach (var kvp in data)
                {
                    SetValue(kvp.Key, kvp.Value);
                }
            }
        }
        /// <summary>
        /// Keys missing from the cache, and null variables, leave the device value as it is.
        /// </summary>
        void SetValue(string key, StateVariable sv)
        {
            if (_cache.ContainsKey(key) && sv != null)
            {
                sv.SetValue(this, _cache[key]);
            }
        }

        /// <summary>
        /// For a cache holding only AES_MODE = 1 the output is {"CacheValues":{"AES_MODE":1}}. Keys
        /// are escaped and quoted, values are written as bare numbers, and entries follow
        /// dictionary enumeration order.
        /// </summary>
        public string ToJSONLog()
        {
            StringBuilder sb = new StringBuilder(256);

            // Start root object
            sb.Append('{');

            // CacheValues - start nested object
            sb.Append("\"CacheValues\":{");

            bool first = true;
            foreach (string key in _cache.Keys)
            {
                // Comma separator between cache entries
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;

                // Cache key - escape the string key
                sb.Append('"');
                AppendEscapedString(sb, key);
                sb.Append("\":");

                // Cache value - direct byte conversion, no escaping needed
                sb.Append(_cache[key]);
            }

            // Close CacheValues object
            sb.Append('}');

            // Close root object
            sb.Append('}');

            return sb.ToString();
        }


        /// <summary>
        /// Appends a string to StringBuilder with JSON escaping applied.
        /// </summary>
        /// <param name="sb">StringBuilder to append to.</param>
        /// <param name="str">String to escape and append.</param>
        private static void AppendEscapedString(StringBuilder sb, string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            // Iterate once through string, escaping as needed
            foreach (char c in str)
            {
                switch (c)
                {
                    case '"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    default:
                        if (c < 0x20)
                        {
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
        }
    }
}
