namespace Foundation.Interfaces
{
    /// <summary>
    /// The tag that labels a wire's end on the venue surface.
    /// </summary>
    public interface IWireTagViewModel : IVenueObject
    {
    }
}
