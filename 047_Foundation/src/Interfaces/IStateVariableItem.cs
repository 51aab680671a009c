using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A state variable's binding item: the network address of the state variable.
    /// </summary>
    public interface IStateVariableItem
    {
        IQNetAddress iAddr { get; }
    }
}
