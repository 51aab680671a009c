namespace LACModel
{
    using System.ComponentModel;

    /// <summary>
    /// Defines AmplificationModeEnum
    /// </summary>
    public enum AmplificationModeEnum
    {
        /// <summary>
        /// Defines the Discrete
        /// </summary>
        [Description("Discrete")]
        Discrete = 0,

        /// <summary>
        /// Defines the Paralel
        /// </summary>
        [Description("Parallel")]
        Paralel = 1,

        /// <summary>
        /// Defines the Four_CH_Active
        /// </summary>
        [Description("4CH - Active")]
        Four_CH_Active = 2,

        /// <summary>
        /// Defines the Two_CH_BiAmp
        /// </summary>
        [Description("2CH - BiAmp")]
        Two_CH_BiAmp = 3,
    }
}
