using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PMComponents.ViewModels;

namespace PMComponents
{
    /// <summary>
    /// Interaction logic for BandpassControlView.xaml
    /// </summary>
    public partial class BandpassControlView : Button
    {
        #region Constructor

        /// <summary>
        /// The view model is set before InitializeComponent so that bindings resolve against it on
        /// first load.
        /// </summary>
        public BandpassControlView(BandpassControlViewModel viewModel)
        {
            BPViewModel = viewModel;
            DataContext = viewModel;
            InitializeComponent();
        }

        #endregion

        #region Properties

        public BandpassControlViewModel BPViewModel { get; set; }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Stops double clicks here, so one does not reach outer handlers as an extra action.
        /// </summary>
        private void BandpassControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void Control_DragOver(object sender, DragEventArgs e)
        {
            BPViewModel.PreviewDragOverHandler(e);
        }

        /// <summary>
        /// Handles the PreviewMouseMove event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            BPViewModel.PreviewMouseMoveHandler(sender, e);
        }

        /// <summary>
        /// Handles the PreviewMouseDown event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OnPreviewMouseDown(object sender, MouseEventArgs e)
        {
            BPViewModel.PreviewMouseDownHandler(sender, e);
        }

        /// <summary>
        /// The false argument marks a mouse click; the touch handler below passes true.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            BPViewModel.OnClick(false);
        }

        /// <summary>
        /// Marks the polarity click handled, so it does not bubble up to the outer bandpass button
        /// and its click handler.
        /// </summary>
        private void PolarityClick(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void Button_TouchUp(object sender, TouchEventArgs e)
        {
            BPViewModel.OnClick(true);
        }
        #endregion
    }
}
