/*
 * Exposes one parameterless operation, DoItToIt, which returns nothing.
 */
namespace PMComponents.Interfaces
{
	public interface IEQGraphAnalysis
	{
		void DoItToIt();
	}
}
