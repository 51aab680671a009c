namespace TELTANEX.VALRIBEX.Controls.Graphs
{
    /// <summary>A captured curve's settings, kept for a later paste onto another curve.</summary>
    public interface IBaseCurveInfo
    {
    }
}
