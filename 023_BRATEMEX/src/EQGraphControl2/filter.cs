namespace EQGraphControl2
{
    /// <summary>One EQ band of a box: type label (PEQ, LPSh1, HPSh2 ...), whole-Hz frequency, gain in dB, Q and shelf slope.</summary>
    public struct filter
    {
        public bool enable;
        public string type;
        public int freq;
        public double gain;
        public double q;
        public double slope;
        public bool bLink;
        public bool bLinkGain;
    }

    /// <summary>Carries the changed band (index from 1) and its values.</summary>
    public class CurveUpdateEventArgs : System.EventArgs
    {
        public filter curve;
        public int index;

        public CurveUpdateEventArgs(int selectedFilter, filter cv)
        {
            index = selectedFilter;
            curve = cv;
        }
    }
}
