namespace Crown
{
    /// <summary>The forms a Crown node's product panel offers (FormsAvailable flags).</summary>
    public enum CrownFormAvailable : byte
    {
        /// <summary>The basic product panel.</summary>
        BaseGuiAvailable = 0x1,
    }
}
