using System.Collections.Generic;
using Caliburn.Micro;
using System;
using System.Collections.ObjectModel;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A closable docked screen that also owns resources, so Dispose must be called when the panel
    /// is torn down.
    /// </summary>
    public interface IMeasurementControlPanelViewModel : IWindowViewModel, IHaveDockingPrecedence, IScreen, IViewAware, IHaveDisplayName, IActivate, IDeactivate, IGuardClose,
                                IClose, INotifyPropertyChangedEx, IDisposable
    {
        /// <summary>
        /// Clear ends all of the channels including the selection of the user, if there is a selection being made. In
        /// addition, it's going to turn off the display curve of the traces against the callbacks. Just for deviances,
        /// it's going to restore all of the indexes
        /// </summary>
        void ClearChannels();

        /// <summary>
        /// Selected Smoothing Option . No need to notify property since it has already
        /// been notified through Messenger pattern
        /// </summary>
        SAPI_SMOOTH SelectedSmooth { get; set; }

        /// <summary>
        /// Observable collections of channel that has been added through the Data Explorer
        /// </summary>
        ObservableCollection<IMeasurementParamViewModel> Channels { get; set; }

        /// <summary>
        /// Current channel/s selected by the user through the Data grid
        /// </summary>
        IMeasurementParamViewModel SelectedChannel { get; set; }

        /// <summary>
        /// Currently Active Band
        /// </summary>
        SAPI_BAND SelectedBand { get; set; }

        /// <summary>
        /// Update Signal Generator Status
        /// </summary>
        /// <param name="message">The Message object</param>
        void UpdateSigGenStatus(ISAPICmdGeneratorGetStatus message);

        /// <summary>
        /// Updates Signal Generator Level
        /// </summary>
        /// <param name="newValue">New Level</param>
        void UpdateSigGenLevel(float newValue);

        /// <summary>
        /// This resets the states of the buttons to the original state which is unselected
        /// </summary>
        void ResetButtons();

        /// <summary>
        /// To remove the created trace during the capture command
        /// </summary>
        void ClearAllTraces();

        /// <summary>
        /// Keyboard shortcut entry points; each mirrors the matching toolbar action so keys and
        /// buttons behave the same.
        /// </summary>
        void TurnSignalGenOnKeyDown();

        void FindDelayOnKeyDown();

        void SwitchCohDisplayOnKeyDown();

        void SwitchMsrmtStatusOnKeyDown();

        /// <summary>
        /// Marks all the updated traces with dotted lines.
        /// </summary>
        /// <param name="traces">List of traces that are to be marked with dotted lines</param>
        void PopulateCaptureTraces(List<ITrace> traces);

        /// <summary>
        /// Captures the current traces so they stay visible as captured curves; ClearAllTraces
        /// removes what this creates.
        /// </summary>
        void CaptureTrace();

        /// <summary>
        /// Restarts averaging so later measurements are not mixed with older data.
        /// </summary>
        void ResetAveragers();
    }
}
