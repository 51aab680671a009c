namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// HiQnet class ids of the products the storage code tests for by class.
    /// </summary>
    public enum ProductClassType : ushort
    {
        PM420 = 0xFE20, // placeholder: the PM420's class id is not in the tree
    }
}
