using Utilities;

namespace RALRAREX.Common
{
    /// <summary>Where a state variable lives: its object's network address and its id there.</summary>
    public class StateVariableAddress
    {
        public StateVariableAddress(IQNetAddress objectAddress, ushort svID)
        {
            ObjectAddress = objectAddress;
            SvID = svID;
        }

        public IQNetAddress ObjectAddress { get; private set; }

        public ushort SvID { get; private set; }

        public override string ToString()
        {
            return ObjectAddress + "." + SvID;
        }
    }
}
