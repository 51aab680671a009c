/*
 * Sets four limiter-related monitor parameters to 1 on each channel of a node, skipping any
 * parameter the lookup does not return.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public static class NodeLimiterExtensions
    {
        public static void FixLimiterEnable(this Node node)
        {
            // The channel count comes from the node's class ID; a count of zero or less leaves the
            // loop empty, so nothing is written.
            int num = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID);
            // The single byte value 1 written to every parameter found below.
            byte b = 1;

            StateVariable outputGainMonitorP;

            // Channels are numbered from 1 through num inclusive.
            for (int i = 1; i <= num; i++)
            {
                outputGainMonitorP = PMAmplifierSVTableBasic.GetMonitorParameter(node, i, PMMonitorParameterType.LimiterSuiteEnable);
                // A null lookup is skipped, so a missing parameter leaves the other three and
                // later channels unaffected.
                if (outputGainMonitorP != null)
                {
                    outputGainMonitorP.SetValue(null, b);
                }

                outputGainMonitorP = PMAmplifierSVTableBasic.GetMonitorParameter(node, i, PMMonitorParameterType.PeakLimiterEnable);
                if (outputGainMonitorP != null)
                {
                    outputGainMonitorP.SetValue(null, b);
                }

                outputGainMonitorP = PMAmplifierSVTableBasic.GetMonitorParameter(node, i, PMMonitorParameterType.PeakLimiterSidechainEnable);
                if (outputGainMonitorP != null)
                {
                    outputGainMonitorP.SetValue(null, b);
                }

                outputGainMonitorP = PMAmplifierSVTableBasic.GetMonitorParameter(node, i, PMMonitorParameterType.RMSLimiterEnable);
                if (outputGainMonitorP != null)
                {
                    outputGainMonitorP.SetValue(null, b);
                }
            }
        }
    }
}
