namespace EQGraphControl
{
	/// <summary>
	/// One second-order section: numerator A·s² + B·s + C and denominator D·s² + E·s + F around the
	/// section's angular frequency OmegaC.
	/// </summary>
	public struct BiquadCoeff
	{
		public double A { get; set; }
		public double B { get; set; }
		public double C { get; set; }
		public double D { get; set; }
		public double E { get; set; }
		public double F { get; set; }
		public double OmegaC { get; set; }
	}
}
