namespace Components.Interfaces
{
    /// <summary>
    /// A control whose click runs the system functions assigned to it.
    /// </summary>
    public interface ISystemFunctionCommand
    {
    }
}
