/*
 * Binds a control's Effect to the static AppEffect property of TeltaNexApplication, either
 * directly or on the first child of type T found in a parent's visual tree. An unloaded parent
 * defers the search to its Loaded event, and the handler detaches itself after one run.
 */
using Foundation.Extensions;
using System.Reflection;
using System.Windows;

namespace Utilities
{
    public static  class PMThemeSetupHelper
    {

        public static void BindDayLightEffectTo<T>(FrameworkElement parent) where T : FrameworkElement
        {
            if (parent == null)
            {
                return;
            }

            if (parent.IsLoaded)
            {
                BindTeltanexAppEffectTo<T>(parent);
            }
            else
            {
                // The visual tree may not exist before loading, so the search waits until then.
                parent.Loaded += OnLoaded<T>;
            }
        }

        public static void BindHpropAppEffectTo<T>(T bindableControl) where T : FrameworkElement
        {
            if (bindableControl == null)
            {
                return;
            }

            PropertyInfo dayLightEffectProperty = typeof(TeltaNexApplication).GetProperty(nameof(TeltaNexApplication.AppEffect));
            // The "(0)" token is resolved against the PropertyInfo, so the binding reads the
            // static property without needing a Source.
            var propertyPath = new PropertyPath("(0)", dayLightEffectProperty);
            var dayLightEffectBinding = new System.Windows.Data.Binding()
            {
                Path = propertyPath
            };
            bindableControl.SetBinding(UIElement.EffectProperty, dayLightEffectBinding);
        }
        private static void OnLoaded<T>(object sender, RoutedEventArgs e) where T : FrameworkElement
        {


            if (sender is FrameworkElement parent)
            {
                // Unsubscribing first keeps a repeated Loaded event from rebinding.
                parent.Loaded -= OnLoaded<T>;
                BindTeltanexAppEffectTo<T>(parent);
            }
        }
        private static void BindTeltanexAppEffectTo<T>(FrameworkElement parent) where T : FrameworkElement
        {

            if (parent == null)
            {
                return;
            }

            // Building the template first lets the search reach template-created children; when no
            // T is found, nothing is bound.
            parent.ApplyTemplate();
            if (parent.VisualTree().TryFindChild(out T childControl))
            {
                BindHpropAppEffectTo(childControl);
            }
        }
    }
}
