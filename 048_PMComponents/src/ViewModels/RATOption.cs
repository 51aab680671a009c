/*
 * Models a two-choice option group that behaves like a pair of radio buttons. Each RATOptionItem
 * holds one enum value and a checked flag; RATOption owns two items and subscribes to their
 * OnChanged events. A user check runs through IsChecked: it raises OnChanged, and RATOption
 * unchecks the other item and runs its action with the chosen value. Set, by contrast, pushes a
 * value in from code without raising events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Utilities;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using System.Windows;
using PMComponents.SystemGroupFormat;
using PMComponents.Interfaces;
using PMComponents.RepeatingArrayTemplateHelper;

namespace PMComponents.ViewModels
{
    public class RATOptionItem<T> : ViewAware
    {

        /// <summary>
        /// Raised only when the item becomes checked through IsChecked; unchecking and code-driven
        /// Set calls never raise it.
        /// </summary>
        public event EventHandler<T> OnChanged;

        private bool _isChecked;

        public T Value
        {
            get;
            private set;
        }

        public string Header
        {
            get;
            private set;
        }

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                HLogger.Trace($"RATOptionItem<{typeof(T).Name}>.IsChecked: Setting to {value} for item '{Header}'", "RepeatingArrayOptions");
                // A setter call from the view goes through the event-raising path.
                this.Set(value, true);
            }
        }

        public RATOptionItem(T item, string header)
        {
            HLogger.Debug($"RATOptionItem<{typeof(T).Name}>: Constructor Entry - item={item}, header='{header}'", "RepeatingArrayOptions");
            this.Value = item;
            this.Header = header;
            HLogger.Trace($"RATOptionItem<{typeof(T).Name}>: Constructor Exit", "RepeatingArrayOptions");
        }

        /// <summary>
        /// Checks the item only when its own Value equals item and forceUnckeck is false. Here the
        /// equality comes from T.Equals. For example, Value Vertical with item Vertical gives
        /// checked, but with forceUnckeck true it gives unchecked. No event is raised.
        /// </summary>
        public void Set(T item, bool forceUnckeck)
        {
            HLogger.Trace($"RATOptionItem<{typeof(T).Name}>.Set: Entry - item={item}, forceUncheck={forceUnckeck}, currentValue={this.Value}", "RepeatingArrayOptions");
            bool isChecked = !forceUnckeck && this.Value.Equals(item);
            HLogger.Trace($"RATOptionItem<{typeof(T).Name}>.Set: Computed isChecked={isChecked}", "RepeatingArrayOptions");
            this.Set(isChecked, false);
        }

        private void Set(bool value, bool raiseEvent)
        {
            bool oldValue = _isChecked;
            HLogger.Trace($"RATOptionItem<{typeof(T).Name}>.Set(bool): Entry - value={value}, raiseEvent={raiseEvent}, oldValue={oldValue}", "RepeatingArrayOptions");
            _isChecked = value;

            this.NotifyOfPropertyChange("IsChecked");

            // Fires even if the item was already checked, as long as it is checked now and has
            // subscribers.
            if (raiseEvent && this.OnChanged != null && _isChecked)
            {
                HLogger.Debug($"RATOptionItem<{typeof(T).Name}>.Set: Raising OnChanged event for value={Value}", "RepeatingArrayOptions");
                this.OnChanged(this, this.Value);
            }
            HLogger.Trace($"RATOptionItem<{typeof(T).Name}>.Set(bool): Exit - isChecked changed from {oldValue} to {value}", "RepeatingArrayOptions");
        }

    }

    /// <summary>
    /// Limited to value types that are IConvertible, since the header text for each item comes from
    /// an enum-to-string converter.
    /// </summary>
    public class RATOption<T> : ViewAware where T : struct, IConvertible
    {

        /// <summary>
        /// Receives the newly chosen value; in RATOptionCollection it writes that value into the
        /// options being edited.
        /// </summary>
        private Action<T> _action;
        private bool _isVisible;
        private bool _isEnabled;

        public bool IsVisible
        {
            get { return _isVisible; }

            private set
            {
                bool oldValue = _isVisible;
                _isVisible = value;
                HLogger.Trace($"RATOption<{typeof(T).Name}>.IsVisible: Changed from {oldValue} to {value} for '{Header}'", "RepeatingArrayOptions");
                NotifyOfPropertyChange("IsVisible");
            }
        }


        public bool IsEnabled
        {
            get { return _isEnabled; }

            private set
            {
                bool oldValue = _isEnabled;
                _isEnabled = value;
                HLogger.Trace($"RATOption<{typeof(T).Name}>.IsEnabled: Changed from {oldValue} to {value} for '{Header}'", "RepeatingArrayOptions");
                NotifyOfPropertyChange("IsEnabled");
            }
        }


        public string Header
        {
            get;
            private set;
        }

        public IEnumerable<RATOptionItem<T>> Items
        {
            get;
            private set;
        }

        public RATOption(string header, T item1, T item2, Action<T> action, IEnumDescConverterCache converter)
        {
            HLogger.Debug($"RATOption<{typeof(T).Name}>: Constructor Entry - header='{header}', item1={item1}, item2={item2}", "RepeatingArrayOptions");
            this.Header = header;

            // Always exactly two items, in the order item1 then item2.
            this.Items = new List<RATOptionItem<T>>
            {
                new RATOptionItem<T>(item1, converter.EnumToString<T>(item1)),
                new RATOptionItem<T>(item2, converter.EnumToString<T>(item2))
            };

            _action = action;
            HLogger.Trace($"RATOption<{typeof(T).Name}>: Subscribing to OnChanged events", "RepeatingArrayOptions");
            // Subscribes to both items once, here; Clear removes these subscriptions.
            this.Execute(new Action<RATOptionItem<T>>(i => i.OnChanged += Item_OnChanged));
            HLogger.Debug($"RATOption<{typeof(T).Name}>: Constructor Exit", "RepeatingArrayOptions");
        }

        /// <summary>
        /// Detaches the item handlers. Checks made afterwards no longer run the action.
        /// </summary>
        public void Clear()
        {
            HLogger.Debug($"RATOption<{typeof(T).Name}>.Clear: Entry - Unsubscribing from OnChanged events for '{Header}'", "RepeatingArrayOptions");
            this.Execute(new Action<RATOptionItem<T>>(i => i.OnChanged -= Item_OnChanged));
            HLogger.Trace($"RATOption<{typeof(T).Name}>.Clear: Exit", "RepeatingArrayOptions");
        }

        /// <summary>
        /// Checks the item matching value, or neither if forceUncheck is true. The item-level Set
        /// raises no event, so the action is not triggered by this call.
        /// </summary>
        public void Set(T value, bool isVisible = true, bool isEnabled = true, bool forceUncheck = false)
        {
            HLogger.Debug($"RATOption<{typeof(T).Name}>.Set: Entry - value={value}, isVisible={isVisible}, isEnabled={isEnabled}, forceUncheck={forceUncheck} for '{Header}'", "RepeatingArrayOptions");
            this.Execute(new Action<RATOptionItem<T>>(i => i.Set(value, forceUncheck)));
            this.IsEnabled = isEnabled;
            this.IsVisible = isVisible;
            NotifyOfPropertyChange("IsVisible");
            NotifyOfPropertyChange("IsEnabled");
            HLogger.Trace($"RATOption<{typeof(T).Name}>.Set: Exit", "RepeatingArrayOptions");
        }

        private void Item_OnChanged(object sender, T e)
        {
            HLogger.Debug($"RATOption<{typeof(T).Name}>.Item_OnChanged: Entry - value={e} for '{Header}'", "RepeatingArrayOptions");
            // Unchecking the other item goes through IsChecked, but an unchecked item raises no
            // OnChanged, so this cannot recurse.
            this.Execute(new Action<RATOptionItem<T>>(i =>
            {
                if (i != sender)
                {
                    HLogger.Trace($"RATOption<{typeof(T).Name}>.Item_OnChanged: Unchecking item '{i.Header}'", "RepeatingArrayOptions");
                    i.IsChecked = false;
                }
            }));

            HLogger.Debug($"RATOption<{typeof(T).Name}>.Item_OnChanged: Invoking action for value={e}", "RepeatingArrayOptions");
            // Runs only after the other item is cleared, so the action sees a single checked
            // choice.
            _action(e);
            HLogger.Trace($"RATOption<{typeof(T).Name}>.Item_OnChanged: Exit", "RepeatingArrayOptions");
        }

        private void Execute(Action<RATOptionItem<T>> action)
        {
            HLogger.Trace($"RATOption<{typeof(T).Name}>.Execute: Entry - Iterating over items for '{Header}'", "RepeatingArrayOptions");
            foreach (var item in this.Items)
            {
                action(item);
            }
            HLogger.Trace($"RATOption<{typeof(T).Name}>.Execute: Exit", "RepeatingArrayOptions");
        }
    }
}
