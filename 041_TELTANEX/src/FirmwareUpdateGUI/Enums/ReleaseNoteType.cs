namespace FirmwareUpdateGUI.Enums
{
	/// <summary>
	/// How a bundle carries its release notes: as RTF text, plain text or a file in the bundle.
	/// </summary>
	public enum ReleaseNoteType
	{
		DOCUMENT,
		STRING,
		FILE,
	}
}
