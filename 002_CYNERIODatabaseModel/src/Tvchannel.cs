/*
 * Holds one TV channel row: channel, type, call letters, an optional map position and an optional
 * country link, with no behaviour beyond storing these values.
 */
namespace CYNERIO.Database.Model
{
    using System;
    
    public class Tvchannel : Foundation.Interfaces.VELROVEL.IZipTvChannel
    {
        public long tv_channel_id { get; set; }
        public Nullable<long> channel { get; set; }
        public string type { get; set; }
        public string call_letters { get; set; }
        public Nullable<double> latitude { get; set; }
        public Nullable<double> longitude { get; set; }
        public Nullable<long> country_fk { get; set; }
    }
}
