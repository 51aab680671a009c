/*
 * Maps a numeric SAPI command id to a new instance of its message class, so each reply is parsed
 * into its own object.
 */
using Foundation.Interfaces;

namespace Measurement
{
    /// <summary>
    /// Creates the SAPI message matching a command id
    /// </summary>
    public class SAPIMsgFactory
    {
        /// <summary>
        /// Returns a new SAPI message for the given command id,
        /// or a plain <see cref="SAPIMsg"/> if the id is unknown.
        /// </summary>
        /// <param name="commnadID">SAPI command id</param>
        public static ISAPIMsg Create(int commnadID)
        {
            // Ids fall in blocks of hundreds: 0 to 2 general, 100s groups, 200s measurement, 300s
            // averaging, 400s delay, 500s generator and 600 trace capture. The cases are not in
            // numeric order, so search by value before adding an id.
            switch (commnadID)
            {
                case 0:
                    return new SAPICmdEcho();
                case 1:
                    return new SAPICmdGetAPIVersions();
                case 2:
                    return new SAPICmdGetSmaartVersion();
                case 100:
                    return new SAPICmdGroupGetNames();
                case 101:
                    return new SAPICmdGroupGetStatus();
                case 102:
                    return new SAPICmdGroupSetCurrent();
                case 103:
                    return new SAPICmdGroupGetCurrent();
                case 202:
                    return new SAPICmdMeasGetStatus();
                case 203:
                    return new SAPICmdMeasGetData();
                case 201:
                    return new SAPICmdMeasStart();
                case 200:
                    return new SAPICmdMeasStop();
                case 503:
                    return new SAPICmdGeneratorGetStatus();
                case 501:
                    return new SAPICmdGeneratorStart();
                case 500:
                    return new SAPICmdGeneratorStop();
                case 502:
                    return new SAPICmdGeneratorSetLevel();
                case 401:
                    return new SAPICmdDelayFind();
                case 400:
                    return new SAPICmdDelaySet();
                case 402:
                    return new sapiCmdDelayTrack();
                case 300:
                    return new SAPICmdAvgSet();
                case 301:
                    return new SAPICmdAvgReset();
                case 600:
                    return new SAPICmdTraceCapture();
                default:
                    // An unknown id yields the base SAPIMsg, whose GetParams is empty and whose
                    // ParseParameters returns true for any text, so a wrong id is not reported
                    // here.
                    return new SAPIMsg();
            }
        }
    }
}
