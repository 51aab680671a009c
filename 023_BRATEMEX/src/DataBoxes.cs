using BRATEMEX;

namespace BRATEMEX
{
    /// <summary>
    /// Per-cabinet settings for one array, plus fixed delay offsets between cabinet types. Each
    /// per-cabinet array holds 24 slots, so a cabinet index must stay in 0..23.
    /// </summary>
    internal class DataBoxes
    {
        /// <summary>
        /// Count of cabinets in use. Slots at or above this count keep their old values and are not
        /// cleared here.
        /// </summary>
        public int nNumBox = 0;
        public int[] Ang = new int[24];
        public float[] Att = new float[24];
        public float[] Del = new float[24];
        /// <summary>
        /// Kept apart from Del so a display value can differ from the delay actually applied.
        /// </summary>
        public float[] DelDisp = new float[24];
        public bool[] bPolarity = new bool[24];
        public bool[] bOrientation = new bool[24];

        /// <summary>
        /// Overall gain offset that applies to the whole array, separate from the per-cabinet Att
        /// values.
        /// </summary>
        public float OverAtt = 0.0F;

        /// <summary>
        /// Only codes 0 to 4 are defined in the comment above. The default of 1 selects the 10degC
        /// and 60%RH condition.
        /// </summary>
        public int nAirAbsorb = 1; //ISO Air Absorption 0 = N/A, 1 = 10degC&60%RH, 2 = 20degC&70%RH, 3 = 20degC&50%RH, 4 = 40degC&20%RH

        // X89 V4 attenuation 0dB spot
        public const float Del86_VTX_V4 = 7.561F;

        // X89 V5 attenuation 0dB spot
        public const float Del86_VTX_V5 = 0.199F;

        //Delays from V4 axis to V5 ST w/o Reference
        public const float Del86_V4_89_V5_ST = 8.269F;
        //Delays from V4 axis to V5 LT
        public const float Del86_V4_89_V5_LT = 8.269F;

        //Delays from V5 axis to V5 ST w/o Reference
        public const float Del86_V5_89_V5_ST = 0.864F;
        //Delays from V5 axis to V5 LT w/o Reference
        public const float Del86_V5_89_V5_LT = 0.864F;

        //Delays from V4 axis to V4 ST w/o Reference
        public const float Del86_V4_89_V4_ST = 0.855F;
        //Delays from V4 axis to V4 LT
        public const float Del86_V4_89_V4_LT = 0.855F;

        //Delays from V4 axis to V5 ST w/o Reference
        public const float Del86_V4_88_V5_ST = 8.207F;
        //Delays from V4 axis to V5 LT
        public const float Del86_V4_88_V5_LT = 8.207F;

        //Delays from V5 axis to V5 ST w/o Reference
        public const float Del86_V5_88_V5_ST = 0.866F;
        //Delays from V5 axis to V5 LT w/o Reference
        public const float Del86_V5_88_V5_LT = 0.866F;        

        //Delays from 8:8 axis to V4
        public const float Del86_88_V4 = 0.812F;




        /// <summary>
        /// All Del87 offsets are zero, so picking one of them adds no delay. The non-zero offsets
        /// are in the matching Del87A set.
        /// </summary>
        public const float Del87_DF_89_V5__DA = 0.0F;
        public const float Del87_ST_89_V5__DA = 0.0F;
        public const float Del87_DF_89_V5__UA = 0.0F;
        public const float Del87_ST_89_V5__UA = 0.0F;
        public const float Del87_DF_88_V5 = 0.0F;
        public const float Del87_ST_88_V5 = 0.0F;
        public const float Del87_DF_VTX__DA = 0.0F;
        public const float Del87_ST_VTX__DA = 0.0F;
        public const float Del87_DF_VTX__UA = 0.0F;
        public const float Del87_ST_VTX__UA = 0.0F;
        public const float Del87_89_V4__DA = 0.0F;
        public const float Del87_89_V4__UA = 0.0F;
        public const float Del87_88_V4 = 0.0F;

        /// <summary>
        /// Del87A offsets for the same cabinet pairings. DA and UA pairs share the same values
        /// here, so changing one of them does not keep the pair in step.
        /// </summary>
        public const float Del87A_DF_89_V5__DA = 6.418F;
        public const float Del87A_ST_89_V5__DA = 6.418F;
        public const float Del87A_V5_89_V5__DA = .447F;
        public const float Del87A_DF_89_V5__UA = 6.418F;
        public const float Del87A_ST_89_V5__UA = 6.418F;
        public const float Del87A_V5_89_V5__UA = 0.447F;
        public const float Del87A_DF_88_V5 = 6.357F;
        public const float Del87A_ST_88_V5 = 6.357F;
        public const float Del87A_V5_88_V5 = 0.313F;
        public const float Del87A_DF_VTX__DA = 5.656F;
        public const float Del87A_ST_VTX__DA = 6.917F;
        public const float Del87A_LT_VTX__DA = 6.937F;
        public const float Del87A_DF_VTX__UA = 5.656F;
        public const float Del87A_ST_VTX__UA = 6.917F;
        public const float Del87A_LT_VTX__UA = 6.937F;
        public const float Del87A_89_V4__DA = 0.0F;
        public const float Del87A_89_V4__UA = 0.0F;
        public const float Del87A_88_V4 = 0.0F;

        public DataBoxes()
        {
        }
    }
}
