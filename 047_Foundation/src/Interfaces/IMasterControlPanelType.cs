namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a master control panel's type (the kind of panel a master panel is made from).
    /// </summary>
    public interface IMasterControlPanelType
    {
    }
}
