namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Removes the virtual device in a hub slot together with its venue icon.</summary>
    public interface IRemoveVDFromHub
    {
        bool Visit(IAKGHubNode node, byte slot);
    }
}
