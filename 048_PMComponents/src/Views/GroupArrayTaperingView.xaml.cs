/*
 * Shows a Windows Forms equalizer graph, taken from the view model, inside a WPF border, and wires
 * five filter panels around it. On initialization the view wraps the graph in a WindowsFormsHost
 * and binds the root grid to it. It then configures the graph for array shading and routes each
 * panel's gain keypad callback to one method that asks the view model to publish a calibration
 * filter change. Last, it registers itself with the view model and lets the view model initialize
 * it. Dispose detaches the graph from its host and disposes the panels and any disposable grid
 * children.
 */
using Caliburn.Micro;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Utilities;

namespace PMComponents.Views
{
    public partial class GroupArrayTaperingView : UserControl, IDisposable
    {
        public static readonly FormId PaneId = new(0, 7, 1);

        /// <summary>
        /// Re-evaluated on every access. With no DataContext, the view model comes from the service
        /// locator; otherwise the DataContext is cast, which yields null if it is some other type.
        /// </summary>
        private GroupArrayTaperingViewModel viewModel => this.DataContext == null ?
            ServiceLocator.Instance.GetService<IGroupArrayTaperingViewModel>() as GroupArrayTaperingViewModel :
            this.DataContext as GroupArrayTaperingViewModel;

        public Grid GridField => this._gridField;

        public GroupArrayTaperingView()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The graph is a Windows Forms control, so it needs a WindowsFormsHost before it can
            // appear in the WPF border.
            _graphBorder.Child = new WindowsFormsHost
            {
                Child = viewModel.EQGraph
            };
            // Bindings inside the root grid resolve against the graph itself, not against the view
            // model.
            _rootGrid.DataContext = viewModel.EQGraph;

            EQGraphSetupHelper.SetupEqGraphForArrayShading(viewModel.EQGraph, 5);
            viewModel.EQGraph.InArrayCalibrationPanel = true;

            // All five panels report an applied keypad value through the same callback, so a gain
            // entry on any panel publishes one calibration change.
            _arraySizeCompensation.HookupGainKeypadCallback(GainKeypadValueApplied);
            _atmosAbsorptionCompensation.HookupGainKeypadCallback(GainKeypadValueApplied);
            _hfThrowCompensation.HookupGainKeypadCallback(GainKeypadValueApplied);
            _userPEQ1.HookupGainKeypadCallback(GainKeypadValueApplied);
            _userPEQ2.HookupGainKeypadCallback(GainKeypadValueApplied);

            // View is assigned before InitializeView, so the view model already holds this view
            // when initialization runs.
            viewModel.View = this;
            viewModel.InitializeView();
        }

        public void Dispose()
        {
            _graphButtons.Dispose();
            _arraySizeCompensation.Dispose();
            _userPEQ1.Dispose();
            _userPEQ2.Dispose();
            _atmosAbsorptionCompensation.Dispose();
            _hfThrowCompensation.Dispose();
            if (_graphBorder != null)
            {
                if (_graphBorder.Child is WindowsFormsHost whost)
                {
                    // The graph is detached first, so disposing the host does not also dispose the
                    // graph that came from the view model.
                    whost.Child = null;
                    whost.Dispose();
                }
                _graphBorder.Child = null;
                _graphBorder = null;
            }
            // Only children that implement IDisposable are disposed, but the clear that follows
            // removes every child from the grid.
            foreach (IDisposable item in _gridField.Children.OfType<IDisposable>())
            {
                item?.Dispose();
            }
            _gridField.Children.Clear();
        }

        internal void GainKeypadValueApplied()
        {
            // No change is published until the view model has a Selector.
            if (viewModel?.Selector == null) return;

            viewModel.PublishCalibrationFilterChanged();
        }

        public void InitializeButtons()
        {
            if (_graphButtons != null)
            {
                if (_graphButtons._copyAllButton != null)
                {
                    _graphButtons._copyAllButton.Visibility = Visibility.Visible;
                }
                if (_graphButtons._pasteAllButton != null)
                {
                    _graphButtons._pasteAllButton.Visibility = Visibility.Visible;
                    // Paste-all is shown but starts disabled, while copy-all is only made visible.
                    _graphButtons._pasteAllButton.IsEnabled = false;
                }
            }

            // Each panel's own copy and paste buttons are shown and enabled.
            SetVisibilityAndEnableOrDisableCopyPasteButtons(true, Visibility.Visible);
        }


        private void SetVisibilityAndEnableOrDisableCopyPasteButtons(bool enable, Visibility visibility)
        {
            //Array Size Compensation
            _arraySizeCompensation._copyButton.Visibility = visibility;
            _arraySizeCompensation._pasteButton.Visibility = visibility;
            _arraySizeCompensation._copyButton.IsEnabled = enable;
            _arraySizeCompensation._pasteButton.IsEnabled = enable;

            //User PEQ1
            _userPEQ1._copyButton.Visibility = visibility;
            _userPEQ1._pasteButton.Visibility = visibility;
            _userPEQ1._copyButton.IsEnabled = enable;
            _userPEQ1._pasteButton.IsEnabled = enable;

            //User PEQ2
            _userPEQ2._copyButton.Visibility = visibility;
            _userPEQ2._pasteButton.Visibility = visibility;
            _userPEQ2._copyButton.IsEnabled = enable;
            _userPEQ2._pasteButton.IsEnabled = enable;

            //Atmospheric Absorption Compensation
            _atmosAbsorptionCompensation._copyButton.Visibility = visibility;
            _atmosAbsorptionCompensation._pasteButton.Visibility = visibility;
            _atmosAbsorptionCompensation._copyButton.IsEnabled = enable;
            _atmosAbsorptionCompensation._pasteButton.IsEnabled = enable;

            //HF Throw Compensation
            _hfThrowCompensation._copyButton.Visibility = visibility;
            _hfThrowCompensation._pasteButton.Visibility = visibility;
            _hfThrowCompensation._copyButton.IsEnabled = enable;
            _hfThrowCompensation._pasteButton.IsEnabled = enable;
        }


        /// <summary>
        /// Array filters and circuit controls are exclusive. This enables array size and
        /// atmospheric absorption compensation and disables both user PEQs and HF throw
        /// compensation; SetEnableforCircuitControls is the exact inverse.
        /// </summary>
        public void SetEnableforArrayFilters()
        {
            _arraySizeCompensation.IsEnabled = true;
            _atmosAbsorptionCompensation.IsEnabled = true;
            _userPEQ1.IsEnabled = false;
            _userPEQ2.IsEnabled = false;
            _hfThrowCompensation.IsEnabled = false;
        }

        public void SetEnableforCircuitControls()
        {
            _arraySizeCompensation.IsEnabled = false;
            _atmosAbsorptionCompensation.IsEnabled = false;
            _userPEQ1.IsEnabled = true;
            _userPEQ2.IsEnabled = true;
            _hfThrowCompensation.IsEnabled = true;
        }
    }
}
