using TELTANEX.Services.Interfaces;

namespace ModeManager
{
    /// <summary>
    /// Moves the application between its modes (nothing in the tree calls on it yet).
    /// </summary>
    public class StateMachineNavigator : IStateMachineNavigator
    {
    }
}
