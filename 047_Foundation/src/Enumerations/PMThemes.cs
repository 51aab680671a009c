/*
 * Lists the selectable display themes, each labelled through a Description attribute for showing
 * to users.
 */
namespace Foundation.Enumerations
{
    public enum PMThemes
    {
        [System.ComponentModel.Description("Dark")]
        MetroDark,
        [System.ComponentModel.Description("Light")]
        Daylight,
        [System.ComponentModel.Description("Follow System Setting")]
        SystemSetting,
        /// <summary>
        /// These three members are aliases sharing the first three values, so turning a value back
        /// into a name may give either spelling.
        /// </summary>
        [System.ComponentModel.Description("Dark")]
        AppsUseDarkTheme = MetroDark,
        [System.ComponentModel.Description("Light")]
        AppsUseLightTheme = Daylight,
        [System.ComponentModel.Description("Follow System Setting")]
        AppsUseSystemDefault = SystemSetting
    }
}
