namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>Marks an entry of the router's connection list (<see cref="ConnectionItem"/>).</summary>
	public interface IConnectionItem {
	}
}
