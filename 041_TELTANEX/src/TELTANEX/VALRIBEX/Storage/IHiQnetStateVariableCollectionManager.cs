namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>The venue's collection as services find it.</summary>
    public interface IHiQnetStateVariableCollectionManager
    {
        void ClearCollection();
    }
}
