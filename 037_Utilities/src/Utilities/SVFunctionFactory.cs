using Foundation.Interfaces;

namespace Utilities
{
    /// <summary>The state variable function factory, one for the application (044 binds it as a singleton).</summary>
    public class SVFunctionFactory : ISVFunctionFactory
    {
    }
}
