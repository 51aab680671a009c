/*
 * Holds one filter's settings in public fields; as a struct, assignment copies every field.
 */
namespace LACUtilities
{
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
}
