namespace TELTANEX.Services.Interfaces
{
    /// <summary>
    /// Moves the application between its modes (bound as a singleton by the state-machine module).
    /// </summary>
    public interface IStateMachineNavigator
    {
    }
}
