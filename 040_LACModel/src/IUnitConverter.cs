namespace LACModel
{
	/// <summary>
	/// Converts a stored (metric) value to the units the user chose and back.
	/// </summary>
	public interface IUnitConverter
	{
		float ToUserUnits(float source);
		float FromUserUnits(float source);
	}
}
