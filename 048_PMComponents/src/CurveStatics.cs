/*
 * Fixed lookup data for curves and array size compensation, with no methods and no state of its
 * own. CurveStartFreq and CurveAbbrev are parallel five-entry arrays read by the same index, so
 * index 2 pairs 6300 with "TDC". ArraySizeCompensationSettings maps each whole gain from 15 down
 * to -15 to a two-filter setting whose Filter1_Gain equals its key. Readers index these fields
 * directly, and nothing here checks an index or key.
 */
using TELTANEX.VALRIBEX.Storage;
using System.Collections.Generic;

namespace PMComponents
{
    
    /// <summary>
    /// static readonly fixes only the field references: the arrays and the dictionary can still be
    /// changed, so any caller that writes an element or adds a key changes it for every reader in
    /// the process.
    /// </summary>
    public static class CurveStatics
    {

        /// <summary>
        /// Must stay in step with CurveAbbrev: adding, removing or reordering an entry in only one
        /// of them mismatches every later pair, e.g. index 4 gives 6300 with "PEQ2". 6300 appears
        /// at both index 2 and index 4, so a frequency cannot be mapped back to a single index.
        /// </summary>
        public static readonly double[] CurveStartFreq = {
            1000,
            12000,
            6300,
            3000,
            6300
        };

        /// <summary>
        /// Labels matching CurveStartFreq by position; reading index 5 or beyond throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] CurveAbbrev = {
            "ASC",
            "AAC",
            "TDC",
            "PEQ1",
            "PEQ2"
        };

        /// <summary>
        /// 31 keys, the whole numbers from -15 to 15, stored as double, so a lookup finds only an
        /// exactly equal value: 3.0 finds the 3 entry, while 2.9999 or 16 is not found and the
        /// indexer throws KeyNotFoundException, so a gain must be rounded and clamped before
        /// lookup. Every entry has the same second filter (1000, gain 0, Q 4), so only the first
        /// filter varies. Filter1_Freq rises from 1000 at key 0 to 5800 at 15 and falls from 1000
        /// at -1 to 230 at -15. Filter1_Slope is 6.0 at 0 and is the same for +n and -n, e.g. 5.4
        /// at both 1 and -1, reaching 4 from 12 and -12 outward.
        /// </summary>
        public static readonly Dictionary<double, PMAmplifierSVTableBasic.ArraySizeCompensationConfig> ArraySizeCompensationSettings = new Dictionary<double, PMAmplifierSVTableBasic.ArraySizeCompensationConfig>
        {//15db
         { 15, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 5800, Filter1_Gain = 15, Filter1_Slope = 4F, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 14, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 5150, Filter1_Gain = 14, Filter1_Slope = 4F, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 13, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 4620, Filter1_Gain = 13, Filter1_Slope = 4F, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 12, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 4120, Filter1_Gain = 12, Filter1_Slope = 4F, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 11, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 3650, Filter1_Gain = 11, Filter1_Slope = 4.1, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 10, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 3250, Filter1_Gain = 10, Filter1_Slope = 4.2, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 9, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 2900, Filter1_Gain = 9, Filter1_Slope = 4.3, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 8, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 2580, Filter1_Gain = 8, Filter1_Slope = 4.4, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 7, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 2300, Filter1_Gain = 7, Filter1_Slope = (float)4.5, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 6, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 2060, Filter1_Gain = 6, Filter1_Slope = 4.6, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 5, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 1850, Filter1_Gain = 5, Filter1_Slope = 4.7, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 4, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 1650, Filter1_Gain = 4, Filter1_Slope = 4.8, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 3, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 1450, Filter1_Gain = 3, Filter1_Slope = 5, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 2, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 1280, Filter1_Gain = 2, Filter1_Slope = 5.2, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { 1, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 1150, Filter1_Gain = 1, Filter1_Slope = 5.4, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },


         { 0, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 1000, Filter1_Gain = 0, Filter1_Slope = (float)6.0, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },


         //Negative Gains
         { -1, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 1000, Filter1_Gain = -1, Filter1_Slope = 5.4, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -2, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 925, Filter1_Gain = -2, Filter1_Slope = 5.2, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -3, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 825, Filter1_Gain = -3, Filter1_Slope = (float)5.0, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -4,  new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 730, Filter1_Gain = -4, Filter1_Slope = 4.8, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -5,  new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 650, Filter1_Gain = -5, Filter1_Slope = 4.7, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -6,  new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 580, Filter1_Gain = -6, Filter1_Slope = 4.6, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -7,  new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 515, Filter1_Gain = -7, Filter1_Slope = (float)4.5, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -8,  new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 462, Filter1_Gain = -8, Filter1_Slope = 4.4, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -9,  new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 412, Filter1_Gain = -9, Filter1_Slope = 4.3, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -10, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 375, Filter1_Gain = -10, Filter1_Slope = 4.2, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -11, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 335, Filter1_Gain = -11, Filter1_Slope = 4.1, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -12, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 300, Filter1_Gain = -12, Filter1_Slope = (float)4.0, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -13, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 272, Filter1_Gain = -13, Filter1_Slope = (float)4.0, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -14, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 250, Filter1_Gain = -14, Filter1_Slope = (float)4.0, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },
         { -15, new PMAmplifierSVTableBasic.ArraySizeCompensationConfig { Filter1_Freq = 230, Filter1_Gain = -15, Filter1_Slope = (float)4.0, Filter2_Freq = 1000, FIlter2_Gain = 0, Filter2_Q = 4F } },

        };

    }
}
