/*
 * View-model contract that receives options through SetRepeatingArrayOptions, exposes them
 * read-only, and carries a settable changed-settings message.
 */
namespace Foundation.Interfaces
{
    public interface IRepeatingArrayOptionsViewModel
    {
        IRepeatingArrayOptions RepeatingArrayOptions { get; }
        void SetRepeatingArrayOptions(IRepeatingArrayOptions options, bool allowSelection, bool isMixedConfiguration = false);
        bool ShowSettings { get; }
        ChangedSettingsMessage ChangedSettings { get; set; }
    }
}
