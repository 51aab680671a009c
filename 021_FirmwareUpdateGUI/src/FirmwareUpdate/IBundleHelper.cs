namespace FirmwareUpdate
{
	/// <summary>
	/// Lets a long bundle parse yield to the GUI and stop when the update is cancelled.
	/// </summary>
	public interface IBundleHelper
	{
		bool CurrentlyUpdating { get; }

		void Breathe();

		void SetWarningDialogAdditionalText(string message);
	}
}
