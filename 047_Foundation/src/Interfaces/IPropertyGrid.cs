namespace Foundation.Interfaces
{
    /// <summary>
    /// The application's property grid: shows the changed value of one property of the selected object.
    /// </summary>
    public interface IPropertyGrid
    {
        void RefreshProperty(object owner, string propertyName);
    }
}
