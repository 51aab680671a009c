using System;

namespace CyriTix
{
    /// <summary>
    /// Used during CompareSVs process.
    /// </summary>
    public struct CompareSV
    {
        /// <summary>
        /// State Variable ID
        /// </summary>
        public UInt16 ID;

        /// <summary>
        /// State Variable Value
        /// </summary>
        public Object Value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">SV Id</param>
        /// <param name="val">SV Value</param>
        public CompareSV(ushort id, object val)
        {
            // Both fields must be assigned before the struct constructor returns; Value keeps
            // whatever object is passed, including null.
            ID = id;
            Value = val;
        }
    }
}
