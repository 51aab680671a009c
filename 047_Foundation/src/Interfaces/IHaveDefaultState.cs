namespace Foundation.Interfaces
{
    /// <summary>
    /// A service that returns to its start state when a venue is closed or a new one is made.
    /// </summary>
    public interface IHaveDefaultState : IDependency
    {
        void RevertToDefault();
    }
}
