/*
 * Message contract requesting data for a named measurement in a group type, choosing the data type
 * and magnitude smoothing; results come back as an averaged flag, one measurement object and data
 * blocks.
 */
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    public interface ISAPICmdMeasGetData : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupTypeInput { get; set; }
        string MeasNameInput { get; set; }

        SAPI_DATA_TYPE DataTypeInput { get; set; }
        SAPI_SMOOTH MagSmoothInput { get; set; }


        bool IsAvgOutput { get; }
        IMeasData MeaDataOutput { get; }
        /// <summary>
        /// Unlike the other outputs this list has a setter, so it can be replaced from outside.
        /// </summary>
        List<IDataBlockStructure> OutputBlocks { get; set; }
    }
}
