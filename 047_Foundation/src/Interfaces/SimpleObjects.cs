namespace Foundation.Interfaces
{
    /// <summary>
    /// Kinds of plain (non-device) object a surface or venue can hold. No kind is named by the
    /// code of this product.
    /// </summary>
    public enum SimpleObjects
    {
    }
}
