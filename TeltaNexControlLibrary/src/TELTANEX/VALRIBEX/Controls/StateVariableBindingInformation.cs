using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// The state variable a control or graph parameter is bound to, with the nub (handle) of the
    /// graph or control that edits it.
    /// </summary>
    public class StateVariableBindingInformation
    {
        public virtual StateVariable SV { get; set; }

        public int NubID { get; set; }

        public int nubIdx { get { return NubID; } }
    }
}
