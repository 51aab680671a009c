namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>The wireless explorer panel of the live screen.</summary>
    public interface ILiveExplorerViewModel
    {
        void Activate();
    }
}
