/*
 * Firmware checks deciding whether going online is allowed, overall or per node address.
 */
namespace Foundation.Interfaces
{
    public interface IPMGoOnlineVerification
    {
        void CheckIfFirmwareAllowsUsOnline();

        void CheckFirmwareStatus(ushort nodeAdress);
    }
}
