namespace Foundation.Interfaces
{
    /// <summary>
    /// The auto-save part of the preferences.
    /// </summary>
    public interface IAutoSaveSettings
    {
    }
}
