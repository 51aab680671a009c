/*
 * Defines a continuous state variable whose minimum, maximum and default are all zero; they are
 * assigned before base.Initialize is called, so that call runs with them already set.
 */
using Foundation;
using Foundation.Collections;
using Foundation.Data;
using Foundation.Resources;

namespace GarteDor.StateVariables
{
    public class MisfitStateVariable : PellenorStateVariable
    {
        internal MisfitStateVariable(ushort classID)
            : base(classID, eSvValueTypes.Continuous)
        {
        }

        protected override void Initialize()
        {
            Min = 0;
            Max = 0;
            DefaultValue = 0;
            base.Initialize();
        }
    }
}
