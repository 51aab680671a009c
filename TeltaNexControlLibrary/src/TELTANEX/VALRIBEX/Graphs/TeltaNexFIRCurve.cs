namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// An FIR filter's curve. Its taps are not among the state variables the panels bind, so the
    /// curve shows the band's gain (BandpassGain, dB) across the range.
    /// </summary>
    public class TeltaNexFIRCurve : TeltaNexEQCurve
    {
        public double BandpassGain { get; set; }

        public override double ComputeGain(double frequency)
        {
            return System.Math.Pow(10.0, BandpassGain / 20.0);
        }

        public override void ComputeGainPhase(double frequency, out double Mag, out double Phase)
        {
            Mag = ComputeGain(frequency);
            Phase = 0;
        }
    }
}
