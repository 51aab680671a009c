/*
 * An undoable command that drops a toolbox item's devices onto the venue. Execute hands a key list
 * to the view model's DoAddDevicesFromToolbox. On the first run each slot is null, so new keys are
 * made; later runs pass the keys recorded then, so redo rebuilds the same elements. Unexecute
 * removes those keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Foundation;
using Foundation.Interfaces;

namespace Venue.ViewModels
{
    public partial class PMVenueViewModel
    {
        /// <summary>
        /// Adds a toolbox item's devices (or containers) at the drop point. The first run lets them
        /// take new keys and records them; redo creates them again under the same keys, and undo
        /// removes them with their view models.
        /// </summary>
        internal class UndoAddDevicesFromToolbox : ICommand
        {
            private readonly IVenueModel _model;
            private readonly PMVenueViewModel _vvm;
            private readonly QuantityItem<IProductInfo> _toolboxItem;
            private readonly Point _dropPoint;
            private readonly IVenueElementKey _containerKey;
            private readonly IDeviceCreationSettings _creationSettings;
            private List<IVenueElementKey> _keys;

            public UndoAddDevicesFromToolbox(IVenueModel model, PMVenueViewModel vvm, QuantityItem<IProductInfo> toolboxItem, Point dropPoint,
                IVenueElementKey containerKey, IDeviceCreationSettings creationSettings)
            {
                _model = model;
                _vvm = vvm;
                _toolboxItem = toolboxItem;
                _dropPoint = dropPoint;
                _containerKey = containerKey;
                _creationSettings = creationSettings;
            }

            public bool Execute()
            {
                // First run: a quantity of 3 gives [null, null, null]; after that the recorded
                // keys are reused.
                IList<IVenueElementKey> keys = _keys ?? Enumerable.Repeat<IVenueElementKey>(null, _toolboxItem.Quantity).ToList();
                // The call takes the settings by ref, so a local copy keeps the field unchanged
                // and every redo starts from the same settings.
                IDeviceCreationSettings creationSettings = _creationSettings;
                List<IVenueObject> added = _vvm.DoAddDevicesFromToolbox(_toolboxItem, _dropPoint, keys, _containerKey, ref creationSettings);
                // A null result means nothing was added, and any keys from an earlier run are
                // kept.
                if (added == null)
                    return false;
                // Null results are skipped, so fewer keys than the quantity may be recorded.
                _keys = added.Where(vm => vm != null).Select(vm => vm.Key).ToList();
                return true;
            }

            public bool Unexecute()
            {
                // Removes in reverse order of adding; before any successful Execute there is
                // nothing to remove.
                foreach (IVenueElementKey key in (_keys ?? new List<IVenueElementKey>()).AsEnumerable().Reverse())
                {
                    // When no view model is found for a key, the element is removed from the model
                    // alone.
                    IVenueObject vm = _vvm.Find(key);
                    if (vm != null)
                        _vvm.Remove(vm);
                    else
                        _model.Remove(key);
                }
                return true;
            }

            public override string ToString()
            {
                return string.Format("Add {0} x {1} from the toolbox", _toolboxItem.Quantity, _toolboxItem.Data.ProductName);
            }
        }
    }
}
