/*
 * Combines a read/write integer NeedSyncForDevice with SendDataWithoutWait, which takes a
 * discovered device model.
 */
namespace Foundation.Interfaces
{
    public interface IHavePMSyncRequest
    {
        int NeedSyncForDevice { get; set; }
        void SendDataWithoutWait(IDiscoveredDeviceModel deviceModel);
    }
}
