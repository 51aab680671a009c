namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The precision time protocol (PTP) state of an AVB device: its grandmaster and priority.
    /// </summary>
    public class AVBPTPManager
    {
        public string GrandmasterId { get; set; }

        public byte Priority1 { get; set; }
    }
}
