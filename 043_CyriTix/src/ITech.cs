namespace CyriTix
{
    /// <summary>Marks the nodes of I-Tech amplifiers.</summary>
    public interface ITech
    {
    }
}
