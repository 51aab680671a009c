using TELTANEX.Services.Interfaces;

namespace ModeManager
{
    /// <summary>
    /// Builds the application's mode trees (nothing in the tree calls on it yet).
    /// </summary>
    public class StateMachineBuilder : IStateMachineBuilder
    {
    }
}
