namespace WelneTix
{
    /// <summary>State variable ids of the CobraNet objects.</summary>
    public static class CNetObj
    {
        public enum CNetConfigGeneralStateID : ushort
        {
            AESOutSampleRate = 16,
        }
    }
}
