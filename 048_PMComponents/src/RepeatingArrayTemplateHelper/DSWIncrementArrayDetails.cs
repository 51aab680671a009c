/*
 * Chooses the array to copy, where the copies go and which devices to duplicate when arrays are
 * added, then merges the new containers into the list. Evaluate runs in the constructor and the
 * option is kept in _option, which Merge reads later, so Merge follows the same symmetry rule as
 * the evaluation.
 */
using Foundation.Interfaces;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Utilities.ViewModels;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    internal class DSWIncrementArrayDetails : IIncrementArrayDetails
    {
        public IVenueObject From { get; private set; }
        public Point Location { get; private set; }
        public List<IPMDeviceBaseViewModel> Devices { get; private set; }
        public List<int> InsertAt { get; private set; }

        private DSWCountChangedOption _option;

        public DSWIncrementArrayDetails(IEnumerable<ICircuitableContainerViewModel> arrays, int count, DSWCountChangedOption option)
        {
            _option = option;
            Evaluate(arrays, count);
        }

        private void Evaluate(IEnumerable<ICircuitableContainerViewModel> arrays, int count)
        {
            var aliasedArrays = arrays as List<ICircuitableContainerViewModel> ?? arrays.ToList();
            var originalCount = aliasedArrays.Count;

            SpeakerCollectionBaseViewModel addFrom = null;
            SpeakerCollectionBaseViewModel addAt = null;

            if (_option == DSWCountChangedOption.NoSymmetry)
            {
                // Without symmetry the last array is both the source and the location, and Merge
                // appends the new containers.
                addFrom = aliasedArrays[originalCount - 1] as SpeakerCollectionBaseViewModel;
                addAt = addFrom;
                InsertAt = new List<int>();
            }

            else if (_option == DSWCountChangedOption.ConsiderSymmetry)
            {
                // The source is the middle array, or the last one of the left half: 5 arrays give
                // index 2, and 6 arrays give index 2 as well. InsertAt then lists count slots
                // starting at (n + 1) / 2, so 6 arrays and count 2 give 3 and 4.
                var fromIndex = (originalCount / 2 + (originalCount % 2)) - 1;
                addFrom = aliasedArrays[fromIndex] as SpeakerCollectionBaseViewModel;
                addAt = addFrom;
                InsertAt = Enumerable.Range(GetInsertPosition(originalCount), count).ToList();
            }

            else if (_option == DSWCountChangedOption.ConfiguringSymmetry)
            {
                // Copies the array at index count and places the copies at the last array's
                // location. Count must be below the number of arrays, or the indexer throws.
                addFrom = aliasedArrays[count] as SpeakerCollectionBaseViewModel;
                addAt = aliasedArrays[originalCount - 1] as SpeakerCollectionBaseViewModel;
                InsertAt = new List<int>();
            }

            From = addFrom;
            // Null device slots are dropped, and the source must be a
            // SpeakerCollectionBaseViewModel.
            Devices = addFrom.ContainedDeviceVMs.Where(d => d != null).Cast<IPMDeviceBaseViewModel>().ToList();
            Location = addAt.Location;
        }

        public List<ICircuitableContainerViewModel> Merge(IEnumerable<ICircuitableContainerViewModel> existingVM, IEnumerable<ICircuitableContainerViewModel> newVMs)
        {
            var aliasedExisting = existingVM as List<ICircuitableContainerViewModel> ?? existingVM.ToList();
            var arrays = new List<ICircuitableContainerViewModel>(aliasedExisting);

            if (_option == DSWCountChangedOption.NoSymmetry)
            {
                arrays.AddRange(newVMs);
            }

            else if (_option == DSWCountChangedOption.ConsiderSymmetry)
            {
                // Inserts the new containers right after the first half of the existing list,
                // which is the same slot GetInsertPosition gave for InsertAt.
                var index = GetInsertPosition(aliasedExisting.Count);
                arrays.InsertRange(index, newVMs);
            }

            else if (_option == DSWCountChangedOption.ConfiguringSymmetry)
            {
                arrays = existingVM.Concat(newVMs).ToList();
            }

            return arrays;
        }

        private int GetInsertPosition(int count)
        {
            return (count + 1) / 2;
        }
    }
}
