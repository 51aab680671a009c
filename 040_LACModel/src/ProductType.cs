namespace LACModel
{
    using System.ComponentModel;

    /// <summary>
    /// Defines ProductType
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// Defines the VTX_Series
        /// </summary>
        [Description("VTX Series")]
        VTX_Series = 0,

        /// <summary>
        /// Defines the SRX_Series
        /// </summary>
        [Description("SRX Series")]
        SRX_Series = 1,

        /// <summary>A system type PM cannot import (048 LACWrapper refuses it).</summary>
        [Description("Left210")]
        Left210 = 2

    }
}
