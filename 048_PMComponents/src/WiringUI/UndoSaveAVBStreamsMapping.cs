/*
 * Undo command for saving AVB stream mappings that cannot be used: its constructor always reports
 * through canAddAction that it must not be added, and both Execute and Unexecute throw
 * NotSupportedException.
 */
namespace WiringUI
{
    using System.Collections.Generic;
    using Foundation;
    using Foundation.Interfaces;

    public class UndoSaveAVBStreamsMapping : ICommand
    {
        public UndoSaveAVBStreamsMapping(List<IVenueObject> selectedLeafItems, IWpfDeviceScreenManager deviceScreenManager, out bool canAddAction)
        {
            canAddAction = false; // Not supported currently by Page Builder
        }

        #region ICommand implementation

        public bool Execute()
        {
            throw new System.NotSupportedException();
        }

            public bool Unexecute()
        {
            throw new System.NotSupportedException();
        }

        #endregion ICommand implementation
    }
}
