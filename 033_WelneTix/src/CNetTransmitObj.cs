namespace WelneTix
{
    /// <summary>State variable ids of the CobraNet transmit object: the source of each of its eight slots.</summary>
    public static class CNetTransmitObj
    {
        public enum CNetTransStateID : ushort
        {
            CNet1 = 0,
            CNet2 = 1,
            CNet3 = 2,
            CNet4 = 3,
            CNet5 = 4,
            CNet6 = 5,
            CNet7 = 6,
            CNet8 = 7,
        }
    }
}
