namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>The wireless explorer panel of the home screen.</summary>
    public interface IHomeExplorerViewModel
    {
        void Activate();
    }
}
