using Foundation.Interfaces;

namespace PMComponents
{
	/// <summary>
	/// The floating test-results window shown while identify-all runs
	/// (TestSystemResultWindowViewModel); the components module binds it.
	/// </summary>
	public interface ITestSystemResult : IWindowViewModel, IHaveCustomVisibilityConditions
	{
	}
}
