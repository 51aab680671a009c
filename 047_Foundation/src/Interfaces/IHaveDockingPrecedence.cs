namespace Foundation.Interfaces
{
    /// <summary>
    /// A pane view model that says where the shell docks it among the others.
    /// </summary>
    public interface IHaveDockingPrecedence
    {
        DocumentOrderOptions DockOrder { get; }
    }
}
