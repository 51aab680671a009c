namespace Foundation.Interfaces
{
    /// <summary>
    /// A service the container initializes once everything it depends on exists.
    /// </summary>
    public interface INeedInitialize
    {
        void Initialize();
    }
}
