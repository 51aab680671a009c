/*
 * Message contract addressing a measurement by group type, group name and measurement name,
 * returning its status as measurement data.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdMeasGetStatus : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupTypeInput { get; set; }
        string GroupNameInput { get; set; }
        string MeasNameInput { get; set; }

        IMeasData MeaStatusOutput { get; }
    }
}
