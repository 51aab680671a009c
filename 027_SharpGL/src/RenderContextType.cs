namespace SharpGL
{
    /// <summary>
    /// The supported rendering contexts.
    /// </summary>
    public enum RenderContextType
    {
        /// <summary>
        /// FrameBuffer Object.
        /// </summary>
        FBO = 0
    }
}
