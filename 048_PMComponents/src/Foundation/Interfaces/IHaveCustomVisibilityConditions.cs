namespace Foundation.Interfaces
{
    /// <summary>
    /// A docked window that decides for itself whether it may be shown; its view models answer
    /// true when nothing else restricts them.
    /// </summary>
    public interface IHaveCustomVisibilityConditions
    {
        bool CustomVisibilityCondition { get; }
    }
}
