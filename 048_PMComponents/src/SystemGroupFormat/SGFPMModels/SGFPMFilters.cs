/*
 * Converts an array's SGFFilters into FilterDataSet objects: array size compensation, atmospheric
 * absorption compensation and, per circuit group id, a throw distance compensation filter plus
 * user filters. Filter types become display text through a lookup table, falling back to the enum
 * name. GetValuesToHash renders each filter as one concatenated string, so filter settings feed
 * into the owning array's hash.
 */
using TELTANEX.VALRIBEX.Storage;
using PMComponents.SystemGroupFormat.SGFModels;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public class SGFPMFilters : SGFPMBaseModel
    {
        /// <summary>
        /// Maps EQFilterType names to the type text stored in FilterDataSet; a name not listed
        /// passes through unchanged.
        /// </summary>
        private readonly Dictionary<string, string> _filterLookup = new Dictionary<string, string>
        {
            {"PEQ", "Parametric EQ"},
            {"LPSh2", "LP Shelf EQ"},
            {"HPSh2", "HP Shelf EQ"},
            {"LPSh1", "LP Shelf 6dB/oct"},
            {"HPSh1", "HP Shelf 6dB/oct"},
            {"LPBw6", "LP Butterworth 6dB/oct"},
            {"HPBw6", "HP Butterworth 6dB/oct"},
            {"LPEQ", "LP EQ"},
            {"HPEQ", "HP EQ"},
            {"AP1", "All Pass 1"},
            {"AP2", "All Pass 2"},
        };

        #region Properties

        public FilterDataSet ArraySizeCompensation { get; private set; }

        public FilterDataSet AtomosphericAbsorptionCompensation { get; private set; }

        public IReadOnlyDictionary<int, SGFPMCircuitFilters> CircuitFilters { get; private set; }

        #endregion

        #region Constructors

        public SGFPMFilters(SGFFilters filters)
        {
            // Built as a "Parametric EQ" at 1000 Hz with the file's dB value as gain; the
            // constants 4 and 0 fill the positions where Fill passes QOrSlope twice.
            ArraySizeCompensation = new FilterDataSet(filters.ArraySizeCompensation.IsEnabled, 1000,
                filters.ArraySizeCompensation.DbValue, 4, 0, "Parametric EQ");

            AtomosphericAbsorptionCompensation = Fill(filters.AtomosphericAbsorptionCompensation);

            // ToDictionary throws ArgumentException if two circuit groups in the file share an Id.
            CircuitFilters = filters.CircuitGroup.ToDictionary(k => k.Id,
                v => new SGFPMCircuitFilters(Fill(v.ThrowDistanceCompensation),
                    v.User.Select(u => Fill(u))));
        }

        #endregion

        private FilterDataSet Fill(SGFFilterCompensation filter)
        {
            // QOrSlope is passed twice, so the Q and slope positions of the result always get the
            // same value.
            return new FilterDataSet(filter.IsEnabled, filter.Frequency, filter.Gain, filter.QOrSlope, filter.QOrSlope, MapType(filter.Type));
        }

        /// <summary>
        /// Example: a type whose name is "LPSh2" returns "LP Shelf EQ", while a name missing from
        /// the table is returned as is.
        /// </summary>
        private string MapType(PMComponents.SystemGroupFormat.CommonEnums.EQFilterType type)
        {
            if (_filterLookup.ContainsKey(type.ToString()))
            {
                return _filterLookup[type.ToString()];
            }

            return type.ToString();
        }

        public override IEnumerable<object> GetValuesToHash()
        {
            yield return FilterHashValue(ArraySizeCompensation);
            yield return FilterHashValue(AtomosphericAbsorptionCompensation);
            // Each circuit group yields one string: its key, then its throw distance filter, then
            // each user filter in list order.
            foreach (int key in CircuitFilters.Keys)
            {
                var builder = new StringBuilder();
                builder.Append(key);
                builder.Append(FilterHashValue(CircuitFilters[key].ThrowDistanceCompensation));
                foreach (string value in CircuitFilters[key].UserFilters.Select(f => FilterHashValue(f)))
                {
                    builder.Append(value);
                }
                yield return builder.ToString();
            }
        }

        private string FilterHashValue(FilterDataSet data)
        {
            // Fields are joined with no separator and formatted with the current culture. For
            // example, enabled, 1000 Hz, gain 2, Q 4, slope 0 and "Parametric EQ" give
            // "True1000240Parametric EQ", and a null Type adds nothing.
            return string.Format("{0}{1}{2}{3}{4}{5}",
                                 data.Enable, data.Freq, data.Gain, data.Q, data.Slope, data.Type ?? string.Empty);
        }
    }
}
