namespace Foundation.Interfaces
{
    /// <summary>
    /// A view model with its data model.
    /// </summary>
    public interface IHaveDataModel<T>
    {
        T Model { get; }
    }
}
