/*
 * Links a two-valued selection to the Active flag of the attached state variables in both
 * directions. Setting SelectedItem turns its Value into a bool and writes it to each changeable
 * ICrownBaseSV, then fires an Execution notification. An incoming Execution change recomputes the
 * selection from the variables, with _updateFromStorage raised so the setter does not push the
 * value back out.
 */
#region using

using System.ComponentModel;
using System.Linq;
using Foundation;
using Foundation.Interfaces;

#endregion

namespace Components.ViewModels
{
    /// <summary>
    /// The bool q button view model.
    /// </summary>
    public class BoolQButtonViewModel : QButtonViewModel
    {
        #region Constructors and Destructors

        /// <summary>
        /// The QButtonViewModel default constructor.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public BoolQButtonViewModel(IQMultiParameterModel model)
            : base(model)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        [Browsable(false)]
        public override DiscreteItem SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                // Repeated assignment of the same item is ignored, so there is no extra
                // notification or write-back.
                if (_selectedItem == value)
                {
                    return;
                }

                _selectedItem = value;
                OnPropertyChanged("SelectedItem");

                // Propagation is skipped when the change comes from storage, when there are no
                // state variables, or when the item is null.
                if (_updateFromStorage
                    || StateVariableItems == null
                    || StateVariableItems.Count <= 0
                    || _selectedItem == null)
                {
                    return;
                }

                // For example, a numeric Value of 1 gives true and 0 gives false.
                var active = System.Convert.ToBoolean(_selectedItem.Value);

                foreach (var sv in StateVariableItems.Where(svi => svi.SV != null))
                {
                    if (CanSVIChange(sv) && sv.SV is ICrownBaseSV)
                    {
                        (sv.SV as ICrownBaseSV).Active = active;
                        sv.SV.FireChangeNotification(this, eSvChangeType.Execution);
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The state variable changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="sv">
        /// The sv.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        protected override void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
            // Alarm changes leave the attach mode alone, but the mixed state is always reassessed.
            if (type != eSvChangeType.Alarm)
            {
                AssessControlAttachMode();
            }

            AssessMixedState();

            if (type == eSvChangeType.Execution)
            {
                _updateFromStorage = true;
                // If any item lacks an SV, the selection is left unchanged.
                if (!StateVariableItems.Any(svi => svi.SV == null))
                {
                    // Index 1 when every ICrownBaseSV is active, otherwise 0. Other SV types are
                    // ignored, so if none are ICrownBaseSV, All over the empty sequence is true
                    // and index 1 is chosen.
                    if (StateVariableItems.Select(svi => svi.SV as ICrownBaseSV).Where(t => t != null).Select(t => t.Active).All(t => t))
                    {
                        SetSelectedItem(1);
                    }
                    else
                    {
                        SetSelectedItem(0);
                    }
                }

                _updateFromStorage = false;
            }
        }

        #endregion
    }
}
