namespace Foundation.Interfaces
{
    /// <summary>Marks a container panel made by the container panel factory (and released through it).</summary>
    public interface IAssociatePanels
    {
    }
}
