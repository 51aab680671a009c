namespace Foundation.Interfaces
{
    /// <summary>
    /// The settings of a standalone kiosk application, handed over when it is set up.
    /// </summary>
    public interface IKioskModeProperties
    {
    }
}
