namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>Marks the state variables that hold a filter's type (shelf, crossover slope) for the EQ graphs.</summary>
    public interface IHProFilterTypeSV
    {
    }
}
