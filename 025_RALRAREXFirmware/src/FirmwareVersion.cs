namespace RALRAREX.Firmware
{
    /// <summary>
    /// A firmware version number, shown as major.minor.build.
    /// </summary>
    public class FirmwareVersion
    {
        public ushort Major { get; set; }

        public ushort Minor { get; set; }

        public ushort Build { get; set; }

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}", Major, Minor, Build);
        }
    }
}
