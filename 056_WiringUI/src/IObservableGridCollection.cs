namespace WiringUI
{
    /// <summary>
    /// The cell view models of a grid, whose changes can be observed.
    /// </summary>
    public interface IObservableGridCollection<T>
    {
    }
}
