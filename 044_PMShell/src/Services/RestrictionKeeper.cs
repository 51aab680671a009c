using Foundation.Interfaces;

namespace PMShell.Services
{
    /// <summary>
    /// Keeps the restrictions that apply to the application's modes (one shared instance from the
    /// state-machine module; nothing in the tree asks it for one yet).
    /// </summary>
    public class RestrictionKeeper : IStateRestrictionKeeper
    {
    }
}
