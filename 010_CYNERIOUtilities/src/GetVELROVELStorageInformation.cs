/*
 * Returns the band variant list for a device ID through the storage-information interface by
 * delegating to CommonFunctions.GetDeviceBandVariants.
 */
using System.Collections.Generic;
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;
using Foundation;
using Storage;
namespace CYNERIO.Utilities
{
    public class GetVELROVELStorageInformation : IGetVELROVELStorageInformation
    {
        public List<string> GetDeviceBands(int vdID)
        {
            return CommonFunctions.GetDeviceBandVariants(vdID);
        }
    }
}
