namespace CyriTix
{
    /// <summary>
    /// Marks a node built on CrownBaseNode.
    /// </summary>
    public interface ICrownBaseNode
    {
    }
}
