namespace WiringUI
{
    /// <summary>
    /// Marks a wiring view model whose items can be cut and copied.
    /// </summary>
    public interface ICanCutAndCopy
    {
    }
}
