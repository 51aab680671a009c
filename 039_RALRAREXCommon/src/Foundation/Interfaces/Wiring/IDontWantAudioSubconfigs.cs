namespace Foundation.Interfaces.Wiring
{
    /// <summary>Marks a device whose wiring is not split into audio sub-configurations.</summary>
    public interface IDontWantAudioSubconfigs
    {
    }
}
