namespace PMComponents.ViewModels
{
	/// <summary>
	/// AtRest is the first member, so it is the default value of a Modes field that was never set.
	/// </summary>
	public enum Modes		// Used for a mode setting to group changes in selection and look into single state machine change.
	{
		AtRest,
		MakeNew,
		Selecting,
		Editing,
		Duplicating,
		Deleted
	}

    /// <summary>
    /// Specific colors used all modes for all slots of all racks
    /// </summary>
    public enum SlotColor
    {
        /// <summary>
        /// Members have no explicit values, so inserting or reordering a colour changes the numbers
        /// of every colour after it.
        /// </summary>
        Blue,
        DarkGray,
        Red,
        Green,
        Violet,
        Gold,
        Aqua,
        Orange
    }
}
