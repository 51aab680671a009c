namespace TELTANEX.Services.Interfaces
{
    /// <summary>
    /// Builds the application's mode trees (bound as a singleton by the state-machine module).
    /// </summary>
    public interface IStateMachineBuilder
    {
    }
}
