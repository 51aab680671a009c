namespace Foundation.Interfaces
{
    /// <summary>
    /// A layer of the venue: a collection whose children are placed on the surface itself.
    /// </summary>
    public interface ILayerModel : INodeCollection
    {
    }
}
