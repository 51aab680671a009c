/*
 * Computes the parameters and cascaded biquad coefficients for the filters of an equalizer graph,
 * at a fixed 48000 Hz sample rate. Small helpers convert among Q, octave bandwidth, band-edge
 * frequency and shelf slope. A static table of FilterSpec entries, indexed by the integer value of
 * FilterType, records each filter's genus, high or low side, order, whether it takes Q or slope,
 * and its labels; InitFilterSpecs fills it once and GetFilterSpec fills it on first use.
 * ComputeCoefficients reads that spec, clamps gain and frequency, splits the order into (order +
 * 1) / 2 sections, and fills each section from closed-form damping or the Bessel tables, giving
 * the gain only to the first section.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Numerics;

namespace EQGraphControl
{
    /// <summary>
    /// Every member is static or const, so the class keeps no per-instance state; the only mutable
    /// shared state is the _filterSpecs table.
    /// </summary>
    public class FilterMath
    {
        /// <summary>
        /// DefaultQ is the fallback Q that QToSlope and SlopeToQ use when a calculation yields NaN.
        /// </summary>
        public const double DefaultQ = 4.0;
        public const double DefaultFreq = 0.5;
        public const double DefaultGain = 0.0;
        /// <summary>
        /// MaxQFactor is the Q at or above which QToOctaveBandwidth returns zero bandwidth and
        /// QToSlope returns MaxSlope; MaxQFactor and MinQFactor are also the bounds SlopeToQ clamps
        /// its result to.
        /// </summary>
        public const double MaxQFactor = 35.0;
        public const double MinQFactor = 0.1;
        /// <summary>
        /// ComputeCoefficients clamps frequency in Hz to this range; through ComputeOmega these
        /// limits map onto MinOmega and MaxOmega.
        /// </summary>
        public const double MinFreq = 20.0;
        public const double MaxFreq = 20000.0;
        /// <summary>
        /// ComputeCoefficients clamps gain in dB to this range, which as linear factors runs from
        /// about 0.0631 to 15.85.
        /// </summary>
        public const double MinGain = -24.0;
        public const double MaxGain = +24.0;

        /// <summary>
        /// Shared scale factor in QToSlope and SlopeToQ; both formulas must use the same value for
        /// SlopeToQ to undo QToSlope.
        /// </summary>
        public const double FortyLN2OverLN10 = 12.0411998265592480;

        /// <summary>
        /// Stays null until InitFilterSpecs builds it; slot i holds the spec whose FilterType has
        /// integer value i, because GetFilterSpec indexes it by (int)ft.
        /// </summary>
        public static FilterSpec[]  _filterSpecs = null;

        /// <summary>
        /// Converts Hz to radians per sample at 48000 Hz using 2πf/fs; for example 1000 Hz gives
        /// 0.1309 and 20000 Hz gives 2.618, which stays below π.
        /// </summary>
        public static double ComputeOmega(double freq)
        {
            return  (2.0 * Math.PI) * freq / 48000.0;
        }

        /// <summary>
        /// Standard dB-to-amplitude conversion, 10^(dB/20): +6 dB gives about 1.995, -6 dB about
        /// 0.501, and 0 dB exactly 1.
        /// </summary>
        public static double GainDBtoLinear(double gainDB)
        {
            return Math.Pow(10.0, gainDB / 20.0);
        }

        /// <summary>
        /// Takes the reciprocal of the bandwidth in octaves and hands it to KToQ; 1 octave gives K
        /// = 1 and Q ≈ 1.414, and 2 octaves gives K = 0.5 and Q = 2 / 3 ≈ 0.667.
        /// </summary>
        public static double OctaveBandwidthToQ(double BW)
        {
            return KToQ(1.0 / BW);
        }

        /// <summary>
        /// Inverts KToQ by bisection on K, then returns 1 / K as the bandwidth in octaves; a Q of
        /// MaxQFactor or more is treated as zero bandwidth.
        /// </summary>
        public static double QToOctaveBandwidth(double Q)
        {
            if (Q >= MaxQFactor)
                return 0.0;

            // Search range for K; KToQ grows as K grows, so a bracket of [0.000001, 100] lets the
            // search narrow toward the K whose Q matches.
            double high = 100.0;
            double low = 0.000001;

            double mid = 0.0;
            double testQ = 0.0;

            // The loop has no iteration limit; it ends only once the Q of the midpoint is within
            // 0.0001 of the requested Q.
            for (;;)
            {
                mid = (high + low) / 2.0;
                testQ = KToQ(mid);

                if (Math.Abs(testQ - Q) < 0.0001)
                    break;

                // The test Q is too high, so the answer lies at a smaller K; otherwise it lies at
                // a larger K.
                if (testQ > Q)
                    high = mid;
                else
                    low = mid;
            }

            // Converts the found K back to octaves; Q = 1.414 converges near K = 1 and returns
            // about 1 octave.
            return 1.0 / mid;
        }

        /// <summary>
        /// Returns the lower (LeftQ true) or upper band edge around centre f0, placing half the
        /// bandwidth on each side on a log-frequency scale.
        /// </summary>
        public static double QToHz(double Q, double f0, bool LeftQ)
        {
            double QK = QToOctaveBandwidth(Q);
            // QK2 is 2^(BW / 2); for Q = 1.414 (1 octave) it is √2, so f0 = 1000 Hz gives edges of
            // about 707 Hz and 1414 Hz, and for Q ≥ MaxQFactor it is 1, so both edges equal f0.
            double QK2 = Math.Sqrt(Math.Pow(2, QK));

            double fx;

            if (LeftQ)
                fx = f0 / QK2;
            else
                fx = f0 * QK2;

            return fx;
        }

        /// <summary>
        /// With BW = 1 / K, this is Q = 2^(BW / 2) / (2^BW − 1); K = 1 gives √2 / 1 ≈ 1.414.
        /// </summary>
        private static double KToQ(double K)
        {
            return Math.Pow(2, 1 / (2 * K)) / (Math.Pow(2, 1 / K) - 1);
        }

        /// <summary>
        /// Maps a Q and a shelf gain in dB to a slope capped at MaxSlope; the sign of the gain is
        /// dropped, so +6 dB and -6 dB give the same slope.
        /// </summary>
        public static double QToSlope(double Q, double Gain)
        {
            // A NaN Q is replaced by DefaultQ through a recursive call with the same gain.
            if (double.IsNaN(Q))
            {
                return QToSlope(DefaultQ, Gain);
            }

            // Above MaxQFactor the slope is pinned to MaxSlope without evaluating the formula.
            if (Q > MaxQFactor)
            {
                return MaxSlope(Gain);
            }

            double Q2 = Math.Pow(Q, 2.0);
            // GainC is the linear size of the gain, always at least 1, because a negative dB value
            // is negated before conversion.
            double GainC = Gain >= 0.0 ? GainDBtoLinear(Gain) : GainDBtoLinear(-Gain);
            // At 0 dB GainC is 1, so a is 0 and the slope is 0 for every Q; SlopeToQ handles this
            // case separately.
            double a = Q2 * (1 - GainC);
            // b equals Q²(√GainC − 1)² + GainC.
            double b = Q2 * GainC - 2 * Q2 * Math.Pow(GainC, 0.5) + Q2 + GainC;
            if (b == 0) b = 1.0;
            // Example: Q = 1 and Gain = 6 dB give GainC ≈ 1.995, a ≈ -0.995, b ≈ 2.166 and S ≈
            // 12.04 × -0.4596 ≈ -5.53, which the next line makes 5.53.
            double S = FortyLN2OverLN10 * a / b;
            S = S >= 0.0 ? S : -S;
            // MaxSlope is 12 whatever the gain, so every result lies between 0 and 12.
            double Smax = MaxSlope(Gain);

            // A NaN slope falls back to the slope of DefaultQ at the same gain.
            if (double.IsNaN(S))
            {
                return QToSlope(DefaultQ, Gain);
            }
            else if (S > Smax)
            {
                return Smax;
            }
            return S;
        }

        /// <summary>
        /// Inverse of QToSlope: solves the same relation for Q, so a slope of 5.53 at 6 dB gives
        /// back Q ≈ 1; the result is clamped to the MinQFactor..MaxQFactor range, except in the 0
        /// dB case.
        /// </summary>
        public static double SlopeToQ(double Slope, double Gain)
        {
            // A zero slope is nudged to a small positive value before solving; the literal is a
            // float, so the stored value is close to, not exactly, 0.001.
            if (Slope == 0.0)
                Slope = 0.001f;

            // Slopes steeper than MaxSlope map straight to MaxQFactor.
            if (Slope > MaxSlope(Gain))
                return MaxQFactor;

            double GainC = 0.0;

            GainC = Gain >= 0.0 ? GainDBtoLinear(Gain) : GainDBtoLinear(-Gain);
            double S = Slope >= 0.0 ? Slope : -Slope;

            // At 0 dB QToSlope returns 0 for every Q, so no single Q matches; 1000 is returned as
            // is, before the clamp below and outside MinQFactor..MaxQFactor.
            if (GainC == 1)
            {
                return 1000.0;
            }

            if (S < 0)
            {
                LACUtilities.BaseMessageBox.Show("Math error in SlopeToQ()", "");
            }

            // Trace for S = 5.53 and GainC ≈ 1.995: a ≈ 5.53 × 11.61 ≈ 64.3 and b ≈ -69.75 + 5.48
            // ≈ -64.3, so after taking magnitudes Q = √(64.3 / 64.3) ≈ 1.
            double a = S * (Math.Pow(GainC, 2) + GainC + 2 * Math.Pow(GainC, 1.5));
            double b = FortyLN2OverLN10 * (1 - 2 * Math.Pow(GainC, 1.5) - Math.Pow(GainC, 2) + 2 * Math.Pow(GainC, .5)) - (2 * GainC - GainC * GainC - 1) * S;
            a = a >= 0.0 ? a : -a;
            b = b >= 0.0 ? b : -b;
            double Qnum = Math.Pow(a, 0.5);
            double Qden = Math.Pow(b, 0.5);
            double Q = Qnum / Qden;

            // A NaN Q becomes DefaultQ; any other result is clamped into MinQFactor..MaxQFactor.
            if (double.IsNaN(Q))
            {
                Q = DefaultQ;
            }
            else if (Q < MinQFactor)
            {
                Q = MinQFactor;
            }
            else if (Q > MaxQFactor)
            {
                Q = MaxQFactor;
            }

            return Q;
        }

        /// <summary>
        /// Slope ceiling used by QToSlope and SlopeToQ; it returns 12 whatever the Gain passed in.
        /// </summary>
        public static double MaxSlope(double Gain)
        {
            return 12.0;
        }

        /// <summary>
        /// Damping values for the second-order sections of Bessel filters; the row is order − 2
        /// (orders 2 to 8) and the column is the section index n. Row k has one nonzero column for
        /// each second-order section of its order, so order 2 has one, order 5 has two and order 8
        /// has four.
        /// </summary>
        public static double[,]
        besselDamping =
        {
            { 1.7320508076, 0.0, 0.0, 0.0 },
            { 1.4470803599, 0.0, 0.0, 0.0 },
            { 1.9159489237, 1.2414059301, 0.0, 0.0 },
            { 1.7745107195, 1.0911344114, 0.0, 0.0 },
            { 1.9595631418, 1.6361402521, 0.9772172032, 0.0 },
            { 1.8784433114, 1.5132682086, 0.8878963849, 0.0 },
            { 1.9763194659, 1.7869614419, 1.4067624418, 0.8158806765 }
        };

        /// <summary>
        /// Factors that multiply OmegaC for each second-order section of a Bessel lowpass, indexed
        /// like besselDamping and applied after the order-wide normalization.
        /// </summary>
        public static double[,]
        besselFrequencyLow =
        {
            { 1.7320508076, 0.0, 0.0, 0.0 },
            { 2.5415414011, 0.0, 0.0, 0.0 },
            { 3.0232649388, 3.3893657927, 0.0, 0.0 },
            { 3.7778936609, 4.2610228013, 0.0, 0.0 },
            { 4.3360270513, 4.5664891522, 5.1491771521, 0.0 },
            { 5.0662061498, 5.3792700335, 6.0495276805, 0.0 },
            { 5.6548408694, 5.8253532155, 6.2104149036, 6.9593116508 }
        };

        /// <summary>
        /// OmegaC factor for the single first-order section of an odd-order Bessel lowpass; that
        /// section has index n = (order − 1) / 2, so orders 1, 3, 5 and 7 read entries 0 to 3, and
        /// order 1 leaves OmegaC unchanged.
        /// </summary>
        public static double[]
        besselFrequencyFirstOrderLow =
        {
            1.0,
            2.3221853546,
            3.6467385953,
            4.9717868586
        };

        /// <summary>
        /// Order-wide OmegaC factor for Bessel lowpass, indexed by order − 1 (orders 1 to 8),
        /// applied to every section before its own factor.
        /// </summary>
        public static double[]
        besselNormalizationMinus3dBLow =
        {
            1.0,
            0.7344008871,
            0.5695823537,
            0.4730553190,
            0.4119616014,
            0.3699052404,
            0.3387852752,
            0.3145032642
        };

        /// <summary>
        /// Highpass counterpart of besselFrequencyLow, with the same row and column layout.
        /// </summary>
        public static double[,]
        besselFrequencyHigh =
        {
            { 5.773502691792515e-01, 0.000000000000000e+00, 0.000000000000000e+00, 0.000000000000000e+00 },
            { 3.934620146526796e-01, 0.000000000000000e+00, 0.000000000000000e+00, 0.000000000000000e+00 },
            { 3.307682324384451e-01, 2.950404474352680e-01, 0.000000000000000e+00, 0.000000000000000e+00 },
            { 2.646977627638604e-01, 2.346854374247678e-01, 0.000000000000000e+00, 0.000000000000000e+00 },
            { 2.306258674516771e-01, 2.189866145895101e-01, 1.942057867619039e-01, 0.000000000000000e+00 },
            { 1.973863617925372e-01, 1.858988289809564e-01, 1.653021612287836e-01, 0.000000000000000e+00 },
            { 1.768396358262339e-01, 1.716634104416565e-01, 1.610198377278028e-01, 1.436923722025074e-01 }
        };

        /// <summary>
        /// Highpass counterpart of besselFrequencyFirstOrderLow, indexed the same way by the
        /// section index of the final first-order section.
        /// </summary>
        public static double[]
        besselFrequencyFirstOrderHigh =
        {
            1.0,
            4.306288462370617e-01,
            2.742176259326136e-01,
            2.011349296420943e-01
        };

        /// <summary>
        /// Highpass counterpart of besselNormalizationMinus3dBLow, indexed by order − 1.
        /// </summary>
        public static double[]
        besselNormalizationMinus3dBHigh =
        {
            1.0,
            1.361654128644639e+00,
            1.755672368541638e+00,
            2.113917674816378e+00,
            2.427410701875187e+00,
            2.7033950611746995,
            2.9517221473384745,
            3.1796172371809677
        };

        /// <summary>
        /// Builds the spec table once; later calls return at once. The array has one slot per
        /// FilterType value, and slots 0 to 49 are filled so that each slot's _type matches its
        /// index, which GetFilterSpec relies on. Slots past 49, if the enum has any, keep default
        /// field values.
        /// </summary>
        public static void InitFilterSpecs()
        {
            if (_filterSpecs != null) return;
            _filterSpecs = new FilterSpec[Enum.GetValues(typeof(FilterType)).Length];

            // Each entry sets the same seven fields: type, genus, high or low side, order, whether
            // Q or slope applies, and a long and short label.
            _filterSpecs[0]._type = FilterType.ALL_PASS_1;
            _filterSpecs[0]._genus = FilterGenus.ALL_PASS;
            _filterSpecs[0]._hiLow = FilterHiLow.NONE;
            _filterSpecs[0]._order = 1;
            // Order-1 filters take no Q: ComputeCoefficients reads Q only on second-order
            // sections.
            _filterSpecs[0]._useQSlope = false;
            _filterSpecs[0]._label = "All Pass";
            _filterSpecs[0]._shortLabel = "AP1";

            _filterSpecs[1]._type = FilterType.LOW_SHELF_1;
            _filterSpecs[1]._genus = FilterGenus.SHELF;
            _filterSpecs[1]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[1]._order = 1;
            _filterSpecs[1]._useQSlope = false;
            _filterSpecs[1]._label = "Low Shelf";
            _filterSpecs[1]._shortLabel = "LPSh1";

            _filterSpecs[2]._type = FilterType.HIGH_SHELF_1;
            _filterSpecs[2]._genus = FilterGenus.SHELF;
            _filterSpecs[2]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[2]._order = 1;
            _filterSpecs[2]._useQSlope = false;
            _filterSpecs[2]._label = "High Shelf";
            _filterSpecs[2]._shortLabel = "HPSh1";

            _filterSpecs[3]._type = FilterType.LOWPASS_BUTTERWORTH_1;
            _filterSpecs[3]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[3]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[3]._order = 1;
            _filterSpecs[3]._useQSlope = false;
            _filterSpecs[3]._label = "LowPass Butterworth 6db/Oct";
            _filterSpecs[3]._shortLabel = "LPBw6";

            _filterSpecs[4]._type = FilterType.LOWPASS_BESSEL_1;
            _filterSpecs[4]._genus = FilterGenus.BESSEL;
            _filterSpecs[4]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[4]._order = 1;
            _filterSpecs[4]._useQSlope = false;
            _filterSpecs[4]._label = "LowPass Bessel 6db/Oct";
            _filterSpecs[4]._shortLabel = "LPBs6";

            _filterSpecs[5]._type = FilterType.HIGHPASS_BUTTERWORTH_1;
            _filterSpecs[5]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[5]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[5]._order = 1;
            _filterSpecs[5]._useQSlope = false;
            _filterSpecs[5]._label = "HighPass Butterworth 6db/Oct";
            _filterSpecs[5]._shortLabel = "HPBw6";

            _filterSpecs[6]._type = FilterType.HIGHPASS_BESSEL_1;
            _filterSpecs[6]._genus = FilterGenus.BESSEL;
            _filterSpecs[6]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[6]._order = 1;
            _filterSpecs[6]._useQSlope = false;
            _filterSpecs[6]._label = "HighPass Bessel 6db/Oct";
            _filterSpecs[6]._shortLabel = "HPBs6";

            _filterSpecs[7]._type = FilterType.ALL_PASS_2;
            _filterSpecs[7]._genus = FilterGenus.ALL_PASS;
            _filterSpecs[7]._hiLow = FilterHiLow.NONE;
            _filterSpecs[7]._order = 2;
            _filterSpecs[7]._useQSlope = false;
            _filterSpecs[7]._label = "All Pass 2";
            _filterSpecs[7]._shortLabel = "AP2";

            // Entries 8 to 13 (parametric, notch, second-order shelves and variable-Q passes) are
            // the only ones with _useQSlope true; ComputeCoefficients builds their sections from
            // damping = 1 / Q.
            _filterSpecs[8]._type = FilterType.PARAMETRIC_2;
            _filterSpecs[8]._genus = FilterGenus.PARAMETRIC;
            _filterSpecs[8]._hiLow = FilterHiLow.NONE;
            _filterSpecs[8]._order = 2;
            _filterSpecs[8]._useQSlope = true;
            _filterSpecs[8]._label = "Parametric 2";
            _filterSpecs[8]._shortLabel = "PEQ";

            _filterSpecs[9]._type = FilterType.NOTCH_2;
            _filterSpecs[9]._genus = FilterGenus.NOTCH;
            _filterSpecs[9]._hiLow = FilterHiLow.NONE;
            _filterSpecs[9]._order = 2;
            _filterSpecs[9]._useQSlope = true;
            _filterSpecs[9]._label = "Notch";
            _filterSpecs[9]._shortLabel = "Notch";

            _filterSpecs[10]._type = FilterType.LOW_SHELF_2;
            _filterSpecs[10]._genus = FilterGenus.SHELF;
            _filterSpecs[10]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[10]._order = 2;
            _filterSpecs[10]._useQSlope = true;
            _filterSpecs[10]._label = "LowPass Shelf 2";
            _filterSpecs[10]._shortLabel = "LPSh2";

            _filterSpecs[11]._type = FilterType.HIGH_SHELF_2;
            _filterSpecs[11]._genus = FilterGenus.SHELF;
            _filterSpecs[11]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[11]._order = 2;
            _filterSpecs[11]._useQSlope = true;
            _filterSpecs[11]._label = "HighPass Shelf 2";
            _filterSpecs[11]._shortLabel = "HPSh2";

            // Variable-Q sections use E = 1 / Q directly, unlike Butterworth, Bessel and
            // Linkwitz-Riley, whose damping is fixed by the order.
            _filterSpecs[12]._type = FilterType.LOWPASS_VARQ_2;
            _filterSpecs[12]._genus = FilterGenus.VARIABLE_Q;
            _filterSpecs[12]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[12]._order = 2;
            _filterSpecs[12]._useQSlope = true;
            _filterSpecs[12]._label = "LowPass Variable Q";
            _filterSpecs[12]._shortLabel = "LPEQ";

            _filterSpecs[13]._type = FilterType.HIGHPASS_VARQ_2;
            _filterSpecs[13]._genus = FilterGenus.VARIABLE_Q;
            _filterSpecs[13]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[13]._order = 2;
            _filterSpecs[13]._useQSlope = true;
            _filterSpecs[13]._label = "HighPass Variable Q";
            _filterSpecs[13]._shortLabel = "HPEQ";

            _filterSpecs[14]._type = FilterType.LOWPASS_BUTTERWORTH_2;
            _filterSpecs[14]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[14]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[14]._order = 2;
            _filterSpecs[14]._useQSlope = false;
            _filterSpecs[14]._label = "LowPass Butterworth 12dB/Oct";
            _filterSpecs[14]._shortLabel = "LPBw12";

            _filterSpecs[15]._type = FilterType.LOWPASS_BESSEL_2;
            _filterSpecs[15]._genus = FilterGenus.BESSEL;
            _filterSpecs[15]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[15]._order = 2;
            _filterSpecs[15]._useQSlope = false;
            _filterSpecs[15]._label = "LowPass Bessel 12dB/Oct";
            _filterSpecs[15]._shortLabel = "LPBs12";

            // Linkwitz-Riley order 2 is one section with E = 2 sin(π / 2) = 2.
            _filterSpecs[16]._type = FilterType.LOWPASS_LINKWITZ_RILEY_2;
            _filterSpecs[16]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[16]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[16]._order = 2;
            _filterSpecs[16]._useQSlope = false;
            _filterSpecs[16]._label = "LowPass Linkwitz-Riley 12dB/Oct";
            _filterSpecs[16]._shortLabel = "LPLR12";

            _filterSpecs[17]._type = FilterType.HIGHPASS_BUTTERWORTH_2;
            _filterSpecs[17]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[17]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[17]._order = 2;
            _filterSpecs[17]._useQSlope = false;
            _filterSpecs[17]._label = "HighPass Butterworth 12dB/Oct";
            _filterSpecs[17]._shortLabel = "HPBw12";

            _filterSpecs[18]._type = FilterType.HIGHPASS_BESSEL_2;
            _filterSpecs[18]._genus = FilterGenus.BESSEL;
            _filterSpecs[18]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[18]._order = 2;
            _filterSpecs[18]._useQSlope = false;
            _filterSpecs[18]._label = "HighPass Bessel 12dB/Oct";
            _filterSpecs[18]._shortLabel = "HPBs12";

            _filterSpecs[19]._type = FilterType.HIGHPASS_LINKWITZ_RILEY_2;
            _filterSpecs[19]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[19]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[19]._order = 2;
            _filterSpecs[19]._useQSlope = false;
            _filterSpecs[19]._label = "HighPass Linkwitz-Riley 12dB/Oct";
            _filterSpecs[19]._shortLabel = "HPLR12";

            // Odd orders give a final first-order section; order 3 is one second-order section
            // followed by one first-order section.
            _filterSpecs[20]._type = FilterType.LOWPASS_BUTTERWORTH_3;
            _filterSpecs[20]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[20]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[20]._order = 3;
            _filterSpecs[20]._useQSlope = false;
            _filterSpecs[20]._label = "LowPass Butterworth 18dB/Oct";
            _filterSpecs[20]._shortLabel = "LPBw18";

            _filterSpecs[21]._type = FilterType.LOWPASS_BESSEL_3;
            _filterSpecs[21]._genus = FilterGenus.BESSEL;
            _filterSpecs[21]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[21]._order = 3;
            _filterSpecs[21]._useQSlope = false;
            _filterSpecs[21]._label = "LowPass Bessel 18dB/Oct";
            _filterSpecs[21]._shortLabel = "LPBs18";

            _filterSpecs[22]._type = FilterType.HIGHPASS_BUTTERWORTH_3;
            _filterSpecs[22]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[22]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[22]._order = 3;
            _filterSpecs[22]._useQSlope = false;
            _filterSpecs[22]._label = "HighPass Butterworth 18dB/Oct";
            _filterSpecs[22]._shortLabel = "HPBw18";

            _filterSpecs[23]._type = FilterType.HIGHPASS_BESSEL_3;
            _filterSpecs[23]._genus = FilterGenus.BESSEL;
            _filterSpecs[23]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[23]._order = 3;
            _filterSpecs[23]._useQSlope = false;
            _filterSpecs[23]._label = "HighPass Bessel 18dB/Oct";
            _filterSpecs[23]._shortLabel = "HPBs18";
            
            _filterSpecs[24]._type = FilterType.LOWPASS_BUTTERWORTH_4;
            _filterSpecs[24]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[24]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[24]._order = 4;
            _filterSpecs[24]._useQSlope = false;
            _filterSpecs[24]._label = "LowPass Butterworth 24dB/Oct";
            _filterSpecs[24]._shortLabel = "LPBw24";

            _filterSpecs[25]._type = FilterType.LOWPASS_BESSEL_4;
            _filterSpecs[25]._genus = FilterGenus.BESSEL;
            _filterSpecs[25]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[25]._order = 4;
            _filterSpecs[25]._useQSlope = false;
            _filterSpecs[25]._label = "LowPass Bessel 24dB/Oct";
            _filterSpecs[25]._shortLabel = "LPBs24";

            // Linkwitz-Riley order 4 gives two sections, each with E = 2 sin(π / 4) = 2 sin(3π /
            // 4) ≈ 1.414.
            _filterSpecs[26]._type = FilterType.LOWPASS_LINKWITZ_RILEY_4;
            _filterSpecs[26]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[26]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[26]._order = 4;
            _filterSpecs[26]._useQSlope = false;
            _filterSpecs[26]._label = "LowPass Linkwitz-Riley 24dB/Oct";
            _filterSpecs[26]._shortLabel = "LPLR24";

            _filterSpecs[27]._type = FilterType.HIGHPASS_BUTTERWORTH_4;
            _filterSpecs[27]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[27]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[27]._order = 4;
            _filterSpecs[27]._useQSlope = false;
            _filterSpecs[27]._label = "HighPass Butterworth 24dB/Oct";
            _filterSpecs[27]._shortLabel = "HPBw24";

            _filterSpecs[28]._type = FilterType.HIGHPASS_BESSEL_4;
            _filterSpecs[28]._genus = FilterGenus.BESSEL;
            _filterSpecs[28]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[28]._order = 4;
            _filterSpecs[28]._useQSlope = false;
            _filterSpecs[28]._label = "HighPass Bessel 24dB/Oct";
            _filterSpecs[28]._shortLabel = "HPBs24";

            _filterSpecs[29]._type = FilterType.HIGHPASS_LINKWITZ_RILEY_4;
            _filterSpecs[29]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[29]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[29]._order = 4;
            _filterSpecs[29]._useQSlope = false;
            _filterSpecs[29]._label = "HighPass Linkwitz-Riley 24dB/Oct";
            _filterSpecs[29]._shortLabel = "HPLR24";

            _filterSpecs[30]._type = FilterType.LOWPASS_BUTTERWORTH_5;
            _filterSpecs[30]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[30]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[30]._order = 5;
            _filterSpecs[30]._useQSlope = false;
            _filterSpecs[30]._label = "LowPass Butterworth 30dB/Oct";
            _filterSpecs[30]._shortLabel = "LPBw30";

            _filterSpecs[31]._type = FilterType.LOWPASS_BESSEL_5;
            _filterSpecs[31]._genus = FilterGenus.BESSEL;
            _filterSpecs[31]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[31]._order = 5;
            _filterSpecs[31]._useQSlope = false;
            _filterSpecs[31]._label = "LowPass Bessel 30dB/Oct";
            _filterSpecs[31]._shortLabel = "LPBs30";

            _filterSpecs[32]._type = FilterType.HIGHPASS_BUTTERWORTH_5;
            _filterSpecs[32]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[32]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[32]._order = 5;
            _filterSpecs[32]._useQSlope = false;
            _filterSpecs[32]._label = "HighPass Butterworth 30dB/Oct";
            _filterSpecs[32]._shortLabel = "HPBw30";

            _filterSpecs[33]._type = FilterType.HIGHPASS_BESSEL_5;
            _filterSpecs[33]._genus = FilterGenus.BESSEL;
            _filterSpecs[33]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[33]._order = 5;
            _filterSpecs[33]._useQSlope = false;
            _filterSpecs[33]._label = "HighPass Bessel 30dB/Oct";
            _filterSpecs[33]._shortLabel = "HPBs30";

            _filterSpecs[34]._type = FilterType.LOWPASS_BUTTERWORTH_6;
            _filterSpecs[34]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[34]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[34]._order = 6;
            _filterSpecs[34]._useQSlope = false;
            _filterSpecs[34]._label = "LowPass Butterworth 36dB/Oct";
            _filterSpecs[34]._shortLabel = "LPBw36";

            _filterSpecs[35]._type = FilterType.LOWPASS_BESSEL_6;
            _filterSpecs[35]._genus = FilterGenus.BESSEL;
            _filterSpecs[35]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[35]._order = 6;
            _filterSpecs[35]._useQSlope = false;
            _filterSpecs[35]._label = "LowPass Bessel 36dB/Oct";
            _filterSpecs[35]._shortLabel = "LPBs36";

            // Linkwitz-Riley order 6 gives sections with E = 2 sin(π / 6) = 1, 2 sin(π / 2) = 2
            // and 2 sin(5π / 6) = 1.
            _filterSpecs[36]._type = FilterType.LOWPASS_LINKWITZ_RILEY_6;
            _filterSpecs[36]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[36]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[36]._order = 6;
            _filterSpecs[36]._useQSlope = false;
            _filterSpecs[36]._label = "LowPass Linkwitz-Riley 36dB/Oct";
            _filterSpecs[36]._shortLabel = "LPLR36";

            _filterSpecs[37]._type = FilterType.HIGHPASS_BUTTERWORTH_6;
            _filterSpecs[37]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[37]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[37]._order = 6;
            _filterSpecs[37]._useQSlope = false;
            _filterSpecs[37]._label = "HighPass Butterworth 36dB/Oct";
            _filterSpecs[37]._shortLabel = "HPBw36";

            _filterSpecs[38]._type = FilterType.HIGHPASS_BESSEL_6;
            _filterSpecs[38]._genus = FilterGenus.BESSEL;
            _filterSpecs[38]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[38]._order = 6;
            _filterSpecs[38]._useQSlope = false;
            _filterSpecs[38]._label = "HighPass Bessel 36dB/Oct";
            _filterSpecs[38]._shortLabel = "HPBs36";

            _filterSpecs[39]._type = FilterType.HIGHPASS_LINKWITZ_RILEY_6;
            _filterSpecs[39]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[39]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[39]._order = 6;
            _filterSpecs[39]._useQSlope = false;
            _filterSpecs[39]._label = "HighPass Linkwitz-Riley 36dB/Oct";
            _filterSpecs[39]._shortLabel = "HPLR36";

            _filterSpecs[40]._type = FilterType.LOWPASS_BUTTERWORTH_7;
            _filterSpecs[40]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[40]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[40]._order = 7;
            _filterSpecs[40]._useQSlope = false;
            _filterSpecs[40]._label = "LowPass Butterworth 42dB/Oct";
            _filterSpecs[40]._shortLabel = "LPBw42";

            _filterSpecs[41]._type = FilterType.LOWPASS_BESSEL_7;
            _filterSpecs[41]._genus = FilterGenus.BESSEL;
            _filterSpecs[41]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[41]._order = 7;
            _filterSpecs[41]._useQSlope = false;
            _filterSpecs[41]._label = "LowPass Bessel 42dB/Oct";
            _filterSpecs[41]._shortLabel = "LPBs42";

            _filterSpecs[42]._type = FilterType.HIGHPASS_BUTTERWORTH_7;
            _filterSpecs[42]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[42]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[42]._order = 7;
            _filterSpecs[42]._useQSlope = false;
            _filterSpecs[42]._label = "HighPass Butterworth 42dB/Oct";
            _filterSpecs[42]._shortLabel = "HPBw42";

            _filterSpecs[43]._type = FilterType.HIGHPASS_BESSEL_7;
            _filterSpecs[43]._genus = FilterGenus.BESSEL;
            _filterSpecs[43]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[43]._order = 7;
            _filterSpecs[43]._useQSlope = false;
            _filterSpecs[43]._label = "HighPass Bessel 42dB/Oct";
            _filterSpecs[43]._shortLabel = "HPBs42";

            // Order 8 gives four second-order sections; the Bessel entries read the last table
            // row, row 6.
            _filterSpecs[44]._type = FilterType.LOWPASS_BUTTERWORTH_8;
            _filterSpecs[44]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[44]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[44]._order = 8;
            _filterSpecs[44]._useQSlope = false;
            _filterSpecs[44]._label = "LowPass Butterworth 48dB/Oct";
            _filterSpecs[44]._shortLabel = "LPBw48";

            _filterSpecs[45]._type = FilterType.LOWPASS_BESSEL_8;
            _filterSpecs[45]._genus = FilterGenus.BESSEL;
            _filterSpecs[45]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[45]._order = 8;
            _filterSpecs[45]._useQSlope = false;
            _filterSpecs[45]._label = "LowPass Bessel 48dB/Oct";
            _filterSpecs[45]._shortLabel = "LPBs48";

            _filterSpecs[46]._type = FilterType.LOWPASS_LINKWITZ_RILEY_8;
            _filterSpecs[46]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[46]._hiLow = FilterHiLow.LOWPASS;
            _filterSpecs[46]._order = 8;
            _filterSpecs[46]._useQSlope = false;
            _filterSpecs[46]._label = "LowPass Linkwitz-Riley 48dB/Oct";
            _filterSpecs[46]._shortLabel = "LPLR48";

            _filterSpecs[47]._type = FilterType.HIGHPASS_BUTTERWORTH_8;
            _filterSpecs[47]._genus = FilterGenus.BUTTERWORTH;
            _filterSpecs[47]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[47]._order = 8;
            _filterSpecs[47]._useQSlope = false;
            _filterSpecs[47]._label = "HighPass Butterworth 48dB/Oct";
            _filterSpecs[47]._shortLabel = "HPBw48";

            _filterSpecs[48]._type = FilterType.HIGHPASS_BESSEL_8;
            _filterSpecs[48]._genus = FilterGenus.BESSEL;
            _filterSpecs[48]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[48]._order = 8;
            _filterSpecs[48]._useQSlope = false;
            _filterSpecs[48]._label = "HighPass Bessel 48dB/Oct";
            _filterSpecs[48]._shortLabel = "HPBs48";

            // Last filled slot; a FilterType value above 49 would find no settings written here.
            _filterSpecs[49]._type = FilterType.HIGHPASS_LINKWITZ_RILEY_8;
            _filterSpecs[49]._genus = FilterGenus.LINKWITZ_RILEY;
            _filterSpecs[49]._hiLow = FilterHiLow.HIGHPASS;
            _filterSpecs[49]._order = 8;
            _filterSpecs[49]._useQSlope = false;
            _filterSpecs[49]._label = "HighPass Linkwitz-Riley 48dB/Oct";
            _filterSpecs[49]._shortLabel = "HPLR48";
        }

        /// <summary>
        /// Builds the table on first use, then returns the spec at the enum's integer value; a
        /// value outside the array bounds throws IndexOutOfRangeException.
        /// </summary>
        public static FilterSpec GetFilterSpec(FilterType ft)
        {
            if (_filterSpecs == null)
            {
                InitFilterSpecs();
            }
            return _filterSpecs[(int)ft];
        }

        /// <summary>
        /// These equal ComputeOmega(MinFreq) and ComputeOmega(MaxFreq), that is 2π × 20 / 48000 and
        /// 2π × 20000 / 48000; they clamp OmegaC after Bessel scaling, which can push it past the
        /// range the clamped frequency maps to.
        /// </summary>
        public const double MinOmega = 0.002617993877991494;
        public const double MaxOmega = 2.6179938779914944;

        /// <summary>
        /// Builds the cascade for one filter: one BiquadCoeff per two orders, rounded up (order 1
        /// or 2 gives 1, order 3 gives 2, order 8 gives 4). Each entry holds six coefficients A to
        /// F and its own OmegaC.
        /// </summary>
        public static BiquadCoeff[] ComputeCoefficients(
		            double gainDB,
                    double frequency,
		            double Q,
		            FilterType filterType)
        {
            // The filter type decides every branch below; Q matters only to genera that read
            // damping.
            FilterSpec fs = GetFilterSpec(filterType);

		    // numberOfBiquads
            int nbq = (fs._order + 1) >> 1;

		    // array of BiqCoeff
            BiquadCoeff[] bqc = new BiquadCoeff[nbq];

		    // Gain and frequency are clamped to their limits before use; Q is not clamped here.
		    if (gainDB > MaxGain) gainDB = MaxGain;
		    if (gainDB < MinGain) gainDB = MinGain;
		    if (frequency > MaxFreq) frequency = MaxFreq;
		    if (frequency < MinFreq) frequency = MinFreq;

		    // gain computed from gainDB parameter
            double gain = Math.Pow(10.0, gainDB / 20.0);
            int todo = fs._order;

		    // Sections are filled in order, and later sections depend on this: after the first
		    // pass gain is set to 1, so only section 0 carries the gain.
		    for (int n=0; n < nbq; n++)
		    {
                // All six terms are zeroed first, so any term a branch below does not set stays 0.
                bqc[n].A = 0.0;
                bqc[n].B = 0.0;
                bqc[n].C = 0.0;
                bqc[n].D = 0.0;
                bqc[n].E = 0.0;
                bqc[n].F = 0.0;

                // Every section starts from the same angular frequency; only Bessel filters then
                // scale it. Example, 4th-order Bessel lowpass at 1000 Hz: 0.1309 × 0.41196 ≈
                // 0.0539, then section 0 × 3.778 ≈ 0.204 and section 1 × 4.261 ≈ 0.230.
                bqc[n].OmegaC = ComputeOmega(frequency);
                if (fs._genus == FilterGenus.BESSEL)
                {
                    if (fs._hiLow == FilterHiLow.LOWPASS)
                    {
                        bqc[n].OmegaC *= besselNormalizationMinus3dBLow[fs._order - 1];
                    }
                    else if (fs._hiLow == FilterHiLow.HIGHPASS)
                    {
                        bqc[n].OmegaC *= besselNormalizationMinus3dBHigh[fs._order - 1];
                    }
                }

                if (todo == 1)
                {
                    // 6DB FILTERS
                    if (fs._genus == FilterGenus.SHELF)
                    {
                        // First-order shelf: a boost puts the gain in C (low side) or B (high
                        // side), while a cut puts 1 / gain in F or E, so -6 dB gives a factor of
                        // about 1.995 in the denominator-side term.
                        if (fs._hiLow == FilterHiLow.LOWPASS)
                        {
                            if (gain >= 1.0)
                            {
                                bqc[n].A = 0.0;
                                bqc[n].B = 1.0;
                                bqc[n].C = gain;
                                bqc[n].D = 0.0;
                                bqc[n].E = 1.0;
                                bqc[n].F = 1.0;
                            }
                            else
                            {
                                bqc[n].A = 0.0;
                                bqc[n].B = 1.0;
                                bqc[n].C = 1.0;
                                bqc[n].D = 0.0;
                                bqc[n].E = 1.0;
                                bqc[n].F = 1.0 / gain;
                            }
                        }
                        else if (fs._hiLow == FilterHiLow.HIGHPASS)
                        {
                            if (gain >= 1.0)
                            {
                                bqc[n].A = 0.0;
                                bqc[n].B = gain;
                                bqc[n].C = 1.0;
                                bqc[n].D = 0.0;
                                bqc[n].E = 1.0;
                                bqc[n].F = 1.0;
                            }
                            else
                            {
                                bqc[n].A = 0.0;
                                bqc[n].B = 1.0;
                                bqc[n].C = 1.0;
                                bqc[n].D = 0.0;
                                bqc[n].E = 1.0 / gain;
                                bqc[n].F = 1.0;
                            }
                        }
                    }
                    // First-order all-pass: B = -1 and C = E = F = 1, with A and D left at 0; gain
                    // is not used.
                    if (fs._genus == FilterGenus.ALL_PASS)
                    {
                        bqc[n].A = 0.0;
                        bqc[n].B = -1.0;
                        bqc[n].C = 1.0;
                        bqc[n].D = 0.0;
                        bqc[n].E = 1.0;
                        bqc[n].F = 1.0;
                    }
                    // The first-order Bessel section is indexed by n, which here equals (order −
                    // 1) / 2, before the result is clamped to MinOmega..MaxOmega.
                    if (fs._genus == FilterGenus.BESSEL)
                    {
                        if (fs._hiLow == FilterHiLow.LOWPASS)
                        {
                            bqc[n].OmegaC *= besselFrequencyFirstOrderLow[n];
                        }
                        else if (fs._hiLow == FilterHiLow.HIGHPASS)
                        {
                            bqc[n].OmegaC *= besselFrequencyFirstOrderHigh[n];
                        }
                        if (bqc[n].OmegaC < MinOmega)
                        {
                            bqc[n].OmegaC = MinOmega;
                        }
                        else if (bqc[n].OmegaC > MaxOmega)
                        {
                            bqc[n].OmegaC = MaxOmega;
                        }
                    }
                    // Shared by first-order Butterworth and Bessel: gain goes in C for lowpass or
                    // in B for highpass, and A = D = 0 leaves only first-order terms.
                    if (fs._genus == FilterGenus.BUTTERWORTH || fs._genus == FilterGenus.BESSEL)
                    {
                        bqc[n].A = 0.0;
                        bqc[n].D = 0.0;
                        bqc[n].E = 1.0;
                        bqc[n].F = 1.0;
                        if (fs._hiLow == FilterHiLow.LOWPASS)
                        {
                            bqc[n].B = 0.0;
                            bqc[n].C = gain;
                        }
                        else if (fs._hiLow == FilterHiLow.HIGHPASS)
                        {
                            bqc[n].B = gain;
                            bqc[n].C = 0.0;
                        }
                    }
                }

                if (todo > 1)
                {
                    // For example Q = 4 gives 0.25 and Q = 0.707 gives about 1.414; Butterworth,
                    // Bessel and Linkwitz-Riley overwrite E below and ignore Q.
                    double damping = 1.0 / Q;

                    if (fs._genus == FilterGenus.ALL_PASS || fs._genus == FilterGenus.VARIABLE_Q)
                    {
                        bqc[n].E = damping;
                    }

                    // Bessel E and OmegaC both come from tables at row order − 2 and column n, and
                    // OmegaC is clamped again afterwards.
                    if (fs._genus == FilterGenus.BESSEL)
                    {
                        // table value
                        bqc[n].E = besselDamping[fs._order - 2, n];

                        if (fs._hiLow == FilterHiLow.LOWPASS)
                        {
                            bqc[n].OmegaC *= besselFrequencyLow[fs._order - 2, n];
                        }
                        else if (fs._hiLow == FilterHiLow.HIGHPASS)
                        {
                            bqc[n].OmegaC *= besselFrequencyHigh[fs._order - 2, n];
                        }
                        if (bqc[n].OmegaC < MinOmega)
                        {
                            bqc[n].OmegaC = MinOmega;
                        }
                        else if (bqc[n].OmegaC > MaxOmega)
                        {
                            bqc[n].OmegaC = MaxOmega;
                        }
                    }

                    // Butterworth damping 2 sin(π(2n + 1) / (2N)): N = 2 gives 1.414; N = 4 gives
                    // 0.765 and 1.848.
                    if (fs._genus == FilterGenus.BUTTERWORTH)
                    {
                        // computed
                        bqc[n].E = 2.0 * Math.Sin(Math.PI * (2 * n + 1) / (2 * fs._order));
                    }

                    // Linkwitz-Riley uses π(2n + 1) / N, twice the Butterworth angle for the same
                    // n and N; see the worked values at the Linkwitz-Riley spec entries.
                    if (fs._genus == FilterGenus.LINKWITZ_RILEY)
                    {
                        // computed
                        bqc[n].E = 2.0 * Math.Sin(Math.PI * (2 * n + 1) / fs._order);
                    }

                    // Second-order all-pass: B is -damping while E (set above) is +damping, and A,
                    // C, D and F are 1.
                    if (fs._genus == FilterGenus.ALL_PASS)
                    {
                        bqc[n].A = 1.0;
                        bqc[n].B = -1.0 * damping;
                        bqc[n].C = 1.0;
                        bqc[n].D = 1.0;
                        bqc[n].F = 1.0;
                    }
                    else if (fs._genus == FilterGenus.SHELF)
                    {
                        // Second-order shelf; for +6 dB and Q ≈ 0.707 on the low side this gives A
                        // = D ≈ 1.412, B ≈ 2.82, C ≈ 1.995, E ≈ 2.00 and F = 1.
                        double root2gain = Math.Sqrt(gain);

                        if (fs._hiLow == FilterHiLow.LOWPASS)
                        {
                            if (gain >= 1.0)
                            {
                                bqc[n].A = root2gain;
                                bqc[n].B = gain * damping;
                                bqc[n].C = gain;
                                bqc[n].D = root2gain;
                                bqc[n].E = root2gain * damping;
                                bqc[n].F = 1.0;
                            }
                            else
                            {
                                // A cut is built from the reciprocal gain and square root, giving
                                // the boost's mirror image; the change to the local gain is undone
                                // when it is reset to 1 at the end of the pass.
                                gain = 1.0 / gain;
                                root2gain = 1.0 / root2gain;
                                bqc[n].A = root2gain;
                                bqc[n].B = root2gain * damping;
                                bqc[n].C = 1.0;
                                bqc[n].D = root2gain;
                                bqc[n].E = gain * damping;
                                bqc[n].F = gain;
                            }
                        }
                        else if (fs._hiLow == FilterHiLow.HIGHPASS)
                        {
                            if (gain >= 1.0)
                            {
                                bqc[n].A = gain;
                                bqc[n].B = gain * damping;
                                bqc[n].C = root2gain;
                                bqc[n].D = 1.0;
                                bqc[n].E = root2gain * damping;
                                bqc[n].F = root2gain;
                            }
                            else
                            {
                                gain = 1.0 / gain;
                                root2gain = 1.0 / root2gain;
                                bqc[n].A = 1.0;
                                bqc[n].B = root2gain * damping;
                                bqc[n].C = root2gain;
                                bqc[n].D = gain;
                                bqc[n].E = gain * damping;
                                bqc[n].F = root2gain;
                            }
                        }
                    }
                    else if (fs._genus == FilterGenus.VARIABLE_Q ||
                        fs._genus == FilterGenus.BESSEL ||
                        fs._genus == FilterGenus.BUTTERWORTH ||
                        fs._genus == FilterGenus.LINKWITZ_RILEY)
                    {
                        // Pass sections for variable-Q, Bessel, Butterworth and Linkwitz-Riley: D
                        // = F = 1, B = 0, E as set above, and gain in C for lowpass or in A for
                        // highpass.
                        bqc[n].B = 0.0;
                        bqc[n].D = 1.0;
                        bqc[n].F = 1.0;

                        if (fs._hiLow == FilterHiLow.LOWPASS)
                        {
                            bqc[n].A = 0.0;
                            bqc[n].C = gain;
                        }
                        else if (fs._hiLow == FilterHiLow.HIGHPASS)
                        {
                            bqc[n].A = gain;
                            bqc[n].C = 0.0;
                        }
                    }
                    else if (fs._genus == FilterGenus.PARAMETRIC)
                    {
                        // Parametric: A = C = D = F = 1, and the gain scales B for a boost or
                        // divides E for a cut. With Q = 2, +6 dB gives B ≈ 0.998 and E = 0.5, and
                        // -6 dB gives B = 0.5 and E ≈ 0.998; at 0 dB B equals E.
                        bqc[n].A = 1.0;
                        bqc[n].C = 1.0;
                        bqc[n].D = 1.0;
                        bqc[n].F = 1.0;

                        if (gain >= 1.0)
                        {
                            bqc[n].B = gain * damping;
                            bqc[n].E = damping;
                        }
                        else
                        {
                            bqc[n].B = damping;
                            bqc[n].E = damping / gain;
                        }
                    }
                    else if (fs._genus == FilterGenus.NOTCH)
                    {
                        // Notch uses the parametric layout with the gain test reversed: a gain
                        // below 1 scales B, and a gain of 1 or more divides E.
                        bqc[n].A = 1.0;
                        bqc[n].C = 1.0;
                        bqc[n].D = 1.0;
                        bqc[n].F = 1.0;

                        if (gain < 1.0)
                        {
                            bqc[n].B = gain * damping;
                            bqc[n].E = damping;
                        }
                        else
                        {
                            bqc[n].B = damping;
                            bqc[n].E = damping / gain;
                        }
                    }
				
                    // A second-order section covers two orders of the filter.
                    todo -= 2;
                }
			
                // Later sections get unity gain, so the gain of the cascade is applied once; a +6
                // dB 4th-order Butterworth lowpass has C ≈ 1.995 in section 0 and C = 1 in section
                // 1.
                gain = 1.0;
		    }
		
		    // The array always has (order + 1) / 2 entries, in the order the sections were
		    // computed.
		    return bqc;
        }

    }
}
