namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Creates the wireless sub screen shown for a screen mode.</summary>
    public interface IAKG4ScreenFactory
    {
        object CreateVELROVELSubScreen(ScreenMode mode);
    }
}
