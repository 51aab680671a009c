/*
 * Refresh state is None, Identical or Changed; implementers expose it alongside a visibility flag
 * and a refresh action.
 */
namespace PMComponents.SystemGroupFormat.Interfaces
{
    public enum SGFRefreshState
    {
        None,
        Identical,
        Changed
    }

    internal interface ISGFRefresh
    {
        bool RefreshVisible { get; }
        SGFRefreshState RefreshState { get; }
        void HandleRefresh();
    }
}
