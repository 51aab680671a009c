namespace VALVAVEL.telvero.Common
{
    /// <summary>
    /// Product class ids of the telvero devices. Each DriveRack registers its current id and the
    /// older one it was saved under before. The numbers are this build's own: the shipped ids
    /// are not recorded in the code.
    /// </summary>
    public enum ClassID : ushort
    {
        UberRack4800 = 4800,
        UberRack4800Old = 4801,
        UberRack4820 = 4820,
        UberRack4820Old = 4821
    }
}
