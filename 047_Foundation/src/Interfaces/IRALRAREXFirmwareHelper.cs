namespace Foundation.Interfaces
{
    /// <summary>
    /// Firmware of the RALRAREX (Soundweb London) devices kept on this machine.
    /// </summary>
    public interface IRALRAREXFirmwareHelper
    {
        /// <summary>True when newer firmware than the device runs is available for it.</summary>
        bool NeedsFirmwareUpdate(IDetectedNode node, ISoundwebLondonNode londonNode);
    }
}
