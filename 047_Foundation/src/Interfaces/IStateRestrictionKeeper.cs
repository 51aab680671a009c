namespace Foundation.Interfaces
{
    /// <summary>
    /// Keeps the restrictions that apply to the application's modes.
    /// </summary>
    public interface IStateRestrictionKeeper
    {
    }
}
