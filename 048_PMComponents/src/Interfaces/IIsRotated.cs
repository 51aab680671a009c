namespace PMComponents.Interfaces
{
	/// <summary>
	/// A container whose speakers can stand rotated (vertically); its circuit drawing turns with them.
	/// </summary>
	public interface IIsRotated
	{
		bool IsRotated { get; }
	}
}
