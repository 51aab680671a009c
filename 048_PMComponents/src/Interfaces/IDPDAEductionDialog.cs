namespace PMComponents.Interfaces
{
	/// <summary>
	/// The DPDA preset version dialog (DPDAEducationViewModel); the venue shows it through the
	/// window governor and the shell binds it.
	/// </summary>
	public interface IDPDAEductionDialog
	{
	}
}
