namespace PMShell.Interfaces
{
	/// <summary>
	/// The crash-report opt-in dialog: it asks whether crash reports may be sent.
	/// </summary>
	public interface IRaygunDisclaimerViewModel
	{
	}
}
