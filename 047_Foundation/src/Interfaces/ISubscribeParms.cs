namespace Foundation.Interfaces
{
    /// <summary>
    /// The subscription settings used while going online.
    /// </summary>
    public interface ISubscribeParms
    {
    }
}
