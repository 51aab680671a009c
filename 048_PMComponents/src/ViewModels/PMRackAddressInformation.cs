/*
 * Holds the amplifier count and the starting rack address for each of the four house orientations,
 * plus a flag saying whether addresses were chosen. The constructor and Clear both go through
 * InitializeWithDefaultValue, which zeroes every count and address and clears the flag.
 */
using PMPI = PMComponents.Interfaces; // Alias

namespace PMComponents.ViewModels
{
    //--------------------------------------------------------------------
    // Class:       PMRackAddressInformation
    // Interface:   IPMRackAddressInformation
    // Description: Contains information for a particular environment display's associated 
    //              rack address information.
    //--------------------------------------------------------------------
    public class PMRackAddressInformation : PMPI.IPMRackAddressInformation
    {
        public PMRackAddressInformation()
        {
            InitializeWithDefaultValue();
        }

        #region IPMRackAddressInformation Members

        /// <summary>
        /// Set true by AddressRacksViewModel.UpdateRackInfo and false by DiscardChanges, so it
        /// tells whether the address fields hold confirmed values.
        /// </summary>
        public bool IsAddressSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Per-orientation amplifier counts; the address dialog requires a count above zero to
        /// offer an orientation and uses it as the length of that block.
        /// </summary>
        public int HouseLeftAmplifiersCount
        {
            get;
            set;
        }

        public int HouseRightAmplifiersCount
        {
            get;
            set;
        }

        public int HouseCentreAmplifiersCount
        {
            get;
            set;
        }

        public int HouseNoneAmplifiersCount
        {
            get;
            set;
        }

        /// <summary>
        /// Start of each orientation's block; only the start is stored, and the end is the start
        /// plus the count minus one.
        /// </summary>
        public ushort HouseLeftAddress
        {
            get;
            set;
        }

        public ushort HouseRightAddress
        {
            get;
            set;
        }

        public ushort HouseCentreAddress
        {
            get;
            set;
        }

        public ushort HouseNoneAddress
        {
            get;
            set;
        }

        public void Clear()
        {
            InitializeWithDefaultValue();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Resets to the same state as a new instance, so Clear and the constructor stay in step.
        /// </summary>
        private void InitializeWithDefaultValue()
        {
            IsAddressSpecified = false;
            this.HouseLeftAmplifiersCount = this.HouseRightAmplifiersCount = this.HouseCentreAmplifiersCount = this.HouseNoneAmplifiersCount = 0;
            this.HouseLeftAddress = this.HouseRightAddress = this.HouseCentreAddress = this.HouseNoneAddress = 0;
        }

        #endregion

    }

} // End of namespace
