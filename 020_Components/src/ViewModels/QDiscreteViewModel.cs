using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using Components.Interfaces;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace Components.ViewModels
{
    /// <summary>
    /// A surface control that shows one of a list of discrete items (button states, list entries):
    /// the item whose value the primary state variable holds is selected, and selecting an item
    /// writes its value to every attached state variable that may change.
    /// </summary>
    public class QDiscreteViewModel : QMultiParameterViewModel, IDiscreteItemCollection
    {
        protected readonly ObservableCollection<DiscreteItem> _items = new ObservableCollection<DiscreteItem>();
        protected DiscreteItem _selectedItem;
        protected readonly IStateVariableItemService _sviService;

        public QDiscreteViewModel(IQMultiParameterModel model) : base(model)
        {
            _sviService = Utilities.ServiceLocator.Instance.GetService<IStateVariableItemService>();
        }

        /// <summary>When the control may be used: always, only for editing offline, or never online.</summary>
        [Browsable(false)]
        public ControlAttachMode AttachMode { get; set; }

        public override void Attach(StateVariableItem svi)
        {
            base.Attach(svi);
            AssessControlAttachMode();
        }

        /// <summary>Works out AttachMode once items are attached; the base has no rule of its own.</summary>
        protected virtual void AssessControlAttachMode()
        {
        }

        /// <summary>Raised with the item the user selected; not for selections that come from the devices.</summary>
        public event Action<DiscreteItem> UserSelectionChanged;

        [Browsable(false)]
        public Brush Foreground { get; set; }

        [Browsable(false)]
        public Brush Background { get; set; }

        [Browsable(false)]
        public ObservableCollection<DiscreteItem> Items
        {
            get { return _items; }
        }

        [Browsable(false)]
        public virtual DiscreteItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value) return;
                _selectedItem = value;
                OnPropertyChanged("SelectedItem");
                if (_updateFromStorage || _selectedItem == null || StateVariableItems == null) return;

                foreach (var svi in StateVariableItems.Where(svi => svi.SV != null && CanSVIChange(svi)))
                    svi.SV.SetValue(this, svi.SV.UnitValueToValue(_selectedItem.Value));
                var handler = UserSelectionChanged;
                if (handler != null) handler(_selectedItem);
            }
        }

        /// <summary>Copies of the items, for an editor to change and hand back through UpdateItems.</summary>
        [Browsable(false)]
        public virtual ObservableCollection<DiscreteItem> ItemsClone
        {
            get { return new ObservableCollection<DiscreteItem>(_items.Select(i => new DiscreteItem(i.Display, i.Value))); }
        }

        public virtual DiscreteItem CreateEmptyItem()
        {
            return new DiscreteItem();
        }

        /// <summary>Replaces the items and selects again the one for the current value.</summary>
        public virtual void UpdateItems(ICollection<DiscreteItem> list)
        {
            _items.Clear();
            foreach (var item in list)
                _items.Add(item);
            _selectedItem = Primary != null && Primary.SV != null ? Select(Primary.SV.UnitValue) : null;
            OnPropertyChanged("SelectedItem");
        }

        /// <summary>Whether a state variable item may be written; read-only and sensor values may not.</summary>
        protected virtual bool CanSVIChange(IStateVariableItem svi)
        {
            return svi != null && svi.SV != null && svi.SV.IsWriteable;
        }

        /// <summary>Fills the items from the primary state variable's value list when there are none.</summary>
        protected virtual void LoadList()
        {
            if (_items.Count != 0 || Primary == null || Primary.SV == null) return;
            foreach (StringData data in Primary.SV.GetList())
            {
                var item = CreateEmptyItem();
                item.Value = double.Parse(data.Label, CultureInfo.InvariantCulture);
                item.Display = data.UnitString;
                _items.Add(item);
            }
        }

        /// <summary>The item holding the value, or null.</summary>
        protected virtual DiscreteItem Select(double value)
        {
            return _items.FirstOrDefault(i => i.Value == value);
        }

        /// <summary>Selects the item at the index without writing it to the state variables.</summary>
        public void SetSelectedItem(int index)
        {
            if (index < 0 || index >= _items.Count) return;
            _selectedItem = _items[index];
            OnPropertyChanged("SelectedItem");
        }

        protected override void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.Value && Primary != null && Primary.SV != null)
            {
                LoadList();
                _updateFromStorage = true;
                SelectedItem = Select(Primary.SV.UnitValue);
                _updateFromStorage = false;
            }
            AssessMixedState();
        }
    }
}
