namespace Foundation.Interfaces
{
    /// <summary>
    /// An item that can be dragged; it gives the data object for the drag.
    /// </summary>
    public interface IDragSource
    {
        object ProvideDataObject();
    }
}
