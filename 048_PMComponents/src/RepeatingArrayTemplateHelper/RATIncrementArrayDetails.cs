/*
 * Sets up adding arrays without symmetry. The last existing array is both the source to copy and
 * the location for the copies, and Merge appends the new containers after the existing ones.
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
    internal class RATIncrementArrayDetails : IIncrementArrayDetails
    {
        public IVenueObject From { get; private set; }
        public Point Location { get; private set; }
        public List<IPMDeviceBaseViewModel> Devices { get; private set; }
        public List<int> InsertAt { get; private set; }

        public RATIncrementArrayDetails(IEnumerable<ICircuitableContainerViewModel> arrays)
        {
            Evaluate(arrays);
        }

        private void Evaluate(IEnumerable<ICircuitableContainerViewModel> arrays)
        {
            // InsertAt is left empty because new containers always go at the end. Null device
            // slots are skipped when collecting the devices to copy.
            var c = arrays.Last() as SpeakerCollectionBaseViewModel;
            InsertAt = new List<int>();
            From = c;
            Location = c.Location;
            Devices = c.ContainedDeviceVMs.Where(d => d != null).Cast<IPMDeviceBaseViewModel>().ToList();
        }

        public List<ICircuitableContainerViewModel> Merge(IEnumerable<ICircuitableContainerViewModel> existingVM, IEnumerable<ICircuitableContainerViewModel> newVMs)
        {
            return existingVM.Concat(newVMs).ToList();
        }

    }
}
