/*
 * Products window contract adding generic speaker creation and cleanup to IProducts, reacting to
 * mode and session changes.
 */
using Caliburn.Micro;

namespace Foundation.Interfaces
{
    public interface IPMProducts : IProducts, IHandleModeChanged<IModeChangedMessage>, IHandle<ISessionChangedMessage>, IViewAware, IWindowViewModel
    {
        void CreateGenericSpeaker();
        void CleanGenericSpeakersCommand();
    }
}
