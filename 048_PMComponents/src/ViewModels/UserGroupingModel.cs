namespace PMComponents.ViewModels
{
    /// <summary>
    /// Carries a grouping Modes change (ModeEnums.cs), e.g. Deleted when a group is removed.
    /// </summary>
    public class UserGroupEvent
    {
        public Modes Mode { get; set; }
    }
}
