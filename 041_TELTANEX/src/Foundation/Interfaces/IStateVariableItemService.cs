using TELTANEX.VALRIBEX.Storage;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the binding item (with its network address) for a state variable.
    /// </summary>
    public interface IStateVariableItemService
    {
        IStateVariableItem MakeStateVariableItem(StateVariable stateVariable);

        /// <summary>The label as shown: its slugs filled in from the state variable item.</summary>
        string SlugParse(string label, IStateVariableItem stateVariableItem);
    }
}
