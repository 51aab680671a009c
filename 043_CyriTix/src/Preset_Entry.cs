using Foundation;
using System;
using System.Collections.Generic;

namespace CyriTix
{
    /// <summary>
    /// Entry in preset list.
    /// </summary>
    public struct PresetEntry
    {
        /// <summary>
        /// The object address
        /// </summary>
        public UInt32 ObjAddress;

        /// <summary>
        /// The object name
        /// </summary>
        public String ObjName;

        /// <summary>
        /// The state variable ID
        /// </summary>
        public UInt16 SVID;

        /// <summary>
        /// The length
        /// </summary>
        public UInt32 Length;

        /// <summary>
        /// The state variable name
        /// </summary>
        public String SVName;

        /// <summary>
        /// The state variable value
        /// </summary>
        public Object Value;

        /// <summary>
        /// The raw value
        /// </summary>
        public String RawValue;

        /// <summary>
        /// The data type of the state variable value
        /// </summary>
        public eSvValueTypes DataType;

        /// <summary>
        /// Returns the complete string.
        /// </summary>
        /// <returns>String containing vd.obj.sv,svid,name,datatype,length,value,rawvalue</returns>
        public override string ToString()
        {
            byte vd, obj, sv;
            // The 32-bit address is split into three byte parts, which are printed below as
            // vd.obj.sv.
            BraveRia.SplitObjectAddress(ObjAddress, out vd, out obj, out sv);

            var address = String.Format("{0}.{1}.{2}", vd, obj, sv);
            var name = String.Format("{0} {1}", ObjName, SVName);

            // The format indexes put the name third and the data type fourth, ahead of length and
            // value, so the output reads address,svid,name,datatype,length,value,rawvalue;
            // changing the argument order without also changing the indexes would reorder the
            // columns.
            return String.Format("{0},{1},{5},{4},{2},{3},{6}", address, SVID, Length, Value, DataType, name, this.RawValue);
        }

        /// <summary>
        /// Returns the reduced display string.  Used when comparing presets.
        /// </summary>
        /// <returns>String containing name,value</returns>
        public string ToShortString()
        {
            // A null Value formats as an empty string, so the line still ends with a comma.
            return String.Format("{0},{1}", ObjName + " " + SVName, Value);
        }
    }

    /// <summary>
    /// Used to sort PresetEntries
    /// </summary>
    public class PresetEntryCompare : Comparer<PresetEntry>
    {
        /// <summary>
        /// Compares the specified pe1 to pe2.
        /// </summary>
        /// <param name="pe1">The pe1.</param>
        /// <param name="pe2">The pe2.</param>
        /// <returns>1 if pe1 greater than pe2, 
        /// 0 if they are the same, and
        /// -1 if pe1 is less than pe2
        /// </returns>
        public override int Compare(PresetEntry pe1, PresetEntry pe2)
        {
            // sort on object address first
            int c = pe1.ObjAddress.CompareTo(pe2.ObjAddress);
            //if same, then sort on the svid
            if (c == 0)
            {
                // Entries with the same address are ordered by state variable ID, so entries with
                // the same address and ID compare equal.
                return pe1.SVID.CompareTo(pe2.SVID);
            }
            return c;
        }
    }
}
