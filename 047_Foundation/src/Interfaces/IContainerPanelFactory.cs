namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the factory of container panels.
    /// </summary>
    public interface IContainerPanelFactory
    {
    }
}
