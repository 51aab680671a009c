using Foundation;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Interface definition for a Soundweb Container that houses
	/// circuitable items with Bandpasses.
	/// </summary>
	/// <remarks>Needed for AutomaticCircuitting</remarks>
	public interface ICircuitableVenueItemContainer : IHaveICircuits
	{
		/// <summary>
		/// Gets the circuit at this column and row of the container.
		/// </summary>
		ICircuit GetCircuitAtPosition(int column, int row);

		bool HasAssociatedBandpass { get; }

		bool HasUnassociatedBandpass  { get; }

		/// <summary>
		/// Clears the circuiting built by automatic circuiting.
		/// </summary>
		void ResetAutomaticCircuiting();
	}
}
