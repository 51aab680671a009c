namespace CrownDevices
{
    /// <summary>State variable ids of the MCH system object (MMClasses.System).</summary>
    public enum SSStateVariables : ushort
    {
        IPThermalMuteStatus_1 = 1,
        IPThermalMuteStatus_2 = 2,
        IPThermalMuteStatus_3 = 3,
        IPThermalMuteStatus_4 = 4,
    }
}
