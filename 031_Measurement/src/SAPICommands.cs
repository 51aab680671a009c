namespace Measurement
{
    /// <summary>
    /// SAPI command ids, as requests and replies carry them (the ids SAPIMsgFactory maps).
    /// </summary>
    public enum SAPICommands : short
    {
        ECHO = 0,
        GROUPS_GETNAMES = 100,
        GROUPS_GETSTATUS = 101,
        GROUPS_GETCURRENT = 103,
        MEAS_STOP = 200,
        MEAS_START = 201,
        MEAS_GETSTATUS = 202,
        MEAS_GETDATA = 203,
        SET_AVG_VAL = 300,
        SET_DELAY = 400,
        FIND_DELAY_1 = 401,
        TRACK_DELAY = 402,
        GENERATOR_STOP = 500,
        GENERATOR_START = 501,
        GENERATOR_SETLEVEL = 502,
        GENERATOR_GETSTATUS = 503
    }
}
