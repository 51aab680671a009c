/*
 * Lets an object rebuild its circuiting and its bandpass associations on request.
 */
namespace TELTANEX.VALRIBEX.Storage
{
	public interface IInitializeCircuitAssociations
	{
		void ReInitializeCircuiting();
		void ReInitializeBandpassAssociations();
	}
}
