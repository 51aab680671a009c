/*
 * Picks the arrays to remove when the count drops, always taking them from the end. It splits the
 * list into deleted and remaining items, and MoveItems stays empty.
 */
using Foundation.Interfaces;
using PMComponents.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    internal class RATDecrementArrayDetails : IDecrementArrayDetails
    {
        public List<IVenueObject> DeleteItems { get; private set; }
        public List<ICircuitableContainerViewModel> RemainingItems { get; private set; }
        public List<ICircuitableContainerViewModel> MoveItems { get; private set; }

        public RATDecrementArrayDetails(IEnumerable<ICircuitableContainerViewModel> arrays, int count)
        {
            MoveItems = new List<ICircuitableContainerViewModel>();
            Evaluate(arrays, count);
        }

        private void Evaluate(IEnumerable<ICircuitableContainerViewModel> arrays, int count)
        {
            var aliasedArrays = arrays as List<ICircuitableContainerViewModel> ?? arrays.ToList();
            var originalCount = aliasedArrays.Count;
            var skipCount = originalCount - count;
            var deleteArrays = aliasedArrays.Skip(skipCount);

            // With 5 arrays and count 2, skipCount is 3, so indices 3 and 4 are deleted. Except
            // yields distinct items, so repeated remaining entries collapse to one.
            RemainingItems = aliasedArrays.Except(deleteArrays).ToList();
            DeleteItems = deleteArrays.Cast<IVenueObject>().ToList();
        }
    }
}
