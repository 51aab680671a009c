namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a pane view model whose docking order is set by the shell.
    /// </summary>
    public interface IHaveDockingPrecedence
    {
    }
}
