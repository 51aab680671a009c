/*
 * Adds and removes repeated line arrays on a venue surface, then renames and slides the
 * neighbouring arrays so the sequence stays in order. Subclasses supply EvaluateRepeatingoptions,
 * which decides the new collection and calls the protected add, remove, association and zoom
 * helpers. Evaluate then refreshes the circuit of every array model in the result. Adding builds
 * arrays through a LineArrayBuilder and moves every existing array from the insert index right by
 * one offset per new array. Removing deletes items from the surface and moves the remaining ones
 * left into the gap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using PMComponents.RepeatingArrayTemplateHelper;
using PMComponents.ViewModels;
using Utilities.ViewModels;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    /// <summary>
    /// Shared base for repeating array helpers; the surface given to the constructor is the only
    /// state and is used for building, copying devices, deleting and zooming.
    /// </summary>
    internal abstract class RATBaseHelper : IRATHelper
    {
        private readonly IPMVenueViewModel _surface;
        protected abstract List<ICircuitableContainerViewModel> EvaluateRepeatingoptions(RATSettingsComparer settingComparer,
            IRepeatingArrayOptions repeatingArrayOptions,
            IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent);

        public RATBaseHelper(IPMVenueViewModel surface) { _surface = surface; }


        public void Evaluate(RATSettingsComparer settingComparer, IRepeatingArrayOptions repeatingArrayOptions,
            IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent)
        {
            // The subclass must return the full resulting collection, because only the arrays in
            // it have their circuits refreshed below.
            var collection = EvaluateRepeatingoptions(settingComparer, repeatingArrayOptions, existingCollection, areArraysDifferent);

            // The refresh flag is worked out once and passed to every model; the base answer is
            // false unless a subclass overrides DoCircuitRefresh.
            var doRefresh = DoCircuitRefresh(settingComparer);
            foreach (var model in GetAssociatedModels(collection)) model.RefreshCircuit(doRefresh);
        }

        protected void UpdateAssociation(List<ICircuitableContainerViewModel> collection, IRepeatingArrayOptions repeatingArrayOptions)
        {
            var viewModels = GetAssociatedModels(collection);
            // Each model receives the whole list, itself included, so every array knows all of its
            // associated arrays.
            foreach (var model in viewModels) model.AddAssociatedArrays(viewModels, repeatingArrayOptions);
        }


        protected virtual bool DoCircuitRefresh(RATSettingsComparer settingComparer) => false;

        protected virtual void UpdateSettings(List<ICircuitableContainerViewModel> collection, IRepeatingArrayOptions repeatingArrayOptions)
        {
            UpdateAssociation(collection, repeatingArrayOptions);
        }

        protected List<PMRATArrayModel> GetAssociatedModels(IEnumerable<ICircuitableContainerViewModel> viewModels) =>
            viewModels.Select(c => c.CircuitGridModel as PMRATArrayModel).ToList();


        protected void RemoveAssociation(RATSettingsComparer settingComparer, IEnumerable<ICircuitableContainerViewModel> viewModels)
        {
            // Aliased arrays are cleared only when the old options had inside-out symmetry;
            // otherwise nothing changes.
            if (settingComparer.OldRepeatingArrayOptions.HasInsideOutSymmetry)
            {
                foreach (var model in GetAssociatedModels(viewModels)) model.RemoveAliasedArray();
            }
        }


        protected List<ICircuitableContainerViewModel> AddRepeatingArrays(IIncrementArrayDetails details,
            IRepeatingArrayOptions repeatingArrayOptions,
            IEnumerable<ICircuitableContainerViewModel> existingViewModels, int count)
        {
            var lineArrayItem = ArrayTemplateHelper.GetLineArrayItem(repeatingArrayOptions.ArrayType, null);
            var builder = lineArrayItem.ProvideDataObject() as LineArrayBuilder;

            // The current count of existing arrays is passed to the builder along with the
            // requested count and insert positions.
            var viewModels = builder.IncrementArrayCount(_surface, details.From.Key, lineArrayItem, details.Location, repeatingArrayOptions, count, existingViewModels.Count(), details.InsertAt);

            if (details.Devices.Any())
            {
                foreach (var array in viewModels)
                {
                    if (array.IsEmpty) _surface.CopyDevicesToArray(details.Devices, details.From, array);
                    // Each new array takes its master control from the first existing array, so
                    // the existing collection must not be empty whenever devices are present.
                    array.UpdateMasterControl(existingViewModels.First());
                }
            }

            // The per-array offset is what RearrangeArrays multiplies by the number of new arrays
            // to push later siblings aside.
            var offset = builder.GetOffset(lineArrayItem, repeatingArrayOptions);

            RearrangeArrays(details.InsertAt, existingViewModels, viewModels, offset);

            return details.Merge(existingViewModels, viewModels);
        }
        
        private void RearrangeArrays(List<int> insertAt, IEnumerable<ICircuitableContainerViewModel> existingViewModels, IEnumerable<PMSpeakerRATArrayViewModel> newRATViewModels, Vector offset)
        {
            try
            {
                // Only the first insert index is used; an insert at or past the end leaves the
                // names and positions of existing arrays unchanged.
                if (insertAt.Any() && insertAt[0] < existingViewModels.Count())
                {
                    List<IPMSpeakerRATArrayViewModel> their = existingViewModels.Skip(insertAt[0]).Cast<IPMSpeakerRATArrayViewModel>().ToList();
                    List<IPMSpeakerRATArrayViewModel> mine = newRATViewModels.Cast<IPMSpeakerRATArrayViewModel>().ToList();
                    int arrayActualCount = mine.Count;
                    int labelsActualCount = their.Count;
                    List<String> arrayLabelList = new List<string>();
                    List<String> correctedlabelsList = new List<string>();
                    // Builds the names the new arrays take and the names the displaced arrays take
                    // so the labels still run in order. With 3 new and 3 displaced, the two groups
                    // swap names.
                    if (arrayActualCount == labelsActualCount)
                    {
                        arrayLabelList.AddRange(their.Select(a => a.Name));
                        correctedlabelsList.AddRange(mine.Select(a => a.Name));
                    }
                    else if (arrayActualCount > labelsActualCount)
                    {
                        // For example 4 new and 2 displaced: new arrays get both displaced names,
                        // then the first 2 new names; the displaced arrays get the last 2 new
                        // names.
                        int itemsNeedInArrayList = arrayActualCount - labelsActualCount;

                        arrayLabelList.AddRange(their.Select(a => a.Name));
                        arrayLabelList.AddRange(mine.Take(itemsNeedInArrayList).Select(a => a.Name));

                        correctedlabelsList.AddRange(mine.Skip(itemsNeedInArrayList).Select(a => a.Name));
                    }
                    else if (arrayActualCount < labelsActualCount)
                    {
                        // For example 1 new and 3 displaced: the new array gets the first
                        // displaced name; the displaced arrays get the other 2 displaced names,
                        // then the new name.
                        arrayLabelList.AddRange(their.Take(arrayActualCount).Select(a => a.Name));

                        correctedlabelsList.AddRange(their.Skip(arrayActualCount).Select(a => a.Name));
                        correctedlabelsList.AddRange(mine.Select(a => a.Name));
                    }
                    // Renaming runs only when each name list is exactly as long as the group it is
                    // meant for.
                    if (arrayActualCount == arrayLabelList.Count && labelsActualCount == correctedlabelsList.Count)
                    {
                        string temp = "temp1234";
                        // Every array first gets a temporary suffix, so no final name is handed
                        // out while another array still holds it.
                        foreach (IPMSpeakerRATArrayViewModel item in mine)
                        {
                            item.UpdateArrayName(item.Name + temp, true);
                        }
                        foreach (IPMSpeakerRATArrayViewModel item in their)
                        {
                            item.UpdateArrayName(item.Name + temp, false);
                        }

                        for (int i = 0; i < arrayActualCount; i++)
                        {
                            mine[i].UpdateArrayName(arrayLabelList[i], true);
                        }

                        for (int i = 0; i < labelsActualCount; i++)
                        {
                            their[i].UpdateArrayName(correctedlabelsList[i], false);
                        }
                    }

                    // Displaced arrays move right by the width of all inserted arrays; an array
                    // that is not a VenueItemViewModel keeps its place.
                    var deltaX = offset.X * arrayActualCount;

                    foreach (var sibling in their)
                    {
                        if (sibling is VenueItemViewModel<INodeCollection> model)
                        {
                            var location = new Point(sibling.Location.X + deltaX, sibling.Location.Y);

                            model.DoLocationChange(location);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                var message = e.Message;
            }
        }

        protected List<ICircuitableContainerViewModel> RemoveRepeatingArrays(IDecrementArrayDetails details)
        {
            // Items are deleted before the remaining ones are renamed and moved, so the freed
            // names and gap can be reused.
            _surface.RemoveElementsWithoutVerification(details.DeleteItems);
            RearrangeArrays(details);
            return details.RemainingItems;
        }

        private void RearrangeArrays(IDecrementArrayDetails details)
        {
            try
            {
                // Nothing is renamed or moved unless there are items to move and both first items
                // are venue items.
                if (details.MoveItems != null && details.MoveItems.Any())
                {
                    var vm1 = details.DeleteItems[0] as VenueItemViewModel<INodeCollection>;
                    var vm2 = details.MoveItems[0] as VenueItemViewModel<INodeCollection>;
                    if (vm1 != null && vm2 != null)
                    {
                        // The first moved item shifts onto the place of the first deleted item,
                        // and every moved item shifts by the same distance.
                        var deltaX = vm1.Location.X - vm2.Location.X;
                        var labelNames = details.DeleteItems.Select(i => i.Name).ToList();
                        int arrayActualCount = details.DeleteItems.Count;
                        int labelsActualCount = details.MoveItems.Count;
                        if (arrayActualCount < labelsActualCount)
                        {
                            // Moved items take the deleted names first, then the leading moved
                            // names. For example, deleting D0 and moving M0, M1 and M2 renames
                            // them to D0, M0 and M1.
                            labelNames.AddRange(details.MoveItems.Select(i => i.Name).Take(labelsActualCount - arrayActualCount));
                        }
                        for (int i = 0; i < details.MoveItems.Count; i++)
                        {
                            if (details.MoveItems[i] is IPMSpeakerRATArrayViewModel noMyNeed && details.MoveItems[i] is VenueItemViewModel<INodeCollection> model)
                            {
                                noMyNeed.UpdateArrayName(labelNames[i], false);
                                var location = new Point(model.Location.X + deltaX, model.Location.Y);
                                model.DoLocationChange(location);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        protected void AdjustZoom()
        {
            // Selection is cleared before zooming to fit the whole surface.
            _surface.UnselectAll();
            _surface.ZoomToFit();
        }
    }
}
