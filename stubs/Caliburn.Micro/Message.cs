// Stands in for Caliburn.Micro (2.x/3.x): Message.Attach, ConventionManager.AddElementConvention and BindingScope.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Caliburn.Micro
{
    public class ElementConvention
    {
        public Type ElementType;
        public DependencyProperty GetBindableProperty;
        public string ParameterProperty;
        public string DefaultEvent;
    }

    /// <summary>Per element type: the property bound by convention and the event a short Message.Attach uses.</summary>
    public static class ConventionManager
    {
        private static readonly Dictionary<Type, ElementConvention> ElementConventions = new Dictionary<Type, ElementConvention>();

        static ConventionManager()
        {
            // This stub has only these three conventions, so a TextBox or Selector falls back to
            // FrameworkElement's Loaded event, while Caliburn.Micro also registers others, such as
            // TextBox with TextChanged and Selector with SelectionChanged.
            AddElementConvention<ButtonBase>(ContentControl.ContentProperty, "DataContext", "Click");
            AddElementConvention<MenuItem>(ItemsControl.ItemsSourceProperty, "DataContext", "Click");
            AddElementConvention<FrameworkElement>(FrameworkElement.DataContextProperty, "DataContext", "Loaded");
        }

        public static ElementConvention AddElementConvention<T>(DependencyProperty bindableProperty, string parameterProperty, string eventName)
        {
            var convention = new ElementConvention
            {
                ElementType = typeof(T),
                GetBindableProperty = bindableProperty,
                ParameterProperty = parameterProperty,
                DefaultEvent = eventName
            };
            ElementConventions[typeof(T)] = convention;
            return convention;
        }

        /// <summary>The convention of the type or of its nearest base type that has one.</summary>
        public static ElementConvention GetElementConvention(Type elementType)
        {
            for (var type = elementType; type != null; type = type.BaseType)
            {
                ElementConvention convention;
                if (ElementConventions.TryGetValue(type, out convention))
                    return convention;
            }
            return null;
        }
    }

    public static class BindingScope
    {
        public static Func<DependencyObject, IEnumerable<FrameworkElement>> GetNamedElements = root =>
            LogicalTreeHelper.GetChildren(root).OfType<FrameworkElement>()
                .SelectMany(child => new[] { child }.Concat(BindingScope.GetNamedElements(child)))
                .Where(e => !string.IsNullOrEmpty(e.Name));
    }

    /// <summary>
    /// Message.Attach="[Event Click] = [Action Method($eventArgs, 'text')]" (several separated by ';'), or just
    /// "Method" for the element's default event: when the event fires, the method of the same name on the
    /// element's DataContext runs with the given parameters ($eventArgs, $source, $dataContext, literals).
    /// </summary>
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        private static readonly Regex LongForm = new Regex(@"^\s*\[\s*Event\s+(\w+)\s*\]\s*=\s*\[\s*Action\s+(\w+)\s*(?:\((.*)\))?\s*\]\s*$");
        private static readonly Regex ShortForm = new Regex(@"^\s*(\w+)\s*(?:\((.*)\))?\s*$");

        public static void SetAttach(DependencyObject d, string attachText)
        {
            d.SetValue(AttachProperty, attachText);
        }

        public static string GetAttach(DependencyObject d)
        {
            return d.GetValue(AttachProperty) as string;
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var text = e.NewValue as string;
            if (string.IsNullOrWhiteSpace(text) || System.ComponentModel.DesignerProperties.GetIsInDesignMode(d))
                return;
            foreach (var part in text.Split(';').Where(p => !string.IsNullOrWhiteSpace(p)))
            {
                string eventName, method, parameters;
                var match = LongForm.Match(part);
                if (match.Success)
                {
                    eventName = match.Groups[1].Value;
                    method = match.Groups[2].Value;
                    parameters = match.Groups[3].Value;
                }
                else
                {
                    match = ShortForm.Match(part);
                    if (!match.Success)
                        throw new FormatException("Message.Attach cannot parse: " + part);
                    var convention = ConventionManager.GetElementConvention(d.GetType());
                    eventName = convention != null ? convention.DefaultEvent : "Click";
                    method = match.Groups[1].Value;
                    parameters = match.Groups[2].Value;
                }
                Hook(d, eventName, method, parameters);
            }
        }

        private static void Hook(DependencyObject d, string eventName, string methodName, string parameters)
        {
            var eventInfo = d.GetType().GetEvent(eventName);
            if (eventInfo == null)
                throw new ArgumentException(string.Format("{0} has no event {1}.", d.GetType(), eventName));
            var args = parameters.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
            Action<object, object> invoke = (sender, eventArgs) => Invoke(d, methodName, args, sender, eventArgs);
            eventInfo.AddEventHandler(d, CreateHandler(eventInfo.EventHandlerType, invoke));
        }

        private static Delegate CreateHandler(Type handlerType, Action<object, object> invoke)
        {
            var parameters = handlerType.GetMethod("Invoke").GetParameters()
                .Select(p => System.Linq.Expressions.Expression.Parameter(p.ParameterType)).ToArray();
            var body = System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(invoke),
                System.Linq.Expressions.Expression.Convert(parameters[0], typeof(object)),
                System.Linq.Expressions.Expression.Convert(parameters[1], typeof(object)));
            return System.Linq.Expressions.Expression.Lambda(handlerType, body, parameters).Compile();
        }

        private static void Invoke(DependencyObject d, string methodName, string[] args, object sender, object eventArgs)
        {
            // In this stub the target is only the element's own DataContext, and nothing happens
            // when it is null, while Caliburn.Micro searches up the tree for a target and reports
            // "No target found for method" when there is none.
            var target = (d as FrameworkElement)?.DataContext ?? (d as FrameworkContentElement)?.DataContext;
            if (target == null)
                return;
            var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new MissingMethodException(target.GetType().FullName, methodName);
            var parameterInfos = method.GetParameters();
            var values = new object[args.Length];
            for (var i = 0; i < args.Length; i++)
                values[i] = Convert(Evaluate(args[i], d, sender, eventArgs), parameterInfos[i].ParameterType);
            // This stub checks no Can-prefixed guard, so the element is never disabled, while
            // Caliburn.Micro's action messages honour such guards.
            method.Invoke(target, values);
        }

        private static object Evaluate(string arg, DependencyObject d, object sender, object eventArgs)
        {
            switch (arg.ToLowerInvariant())
            {
                case "$eventargs": return eventArgs;
                case "$source": return sender;
                case "$this": return d;
                case "$datacontext": return (d as FrameworkElement)?.DataContext;
            }
            if (arg.Length >= 2 && (arg[0] == '\'' || arg[0] == '"'))
                return arg.Substring(1, arg.Length - 2);
            // In this stub an unquoted argument that is not a special value reaches the method as
            // its own text, while Caliburn.Micro binds it to the element of that name (or to
            // Name.Property).
            return arg;
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            var text = value as string;
            if (text != null && type.IsEnum)
                return Enum.Parse(type, text);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
