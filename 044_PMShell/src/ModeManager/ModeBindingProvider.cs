namespace ModeManager
{
    /// <summary>
    /// Provides bindings to the application's modes (one shared instance from the state-machine
    /// module; nothing in the tree calls on it yet).
    /// </summary>
    public class ModeBindingProvider
    {
    }
}
