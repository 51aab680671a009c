/*
 * An internal class with only an empty public constructor and no state.
 */
using Utilities;
using Foundation.Interfaces;
using Foundation;
using Foundation.Interfaces.VELROVEL;
using Storage;

namespace CYNERIO.Utilities
{
    class HubSlot
    {
        public HubSlot()
        {
            
        }
    }
}
