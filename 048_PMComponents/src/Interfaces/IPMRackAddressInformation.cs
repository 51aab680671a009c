namespace PMComponents.Interfaces
{
    /// <summary>
    /// Interface for Rack's addressing following Monitor requirements
    /// Monitor don't need updates unless a RAT array is involved
    /// </summary>
    public interface IPMRackAddressInformation
    {
        /// <summary>
        /// IsAddressSpecified tells whether the House address values below have been set. Each of
        /// the Left, Right, Centre and None positions has its own amplifier count and address.
        /// </summary>
        bool IsAddressSpecified { get; set; }
        int HouseLeftAmplifiersCount { get; set; }
        int HouseRightAmplifiersCount { get; set; }
        int HouseCentreAmplifiersCount { get; set; }
        int HouseNoneAmplifiersCount { get; set; }
        /// <summary>
        /// Addresses are ushort, so they range from 0 to 65535.
        /// </summary>
        ushort HouseLeftAddress { get; set; }
        ushort HouseRightAddress { get; set; }
        ushort HouseCentreAddress { get; set; }
        ushort HouseNoneAddress { get; set; }
        /// <summary>
        /// Resets the stored addressing information.
        /// </summary>
        void Clear();
    }
}
