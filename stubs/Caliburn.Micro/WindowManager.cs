// Stands in for Caliburn.Micro (2.x/3.x): IWindowManager/WindowManager, ViewLocator and ViewModelBinder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);
        void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }

    /// <summary>Shows a view model in a window: locates its view, binds them, activates the model.</summary>
    public class WindowManager : IWindowManager
    {
        public virtual bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            return CreateWindow(rootModel, true, context, settings).ShowDialog();
        }

        public virtual void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            CreateWindow(rootModel, false, context, settings).Show();
        }

        protected virtual Window CreateWindow(object rootModel, bool isDialog, object context, IDictionary<string, object> settings)
        {
            var view = ViewLocator.LocateForModel(rootModel, null, context);
            var window = view as Window;
            if (window == null)
            {
                window = new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
                var owner = isDialog ? InferOwnerOf(window) : null;
                if (owner != null)
                {
                    window.Owner = owner;
                    window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
            }
            ViewModelBinder.Bind(rootModel, window, context);
            var haveDisplayName = rootModel as IHaveDisplayName;
            // Unlike Caliburn.Micro, which binds the window title to DisplayName, this stub copies
            // the name once, so a later change to DisplayName leaves the title as it was.
            if (haveDisplayName != null)
                window.Title = haveDisplayName.DisplayName;
            ApplySettings(window, settings);

            ScreenExtensions.TryActivate(rootModel);
            var deactivatable = rootModel as IDeactivate;
            if (deactivatable != null)
                window.Closed += (s, e) => deactivatable.Deactivate(true);
            var guard = rootModel as IGuardClose;
            if (guard != null)
                window.Closing += (s, e) =>
                {
                    var canClose = true;
                    // Only a callback made before CanClose returns counts here, and a later one is
                    // ignored while the window closes anyway; Caliburn.Micro instead cancels the
                    // close and closes the window when a later callback gives true.
                    guard.CanClose(result => canClose = result);
                    e.Cancel = !canClose;
                };
            return window;
        }

        protected Window InferOwnerOf(Window window)
        {
            var application = Application.Current;
            if (application == null)
                return null;
            var active = application.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? application.MainWindow;
            return active == window ? null : active;
        }

        private static void ApplySettings(object target, IDictionary<string, object> settings)
        {
            if (settings == null)
                return;
            var type = target.GetType();
            foreach (var pair in settings)
            {
                var property = type.GetProperty(pair.Key);
                if (property != null)
                    property.SetValue(target, pair.Value, null);
            }
        }
    }

    /// <summary>Finds the view for a view model: "X.ViewModels.FooViewModel" -> "X.Views.FooView".</summary>
    public static class ViewLocator
    {
        public static Func<Type, DependencyObject, object, Type> LocateTypeForModelType = (modelType, displayLocation, context) =>
        {
            var viewName = modelType.FullName;
            var tick = viewName.IndexOf('`');
            if (tick >= 0)
                viewName = viewName.Substring(0, tick);
            viewName = viewName.Replace(".ViewModels.", ".Views.");
            if (viewName.EndsWith("ViewModel"))
                viewName = viewName.Substring(0, viewName.Length - "Model".Length);
            else if (viewName.EndsWith("Model"))
                viewName = viewName.Substring(0, viewName.Length - "Model".Length) + "View";
            if (context != null)
                viewName = viewName.Substring(0, viewName.Length - "View".Length) + "." + context;
            var assemblies = new[] { modelType.Assembly }.Concat(AssemblySource.Instance).Distinct();
            return assemblies.Select(a => a.GetType(viewName, false)).FirstOrDefault(t => t != null);
        };

        public static Func<Type, DependencyObject, object, UIElement> LocateForModelType = (modelType, displayLocation, context) =>
        {
            var viewType = LocateTypeForModelType(modelType, displayLocation, context);
            if (viewType == null)
                return new TextBlock { Text = string.Format("Cannot find view for {0}.", modelType) };
            return (UIElement)Activator.CreateInstance(viewType);
        };

        public static Func<object, DependencyObject, object, UIElement> LocateForModel = (model, displayLocation, context) =>
        {
            var viewAware = model as IViewAware;
            if (viewAware != null)
            {
                var view = viewAware.GetView(context) as UIElement;
                if (view != null && !(view is Window))
                    return view;
            }
            return LocateForModelType(model.GetType(), displayLocation, context);
        };
    }

    /// <summary>Binds a view to its model: sets the DataContext and tells the model about the view.</summary>
    public static class ViewModelBinder
    {
        /// <summary>
        /// Unlike Caliburn.Micro, this stub applies no naming conventions and binds no actions: it
        /// only sets the DataContext and attaches the view to the model.
        /// </summary>
        public static Action<object, DependencyObject, object> Bind = (viewModel, view, context) =>
        {
            var element = view as FrameworkElement;
            if (element != null)
                element.DataContext = viewModel;
            var viewAware = viewModel as IViewAware;
            if (viewAware != null)
                viewAware.AttachView(view, context);
        };
    }
}
