using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;

namespace PMComponents
{
    /// <summary>
    /// Works out how far each selected element must move to align or space the selection along
    /// one axis. Elements are ordered by their own Compare for the axis and order.
    /// </summary>
    public static class LayoutHelper<T>
    {
        /// <summary>
        /// Moves every element so its edge (as measured by edge) lines up with the first edge in
        /// the order: the smallest for Increasing, the largest otherwise.
        /// </summary>
        public static Dictionary<IAlignable<T>, Vector2D> MakeAlignmentVectors(IEnumerable<IAlignable<T>> elements, LayoutAxis axis, LayoutOrder order, Func<IAlignable<T>, double> edge)
        {
            var result = new Dictionary<IAlignable<T>, Vector2D>();
            var list = elements.ToList();
            if (list.Count == 0)
                return result;
            double target = order == LayoutOrder.Increasing ? list.Min(edge) : list.Max(edge);
            foreach (var element in list)
                result[element] = Along(axis, target - edge(element));
            return result;
        }

        /// <summary>
        /// Keeps the first and last element in place and moves the others so all gaps (as
        /// measured by gap between neighbours) become their average.
        /// </summary>
        public static Dictionary<IAlignable<T>, Vector2D> MakeEqualSpaceVectors(IEnumerable<IAlignable<T>> elements, LayoutAxis axis, LayoutOrder order, Func<IAlignable<T>, IAlignable<T>, double> gap)
        {
            var sorted = Sorted(elements, axis, order);
            var result = new Dictionary<IAlignable<T>, Vector2D>();
            if (sorted.Count == 0)
                return result;
            double average = sorted.Count < 2 ? 0 : Enumerable.Range(0, sorted.Count - 1).Sum(i => gap(sorted[i], sorted[i + 1])) / (sorted.Count - 1);
            double shift = 0;
            result[sorted[0]] = Along(axis, 0);
            for (int i = 1; i < sorted.Count; i++)
            {
                shift += average - gap(sorted[i - 1], sorted[i]);
                result[sorted[i]] = Along(axis, shift);
            }
            return result;
        }

        /// <summary>
        /// Widens every gap by space (narrows it when negative): the n-th element moves n times
        /// space, the first stays.
        /// </summary>
        public static Dictionary<IAlignable<T>, Vector2D> MakeSpacingVectors(IEnumerable<IAlignable<T>> elements, LayoutAxis axis, int space)
        {
            var sorted = Sorted(elements, axis, LayoutOrder.Increasing);
            var result = new Dictionary<IAlignable<T>, Vector2D>();
            for (int i = 0; i < sorted.Count; i++)
                result[sorted[i]] = Along(axis, (double)i * space);
            return result;
        }

        /// <summary>
        /// Closes all gaps: from the first element on, each element is moved to start where the
        /// one before it ends.
        /// </summary>
        public static Dictionary<IAlignable<T>, Vector2D> MakeFitSpacingVectors(IEnumerable<IAlignable<T>> elements, LayoutAxis axis, Func<IAlignable<T>, double> position)
        {
            var sorted = Sorted(elements, axis, LayoutOrder.Increasing);
            var result = new Dictionary<IAlignable<T>, Vector2D>();
            if (sorted.Count == 0)
                return result;
            double end = position(sorted[0]) + Size(sorted[0], axis);
            result[sorted[0]] = Along(axis, 0);
            for (int i = 1; i < sorted.Count; i++)
            {
                result[sorted[i]] = Along(axis, end - position(sorted[i]));
                end += Size(sorted[i], axis);
            }
            return result;
        }

        static List<IAlignable<T>> Sorted(IEnumerable<IAlignable<T>> elements, LayoutAxis axis, LayoutOrder order)
        {
            var list = elements.ToList();
            list.Sort((a, b) => a.Compare(b, axis, order, false));
            return list;
        }

        static double Size(IAlignable<T> element, LayoutAxis axis)
        {
            return axis == LayoutAxis.Horizontal ? element.Width : element.Height;
        }

        static Vector2D Along(LayoutAxis axis, double distance)
        {
            return axis == LayoutAxis.Horizontal ? new Vector2D(distance, 0) : new Vector2D(0, distance);
        }
    }
}
