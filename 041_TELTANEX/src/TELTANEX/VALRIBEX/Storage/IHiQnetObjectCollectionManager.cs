namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>The venue's collection as services find it.</summary>
    public interface IHiQnetObjectCollectionManager
    {
        void ClearCollection();
    }
}
