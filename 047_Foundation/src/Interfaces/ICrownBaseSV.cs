namespace Foundation.Interfaces
{
    /// <summary>
    /// A state variable of a Crown amplifier: its channel, whether it is active, and its preset
    /// default value.
    /// </summary>
    public interface ICrownBaseSV
    {
        bool Active { get; set; }

        byte Channel { get; }

        void SetPresetDefault(object value);
    }
}
