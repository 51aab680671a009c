/*
 * Message contract that captures a trace under a given name from a named measurement, with a group
 * type input.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdTraceCapture : ISAPIMsg
    {
        SAPI_GROUP_TYPE ParamTypeInput { get; set; }
        string MeasNameInput { get; set; }
        string CapTraceNameInput { get; set; }
    }
}
