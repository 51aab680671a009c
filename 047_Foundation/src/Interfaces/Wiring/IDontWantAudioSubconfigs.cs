namespace Foundation.Interfaces.Wiring
{
    /// <summary>
    /// Marks a device whose audio ports are wired without audio sub-configurations.
    /// </summary>
    public interface IDontWantAudioSubconfigs
    {
    }
}
