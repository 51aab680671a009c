namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes master control panel types; the host gives one so lower parts need not reference the
    /// control panels.
    /// </summary>
    public interface IMasterControlPanelTypeFactory
    {
        IMasterControlPanelType CreateMasterControlPanelType();
    }
}
