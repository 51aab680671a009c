namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Removes only the association of a hub slot with its virtual device.</summary>
    public interface IRemoveOnlyAssociation
    {
        bool Visit(IAKGHubNode node, byte slot);
    }
}
