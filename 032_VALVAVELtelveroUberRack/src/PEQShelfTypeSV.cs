/*
 * Defines a two-choice filter type setting, Bell or Shelf, and maps it to FilterType values. The
 * stored value only says bell or shelf, and the band ID decides which kind of shelf it means.
 * Bands 1 and 9 read as low shelf, and bands 2 and 10 read as high shelf. Writing a FilterType
 * reduces it back to bell or shelf, and UsableFilters lists the two choices each band offers.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;
    using TELTANEX.VALRIBEX.Graphs;

    #region PEQShelfTypeSV class
    //================================================================================
    //
    //================================================================================

    public class PEQShelfTypeSV : UberRackSV, IHProFilterTypeSV
    {
        #region Construction

        public PEQShelfTypeSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            ControlLaw = eSvControlLaw.SVC_CATEGORICAL;
            UnitStrings = _StringValues;
        }

        public enum Type : byte { BELL, SHELF }

        // Copy Ctor
        public PEQShelfTypeSV(PEQShelfTypeSV sv)
            : base(sv)
        {
            ControlLaw = sv.ControlLaw;
            UnitStrings = sv.UnitStrings;
        }

        #endregion Construction

        #region IHProFilterTypeSV

        public FilterType Filter
        {
            get
            {
                // A stored 0 (BELL) reads as parametric on every band, before the band ID is
                // checked.
                if (((byte)Value) == 0) return FilterType.PARAMETRIC;

                switch (ID)
                {
                    case (ushort)UberRackTables.ePEQSvIDs.PEQ_1_TYPE:
                    case (ushort)UberRackTables.ePEQSvIDs.PEQ_9_TYPE:
                        return FilterType.LOW_SHELF;

                    case (ushort)UberRackTables.ePEQSvIDs.PEQ_2_TYPE:
                    case (ushort)UberRackTables.ePEQSvIDs.PEQ_10_TYPE:
                        return FilterType.HIGH_SHELF;

                    // Any other band reads as parametric even when Shelf is stored.
                    default:
                        return FilterType.PARAMETRIC;
                }
            }

            set
            {
                // The band ID, not the value written, picks the shelf side, so writing HIGH_SHELF
                // on band 1 reads back as LOW_SHELF.
                switch (value)
                {
                    case FilterType.HIGH_SHELF:
                    case FilterType.LOW_SHELF:
                        Value = (byte)Type.SHELF;
                        break;

                    case FilterType.PARAMETRIC:
                        Value = (byte)Type.BELL;
                        break;

                    default:
                        Value = (byte)Type.BELL;
                        break;
                }
            }
        }

        /// <summary>
        /// A new two-element array is built on each read.
        /// </summary>
        public FilterType[] UsableFilters { get { return new FilterType[] { FilterType.PARAMETRIC, (ID == (ushort)UberRackTables.ePEQSvIDs.PEQ_2_TYPE || ID == (ushort)UberRackTables.ePEQSvIDs.PEQ_10_TYPE) ? FilterType.HIGH_SHELF : FilterType.LOW_SHELF }; } }

        #endregion IHProFilterTypeSV

        // Strings for Equalizer Bands
        private static string[] _StringValues = new string[] { "Bell", "Shelf" };
    }


    #endregion
}
