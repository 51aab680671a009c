namespace PMComponents.Interfaces
{
    /// <summary>
    ///     Speakers SGF template used by the CreateNewGroup(GroupType groupType, IEntity target)
    /// </summary>
    public enum SGFCreationTemplate
    {
        /// <summary>
        /// RepeatingArray is 0 and is therefore the default template, and the later members take 1
        /// and 2 by order.
        /// </summary>
        RepeatingArray = 0,
        DistributedSubwooferArray,
        DistributedFill,
    }
}
