namespace WelneTix
{
    /// <summary>State variable ids of an analog output object.</summary>
    public static class OutputObj
    {
        public enum OutputStateID : ushort
        {
            RouterOutput = 0,
            AttenLevel = 1,
            AnalogOutLevel = 2,
            AnalogOutPeak = 3,
            AnalogOutClip = 4,
            Mute = 5,
            PhaseReverse = 6,
        }
    }
}
