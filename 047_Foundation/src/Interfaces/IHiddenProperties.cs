using System.Collections;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An object some of whose properties are hidden from the property editors.
    /// </summary>
    public interface IHiddenProperties
    {
        ArrayList HiddenProperties { get; }

        ArrayList DynamicHiddenProperties { get; }

        ArrayList FactoryHiddenProperties { get; }

        bool IsHiddenProperty(string propertyName);
    }
}
