namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>The screens the wireless (VELROVEL) views are shown in.</summary>
    public enum ScreenMode
    {
        Home,
        Live,
        HardwareScreen,
        BuildScreen,
        PreviewScreen,
        BandScreen,
        EvolutionScreen
    }
}
