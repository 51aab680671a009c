// Stands in for Caliburn.Micro (2.x/3.x): IConductor, Conductor<T> and Conductor<T>.Collection.OneActive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caliburn.Micro
{
    public interface IParent
    {
        System.Collections.IEnumerable GetChildren();
    }

    public interface IConductor : IParent
    {
        void ActivateItem(object item);
        void DeactivateItem(object item, bool close);
    }

    public interface IHaveActiveItem
    {
        object ActiveItem { get; set; }
    }

    public interface IConductActiveItem : IConductor, IHaveActiveItem
    {
    }

    /// <summary>Conducts one item at a time: activating an item deactivates (closes) the previous one.</summary>
    public class Conductor<T> : Screen, IConductActiveItem where T : class
    {
        private T activeItem;

        public T ActiveItem
        {
            get { return activeItem; }
            set { ActivateItem(value); }
        }

        object IHaveActiveItem.ActiveItem
        {
            get { return ActiveItem; }
            set { ActiveItem = (T)value; }
        }

        public virtual System.Collections.IEnumerable GetChildren()
        {
            return activeItem == null ? new T[0] : new[] { activeItem };
        }

        void IConductor.ActivateItem(object item)
        {
            ActivateItem((T)item);
        }

        void IConductor.DeactivateItem(object item, bool close)
        {
            DeactivateItem((T)item, close);
        }

        public virtual void ActivateItem(T item)
        {
            if (item != null && item.Equals(activeItem))
            {
                if (IsActive)
                    ScreenExtensions.TryActivate(item);
                return;
            }
            CloseStrategy(activeItem, canClose =>
            {
                if (canClose)
                    ChangeActiveItem(item, true);
            });
        }

        public virtual void DeactivateItem(T item, bool close)
        {
            if (item == null || !item.Equals(activeItem))
                return;
            if (!close)
            {
                ScreenExtensions.TryDeactivate(item, false);
                return;
            }
            CloseStrategy(item, canClose =>
            {
                if (canClose)
                    ChangeActiveItem(default(T), true);
            });
        }

        protected void ChangeActiveItem(T newItem, bool closePrevious)
        {
            ScreenExtensions.TryDeactivate(activeItem, closePrevious);
            var child = newItem as IChild;
            if (child != null)
                child.Parent = this;
            activeItem = newItem;
            if (IsActive)
                ScreenExtensions.TryActivate(newItem);
            // This stub raises no ActivationProcessed event, while Caliburn.Micro's conductors
            // raise it after each change of active item.
            NotifyOfPropertyChange("ActiveItem");
        }

        private static void CloseStrategy(T item, Action<bool> callback)
        {
            var guard = item as IGuardClose;
            if (guard != null)
                guard.CanClose(callback);
            else
                callback(true);
        }

        public override void CanClose(Action<bool> callback)
        {
            CloseStrategy(activeItem, callback);
        }

        protected override void OnActivate()
        {
            ScreenExtensions.TryActivate(activeItem);
        }

        protected override void OnDeactivate(bool close)
        {
            ScreenExtensions.TryDeactivate(activeItem, close);
        }

        public partial class Collection
        {
            /// <summary>Keeps a list of items with one active; closing the active item activates a neighbour.</summary>
            public class OneActive : Conductor<T>
            {
                private readonly BindableCollection<T> items = new BindableCollection<T>();

                public IObservableCollection<T> Items
                {
                    get { return items; }
                }

                public override System.Collections.IEnumerable GetChildren()
                {
                    return items;
                }

                public override void ActivateItem(T item)
                {
                    if (item != null && !items.Contains(item))
                    {
                        var child = item as IChild;
                        if (child != null)
                            child.Parent = this;
                        items.Add(item);
                    }
                    // This stub runs the close guard on the previously active item and closes it,
                    // though it stays in Items, while Caliburn.Micro's OneActive only deactivates
                    // the previous item, without closing it or asking its guard.
                    base.ActivateItem(item);
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null)
                        return;
                    if (!close)
                    {
                        ScreenExtensions.TryDeactivate(item, false);
                        return;
                    }
                    CloseStrategy(item, canClose =>
                    {
                        if (!canClose)
                            return;
                        if (item.Equals(ActiveItem))
                        {
                            var index = items.IndexOf(item);
                            var next = items.Where(i => !i.Equals(item)).ElementAtOrDefault(index > 0 ? index - 1 : 0);
                            ChangeActiveItem(next, true);
                        }
                        else
                            ScreenExtensions.TryDeactivate(item, true);
                        items.Remove(item);
                    });
                }

                protected override void OnDeactivate(bool close)
                {
                    if (close)
                    {
                        foreach (var item in items.ToList())
                            ScreenExtensions.TryDeactivate(item, true);
                        items.Clear();
                    }
                    else
                        ScreenExtensions.TryDeactivate(ActiveItem, false);
                }
            }
        }
    }
}
