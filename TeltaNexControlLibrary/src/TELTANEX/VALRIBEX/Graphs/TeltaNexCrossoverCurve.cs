using System;
using System.Linq;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// A crossover (bandpass) curve: a high-pass and a low-pass edge and a gain, from its
    /// Bandpass_Params. Each enabled edge rolls off as a Butterworth filter of its slope (6 dB per
    /// octave per order; the slope variable's value in dB/octave).
    /// </summary>
    public class TeltaNexCrossoverCurve : TeltaNexEQCurve
    {
        /// <summary>The band's gain in dB when no gain variable is bound.</summary>
        public double BandpassGain { get; set; }

        Bandpass_Params Band { get { return Parameters.OfType<Bandpass_Params>().FirstOrDefault(); } }

        static double Value(StateVariableItem i, double otherwise)
        {
            StateVariable sv = i != null ? i.SV : null;
            return sv != null && sv.Value != null ? sv.UnitValue : otherwise;
        }

        static double Edge(double ratio, double slopeDbPerOctave)
        {
            int order = Math.Max(1, (int)Math.Round(slopeDbPerOctave / 6.0));
            return 1.0 / Math.Sqrt(1.0 + Math.Pow(ratio, 2 * order));
        }

        public override double ComputeGain(double frequency)
        {
            Bandpass_Params b = Band;
            double gainDb = b != null ? Value(b._BandpassGainSVI, BandpassGain) : BandpassGain;
            double g = Math.Pow(10.0, gainDb / 20.0);
            if (b == null || frequency <= 0)
                return g;
            if (Value(b._HighpassEnabledSVI, 0) != 0)
                g *= Edge(Value(b._HighpassFrequencySVI, 20.0) / frequency, Value(b._HighpassSlopeTypeSVI, 12.0));
            if (Value(b._LowpassEnabledSVI, 0) != 0)
                g *= Edge(frequency / Value(b._LowpassFrequencySVI, 20000.0), Value(b._LowpassSlopeTypeSVI, 12.0));
            return g;
        }

        public override void ComputeGainPhase(double frequency, out double Mag, out double Phase)
        {
            Mag = ComputeGain(frequency);
            Phase = 0;
        }
    }
}
