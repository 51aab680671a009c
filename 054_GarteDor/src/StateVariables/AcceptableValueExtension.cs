/*
 * Snaps a value to the nearest member of a set of doubles: ClosestTo clamps targets at or beyond
 * the first or last entry, then a recursive halving search finds the neighbouring pair, and the
 * nearer of the two wins.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarteDor.StateVariables
{
    internal static class AcceptableValueExtension
    {
        /// <summary>
        /// Relies on the set enumerating in ascending order. Example: values {0, 5, 10}, target 7
        /// gives bounds 5 and 10, and 5 is returned. A tie picks the lower bound.
        /// </summary>
        internal static double ClosestTo(this HashSet<double> sortedCollection, double target)
        {
            // An empty set makes First throw InvalidOperationException, so at least one value is
            // required.
            if (target <= sortedCollection.First())
                return sortedCollection.First();

            if (target >= sortedCollection.Last())
                return sortedCollection.Last();

            // The target lies strictly between the ends here, so the lower index is below the last
            // position and lowerIndex + 1 stays in range.
            var lowerIndex = RecursiveIndexOfLowerBound(sortedCollection, target);

            var lowerBound = sortedCollection.ElementAt(lowerIndex);
            var upperBound = sortedCollection.ElementAt(lowerIndex + 1);

            return
                target - lowerBound <= upperBound - target ?
                lowerBound : upperBound;
        }

        /// <summary>
        /// Returns the index of the last element not above target by adding middleIndex when
        /// recursing right: for {0, 5, 10} and 7 it goes Skip(1) to {5, 10}, then Take(1) to {5},
        /// giving 0 + 1 = 1.
        /// </summary>
        private static int RecursiveIndexOfLowerBound(IEnumerable<double> sortedCollection, double target)
        {
            if (sortedCollection.Count() == 1)
                return 0;

            var middleIndex = sortedCollection.Count() / 2;

            if (target < sortedCollection.ElementAt(middleIndex))
                return RecursiveIndexOfLowerBound(sortedCollection.Take(middleIndex), target);
            else
                return RecursiveIndexOfLowerBound(sortedCollection.Skip(middleIndex), target) + middleIndex;
        }
    }
}
