using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A control's binding to one state variable: the variable, its ID, its object's address
    /// written "a.b.c", and its full network address.
    /// </summary>
    public interface IStateVariableItem
    {
        StateVariable SV { get; }

        ushort svID { get; }

        string ObjectAddrStr { get; }

        IQNetAddress iAddr { get; }

        /// <summary>The network address of the node holding the variable.</summary>
        ushort NodeAddr { get; }
    }
}
