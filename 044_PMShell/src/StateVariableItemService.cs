using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace PMShell
{
    /// <summary>
    /// Makes the bindable item of a state variable for the control panels.
    /// </summary>
    public class StateVariableItemService : IStateVariableItemService
    {
        public IStateVariableItem MakeStateVariableItem(StateVariable stateVariable)
        {
            return new StateVariableItem(stateVariable);
        }

        // Labels carry no slugs in Performance Manager (its panels name no state variables in
        // their button text), so the label shows as written.
        public string SlugParse(string label, IStateVariableItem stateVariableItem)
        {
            return label;
        }
    }
}
