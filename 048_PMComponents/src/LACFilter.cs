/*
 * Plain filter settings: Enable flag, Type name, Freq, Gain, Q and Slope.
 */
namespace PMComponents
{
	public struct LACFilter
	{
		public bool Enable;
		public string Type;
		public double Freq;
		public double Gain;
		public double Q;
		public double Slope;
	}
}
