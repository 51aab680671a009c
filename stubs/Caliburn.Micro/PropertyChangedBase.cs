// Stands in for Caliburn.Micro (2.x/3.x): PropertyChangedBase, INotifyPropertyChangedEx, BindableCollection<T>.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Caliburn.Micro
{
    public interface INotifyPropertyChangedEx : INotifyPropertyChanged
    {
        bool IsNotifying { get; set; }
        void NotifyOfPropertyChange(string propertyName);
        void Refresh();
    }

    public interface IObservableCollection<T> : IList<T>, INotifyPropertyChangedEx, System.Collections.Specialized.INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> items);
        void RemoveRange(IEnumerable<T> items);
    }

    /// <summary>Raises PropertyChanged (on the UI thread) while IsNotifying is set.</summary>
    [Serializable]
    public class PropertyChangedBase : INotifyPropertyChangedEx
    {
        public PropertyChangedBase()
        {
            IsNotifying = true;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsNotifying { get; set; }

        public virtual void Refresh()
        {
            NotifyOfPropertyChange(string.Empty);
        }

        public virtual void NotifyOfPropertyChange(string propertyName)
        {
            if (IsNotifying)
                Execute.OnUIThread(() => OnPropertyChanged(new PropertyChangedEventArgs(propertyName)));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(property.GetMemberInfo().Name);
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }

    /// <summary>An ObservableCollection that raises its change events on the UI thread.</summary>
    [Serializable]
    public class BindableCollection<T> : ObservableCollection<T>, IObservableCollection<T>
    {
        public BindableCollection()
        {
            IsNotifying = true;
        }

        public BindableCollection(IEnumerable<T> collection) : base(collection)
        {
            IsNotifying = true;
        }

        public bool IsNotifying { get; set; }

        public void NotifyOfPropertyChange(string propertyName)
        {
            if (IsNotifying)
                Execute.OnUIThread(() => OnPropertyChanged(new PropertyChangedEventArgs(propertyName)));
        }

        public void Refresh()
        {
            Execute.OnUIThread(() =>
            {
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
            });
        }

        protected override void InsertItem(int index, T item)
        {
            Execute.OnUIThread(() => base.InsertItem(index, item));
        }

        protected override void SetItem(int index, T item)
        {
            Execute.OnUIThread(() => base.SetItem(index, item));
        }

        protected override void RemoveItem(int index)
        {
            Execute.OnUIThread(() => base.RemoveItem(index));
        }

        protected override void ClearItems()
        {
            Execute.OnUIThread(() => base.ClearItems());
        }

        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsNotifying)
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (IsNotifying)
                base.OnPropertyChanged(e);
        }

        /// <summary>Adds the items with one Reset notification.</summary>
        public virtual void AddRange(IEnumerable<T> items)
        {
            Execute.OnUIThread(() =>
            {
                var previous = IsNotifying;
                IsNotifying = false;
                foreach (var item in items)
                    Add(item);
                IsNotifying = previous;
                Refresh();
            });
        }

        /// <summary>Removes the items with one Reset notification.</summary>
        public virtual void RemoveRange(IEnumerable<T> items)
        {
            Execute.OnUIThread(() =>
            {
                var previous = IsNotifying;
                IsNotifying = false;
                foreach (var item in items)
                    Remove(item);
                IsNotifying = previous;
                Refresh();
            });
        }
    }

    public static class ExpressionExtensions
    {
        /// <summary>The member a lambda such as () => Property names.</summary>
        public static System.Reflection.MemberInfo GetMemberInfo(this Expression expression)
        {
            var lambda = (LambdaExpression)expression;
            var body = lambda.Body as UnaryExpression;
            var member = body != null ? (MemberExpression)body.Operand : (MemberExpression)lambda.Body;
            return member.Member;
        }
    }
}
