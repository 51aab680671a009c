namespace SharpGL
{
    namespace Version
    {
        /// <summary>
        /// This enum holds the supported OpenGL versions.
        /// </summary>
        public enum OpenGLVersion
        {
            /// <summary>
            /// The OpenGL 2.1 version.
            /// </summary>
            OpenGL2_1
        }
    }
}
