namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A buddy of a state variable that lives in another object: the object's address and the
    /// state variable's ID (ISVBuddies names buddies by ID alone).
    /// </summary>
    public class BuddyInfo
    {
        public BuddyInfo(uint objectAddress, ushort svID)
        {
            ObjectAddress = objectAddress;
            SVID = svID;
        }

        public uint ObjectAddress { get; private set; }

        public ushort SVID { get; private set; }
    }
}
