namespace SharpGL
{
    /// <summary>
    /// The possible triggers for a render
    /// </summary>
    public enum RenderTrigger
    {
        /// <summary>
        /// A timer triggers the rendering of the control
        /// </summary>
        TimerBased = 0
    }
}
