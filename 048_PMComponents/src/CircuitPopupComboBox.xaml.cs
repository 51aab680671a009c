/*
 * Hosts a circuit editor inside a combo box drop-down placed at a given spot on a canvas, and
 * wires the editor's selection events only while the drop-down is open. The constructor stores the
 * CircuitContainerControl in Combo.Tag; Dispose and both drop-down handlers read it back from
 * there, so Tag is the state they share. For the two input-source circuit types, opening logs the
 * action and subscribes each InputSourceSelector view model to its UserSelectionChanged event.
 * Closing clears the container view model's selection and removes those subscriptions again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Components.ViewModels;
using Foundation;
using Foundation.Enumerations;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents
{
    public partial class CircuitPopupComboBox : ISimpleSelectable, IDisposable
    {
        public CircuitPopupComboBox(Rect rect, CircuitContainerControl control, CircuitableGriddedNodeCollection container, CircuitIndications indication)
        {
            
            // Container and PopupPlacement are set before InitializeComponent, so both hold their
            // final values when the XAML content is built. Neither property raises a change
            // notification. A stacked-on-end container opens its popup below; any other container,
            // including a null one, opens it to the right.
            this.Container = container;
            if (container != null && container.IsStackedOnEnd)
            {
                this.PopupPlacement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            }
            else
            {
                this.PopupPlacement = System.Windows.Controls.Primitives.PlacementMode.Right;
            }
            InitializeComponent();
            // Tag is the only reference this class keeps to the hosted control.
            Combo.Tag = control;
            this.Width = rect.Width;
            this.Height = rect.Height;
            Canvas.SetLeft(this, rect.X);
            Canvas.SetTop(this, rect.Y);
            // NaN is WPF's Auto size, so the hosted control sizes to its content inside the
            // drop-down instead of keeping a fixed size.
            control.Width = double.NaN;
            control.Height = double.NaN;
            CircuitTypeShown = indication;
        }

        public void Dispose()
        {
           (Combo.Tag as CircuitContainerControl)?.Dispose();
        }

        public CircuitableGriddedNodeCollection Container { get; private set; }

        public System.Windows.Controls.Primitives.PlacementMode PopupPlacement { get; private set; }

        public void Select()
        {
            
        }
        public void Unselect()
        {
            
        }

        /// <summary>
        /// Only the discrete and continuous input-source types log and subscribe. Any other
        /// CircuitTypeShown just leaves the drop-down open.
        /// </summary>
        private void Combo_OnDropDownOpened (object sender, EventArgs e)
        {
            Combo.IsDropDownOpen = true;
            
            // Log when Source Selector dropdown opens (for all circuit types with source selectors)
            if (this.CircuitTypeShown == CircuitIndications.InputEqDiscreteSource || this.CircuitTypeShown == CircuitIndications.InputEqContinuousSource)
            {
                // A missing container is logged as "Unknown". The discrete type is labelled
                // "Array" in the message and the continuous type "Circuit".
                string elementName = this.Container?.Name ?? "Unknown";
                string circuitTypeName = this.CircuitTypeShown == CircuitIndications.InputEqDiscreteSource ? "Array" : "Circuit";
                Foundation.HLogger.Information($"Arrow button clicked - Opening {circuitTypeName} Input Source Selector for: {elementName}", "Inputs");
            
                // Handle InputSourceSelector for both DiscreteInput and ContinuousInput circuits
                // InputSourceSelector supports both array and circuit configurations
                if ((Combo.Tag as CircuitContainerControl)?.CircuitContent is InputSourceSelector inputSourceSelectorContent)
                {
                    foreach (var vm in inputSourceSelectorContent.ViewModels)
                    {
                        if (vm.ViewModel != null)
                        {
                            // Handle selection changes through UserSelectionChanged events
                            vm.ViewModel.UserSelectionChanged -= vm.OnUserSelectionChanged;
                            vm.ViewModel.UserSelectionChanged += vm.OnUserSelectionChanged;
                        }
                    }
                }
            }
        }
        private void Combo_OnDropDownClosed (object sender, EventArgs e)
        {
            // The close handler undoes the open handler. It clears selection for every circuit
            // type, but it only unsubscribes for the two types that subscribed.
            CircuitContainerControl control = Combo.Tag as CircuitContainerControl;
            if (control?.ContainerVM is ISelectable selectable)
            {
                selectable.IsSelected = false;
            }
               
            if (this.CircuitTypeShown == CircuitIndications.InputEqDiscreteSource || this.CircuitTypeShown == CircuitIndications.InputEqContinuousSource)
            {
                if (control?.CircuitContent is InputSourceSelector inputSourceSelectorContent)
                {
                    foreach (var vm in inputSourceSelectorContent.ViewModels)
                    {
                        if (vm.ViewModel != null)
                        {
                            // Unsubscribe from UserSelectionChanged events
                            vm.ViewModel.UserSelectionChanged -= vm.OnUserSelectionChanged;
                        }
                    }
                }
            }
        }
      
        public CircuitIndications CircuitTypeShown { get; private set; }
    }
}
