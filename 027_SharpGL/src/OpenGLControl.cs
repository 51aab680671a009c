/*
 * Presents a WinForms Control carrying the properties and events a form sets on an OpenGL control.
 * Nothing here raises OpenGLInitialized or OpenGLDraw, so attached handlers never run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SharpGL.Version;

namespace SharpGL
{
    /// <summary>
    /// Fake OpenGLControl class for platforms without SharpGL.
    /// </summary>
    public class OpenGLControl : Control, ISupportInitialize
    {
        /// <summary>
        /// One instance is created per control, and each read of the OpenGL property returns that
        /// same instance.
        /// </summary>
        private OpenGL gl = new OpenGL();

        public OpenGL OpenGL { get { return gl; } }
        public new event EventHandler OpenGLInitialized;
        public delegate void RenderEventHandler(object sender, RenderEventArgs args);
        public event RenderEventHandler OpenGLDraw;
        public new bool DrawFPS { get; set; }
        /// <summary>
        /// These hide the Control members with plain auto-properties, so setting them through this
        /// type neither moves nor renames the underlying control.
        /// </summary>
        public new Point Location { get; set; }
        public new string Name { get; set; }
        public OpenGLVersion OpenGLVersion { get; set; }
        public RenderContextType RenderContextType { get; set; }
        public RenderTrigger RenderTrigger { get; set; }
        public new void BeginInit() { }
        public new void EndInit() { }
    }
}
