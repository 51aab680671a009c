using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A venue-wide recall: a numbered, named set of device preset recalls.
    /// </summary>
    public class MasterVenueRecall
    {
        public MasterVenueRecall(ushort number, string name)
        {
            Number = number;
            Name = name;
        }

        public ushort Number { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// The venue recalls of the venue.
    /// </summary>
    public class MasterVenueRecallCollection : List<MasterVenueRecall>
    {
    }
}
