namespace CrownDevices
{
    /// <summary>Class ids of the MCH objects the system monitor reports on.</summary>
    public enum MMClasses : ushort
    {
        System = 57,
    }
}
