using Foundation.Interfaces;

namespace PMShell.Interfaces
{
	/// <summary>
	/// The crash-report opt-in dialog: it asks whether crash reports may be sent. It is shown in a
	/// window of its own.
	/// </summary>
	public interface IRaygunDisclaimerViewModel : IWindowViewModel
	{
	}
}
