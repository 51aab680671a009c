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

        /// <summary>
        /// Raises PropertyChanged for the member a lambda names, written inside the class as
        /// p => SomeProperty (the parameter is not used).
        /// </summary>
        public void OnPropertyChanged(Expression<Func<NotificationBase, object>> property)
        {
            Expression body = property.Body;
            if (body is UnaryExpression) body = ((UnaryExpression)body).Operand;
            OnPropertyChanged(((MemberExpression)body).Member.Name);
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
