namespace Foundation.Interfaces
{
    /// <summary>
    /// A device that carries audio over the network.
    /// </summary>
    public interface INetworkedAudio
    {
    }
}
