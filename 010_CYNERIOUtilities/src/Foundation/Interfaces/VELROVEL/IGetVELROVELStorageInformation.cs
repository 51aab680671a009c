using System.Collections.Generic;

namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Answers questions about the wireless devices from storage.</summary>
    public interface IGetVELROVELStorageInformation
    {
        List<string> GetDeviceBands(int vdID);
    }
}
