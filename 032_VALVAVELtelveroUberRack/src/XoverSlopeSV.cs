/*
 * Defines a LIST setting for crossover filter slope and maps its list index to a FilterType
 * through IHProFilterTypeSV. The short labels, the long descriptions, the Type enum and both
 * filter tables share one order of 16 entries, so a single index selects the same slope in each.
 * The full constructor picks the filter table from ClassID. The Filter property then reads the
 * index from Value and writes it back by searching that table.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;
    using TELTANEX.VALRIBEX.Graphs;
    using System.Drawing.Design;

    /// <summary>
    /// Summary description for XoverSlopeControlType.
    /// </summary>
    public class XoverSlopeSV : UberRackSV, IHProFilterTypeSV
    {
        /// <summary>
        /// Positions must match Type and _Descriptions: index 0 is the Bessel 6 entry and index 15
        /// the Linkwitz-Riley 48 entry.
        /// </summary>
        private static string[] _StringValues = { "BS 6", "BS 12", "BS 18", "BS 24", "BS 36", "BS 48",
                                                      "BW 6", "BW 12", "BW 18", "BW 24", "BW 36", "BW 48",
                                                      "LR 12", "LR 24", "LR 36", "LR 48" };

        /// <summary>
        /// Public and static, parallel to _StringValues; GetDescription indexes it with the current
        /// value.
        /// </summary>
        public static string[] _Descriptions = { "Bessel 6dB/O", "Bessel 12dB/O", "Bessel 18dB/O", "Bessel 24dB/O", "Bessel 36dB/O", "Bessel 48dB/O",
                                                  "Butterworth 6dB/O", "Butterworth 12dB/O", "Butterworth 18dB/O", "Butterworth 24dB/O", "Butterworth 36dB/O", "Butterworth 48dB/O",
                                                  "Linkwitz-Riley 12dB/O", "Linkwitz-Riley 24dB/O", "Linkwitz-Riley 36dB/O", "Linkwitz-Riley 48dB/O" };

        public enum Type : byte
        {
            BS_6,
            BS_12,
            BS_18,
            BS_24,
            BS_36,
            BS_48,
            BW_6,
            BW_12,
            BW_18,
            BW_24,
            BW_36,
            BW_48,
            LR_12,
            LR_24,
            LR_36,
            LR_48
        }

        /// <summary>
        /// Filled by the full constructor; the copy constructor takes it from the source instance.
        /// </summary>
        private FilterType[] _usableFilters = null;

        public XoverSlopeSV(TELTANEX.VALRIBEX.Storage.Object parent,
                                        UberRackTables.eSvTypes classID,
                                        ushort svID,
                                        Foundation.eSvValueTypes type,
                                        string name,
                                        object min,
                                        object max,
                                        object defaultVal,
                                        byte flags) : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = Foundation.eSvControlLaw.LIST;
            this.UnitStrings = _StringValues;

            // Runs after the base constructor, so ClassID is already set when the table is chosen.
            InitFilterTypes();
        }

        public XoverSlopeSV(XoverSlopeSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitStrings = sv.UnitStrings;
            this._usableFilters = sv._usableFilters;
        }

        /// <summary>
        /// Casts Value to a byte and uses it as the index, so a value outside 0-15 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetDescription()
        {
            return _Descriptions[(byte)Value];
        }

        void InitFilterTypes()
        {
            // ClassID 37 gets the plain filter types; every other class ID gets the FIVEBAND
            // variants, in the same 16-slot order.
            if (this.ClassID == 37)
            {
                _usableFilters = new[] { FilterType.BESSEL_6, FilterType.BESSEL_12, FilterType.BESSEL_18, FilterType.BESSEL_24, FilterType.BESSEL_36, FilterType.BESSEL_48,
                                         FilterType.BUTTERWORTH_6, FilterType.BUTTERWORTH_12, FilterType.BUTTERWORTH_18, FilterType.BUTTERWORTH_24, FilterType.BUTTERWORTH_36, FilterType.BUTTERWORTH_48,
                                         FilterType.LINKWITZ_RILEY_12, FilterType.LINKWITZ_RILEY_24, FilterType.LINKWITZ_RILEY_36, FilterType.LINKWITZ_RILEY_48 };
            }
            else
            {
                _usableFilters = new[] { FilterType.FIVEBAND_6DB_BESSEL, FilterType.FIVEBAND_12DB_BESSEL, FilterType.FIVEBAND_18DB_BESSEL, FilterType.FIVEBAND_24DB_BESSEL, FilterType.FIVEBAND_36DB_BESSEL, FilterType.FIVEBAND_48DB_BESSEL,
                                         FilterType.FIVEBAND_6DB_BUTTERWORTH, FilterType.FIVEBAND_12DB_BUTTERWORTH, FilterType.FIVEBAND_18DB_BUTTERWORTH, FilterType.FIVEBAND_24DB_BUTTERWORTH, FilterType.FIVEBAND_36DB_BUTTERWORTH, FilterType.FIVEBAND_48DB_BUTTERWORTH,
                                         FilterType.FIVEBAND_12DB_LINKWITZRILEY, FilterType.FIVEBAND_24DB_LINKWITZRILEY, FilterType.FIVEBAND_36DB_LINKWITZRILEY, FilterType.FIVEBAND_48DB_LINKWITZRILEY };
            }
        }

        // IHProFilterTypeSV implementation
        public FilterType Filter
        {
            get
            {
                // The stored list index picks the filter; an index beyond the table throws
                // IndexOutOfRangeException.
                return _usableFilters[Convert.ToInt32(Value)];
            }
            set
            {
                // A linear search for the filter's position; the first match becomes the stored
                // index, so FIVEBAND_12DB_BUTTERWORTH in the five-band table stores 7.
                for (int i = 0; i < _usableFilters.Length; i++)
                {
                    // Compares underlying integer values after Convert.ToInt32, so a filter from
                    // the other table matches only if it shares a value with an entry here.
                    if (_usableFilters[i] == (FilterType)Convert.ToInt32(value))
                    {
                        this.Value = i;
                        return;
                    }
                }

                // A filter not found here falls back to index 0, the first entry of whichever
                // table is active.
                this.Value = 0; // Bessel 6dB
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy, so changes made by a caller alter the table that
        /// Filter reads.
        /// </summary>
        public FilterType[] UsableFilters
        {
            get
            {
                return _usableFilters;
            }
        }



    }
}
