namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the model of a control bound to several parameters.
    /// </summary>
    public interface IQMultiParameterModel
    {
    }
}
