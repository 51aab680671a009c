using System.Collections.Generic;

namespace CyriTix
{
    /// <summary>
    /// Control-law tables shared by the Crown state variables. A Crown dB value is sent as
    /// dB * 2 + 200 (see CrownBaseSV.MinString/MaxString), so step n is (n - 200) / 2 dB: the
    /// 241-step table ends at +20 dB, the 251-step table at +25 dB.
    /// </summary>
    public static class CrownControlLaws
    {
        public static readonly double[] _dbValues241 = HalfDbSteps(241);
        public static readonly double[] _dbValues251 = HalfDbSteps(251);

        static double[] HalfDbSteps(int count)
        {
            double[] values = new double[count];
            for (int i = 0; i < count; i++)
                values[i] = (i - 200) / 2.0;
            return values;
        }

        /// <summary>The unit strings of an enumerated SV: one per enum value, in value order.</summary>
        public static string[] GetUnitStringsFromEnum(List<string> enumValues)
        {
            return enumValues.ToArray();
        }
    }
}
