namespace Foundation
{
    /// <summary>
    /// The product category of a device.
    /// </summary>
    public enum DeviceCategory
    {
        Amplifier,
        Aux,
        Dsp,
        Processor,
        SpeakerProcessing,
        Monitor,
        Preset,
        SAP,
        Speaker,
        StandardSpeaker,
        UtilitySpeaker
    }
}
