namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the measurement ribbon.
    /// </summary>
    public interface IMesaurementRibbonViewModel : IDependency
    {
    }
}
