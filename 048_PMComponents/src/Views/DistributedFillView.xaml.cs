/*
 * Code-behind for a distributed fill. It passes mouse, drag, drop and load events to the
 * DistributedFillViewModel taken from DataContext, and refreshes the control canvas on resize.
 * Loading hands ControlCanvas to the view model. Dispose releases the canvas.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using PMComponents.ViewModels;
using System.Windows.Markup;
using PMComponents.Interfaces;

namespace PMComponents.Views
{
    /// <summary>
    /// Represents a distributed fill.
    /// </summary>
    public sealed partial class DistributedFillView : UserControl, IDisposable, IHaveControlCanvas
    {
        /// <summary>
        /// Makes Dispose idempotent, so the canvas is disposed at most once.
        /// </summary>
        private bool _disposed = false;       

        public DistributedFillView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            if (ControlCanvas != null)
            {
                ControlCanvas.Dispose();
            }            
            _disposed = true;
        }

        /// <summary>
        /// Read from DataContext on every access. It is null if DataContext is not a
        /// DistributedFillViewModel, and the handlers below call into it directly.
        /// </summary>
        public DistributedFillViewModel DFViewModel
        {
            get
            {
                return this.DataContext as DistributedFillViewModel;
            }
        }       

        #region Devices singleton
        private void DistributedFill_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DFViewModel.PreviewMouseLeftButtonDown();
        }
        #endregion

        #region DragDrop

        private void DistributedFill_DragOver(object sender, DragEventArgs e)
        {
            DFViewModel.DragOver(this, e);
        }   

        private void DistributedFill_Drop(object sender, DragEventArgs e)
        {    
            // The payload is fetched under the wrapper type's full name. If that data is not a
            // DragDropWrapper, ddw is null and is passed on as it is.
            DragDropWrapper ddw = e.Data.GetData(typeof(DragDropWrapper).ToString()) as DragDropWrapper;
            DFViewModel.DropItems(ddw,e);
        }

        #endregion

        public void RefreshView()
        {
            // Layout is updated first, so the canvas refresh sees the current sizes.
            this.UpdateLayout();
            this.ControlCanvas.Refresh();
        }
        
        private void _devices_SizeChanged(object sender, SizeChangedEventArgs e)
        {           
            // The canvas is refreshed whenever either the width or the height has changed.
            if (e.HeightChanged || e.WidthChanged)
            {                
                this.ControlCanvas.Refresh();
            }
        }

        private void _parent_Loaded(object sender, RoutedEventArgs e)
        {
            // The canvas is assigned before the sizing call, so the view model already holds it
            // when ArrayBorder_SizeChanged runs with the Loaded arguments.
            DFViewModel.Controls = ControlCanvas;
            DFViewModel.ArrayBorder_SizeChanged(sender, e);
        }
    }
}
