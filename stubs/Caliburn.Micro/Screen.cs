// Stands in for Caliburn.Micro (2.x/3.x): the screen lifecycle (IActivate, IDeactivate, IGuardClose, IScreen, ViewAware, Screen).
using System;
using System.Collections.Generic;
using System.Windows;

namespace Caliburn.Micro
{
    public interface IHaveDisplayName
    {
        string DisplayName { get; set; }
    }

    public class ActivationEventArgs : EventArgs
    {
        public bool WasInitialized;
    }

    public class DeactivationEventArgs : EventArgs
    {
        public bool WasClosed;
    }

    public interface IActivate
    {
        bool IsActive { get; }
        void Activate();
        event EventHandler<ActivationEventArgs> Activated;
    }

    public interface IDeactivate
    {
        void Deactivate(bool close);
        event EventHandler<DeactivationEventArgs> AttemptingDeactivation;
        event EventHandler<DeactivationEventArgs> Deactivated;
    }

    public interface IClose
    {
        void TryClose(bool? dialogResult = null);
    }

    public interface IGuardClose : IClose
    {
        void CanClose(Action<bool> callback);
    }

    public interface IScreen : IHaveDisplayName, IActivate, IDeactivate, IGuardClose, INotifyPropertyChangedEx
    {
    }

    public interface IChild
    {
        object Parent { get; set; }
    }

    public class ViewAttachedEventArgs : EventArgs
    {
        public object View;
        public object Context;
    }

    public interface IViewAware
    {
        void AttachView(object view, object context = null);
        object GetView(object context = null);
        event EventHandler<ViewAttachedEventArgs> ViewAttached;
    }

    /// <summary>Remembers the views bound to it (per context) and reports when one has loaded.</summary>
    public class ViewAware : PropertyChangedBase, IViewAware
    {
        public static readonly object DefaultContext = new object();

        protected readonly Dictionary<object, object> Views = new Dictionary<object, object>();

        public event EventHandler<ViewAttachedEventArgs> ViewAttached = delegate { };

        void IViewAware.AttachView(object view, object context)
        {
            Views[context ?? DefaultContext] = view;
            var element = view as FrameworkElement;
            if (element != null)
            {
                if (element.IsLoaded)
                    OnViewLoaded(view);
                else
                {
                    RoutedEventHandler loaded = null;
                    loaded = (s, e) =>
                    {
                        element.Loaded -= loaded;
                        OnViewLoaded(view);
                    };
                    element.Loaded += loaded;
                }
            }
            OnViewAttached(view, context);
            ViewAttached(this, new ViewAttachedEventArgs { View = view, Context = context });
        }

        protected virtual void OnViewAttached(object view, object context)
        {
        }

        protected virtual void OnViewLoaded(object view)
        {
        }

        public virtual object GetView(object context = null)
        {
            object view;
            Views.TryGetValue(context ?? DefaultContext, out view);
            return view;
        }
    }

    /// <summary>A view model with a display name, an activation lifecycle and a close guard.</summary>
    public class Screen : ViewAware, IScreen, IChild
    {
        private bool isActive;
        private bool isInitialized;
        private object parent;
        private string displayName;

        public Screen()
        {
            displayName = GetType().FullName;
        }

        public virtual object Parent
        {
            get { return parent; }
            set { parent = value; NotifyOfPropertyChange("Parent"); }
        }

        public virtual string DisplayName
        {
            get { return displayName; }
            set { displayName = value; NotifyOfPropertyChange("DisplayName"); }
        }

        public bool IsActive
        {
            get { return isActive; }
            private set { isActive = value; NotifyOfPropertyChange("IsActive"); }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
            private set { isInitialized = value; NotifyOfPropertyChange("IsInitialized"); }
        }

        public event EventHandler<ActivationEventArgs> Activated = delegate { };
        public event EventHandler<DeactivationEventArgs> AttemptingDeactivation = delegate { };
        public event EventHandler<DeactivationEventArgs> Deactivated = delegate { };

        void IActivate.Activate()
        {
            if (IsActive)
                return;
            var initialized = false;
            if (!IsInitialized)
            {
                IsInitialized = initialized = true;
                OnInitialize();
            }
            IsActive = true;
            OnActivate();
            Activated(this, new ActivationEventArgs { WasInitialized = initialized });
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnActivate()
        {
        }

        void IDeactivate.Deactivate(bool close)
        {
            if (IsActive || (IsInitialized && close))
            {
                AttemptingDeactivation(this, new DeactivationEventArgs { WasClosed = close });
                IsActive = false;
                OnDeactivate(close);
                Deactivated(this, new DeactivationEventArgs { WasClosed = close });
                if (close)
                    Views.Clear();
            }
        }

        protected virtual void OnDeactivate(bool close)
        {
        }

        public virtual void CanClose(Action<bool> callback)
        {
            callback(true);
        }

        /// <summary>Asks the conducting parent to close this screen, else closes its window with the result.</summary>
        public virtual void TryClose(bool? dialogResult = null)
        {
            var conductor = Parent as IConductor;
            if (conductor != null)
            {
                conductor.DeactivateItem(this, true);
                return;
            }
            // Unlike Caliburn.Micro, which acts on only the first view that has a Close method or
            // an IsOpen property, this stub closes the window of every attached view, including
            // the window that holds a view that is not itself a window; it sets DialogResult only
            // while the thread is modal, and closes the window otherwise.
            foreach (var view in new List<object>(Views.Values))
                CloseView(view, dialogResult);
        }

        private static void CloseView(object view, bool? dialogResult)
        {
            var window = view as Window ?? (view is DependencyObject ? Window.GetWindow((DependencyObject)view) : null);
            if (window == null)
                return;
            if (dialogResult != null && System.Windows.Interop.ComponentDispatcher.IsThreadModal)
                window.DialogResult = dialogResult;
            else
                window.Close();
        }
    }

    public static class ScreenExtensions
    {
        public static void TryActivate(object potentialActivatable)
        {
            var activator = potentialActivatable as IActivate;
            if (activator != null)
                activator.Activate();
        }

        public static void TryDeactivate(object potentialDeactivatable, bool close)
        {
            var deactivator = potentialDeactivatable as IDeactivate;
            if (deactivator != null)
                deactivator.Deactivate(close);
        }

        /// <summary>Activates the child whenever the parent activates.</summary>
        public static void ActivateWith(this IActivate child, IActivate parent)
        {
            var childReference = new WeakReference(child);
            EventHandler<ActivationEventArgs> handler = null;
            handler = (s, e) =>
            {
                var activatable = (IActivate)childReference.Target;
                if (activatable == null)
                    ((IActivate)s).Activated -= handler;
                else
                    activatable.Activate();
            };
            parent.Activated += handler;
        }
    }
}
