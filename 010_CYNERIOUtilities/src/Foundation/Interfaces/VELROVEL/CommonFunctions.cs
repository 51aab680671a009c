using System;
using System.Collections.Generic;
using System.Linq;
using CYNERIO.Database.Model;

namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Helpers shared by the wireless visitors and storage queries.</summary>
    public static class CommonFunctions
    {
        /// <summary>Connection of the product profile database: a configured name or a full connection string.</summary>
        public static string ProductProfileConnection = "name=ProductProfileDBContext";

        /// <summary>Names of the frequency bands the product with this virtual device id is made in.</summary>
        public static List<string> GetDeviceBandVariants(int vdID)
        {
            using (ProductProfileDBContext db = new ProductProfileDBContext(ProductProfileConnection))
            {
                return (from p in db.Products
                        join b in db.Bands on p.product_id equals b.product_fk
                        where p.vd_id == vdID
                        orderby b.band_id
                        select b.name).ToList();
            }
        }

        /// <summary>Raised with the slot and hub whose venue icon is to be taken away; the venue view listens.</summary>
        public static event Action<byte, IAKGHubNode> VenueIconRemoved;

        /// <summary>Takes the venue icon of the device in a hub slot away.</summary>
        public static void RemoveVenueIcon(byte slot, IAKGHubNode node)
        {
            Action<byte, IAKGHubNode> handler = VenueIconRemoved;
            if (handler != null) handler(slot, node);
        }
    }
}
