using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A property shown in an editor: its name and value, read and written through the wrapper.
    /// </summary>
    public interface IPropertyWrapper
    {
        event Action<object, object> ValueChanged;

        string PropertyName { get; }

        object GetValue(object component);

        void SetValue(object component, object newValue);
    }
}
