/*
 * Adds a string hash, set through SetHash, to the SGF identity.
 */
namespace PMComponents.Interfaces
{
    public interface ISGFSpeakerTemplate : IHaveSGFIdentity
    {

        string HashCode { get; }

        void SetHash(string hashCode);

    }
}
