namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>A wireless hub node, known by its network address.</summary>
    public interface IAKGHubNode
    {
        ushort Address { get; }
    }
}
