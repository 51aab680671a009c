using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Foundation.Extensions
{
    /// <summary>
    /// Searches below an element in the WPF visual tree: <c>element.VisualTree().TryFindChild(out T child)</c>.
    /// </summary>
    public static class VisualTreeExtensions
    {
        public static VisualTreeSearch VisualTree(this DependencyObject root)
        {
            return new VisualTreeSearch(root);
        }

        /// <summary>
        /// The named elements of a view: the values of its fields that hold framework elements (the
        /// fields XAML generates for x:Name), none of them null.
        /// </summary>
        public static IEnumerable<FrameworkElement> GetFields(this DependencyObject root)
        {
            if (root == null)
                yield break;
            foreach (System.Reflection.FieldInfo field in root.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                if (typeof(FrameworkElement).IsAssignableFrom(field.FieldType))
                {
                    FrameworkElement element = field.GetValue(root) as FrameworkElement;
                    if (element != null)
                        yield return element;
                }
            }
        }

        /// <summary>
        /// The nearest visual ancestor of type T, or null when there is none (or child is null).
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject current = child == null ? null : VisualTreeHelper.GetParent(child);
            while (current != null && !(current is T))
                current = VisualTreeHelper.GetParent(current);
            return current as T;
        }
    }

    /// <summary>
    /// The visual descendants of one element, searched breadth first.
    /// </summary>
    public class VisualTreeSearch
    {
        private readonly DependencyObject _root;

        public VisualTreeSearch(DependencyObject root)
        {
            _root = root;
        }

        /// <summary>
        /// Finds the nearest descendant of type T; false when there is none.
        /// </summary>
        public bool TryFindChild<T>(out T child) where T : DependencyObject
        {
            var pending = new Queue<DependencyObject>();
            pending.Enqueue(_root);
            while (pending.Count > 0)
            {
                DependencyObject current = pending.Dequeue();
                int count = VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; i++)
                {
                    DependencyObject next = VisualTreeHelper.GetChild(current, i);
                    child = next as T;
                    if (child != null)
                    {
                        return true;
                    }
                    pending.Enqueue(next);
                }
            }
            child = null;
            return false;
        }
    }
}
