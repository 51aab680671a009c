/*
 * Moves a named ancestor border of a toggle button to match the button's visibility. The behavior
 * subscribes to IsVisibleChanged when it is attached and unsubscribes when it is detached. On each
 * change it walks up the visual tree to the first Border named arrayBorder and sets that border's
 * left margin.
 */
using PMComponents.ViewModels;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace PMComponents.Views
{
    public class CircuitVisibilityBehavior : Behavior<ToggleButton>
    {
        /// <summary>
        /// The margins are compared by value, so the setter only runs when the border is not
        /// already at the target margin. When the button is shown, the border's margin goes to
        /// zero.
        /// </summary>
        Thickness VISIBLE_THICKNESS = new Thickness(0, 0, 0, 0);
        /// <summary>
        /// When the button is collapsed, the border is pushed 128 units to the right.
        /// </summary>
        Thickness INVISIBLE_THICKNESS = new Thickness(128, 0, 0, 0);

        const string BORDER_NAME = "arrayBorder";

        protected override void OnAttached()
        {
            AssociatedObject.IsVisibleChanged += AssociatedObject_Visiblechanged;
        }

        private void AssociatedObject_Visiblechanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Find the border, and set its margin
            Border arrayBorder = FindParent<Border>(sender as ToggleButton);

            // This test uses IsVisible, but the other test uses Visibility == Collapsed. A button
            // that is Hidden, or one whose parent makes it invisible, matches neither test, so the
            // margin stays as it is.
            if (this.AssociatedObject.IsVisible == true && arrayBorder != null && arrayBorder.Margin != VISIBLE_THICKNESS)
            {
                arrayBorder.Margin = VISIBLE_THICKNESS;
            }
            else
            if (this.AssociatedObject.Visibility == Visibility.Collapsed && arrayBorder != null && arrayBorder.Margin != INVISIBLE_THICKNESS)
            {
              arrayBorder.Margin = INVISIBLE_THICKNESS;
            }
        }

        //Recursive version of visual parent that stops at the first item of Type T named BORDER_NAME
        private T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            T parent = VisualTreeHelper.GetParent(child) as T;

            // Stops at the first ancestor that is both of type T and named BORDER_NAME. Other
            // borders on the way up are skipped.
            if (parent != null && (parent as Border).Name.Equals(BORDER_NAME))
            {
                return parent;
            }
            else if (parentObject != null)
            {
                return FindParent<T>(parentObject);
            }
            else
            {
                // Reaching the root of the visual tree without a match gives null, and the handler
                // then does nothing.
                return default(T);
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.IsVisibleChanged -= AssociatedObject_Visiblechanged;
        }

    }

}
