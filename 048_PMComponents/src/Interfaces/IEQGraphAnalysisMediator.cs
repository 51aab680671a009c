/*
 * Switches analysis on or off and triggers an analysis on demand.
 */
namespace PMComponents.Interfaces
{
	public interface IEQGraphAnalysisMediator
	{
		void SetDoAnalysis(bool value);
		void TriggerAnalysis();
	}
}
