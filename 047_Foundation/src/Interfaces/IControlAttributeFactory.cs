namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the attributes of the controls on control panels (044 binds it to ControlPanels'
    /// ControlAttributeFactory).
    /// </summary>
    public interface IControlAttributeFactory
    {
    }
}
