/*
 * Lets callers read IsDirty, Validate with an error message out, then accept, cancel or reload
 * from the model.
 */
namespace Foundation.Interfaces
{
    public interface IHaveMeasurementChange
    {
        bool IsDirty { get; }
        bool Validate(out string errorMessage);
        bool AcceptChanges();
        void CancelChanges();
        void LoadDataFromModel();
    }
}
