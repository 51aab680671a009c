/*
 * Mute status; Unmuted is an alias with the same value as UnMuted.
 */
namespace PMComponents
{
	public enum MuteStates
	{
		UnMuted,
		Unmuted = UnMuted,
		Muted,
		Mixed
	};
}
