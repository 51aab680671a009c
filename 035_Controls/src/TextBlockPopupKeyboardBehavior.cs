using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Foundation;
using Foundation.Interfaces;
using Utilities;

namespace Controls
{
    /// <summary>
    /// Provides a behaviour to popup the On Screen Keypad when the mouse button is clicked from an Editable Textblock
    /// </summary>
    public class TextBlockPopupKeyboardBehavior : System.Windows.Interactivity.Behavior<UIElement>
    {
        /// <summary>
        /// The keypad factory and state machine are resolved once, on attach, and kept for the life
        /// of the behaviour.
        /// </summary>
        private IOnScreenKeypadFactory _onScreenKeypadFactory;
        private IStateMachine _stateMachine;

        /// <summary>
        /// This is used to provide actions when attached to a view
        /// <seealso cref="System.Windows.Interactivity.Behavior{T}.OnAttached"/>
        /// </summary>
        protected override void OnAttached()
        {
            _onScreenKeypadFactory = ServiceLocator.Instance.GetService<IOnScreenKeypadFactory>();
            _stateMachine = ServiceLocator.Instance.GetService<IStateMachine>();

            base.OnAttached();

            // Add the event handler
            AssociatedObject.PreviewMouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
        }

        /// <summary>
        /// This is used to provide actions when the detaching the behavior from the control
        /// <seealso cref="System.Windows.Interactivity.Behavior{T}.OnDetaching"/>
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.PreviewMouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
        }


        /// <summary>
        /// Displays the on screen keypad if an editable textblock element is clicked and if editable
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event arguments</param>
        private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            EditableTextBlock editableTextBlock = e.OriginalSource as EditableTextBlock;
            // Only a click that lands directly on an EditableTextBlock, and only when the
            // application runs as the performance manager, opens the keypad. Any other click is
            // left to route normally.
            if (editableTextBlock == null || !ApplicationState.IsPerformanceManager)
            {
                return;
            }

            BindingExpression textExpression = BindingOperations.GetBindingExpression(editableTextBlock, TextBlock.TextProperty);

            if (textExpression == null)
            {
                return;
            }

            var bindingPath = textExpression.ParentBinding.Path.Path;

            var dataContext = editableTextBlock.DataContext;
            if (dataContext == null)
            {
                return;
            }

            // Edit mode is switched off so the keypad replaces in-place editing of the text.
            editableTextBlock.IsInEditMode = false;

            bool isEditable = false;

            IHaveContainerType containerType = dataContext as IHaveContainerType;

            // Group, calibration and collection containers are always editable. Any other data
            // context is editable only in the set-up or calibration state.
            if (containerType != null &&
                (containerType.ContainerType == DeviceContainerType.Group ||
                 containerType.ContainerType == DeviceContainerType.Calibration ||
                 containerType.ContainerType == DeviceContainerType.Collection))
            {
                isEditable = true;
            }
            else
            {
                isEditable = _stateMachine.IsInMode(PMPreShowWorkflow.Setup) || _stateMachine.IsInMode(PMOnlineControl.Calibration);
            }

            if (isEditable)
            {
                var currentValue = editableTextBlock.Text.ToString();
                // A binding path containing "name" marks the value as text rather than an address.
                // The factory receives the inverse flag.
                var isAddress = !bindingPath.CaseInsensitiveContains("name", StringComparison.CurrentCultureIgnoreCase);

                PopUpKeyPad(editableTextBlock, currentValue, isAddress, editableTextBlock.PointToScreen(e.GetPosition(editableTextBlock)));
            }

            // The click is handled even when editing is refused, so the text block never sees it
            // in a state where it must not be edited.
            e.Handled = true;
        }

        private void PopUpKeyPad(TextBlock textBlock, string currentValue, bool isAddress, Point location)
        {
            var bindingExpression = textBlock.GetBindingExpression(TextBlock.TextProperty);
            if (_onScreenKeypadFactory == null || bindingExpression == null)
            {
                return;
            }

            // The factory result must be both a window and an IOnScreenKeyPad, or nothing is
            // shown.
            var window = _onScreenKeypadFactory.CreateOnScreenKeypad(currentValue, !isAddress);
            var onScreenKeypad = window as IOnScreenKeyPad;
            if (window == null || onScreenKeypad == null)
            {
                return;
            }

            window.Left = (int)location.X;
            window.Top = (int)location.Y;
            onScreenKeypad.IsPosNegEnabled = false;

            // The binding source is written only when the keypad dialog closes with an accepted
            // result. Cancelling leaves the source untouched.
            if (window.ShowDialog() == true)
            {
                textBlock.Text = onScreenKeypad.Value;
                // Writing Text on its own may not push the value back to the source, so
                // UpdateSource is called explicitly.
                bindingExpression.UpdateSource();
            }
        }
    }
}
