/*
 * WPF code-behind for a vertical speaker-array view that forwards mouse, drag-and-drop, load and
 * resize events to the PMSpeakerArrayViewModel in its DataContext and keeps ControlCanvas redrawn.
 * On load it passes ControlCanvas to that view model, and Dispose tears down the canvas and each
 * contained device view model.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Components.Interfaces;
using Foundation;
using PMComponents.Interfaces;
using PMComponents.ViewModels;

namespace PMComponents.Views.PMSpeakerArray {
    /// <summary>
    /// Interaction logic for VerticalArray.xaml
    /// </summary>
    public partial class VerticalArray : IDisposable, IHaveControlCanvas {
        private bool _disposed;

        public VerticalArray() {
            InitializeComponent();
        }

        public void Dispose() {
            // Repeated calls return here, but the flag is set only after cleanup, so an exception
            // from a device Dispose leaves it false.
            if (_disposed) return;

            ControlCanvas?.Dispose();
            foreach (var v in ArrayViewModel.ContainedDeviceVMs) {
                ((IDisposable)v)?.Dispose();
            }
            _disposed = true;
        }

        /// <summary>
        /// Returns null when DataContext is another type, so every handler below requires a
        /// PMSpeakerArrayViewModel DataContext.
        /// </summary>
        PMSpeakerArrayViewModel ArrayViewModel => DataContext as PMSpeakerArrayViewModel;

        private void SpeakerArray_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            ArrayViewModel.PreviewMouseLeftButtonDown();
        }

        private void SpeakerArray_Drop(object sender, DragEventArgs e) {
            // The wrapper type's full name is the data format key; other payloads give null, which
            // is passed on unchanged.
            var dragData = e.Data.GetData(typeof(PMComponents.ViewModels.DragDropWrapper).ToString()) as PMComponents.ViewModels.DragDropWrapper;
            ArrayViewModel.DropItems(dragData, e);

            // Only zone-mixer output mode redraws the canvas after a drop.
            if (ArrayViewModel.TopBoxCircuitMode == TELTANEX.VALRIBEX.Storage.BasicCircuitModes.ZoneMixerOutput) {
                ControlCanvas.Refresh();
            }
        }

        public void RefreshView() { ControlCanvas.Refresh(); }

        private void SpeakerArray_DragOver(object sender, DragEventArgs e) {
            ArrayViewModel.SpeakerArrayDragOver(this, e);
        }

        private void SpeakerArray_DragLeave(object sender, DragEventArgs e) {
            ArrayViewModel.SpeakerArray_DragLeave(this, e);
        }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Event handler")]
        private void ColumnSizeChanged(object sender, SizeChangedEventArgs e) {
            if (!e.HeightChanged && !e.WidthChanged) return;

            // While drag actions are suspended, the redraw is queued under the Routes batch
            // instead of running on each size change.
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Drag)) {
                BatchProcessingSuspendAction.AddMethod(ControlCanvas.Refresh, SuspendAction.SuspendActionType.Routes);
            }
            else {
                ControlCanvas.Refresh();
            }
        }

        private void _parent_Loaded(object sender, RoutedEventArgs e) {
            // The canvas is assigned before the view model's size and loaded handlers run.
            ArrayViewModel.Controls = ControlCanvas;
            ArrayViewModel.ArrayBorder_SizeChanged(sender, e);
            ArrayViewModel.SpeakerArray_Loaded(sender, e);
        }
    }
}
