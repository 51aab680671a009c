using Caliburn.Micro;

namespace Utilities
{
    /// <summary>
    /// Gives code that is not built by the container access to its services: GetService resolves
    /// through Caliburn's IoC, which the application's bootstrapper points at its container.
    /// </summary>
    public sealed class ServiceLocator
    {
        public static ServiceLocator Instance { get; } = new ServiceLocator();

        private ServiceLocator()
        {
        }

        public T GetService<T>() => IoC.Get<T>();
    }
}
