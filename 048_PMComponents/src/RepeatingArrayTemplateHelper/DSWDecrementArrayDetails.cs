/*
 * Works out which array containers to remove when the array count drops, under one of three
 * symmetry options. The constructor does all the work, so DeleteItems, RemainingItems and
 * MoveItems are ready as soon as an instance exists.
 */
using Foundation.Interfaces;
using PMComponents.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    internal class DSWDecrementArrayDetails : IDecrementArrayDetails
    {
        public List<IVenueObject> DeleteItems { get; private set; }
        public List<ICircuitableContainerViewModel> RemainingItems { get; private set; }
        public List<ICircuitableContainerViewModel> MoveItems { get; private set; }

        public DSWDecrementArrayDetails(IEnumerable<ICircuitableContainerViewModel> arrays, int count, DSWCountChangedOption option)
        {
            MoveItems = new List<ICircuitableContainerViewModel>();
            Evaluate(arrays, count, option);
        }

        private void Evaluate(IEnumerable<ICircuitableContainerViewModel> arrays, int count, DSWCountChangedOption option)
        {
            List<ICircuitableContainerViewModel> toBeDeleteItems = null;

            var aliasedArrays = arrays as List<ICircuitableContainerViewModel> ?? arrays.ToList();
            var originalCount = aliasedArrays.Count;

            if (option == DSWCountChangedOption.NoSymmetry)
            {
                // Removes the last count items: with 5 arrays and count 2, Skip(3) marks indices 3
                // and 4 for deletion.
                toBeDeleteItems = aliasedArrays.Skip(originalCount - count).ToList();
            }

            else if (option == DSWCountChangedOption.ConsiderSymmetry)
            {
                // Centres the removed block: with 6 arrays and count 2, skipCount is 3 - 1 = 2, so
                // indices 2 and 3 are deleted and indices 4 and 5 become MoveItems. Null entries
                // inside the block are not collected.
                var skipCount = originalCount / 2 - count / 2;
                toBeDeleteItems = new List<ICircuitableContainerViewModel>(count);

                for (int i = skipCount; i < skipCount + count && i < aliasedArrays.Count; i++)
                {
                    var current = aliasedArrays[i];

                    if (current != null)
                        toBeDeleteItems.Add(current);
                }

                if (skipCount + count < originalCount)
                {
                    MoveItems = aliasedArrays.Skip(skipCount + count).ToList();
                }
            }

            else if (option == DSWCountChangedOption.ConfiguringSymmetry)
            {
                toBeDeleteItems = aliasedArrays.Skip(originalCount - count).ToList();
            }

            // Except compares against the original sequence and yields distinct items, so repeated
            // remaining entries collapse to one.
            RemainingItems = arrays.Except(toBeDeleteItems).ToList();
            DeleteItems = toBeDeleteItems.Cast<IVenueObject>().ToList();
        }
    }
}
