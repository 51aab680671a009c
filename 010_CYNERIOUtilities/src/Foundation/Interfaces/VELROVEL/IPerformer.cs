namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Runs save and load through the file operation strategy it is given.</summary>
    public interface IPerformer
    {
        void SetDataStratagy(IFileOperation operationtype);
        IFileOperation OperationStrategy { get; set; }
        bool PerformSaveOperation();
        bool PerformLoadOperation();
    }
}
