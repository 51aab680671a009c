/*
 * Lets a bound command run when the user double-clicks the thumb of a Slider. Attaching only
 * subscribes to the slider's Loaded and Unloaded events, because the thumb belongs to the control
 * template and is found by walking the slider's trees once it is loaded. Loaded searches the
 * visual and logical trees for the first Thumb and hooks its MouseDoubleClick. Unloaded repeats
 * the search to unhook that handler, and detaching removes the Loaded and Unloaded subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Input;
using System.Windows;

namespace PMComponents
{
    /// <summary>
    /// Behavior that implements a double click event on a Slider.
    /// </summary>
    public class AttenuationSliderBehavior : Behavior<Slider>
    {
        #region Command

        /// <summary>
        /// Defaults to null; while it is null, double-clicks on the thumb do nothing.
        /// </summary>
        public static readonly DependencyProperty DoubleClickCommandProperty = DependencyProperty.Register("DoubleClickCommand", typeof(ICommand), typeof(AttenuationSliderBehavior), new PropertyMetadata(null));
        public ICommand DoubleClickCommand
        {
            get { return (ICommand)GetValue(DoubleClickCommandProperty); }
            set { SetValue(DoubleClickCommandProperty, value); }
        }

        #endregion

        #region Protected methods

        protected override void OnAttached()
        {
            base.OnAttached();
            // Hooking waits for Loaded, since the slider's template children need not be in the
            // tree when the behavior is attached; each Loaded is paired with an Unloaded that
            // undoes its work.
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            var thumb = FindThumb(AssociatedObject);
            if (thumb != null)
            {
                thumb.MouseDoubleClick += Thumb_MouseDoubleClick;
            }
        }

        private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
        {
            var thumb = FindThumb(AssociatedObject);
            if (thumb != null)
            {
                thumb.MouseDoubleClick -= Thumb_MouseDoubleClick;
            }
        }

        private void Thumb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Note that the WPF Toolkit's Slider control doesn't handle double click on its own.
            // Which is why you do not need to worry that this event will trigger multiple times
            // when you double click on the Thumb of the Slider.
            if (DoubleClickCommand != null)
            {
                // Runs with a null parameter, and CanExecute is not consulted first.
                DoubleClickCommand.Execute(null);
            }
        }

        protected override void OnDetaching()
        {
            // Only the Loaded and Unloaded subscriptions are removed here; the thumb's handler is
            // removed by Unloaded.
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.Unloaded -= AssociatedObject_Unloaded;
            base.OnDetaching();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Returns the first Thumb in the depth-first order produced by FindChildren, or null when
        /// the slider has none.
        /// </summary>
        private Thumb FindThumb(DependencyObject parent)
        {
            var thumbs = FindChildren<Thumb>(parent);
            if (thumbs != null && thumbs.Count() != 0)
            {
                return thumbs.First();
            }

            return null;
        }

        /// <summary>
        /// Lazily yields every descendant of type T in depth-first order. For each node it collects
        /// the visual children, which are read only when the node is a Visual or Visual3D as
        /// VisualTreeHelper requires, and then any logical children not already collected. Each
        /// child that is a T is yielded before its own descendants. Every new enumeration walks the
        /// trees again.
        /// </summary>
        private IEnumerable<T> FindChildren<T>(DependencyObject 
            parent) where T : DependencyObject
        {
            List<DependencyObject> children = new List<DependencyObject>();
            if (parent is Visual || parent is Visual3D)
            {
                int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < numVisuals; ++i)
                {
                    children.Add(VisualTreeHelper.GetChild(parent, i));
                }
            }
            foreach (DependencyObject logicalChild in LogicalTreeHelper.GetChildren(parent).
                 OfType<DependencyObject>())
            {
                // Skips logical children that are also visual children, so a node reachable both
                // ways is visited only once under this parent.
                if (!children.Contains(logicalChild))
                {
                    children.Add(logicalChild);
                }
            }
            foreach (DependencyObject child in children)
            {
                if (child is T)
                {
                    yield return child as T;
                }
                foreach (T c in FindChildren<T>(child))
                {
                    yield return c;
                }
            }
        }

        #endregion
    }
}
