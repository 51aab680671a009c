namespace Foundation.Interfaces
{
    /// <summary>
    /// An object placed on a surface.
    /// </summary>
    public interface ISurfaceObject
    {
    }
}
