namespace Foundation
{
    /// <summary>
    /// Marks an object of the HiQnet object model.
    /// </summary>
    public interface IHiQnetObject
    {
    }
}
