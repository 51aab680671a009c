/*
 * Exposes one read/write boolean preference, SpecifyHiQnetAddOnAutoAmp, for implementers to store.
 */
namespace Foundation.Interfaces
{
    public interface IHaveAutoAmplifyPreferences
    {
        bool SpecifyHiQnetAddOnAutoAmp { get; set; }
    }
}
