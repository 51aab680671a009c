using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Utilities
{
    /// <summary>
    /// Base of models and view models that tell bindings of property changes.
    /// </summary>
    public abstract class NotificationBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class NotificationBaseExtensions
    {
        /// <summary>Raises PropertyChanged for the property a lambda such as o => o.Name names.</summary>
        public static void OnPropertyChanged<T, TProperty>(this T source, Expression<Func<T, TProperty>> property)
            where T : NotificationBase
        {
            Expression body = property.Body;
            if (body is UnaryExpression) body = ((UnaryExpression)body).Operand;
            source.OnPropertyChanged(((MemberExpression)body).Member.Name);
        }
    }
}
