namespace PMComponents.Interfaces
{
    /// <summary>
    /// An element placed at a location of type T on the venue (IViewModel takes it with T = Point).
    /// </summary>
    public interface ILocation<T>
    {
    }
}
