namespace NetworkSynchronization
{
	/// <summary>
	/// A threaded action that moves a file to or from a device by FTP.
	/// </summary>
	public abstract class ThreadedFTPAction : ThreadedAction
	{
	}
}
