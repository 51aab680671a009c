/*
 * Tools ribbon contract with event-log and firmware-update actions, alignment and spacing roles,
 * and an Initialize call; it reacts to selection and session changes and is disposable.
 */
using System;
using Caliburn.Micro;
using Foundation.Events;
using Foundation.Interfaces.Application;

namespace Foundation.Interfaces
{
    public interface IPMToolsRibbonViewModel :  IApplicationDependency,IAlign, ISpace, IDisposable, IHandle<SelectionEvent>, IHandle<ISessionChangedMessage>
    {
        bool CanShowEventLog { get; }
        void ShowEventLog();
        bool CanEnableToolsTab { get; }
        void ShowFirmwareUpdateWithMessage(string additionalMessage);
        void Initialize();
    }
}
