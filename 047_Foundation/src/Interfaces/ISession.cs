namespace Foundation.Interfaces
{
    /// <summary>A user's access-control session.</summary>
    public interface ISession
    {
    }
}
