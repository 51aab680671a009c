namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>A way of saving and loading (a strategy the Performer runs).</summary>
    public interface IFileOperation
    {
        void Save();
        void Load();
    }
}
