namespace LACModel
{
	/// <summary>
	/// A unit converter that also names the user's unit ("m", "ft", "°").
	/// </summary>
	public interface IUnitConverterWithLabel : IUnitConverter
	{
		string UnitsLabel { get; }
	}
}
