namespace Foundation.Interfaces
{
    /// <summary>
    /// The data of a measurement reply, parsed from its text lines.
    /// </summary>
    public interface IMeasData
    {
        string ChannelName { get; set; }

        string GroupName { get; set; }

        SAPI_MEAS_TYPE MeasType { get; set; }

        bool ParseData(string[] lines);
    }
}
