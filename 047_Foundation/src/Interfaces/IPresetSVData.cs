/*
 * Declares settable fields for a preset: object address, SVID, data type code and string value.
 */
using System;

namespace Foundation.Interfaces
{
    public interface IPresetSVData
    {
        UInt32 ObjAddr { get; set; }
        UInt16 SVID { get; set; }
        Int32 DataType { get; set; }
        String StringValue { get; set; }
    }
}
