/*
 * Message contract that sets an average value for a named measurement within a group type.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdAvgSet : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupType { get; set; }

        string MeasName { get; set; }

        SAPI_AVERAGE AverageVal { get; set; }
    }
}
