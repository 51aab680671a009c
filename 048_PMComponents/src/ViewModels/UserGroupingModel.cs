namespace PMComponents.ViewModels
{
    /// <summary>
    /// Modes carried by UserGroupEvent.
    /// </summary>
    public enum Modes
    {
        None,
        ShowOfflineGroups,
        ShowOnsiteGroups,
        CreateGroup,
        UngroupGroup,
        LoadFromTemplate
    }
    public class UserGroupEvent
    {
        public Modes Mode { get; set; }
    }
}
