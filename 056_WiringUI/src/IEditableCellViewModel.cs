/*
 * Named cell whose value is edited as text, with an edit-mode flag and a numeric model value.
 */
using Caliburn.Micro;

namespace WiringUI
{
    public interface IEditableCellViewModel : IHaveDisplayName
    {
        bool InEditMode { get; set; }
        string EditedDisplayValue { get; set; }
        double UnitValueFromModel { get; set; }
    }

}
