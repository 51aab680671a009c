/*
 * Contract for the select-input-sources view model: it listens for mode, session and theme
 * messages, and its exit action is guarded by CanExitSelectInputSources.
 */
using System;
using Caliburn.Micro;
using Foundation.Events;

namespace Foundation.Interfaces
{
    public interface IPMSelectInputSourcesViewModel : IApplicationDependency, INotifyPropertyChangedEx,
        IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeEnteringMessage>,
        IHandle<ISessionChangedMessage>, IHandle<PMThemeChangeEvent>, IDisposable
    {
        bool CanExitSelectInputSources { get; }
        void ExitSelectInputSources();
    }
}
