namespace WelneTix
{
    /// <summary>State variable ids of the CobraNet transmit bundle, after its eight slot sources.</summary>
    public static class GeneralObj
    {
        public enum GeneralStateID : ushort
        {
            ENBundle = 8,
            NumOpenReceivers = 9,
        }
    }
}
