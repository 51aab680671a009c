namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a logic object whose properties are edited through property wrappers.
    /// </summary>
    public interface ILogicObject
    {
    }
}
