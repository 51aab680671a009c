/*
 * Lets the user edit a clone of a channel's measurement info in a Caliburn.Micro dialog screen.
 * Initialize must run first, because it sets both the original reference and the editable copy
 * that the other methods use. The view binds to ChannelDetails, and the mode flags decide which
 * fields the view allows to be edited. OnOk copies five fields back to the original and closes
 * with true, and OnCancel closes with false without copying anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Caliburn.Micro;
using Foundation.Interfaces;
using System.Linq.Expressions;
using PMComponents.Controls;

namespace Measurement
{
    public class ChannelTraceInfoViewModel : Caliburn.Micro.Screen, IChannelTraceInfoViewModel, IDisposable
    {
        private IMeasurementInfo _originalChannelInfo;

        public void Initialize(IMeasurementInfo channelInfo, bool isInTransferMode, bool isInRTAMode, bool isChannel)
        {
            // Kept so that AcceptChanges can write the edited values back to it when the user
            // confirms.
            this._originalChannelInfo = channelInfo;
            // The dialog binds to the object returned by Clone, and the original receives values
            // only through AcceptChanges.
            ChannelDetails = channelInfo.Clone();
            IsInTransferMode = isInTransferMode;
            IsNotInRTAMode = !isInRTAMode;
            // The offset is editable in transfer mode or RTA mode; with both flags false it stays
            // disabled.
            IsOffsetEnabled = isInTransferMode || isInRTAMode;
            IsNameReadonly = isChannel;
            DisplayName = "Info";
            // ChannelDetails is an auto-property that raises no change event, so the view is told
            // here to rebind to the new copy.
            NotifyOfPropertyChange(() => ChannelDetails);
        }

        public IMeasurementInfo ChannelDetails { get; set; }
        public bool IsInTransferMode { get; set; }
        public bool IsNotInRTAMode { get; set; }
        public bool IsOffsetEnabled { get; set; }
        public bool IsNameReadonly { get; set; }

        public void OnOk()
        {
            // The values are copied back before TryClose, so the original already holds them when
            // the dialog result true is seen.
            AcceptChanges();
            TryClose(true);
        }

        public void OnCancel()
        {
            TryClose(false);
        }

        public void Name_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            if (IsNameReadonly)
            {
                return;
            }
            OnScreenKeypad dlg = new OnScreenKeypad(ChannelDetails.Name, true);
            // A cancelled keypad or a blank or whitespace-only entry leaves the current name
            // unchanged.
            if (dlg.ShowDialog() == true && !String.IsNullOrWhiteSpace(dlg.Value))
            {
                ChannelDetails.Name = dlg.Value;
            }
        }

        public void Offset_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(sender, true);
        }        

        public void Dispose()
        {

        }

        /// <summary>
        /// Only these five fields are copied back, so any other change made on the copy is
        /// discarded.
        /// </summary>
        private void AcceptChanges()
        {
            _originalChannelInfo.Name = ChannelDetails.Name;
            _originalChannelInfo.Color = ChannelDetails.Color;
            _originalChannelInfo.GraphLineThickness = ChannelDetails.GraphLineThickness;
            _originalChannelInfo.Offset = ChannelDetails.Offset;
            _originalChannelInfo.IsInverted = ChannelDetails.IsInverted;
        }
    }
}
