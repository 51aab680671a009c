/*
 * Picks the repeating-array helper for a dropped array's type: Default gets the count-only helper
 * and AdminDSW gets the DSW helper.
 */
using Foundation;
using Foundation.Interfaces;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    internal class RATHelperFactory
    {
        public IRATHelper Create(DroppedArrayType type, IPMVenueViewModel surface)
        {
            IRATHelper helper = null;

            switch (type)
            {
                case DroppedArrayType.Default:
                    helper = new RATHelper(surface);
                    break;
                case DroppedArrayType.AdminDSW:
                    helper = new RATDSWHelper(surface);
                    break;
                // Any other type returns null, so callers must check the result.
                default:
                    break;
            }
            

            return helper;
        }
    }

}
