namespace Foundation.Interfaces
{
    /// <summary>
    /// A control that shows device state variables and is told by the control link manager when
    /// the values at its addresses change.
    /// </summary>
    public interface IHProControl
    {
    }
}
