namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the model of a control bound to sub-ranges of several parameters.
    /// </summary>
    public interface IQSubrangedModel : IQMultiParameterModel
    {
    }
}
