/*
 * Rebuilds the list of repeated arrays after the repeating-array settings change, acting only on a
 * change in count. It removes existing associations, then adds or removes arrays through the base
 * helper; otherwise it keeps a copy of the current list. Settings and zoom are then refreshed on
 * the result.
 */
using Foundation;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    internal class RATHelper : RATBaseHelper
    {
        public RATHelper(IPMVenueViewModel surface) : base(surface)
        {
        }

        protected override List<ICircuitableContainerViewModel> EvaluateRepeatingoptions(RATSettingsComparer settingComparer, IRepeatingArrayOptions repeatingArrayOptions, IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent)
        {
            List<ICircuitableContainerViewModel> collection = null;

            // Only the count is compared here; other setting changes take the copy branch and
            // reach the arrays through UpdateSettings.
            if (settingComparer.HasCountChanged)
            {
                RemoveAssociation(settingComparer, existingCollection);

                if (settingComparer.IncrementCount > 0)
                {
                    collection = AddRepeatingArrays(new RATIncrementArrayDetails(existingCollection),
                                                     repeatingArrayOptions, existingCollection, settingComparer.IncrementCount);
                }
                else if (settingComparer.DecrementCount > 0)
                {
                    collection = RemoveRepeatingArrays(new RATDecrementArrayDetails(existingCollection, settingComparer.DecrementCount));
                }
            }
            else
            {
                // ToList gives a new list, so later steps do not alter the caller's sequence.
                collection = existingCollection.ToList();
            }

            UpdateSettings(collection, repeatingArrayOptions);

            AdjustZoom();

            return collection;
        }
    }
}
