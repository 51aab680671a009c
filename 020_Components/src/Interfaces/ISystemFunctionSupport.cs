namespace Components.Interfaces
{
    /// <summary>
    /// A control that system functions can be assigned to in the property grid.
    /// </summary>
    public interface ISystemFunctionSupport
    {
    }
}
