namespace WiringUI
{
    /// <summary>
    /// Marks a view model that holds wires.
    /// </summary>
    public interface IHaveWireInfo
    {
    }
}
