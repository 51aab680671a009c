namespace SVOrganizerUtility
{
	/// <summary>
	/// An organizer whose lines may be commands as well as state variables.
	/// </summary>
	public interface ISVLineOrganizerWithCommands : ISVLineOrganizer
	{
	}
}
