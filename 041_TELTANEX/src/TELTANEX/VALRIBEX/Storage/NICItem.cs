namespace TELTANEX.VALRIBEX.Networking
{
    /// <summary>
    /// A network adapter the application may talk on, kept in the preferences in its text form
    /// "IPAddr\tMACAddr\tIsDHCP\tName\tDescription". AllAdapters stands for every adapter.
    /// </summary>
    public class NICItem
    {
        public static readonly NICItem AllAdapters = new NICItem { _allAdapters = true };

        private bool _allAdapters;

        public NICItem()
        {
        }

        /// <summary>Reads the text form back; "All Adapters" gives the all-adapters item's values.</summary>
        public NICItem(string entry)
        {
            string[] f = entry.Split('\t');
            if (f[0] == AllAdapters.ToString()) _allAdapters = true;
            IPAddr = f[0];
            if (f.Length > 1) MACAddr = f[1];
            if (f.Length > 2) IsDHCP = f[2];
            if (f.Length > 3) Name = f[3];
            if (f.Length > 4) Description = f[4];
        }

        public string IPAddr { get; set; }
        public string MACAddr { get; set; }
        /// <summary>"DHCP" or "Static".</summary>
        public string IsDHCP { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return _allAdapters ? "All Adapters" : string.Join("\t", IPAddr, MACAddr, IsDHCP, Name, Description);
        }

        /// <summary>Same text form (another item or the text itself).</summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is NICItem || obj is string) && obj.ToString() == ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
