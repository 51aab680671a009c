/*
 * Contract for building the crash-reporter disclaimer view model and showing it as a dialog.
 */
namespace PMShell.Interfaces
{
	public interface ICrashReporterOption
	{
		void ShowDialog();
		IRaygunDisclaimerViewModel BuildDialog();
	}
}
