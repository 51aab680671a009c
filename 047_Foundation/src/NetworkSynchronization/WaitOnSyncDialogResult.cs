namespace NetworkSynchronization
{
	public enum WaitOnSyncDialogResult
	{
		/// <summary>
		/// New requests were queued; the session starts them and waits again.
		/// </summary>
		RequestsQueued,
		Apply,
		Cancel,
	}
}
