/*
 * Shell contract that conducts one active item and handles selection, system, workspace, ribbon,
 * theme, session and mode-phase messages, plus device count updates.
 */
using Caliburn.Micro;
using Foundation.Events;

namespace Foundation.Interfaces
{
    public interface IPMShell : IConductActiveItem, IHaveActiveItem,
                                    IHandle<SelectionEvent>, IHandle<SystemEvents>, IHandle<WorkspaceDeactivatedMessage>,
                                    IHandleModeChanged<ISubModeChangedMessage>, IHandleModeChanged<IModeEnteringMessage>,
                                    IHandleModeChanged<IModeChangedMessage>, IHandleModeChanged<IModeEnteredMessage>,
                                    IHandle<ISessionChangedMessage>, IHandle<WorkspaceChangedMessage>, IHandle<UpdateRibbonMessage>,
                                    IHandle<PMThemeChangeEvent>, IReceiveDeviceCountUpdates
    {
        bool CanShowGroupEQ { get; } 

        /// <summary>
        /// Exposed so callers can raise change notification for a named shell property such as
        /// CanShowGroupEQ.
        /// </summary>
        void NotifyOfPropertyChange(string propertyName);
    }
}
