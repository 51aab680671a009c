namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the model a surface control stands for.
    /// </summary>
    public interface IQModel
    {
    }
}
