namespace Foundation.Interfaces
{
    /// <summary>
    /// Decides access to control panels.
    /// </summary>
    public interface IPanelAccessHelper
    {
    }
}
