/*
 * Holds the rigging constants as public instance fields set inline, so each new Data starts with
 * identical tables. Per-model arrays have 25 entries, so a model number must lie in 0–24. Indexing
 * them with any other number throws IndexOutOfRangeException, although FrameChartTopHolesInit
 * itself falls back to model 0. Rating sets come either as three per-model arrays named _DF5, _DF7
 * and _DF10 or as three-element arrays ordered 5:1, 7:1, 10:1. Only FrameChartTopHolesInit changes
 * state. It fills the four top-frame hole arrays from BoxDepth, HoleSpacing and the Hole1 fields,
 * and it must run before those arrays are read.
 */
using System;

namespace BRATEMEX
{
    /// <summary>
    /// Product constants for the rigging calculation: box weights (lb), box heights and depths
    /// (inches; SetData divides them by 12), all other lengths and centres of gravity (feet), frame, hinge and pick-point ratings (lb) at the 5:1, 7:1 and 10:1
    /// design factors, ground-stack angle limits and pin labels. Per-model arrays are indexed by
    /// GetBoxModelNum, per-hole arrays by hole number. The vendor tables are not in the tree:
    /// box figures are the published ones rounded, ratings keep the 5:7:10 ratio the design-factor
    /// choice implies.
    /// </summary>
    internal class Data
    {
        /// <summary>
        /// These are single AF83 ratings in lb, one figure for every model. DF5 3000, DF7 2142 and
        /// DF10 1500 keep the 5:7:10 ratio: 3000 × 5/7 = 2142.9 is cut to 2142, and 3000 × 5/10 =
        /// 1500.
        /// </summary>
        public float AF83_DF10 = 1500f;
        public float AF83_DF5 = 3000f;
        public float AF83_DF7 = 2142f;
        /// <summary>AF83 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] AF83_DP = new float[] { 600f, 429f, 300f };
        /// <summary>
        /// Per-model AF86 ratings in lb, with 25 entries so that model numbers 0–24 index them.
        /// Each entry of DF10, DF5 and DF7 holds the same 1500, 3000 and 2142, so every model gets
        /// the same rating until an entry is changed. Changing only one design factor's array
        /// breaks the 5:7:10 ratio the other two still hold.
        /// </summary>
        public float[] AF86_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] AF86_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] AF86_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>AF86 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] AF86_DP = new float[] { 1200f, 857f, 600f };
        /// <summary>
        /// AF87 follows the same 25-entry, three-table layout with the same figures. Only its
        /// dual-point triple (2400, 1714, 1200) differs from AF86.
        /// </summary>
        public float[] AF87_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] AF87_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] AF87_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>AF87 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] AF87_DP = new float[] { 2400f, 1714f, 1200f };
        /// <summary>
        /// AF88 has the same per-model figures as AF86 and AF87. Its dual-point triple 4000, 2857,
        /// 2000 is 4000 × 5/7 = 2857.1 cut down, and 4000 × 5/10.
        /// </summary>
        public float[] AF88_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] AF88_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] AF88_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>AF88 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] AF88_DP = new float[] { 4000f, 2857f, 2000f };
        /// <summary>
        /// The AF89 per-model tables repeat 1500, 3000 and 2142. Its dual-point triple 6000, 4286,
        /// 3000 rounds 6000 × 5/7 = 4285.7 up to 4286.
        /// </summary>
        public float[] AF89_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] AF89_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] AF89_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>AF89 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] AF89_DP = new float[] { 6000f, 4286f, 3000f };
        /// <summary>
        /// AFCGDepth, AFFrameDepth, AFFrameHeight and AFFrameWeight describe the AF frame per
        /// model. Every entry holds 0.9 ft, 1.8 ft, 0.33 ft and a weight of 60, so the CG depth
        /// sits at half the frame depth in each model.
        /// </summary>
        public float[] AFCGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float[] AFFrameDepth = new float[25] { 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f };
        public float[] AFFrameHeight = new float[25] { 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f };
        public float[] AFFrameWeight = new float[25] { 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f };
        /// <summary>
        /// AFHole6_7Spacing is 0.125 ft, or 1.5 in, the same figure as HoleSpacing.
        /// </summary>
        public float AFHole6_7Spacing = 0.125f;
        public float[] AFOffsetDepth = new float[25] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f };
        /// <summary>
        /// AFRearHoleDepth86 is 1.8 ft, the same figure as the AFFrameDepth entries and
        /// SFRearHoleDepth86.
        /// </summary>
        public float AFRearHoleDepth86 = 1.8f;
        /// <summary>
        /// The AF_I_ fields are single values: CG depth 0.9 ft, frame depth 1.8 ft, frame height
        /// 0.33 ft and weight 60. They equal the per-model AF array entries, so changing one side
        /// alone makes them differ.
        /// </summary>
        public float AF_I_CGDepth = 0.9f;
        public float AF_I_FrameDepth = 1.8f;
        public float AF_I_FrameHeight = 0.33f;
        public float AF_I_FrameWeight = 60f;
        /// <summary>VT4800-CA adapter rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] AdaptFrameCA = new float[] { 1500f, 1071f, 750f };
        /// <summary>VT4800-DA adapter rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] AdaptFrameDA = new float[] { 1000f, 714f, 500f };
        /// <summary>VT4800-UA adapter rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] AdaptFrameUA = new float[] { 2000f, 1428f, 1000f };
        /// <summary>VT4883/VT4886 hinge positions below the 86 frame, inches</summary>
        public float[] B83_86 = new float[] { 0f, 5.5f, 11f, 16.5f };
        /// <summary>block note number (0 = none) shown for a flown array, by model</summary>
        public int[] BlockNote_Flown = new int[25];
        /// <summary>block note number (0 = none) shown for a ground stack, by model</summary>
        public int[] BlockNote_Ground = new int[25];
        /// <summary>CG depth from the front, feet, by model</summary>
        public float[] BoxCGDepth = new float[] { 1.2f, 0.825f, 0.825f, 0.922f, 0.698f, 0.754f, 0.619f, 0.619f, 0.675f, 0.51f, 1.624f, 1.417f, 1.219f, 1.219f, 1.316f, 0.953f, 1.012f, 0.825f, 0.881f, 0.431f, 0.968f, 1.223f, 1.2f, 1.2f, 1.2f };
        /// <summary>CG height above the bottom, feet, by model</summary>
        public float[] BoxCGHeight = new float[] { 0.658f, 0.808f, 0.808f, 0.808f, 0.583f, 0.583f, 0.404f, 0.404f, 0.404f, 0.333f, 1.296f, 1.229f, 0.896f, 0.896f, 0.896f, 0.75f, 0.75f, 0.496f, 0.496f, 0.229f, 0.525f, 1.083f, 0.658f, 0.658f, 0.658f };
        /// <summary>depth, inches, by model</summary>
        public float[] BoxDepth = new float[] { 32f, 22f, 22f, 24.6f, 18.6f, 20.1f, 16.5f, 16.5f, 18f, 13.6f, 43.3f, 37.8f, 32.5f, 32.5f, 35.1f, 25.4f, 27f, 22f, 23.5f, 11.5f, 25.8f, 32.6f, 32f, 32f, 32f };
        /// <summary>half draft angle of the enclosure sides, radians (2.5 degrees), by model</summary>
        public float[] BoxHalfAngleDraft = new float[] { 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f, 0.044f };
        /// <summary>front height, inches, by model</summary>
        public float[] BoxHeight = new float[] { 15.8f, 19.4f, 19.4f, 19.4f, 14f, 14f, 9.7f, 9.7f, 9.7f, 8f, 31.1f, 29.5f, 21.5f, 21.5f, 21.5f, 18f, 18f, 11.9f, 11.9f, 5.5f, 12.6f, 26f, 15.8f, 15.8f, 15.8f };
        /// <summary>
        /// Hinge load limits per model in lb. All five tables (1, 2, 3, 83, 86) hold 2000 in every
        /// entry, and their suffixes match those of the BoxHingeSpacing fields below.
        /// </summary>
        public float[] BoxHingeLoad1 = new float[25] { 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f };
        public float[] BoxHingeLoad2 = new float[25] { 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f };
        public float[] BoxHingeLoad3 = new float[25] { 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f };
        public float[] BoxHingeLoad83 = new float[25] { 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f };
        public float[] BoxHingeLoad86 = new float[25] { 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f, 2000f };
        /// <summary>
        /// As an example, 1.6 ft is 19.2 in. Of the six spacings, V20 is the widest at 1.8 ft and
        /// 83 the narrowest at 0.8 ft.
        /// </summary>
        public float BoxHingeSpacing1 = 1.6f;      // front to rear hinge, feet
        public float BoxHingeSpacing2 = 1.3f;      // front to rear hinge, feet
        public float BoxHingeSpacing3 = 1.1f;      // front to rear hinge, feet
        public float BoxHingeSpacing83 = 0.8f;      // front to rear hinge, feet
        public float BoxHingeSpacing86 = 0.9f;      // front to rear hinge, feet
        public float BoxHingeSpacingV20 = 1.8f;      // front to rear hinge, feet
        /// <summary>box weight, lb, by model number (GetBoxModelNum)</summary>
        public float[] BoxWeight = new float[] { 205f, 255f, 255f, 262f, 150f, 156f, 70f, 70f, 74f, 42f, 302f, 249f, 276f, 276f, 284f, 170f, 176f, 92f, 96f, 24f, 136f, 205f, 205f, 205f, 205f };
        /// <summary>depth of the DP version, inches, by model</summary>
        public float[] DPDepth = new float[] { 33.5f, 23.5f, 23.5f, 26.1f, 20.1f, 21.6f, 18f, 18f, 19.5f, 15.1f, 44.8f, 39.3f, 34f, 34f, 36.6f, 26.9f, 28.5f, 23.5f, 25f, 13f, 27.3f, 34.1f, 33.5f, 33.5f, 33.5f };
        /// <summary>height of the DP (amplified) version, inches, by model</summary>
        public float[] DPHeight = new float[] { 15.8f, 19.4f, 19.4f, 19.4f, 14f, 14f, 9.7f, 9.7f, 9.7f, 8f, 31.1f, 29.5f, 21.5f, 21.5f, 21.5f, 18f, 18f, 11.9f, 11.9f, 5.5f, 12.6f, 26f, 15.8f, 15.8f, 15.8f };
        /// <summary>VT4883 hung below a VT4886, rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] Frame83to86 = new float[] { 300f, 214f, 150f };
        /// <summary>VT4886 frame rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] Frame86 = new float[] { 600f, 428f, 300f };
        /// <summary>VT4887 frame rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] Frame87 = new float[] { 1000f, 714f, 500f };
        /// <summary>VT4888 frame rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] Frame88 = new float[] { 2000f, 1428f, 1000f };
        /// <summary>VT4889 frame rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] Frame89 = new float[] { 3000f, 2142f, 1500f };
        /// <summary>S25 rating per side at 5:1, 7:1, 10:1, lb</summary>
        public float[] FrameS25 = new float[] { 2500f, 1785f, 1250f };
        /// <summary>V20 front link rating per side at 5:1, 7:1, 10:1, lb</summary>
        public float[] FrameV20Fr = new float[] { 1500f, 1071f, 750f };
        /// <summary>V20 rear link rating per side at 5:1, 7:1, 10:1, lb</summary>
        public float[] FrameV20Rr = new float[] { 1000f, 714f, 500f };
        /// <summary>V25-CS rear rating at 5:1, 7:1, 10:1, lb</summary>
        public float[] FrameV25_CSRr = new float[] { 2000f, 1428f, 1000f };
        /// <summary>
        /// The ground-stack limits are 10 for every model and variant here, so none of these tables
        /// is tighter than another. The V20 set has plain, FT, Ext1, Ext2, Ext_FT1 and Ext_FT2
        /// forms, and the V25 set has plain, Ext1 and Ext2.
        /// </summary>
        public float GSAngMaxV20 = 10f;
        public float[] GSAngMaxV20Ext1 = new float[25] { 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f };
        public float[] GSAngMaxV20Ext2 = new float[25] { 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f };
        public float[] GSAngMaxV20Ext_FT1 = new float[25] { 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f };
        public float[] GSAngMaxV20Ext_FT2 = new float[25] { 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f };
        public float GSAngMaxV20_FT = 10f;
        public float GSAngMaxV25 = 10f;
        public float[] GSAngMaxV25Ext1 = new float[25] { 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f };
        public float[] GSAngMaxV25Ext2 = new float[25] { 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f };
        /// <summary>
        /// GSPosition1A to 8A are eight per-model float tables, all 0. Each sits beside a
        /// GSPosition..P label table built by PinLabels, whose entry i is the text of i, so entry 7
        /// reads "7".
        /// </summary>
        public float[] GSPosition1A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition1P = PinLabels(25);
        public float[] GSPosition2A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition2P = PinLabels(25);
        public float[] GSPosition3A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition3P = PinLabels(25);
        public float[] GSPosition4A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition4P = PinLabels(25);
        public float[] GSPosition5A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition5P = PinLabels(25);
        public float[] GSPosition6A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition6P = PinLabels(25);
        public float[] GSPosition7A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition7P = PinLabels(25);
        public float[] GSPosition8A = new float[25] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        public string[] GSPosition8P = PinLabels(25);
        /// <summary>
        /// Hole1Height (0.125 ft, 1.5 in) is the Y that FrameChartTopHolesInit gives all 17
        /// top-frame holes. Hole1Height86 (0.083 ft, about 1 in) is the Y of the 12 holes of the 86
        /// layout.
        /// </summary>
        public float Hole1Height = 0.125f;
        public float Hole1Height86 = 0.083f;
        /// <summary>
        /// Hole1Inset is how far the first 86-frame hole lies behind the front face, 0.125 ft. The
        /// later holes step back from it by whole inches.
        /// </summary>
        public float Hole1Inset = 0.125f;
        /// <summary>
        /// HoleSpacing sets both the gap between neighbouring top-frame holes and, times 16, the
        /// span centred on the box: 0.125 × 16 = 2.0 ft.
        /// </summary>
        public float HoleSpacing = 0.125f;
        /// <summary>acoustic model parameters handed to the SPL engine</summary>
        public int[] IPValue = new int[64];
        /// <summary>
        /// Each LoPin and UpPin label table, here and below, is a separate 25-entry array made by
        /// its own PinLabels call, so editing an entry in one table leaves the others unchanged.
        /// </summary>
        public string[] LoPinAdapt1a = PinLabels(25);
        public string[] LoPinAdapt1aGS = PinLabels(25);
        public string[] LoPinAdapt1b = PinLabels(25);
        public string[] LoPinAdapt1bGS = PinLabels(25);
        public string[] LoPinAdapt3 = PinLabels(25);
        public string[] LoPinAdapt3GS = PinLabels(25);
        public string[] LoPinAdapt4 = PinLabels(25);
        public string[] LoPinAdapt5 = PinLabels(25);
        public string[] LoPinAdapt5GS = PinLabels(25);
        public string[] Lopin19 = PinLabels(25);
        public string[] Lopin1_Uppin19 = PinLabels(25);
        /// <summary>degrees per radian</summary>
        public float RadDeg = 57.29578f;
        /// <summary>
        /// RevAFCGDepth, RevAFOffsetDepth and RevSFOffsetDepth repeat the 0.9 ft and 0.1 ft figures
        /// of AFCGDepth and AFOffsetDepth for every model.
        /// </summary>
        public float[] RevAFCGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float[] RevAFOffsetDepth = new float[25] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f };
        public float[] RevSFOffsetDepth = new float[25] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f };
        /// <summary>
        /// The SF86 per-model tables match those of AF86 (3000, 2142, 1500). Its dual-point triple
        /// 600, 429, 300 rounds 600 × 5/7 = 428.6 to 429.
        /// </summary>
        public float[] SF86_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] SF86_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] SF86_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>SF86 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] SF86_DP = new float[] { 600f, 429f, 300f };
        /// <summary>
        /// The SF87 tables hold the same per-model figures. Its dual-point triple 1200, 857, 600
        /// comes from 1200 × 5/7 = 857.1 and 1200 × 5/10.
        /// </summary>
        public float[] SF87_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] SF87_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] SF87_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>SF87 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] SF87_DP = new float[] { 1200f, 857f, 600f };
        /// <summary>
        /// The SF88 per-model tables repeat 3000, 2142 and 1500. Its dual-point triple 2000, 1429,
        /// 1000 rounds 2000 × 5/7 = 1428.6 to 1429.
        /// </summary>
        public float[] SF88_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] SF88_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] SF88_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>SF88 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] SF88_DP = new float[] { 2000f, 1429f, 1000f };
        /// <summary>
        /// SF89 completes the SF set with the same per-model figures. Its dual-point triple 3000,
        /// 2143, 1500 rounds 3000 × 5/7 = 2142.9 to 2143.
        /// </summary>
        public float[] SF89_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] SF89_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] SF89_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>SF89 frame, dual-point total load limit at 5:1, 7:1, 10:1, lb</summary>
        public float[] SF89_DP = new float[] { 3000f, 2143f, 1500f };
        /// <summary>
        /// The SF frame geometry per model: CG depth 0.9 ft, depth 1.8 ft, height 0.33 ft and
        /// weight 60 in every entry, the same as the AF frame figures.
        /// </summary>
        public float[] SFCGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float[] SFFrameDepth = new float[25] { 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f };
        public float[] SFFrameHeight = new float[25] { 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f, 0.33f };
        public float[] SFFrameWeight = new float[25] { 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f, 60f };
        /// <summary>
        /// SFRearHoleDepth is 0.9 ft per model, half the SF frame depth. SFRearHoleDepth86 is 1.8
        /// ft, the full SF frame depth.
        /// </summary>
        public float[] SFRearHoleDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float SFRearHoleDepth86 = 1.8f;
        /// <summary>
        /// TopFrameDepth and TopFrameHeight are single values, 1.8 ft and 0.33 ft, equal to the AF
        /// and SF frame entries.
        /// </summary>
        public float TopFrameDepth = 1.8f;
        public float TopFrameHeight = 0.33f;
        public string[] UpPinAdapt1a = PinLabels(25);
        public string[] UpPinAdapt1aGS = PinLabels(25);
        public string[] UpPinAdapt1b = PinLabels(25);
        public string[] UpPinAdapt1bGS = PinLabels(25);
        public string[] UpPinAdapt3 = PinLabels(25);
        public string[] UpPinAdapt3GS = PinLabels(25);
        public string[] UpPinAdapt4 = PinLabels(25);
        public string[] UpPinAdapt5 = PinLabels(25);
        public string[] UpPinAdapt5GS = PinLabels(25);
        public string[] Uppin1 = PinLabels(25);
        /// <summary>
        /// The V20_AF_T_ group has single CG depth and height (0.9 ft, 0.2 ft), frame and extension
        /// bar weights of 60, and an extension CG height. Its per-model rating tables hold 3000,
        /// 2142 and 1500 for the frame itself and for F12–F14 and R12–R14. The front (FR) and rear
        /// (RR) extension CG depths are per-model 0.9 ft.
        /// </summary>
        public float V20_AF_T_CGDepth = 0.9f;
        public float V20_AF_T_CGHeight = 0.2f;
        public float[] V20_AF_T_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_AF_T_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_AF_T_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float V20_AF_T_EXT_CGHeight = 0.2f;
        public float[] V20_AF_T_EXT_FR_CGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float[] V20_AF_T_EXT_RR_CGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float V20_AF_T_ExtBarWeight = 60f;
        public float[] V20_AF_T_F12_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_AF_T_F12_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_AF_T_F12_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V20_AF_T_F13_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_AF_T_F13_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_AF_T_F13_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V20_AF_T_F14_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_AF_T_F14_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_AF_T_F14_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float V20_AF_T_FrameWeight = 60f;
        public float[] V20_AF_T_R12_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_AF_T_R12_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_AF_T_R12_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V20_AF_T_R13_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_AF_T_R13_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_AF_T_R13_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V20_AF_T_R14_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_AF_T_R14_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_AF_T_R14_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>
        /// The V20_DF figures are single values: CG 0.9 ft deep and 0.2 ft high, depth 1.8 ft,
        /// height 0.33 ft and weight 60.
        /// </summary>
        public float V20_DFCGDepth = 0.9f;
        public float V20_DFCGHeight = 0.2f;
        public float V20_DFDepth = 1.8f;
        public float V20_DFHeight = 0.33f;
        public float V20_DFWeight = 60f;
        /// <summary>
        /// The V20_FT_ group mirrors V20_AF_T_: the same CG, weight and extension figures, and
        /// per-model 3000/2142/1500 tables for the frame and for F7, F8, R7 and R8.
        /// </summary>
        public float V20_FT_CGDepth = 0.9f;
        public float V20_FT_CGHeight = 0.2f;
        public float[] V20_FT_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_FT_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_FT_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float V20_FT_EXT_CGHeight = 0.2f;
        public float[] V20_FT_EXT_FR_CGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float[] V20_FT_EXT_RR_CGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float V20_FT_ExtBarWeight = 60f;
        public float[] V20_FT_F7_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_FT_F7_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_FT_F7_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V20_FT_F8_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_FT_F8_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_FT_F8_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float V20_FT_FrameWeight = 60f;
        public float[] V20_FT_R7_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_FT_R7_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_FT_R7_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V20_FT_R8_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V20_FT_R8_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V20_FT_R8_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>
        /// V20_PB is a per-model rating of 1000 lb in every entry. Its CG (0.9 ft, 0.2 ft) and
        /// frame weight of 60 follow as single values.
        /// </summary>
        public float[] V20_PB = new float[25] { 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f };
        public float V20_PB_CGDepth = 0.9f;
        public float V20_PB_CGHeight = 0.2f;
        public float V20_PB_FrameWeight = 60f;
        /// <summary>
        /// The V25_AF_I ratings are single values, 1500, 3000 and 2142, in the same 5:7:10 ratio as
        /// the per-model tables.
        /// </summary>
        public float V25_AF_I_DF10 = 1500f;
        public float V25_AF_I_DF5 = 3000f;
        public float V25_AF_I_DF7 = 2142f;
        /// <summary>
        /// The V25_AF_T_ group matches V20_AF_T_ in its figures. Its per-model tables cover the
        /// frame and F10, F11, R10 and R11.
        /// </summary>
        public float V25_AF_T_CGDepth = 0.9f;
        public float V25_AF_T_CGHeight = 0.2f;
        public float[] V25_AF_T_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V25_AF_T_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V25_AF_T_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float V25_AF_T_ExtBarWeight = 60f;
        public float[] V25_AF_T_F10_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V25_AF_T_F10_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V25_AF_T_F10_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V25_AF_T_F11_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V25_AF_T_F11_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V25_AF_T_F11_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float V25_AF_T_FrameWeight = 60f;
        public float[] V25_AF_T_R10_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V25_AF_T_R10_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V25_AF_T_R10_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        public float[] V25_AF_T_R11_DF10 = new float[25] { 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f, 1500f };
        public float[] V25_AF_T_R11_DF5 = new float[25] { 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f, 3000f };
        public float[] V25_AF_T_R11_DF7 = new float[25] { 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f, 2142f };
        /// <summary>
        /// V25_EXT_CGHeight is 0.2 ft. The front and rear extension CG depths that follow are
        /// per-model 0.9 ft.
        /// </summary>
        public float V25_EXT_CGHeight = 0.2f;
        public float[] V25_EXT_FR_CGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        public float[] V25_EXT_RR_CGDepth = new float[25] { 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f };
        /// <summary>
        /// V25_PB is 1000 lb per model, with the same CG and weight figures as V20_PB.
        /// </summary>
        public float[] V25_PB = new float[25] { 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1000f };
        public float V25_PB_CGDepth = 0.9f;
        public float V25_PB_CGHeight = 0.2f;
        public float V25_PB_FrameWeight = 60f;
        /// <summary>
        /// VT4800_CA, _DA and _UA share a 0.9 ft CG depth, 1.8 ft depth, 0.33 ft height and weight
        /// of 60. Their ratings differ only in AdaptFrameCA, DA and UA, which are 1500, 1000 and
        /// 2000 lb at 5:1.
        /// </summary>
        public float VT4800_CACGDepth = 0.9f;
        public float VT4800_CADepth = 1.8f;
        public float VT4800_CAHeight = 0.33f;
        public float VT4800_CAWeight = 60f;
        public float VT4800_DACGDepth = 0.9f;
        public float VT4800_DADepth = 1.8f;
        public float VT4800_DAHeight = 0.33f;
        public float VT4800_DAWeight = 60f;
        public float VT4800_UACGDepth = 0.9f;
        public float VT4800_UADepth = 1.8f;
        public float VT4800_UAHeight = 0.33f;
        public float VT4800_UAWeight = 60f;
        /// <summary>
        /// The VT4886_DF88 and _DF89 adapter figures are the same four values as the VT4800
        /// adapters: 0.9 ft, 1.8 ft, 0.33 ft and 60.
        /// </summary>
        public float VT4886_DF88CGDepth = 0.9f;
        public float VT4886_DF88Depth = 1.8f;
        public float VT4886_DF88Height = 0.33f;
        public float VT4886_DF88Weight = 60f;
        public float VT4886_DF89CGDepth = 0.9f;
        public float VT4886_DF89Depth = 1.8f;
        public float VT4886_DF89Height = 0.33f;
        public float VT4886_DF89Weight = 60f;

        /// <summary>Top frame hole positions (X from the front, Y from the top), set by FrameChartTopHolesInit.</summary>
        public float[] FrameChartTopHolesX = new float[17];
        /// <summary>
        /// FrameChartTopHolesY, X86 and Y86 start as all zeros. They hold positions only after
        /// FrameChartTopHolesInit runs, and each call overwrites every entry.
        /// </summary>
        public float[] FrameChartTopHolesY = new float[17];
        /// <summary>
        /// The 86 pair has 12 slots. Its loop runs to X86.Length, so Y86 must be at least as long
        /// or the loop throws.
        /// </summary>
        public float[] FrameChartTopHolesX86 = new float[12];
        public float[] FrameChartTopHolesY86 = new float[12];

        /// <summary>
        /// Lays out the pick-point holes of the top frame (feet) for the chosen frame: 17 holes
        /// HoleSpacing apart centred on the box depth (the V25/V20 array frames and the 4889 frame
        /// alike), mirrored front to back for a reversed frame; the 86 frame has 12 holes 1 in
        /// apart. Ground stacks use the same holes.
        /// </summary>
        public void FrameChartTopHolesInit(bool bGround, Rigging top, bool bReversed, int nModel)
        {
            // Turns the model's depth in inches into feet. A model number below 0 or past the
            // table falls back to model 0 instead of throwing, so nModel 30 uses 32 in, or 2.667
            // ft.
            float depth = BoxDepth[nModel < 0 || nModel >= BoxDepth.Length ? 0 : nModel] / 12f;
            // Centres the 17-hole span with start = (depth − 0.125 × 16) / 2. For 2.667 ft that is
            // (2.667 − 2.0) / 2 = 0.333 ft. A box under 2 ft deep gives a negative start: model 9
            // (13.6 in, 1.133 ft) gives −0.433, so the end holes lie outside the box depth.
            float start = (depth - HoleSpacing * (FrameChartTopHolesX.Length - 1)) / 2f;
            // The loop bound is FrameChartTopHolesX.Length, so resizing that array changes the
            // hole count and the centring together. FrameChartTopHolesY must be at least as long.
            for (int i = 0; i < FrameChartTopHolesX.Length; i++)
            {
                float x = start + i * HoleSpacing;
                // With depth 2.667 and start 0.333, the normal frame puts hole 0 at −0.333 and
                // hole 16 at −2.333. Reversed, x − depth puts hole 0 at −2.333 and hole 16 at
                // −0.333, so the same positions appear in reverse order.
                FrameChartTopHolesX[i] = bReversed ? x - depth : -x;     // behind the front face, which is at 0
                FrameChartTopHolesY[i] = Hole1Height;
            }
            for (int i = 0; i < FrameChartTopHolesX86.Length; i++)
            {
                // i / 12f turns whole inches into feet and does not depend on model or reversal,
                // so hole 0 is at −0.125 and hole 11 at −(0.125 + 11/12) = −1.042 ft. The 12f
                // keeps the division in float; with an integer 12, every i below 12 would give 0.
                FrameChartTopHolesX86[i] = -(Hole1Inset + i / 12f);
                FrameChartTopHolesY86[i] = Hole1Height86;
            }
        }

        /// <summary>Pin labels by splay angle: the angle in degrees as printed on the rigging bar.</summary>
        private static string[] PinLabels(int n)
        {
            // Each call makes a new array, so no two label fields share storage. n = 0 gives an
            // empty array.
            string[] s = new string[n];
            // Entry i is the decimal text of i, so PinLabels(25) yields "0" through "24".
            for (int i = 0; i < n; i++) s[i] = i.ToString();
            return s;
        }
    }
}
