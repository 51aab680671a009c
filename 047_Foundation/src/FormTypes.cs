namespace Foundation
{
    /// <summary>
    /// The kind of device panel (form) to show.
    /// </summary>
    public enum FormTypes
    {
        Normal,
        Primary,
        Secondary,
        Basic,
        Advanced,
        Trim,
        Control,
        Edit,
        Product,
        Modeless,
        Tablet,
        TabletForm = Tablet,
        Kiosk,
        Grandview,
        KernelPane,
        UserControl,
        Workspace,
        eExplore,
        CUSTOM_6
    }
}
