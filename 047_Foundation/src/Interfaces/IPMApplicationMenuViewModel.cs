/*
 * Contract for the application menu's new, open, save, save-as, exit and options commands, with
 * Can guard properties under the Caliburn.Micro convention; it reacts to mode and session change
 * messages and is disposable.
 */
using System;
using Caliburn.Micro;

namespace Foundation.Interfaces
{
    public interface IPMApplicationMenuViewModel : IDisposable, IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeChangedMessage>, IHandle<ISessionChangedMessage>
    {
        bool Load();
        void New();
        bool CanNew { get; }
        bool IsNewing { get; }

        void OpenForDesign();

        bool CanSave { get; }
        bool CanSaveAs { get; }
        bool Save();
        bool SaveAs();

        bool CanExit { get; }
        bool PromptAndSaveVenue();
        bool PromptAndCancelSaveVenue();

        Screen ShellInstance{ get; set; }

        void Options();
    }
}
