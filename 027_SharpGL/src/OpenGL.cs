/*
 * Mirrors the surface of an OpenGL binding: named enum constants plus matrix, state, drawing,
 * pixel and texture calls, every one of which has an empty body. Rendering code can compile and
 * run against it, but no call changes any state, draws anything or writes to its output arguments.
 * Because nothing is recorded, calls need no particular order, and pairs such as Begin/End or
 * PushMatrix/PopMatrix are never checked for balance.
 */
using System;

namespace SharpGL
{
    /// <summary>
    /// Fake OpenGL class for platforms without SharpGL.
    /// </summary>
    public class OpenGL
    {
        // Constants
        public const uint GL_TRUE = 1;
        public const uint GL_FALSE = 0;
        public const uint GL_BYTE = 0x1400;
        public const uint GL_UNSIGNED_BYTE = 0x1401;
        public const uint GL_SHORT = 0x1402;
        public const uint GL_UNSIGNED_SHORT = 0x1403;
        public const uint GL_INT = 0x1404;
        public const uint GL_UNSIGNED_INT = 0x1405;
        public const uint GL_FLOAT = 0x1406;
        public const uint GL_2_BYTES = 0x1407;
        public const uint GL_3_BYTES = 0x1408;
        public const uint GL_4_BYTES = 0x1409;
        public const uint GL_DOUBLE = 0x140A;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_TEXTURE = 0x1702;
        public const uint GL_DEPTH_TEST = 0x0B71;
        /// <summary>
        /// The buffer bits are distinct single bits, so they can be OR'd into one mask for Clear,
        /// for example GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT gives 0x4100.
        /// </summary>
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_ACCUM_BUFFER_BIT = 0x00000200;
        public const uint GL_FRONT_AND_BACK = 0x0408;
        public const uint GL_FILL = 0x1B02;
        public const uint GL_SMOOTH = 0x1D01;
        public const uint GL_LINE_STIPPLE = 0x0B24;
        public const uint GL_BGR_EXT = 0x80E0;
        public const uint GL_BGRA_EXT = 0x80E1;
        /// <summary>
        /// The primitive modes passed to Begin run sequentially from 0 to 9 and, unlike the buffer
        /// bits, are alternatives that cannot be combined.
        /// </summary>
        public const uint GL_POINTS = 0x0000;
        public const uint GL_LINES = 0x0001;
        public const uint GL_LINE_LOOP = 0x0002;
        public const uint GL_LINE_STRIP = 0x0003;
        public const uint GL_TRIANGLES = 0x0004;
        public const uint GL_TRIANGLE_STRIP = 0x0005;
        public const uint GL_TRIANGLE_FAN = 0x0006;
        public const uint GL_QUADS = 0x0007;
        public const uint GL_QUAD_STRIP = 0x0008;
        public const uint GL_POLYGON = 0x0009;
        public const uint GL_TEXTURE_2D = 0x0DE1;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_SRC_ALPHA = 0x0302;
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const uint GL_TEXTURE_MAG_FILTER = 0x2800;
        public const uint GL_TEXTURE_MIN_FILTER = 0x2801;
        public const uint GL_NEAREST = 0x2600;
        public const uint GL_LINEAR = 0x2601;
        public const uint GL_POINT_SPRITE_ARB = 0x8861;
        public const uint GL_COORD_REPLACE_ARB = 0x8862;
        public const uint GL_RGB = 0x1907;
        public const uint GL_RGBA = 0x1908;
        public const uint GL_RGBA8 = 0x8058;

        public void Viewport(int x, int y, int width, int height) { }
        public void MatrixMode(uint mode) { }
        public void LoadIdentity() { }
        public void Ortho(double left, double right, double bottom, double top, double zNear, double zFar) { }
        public void PushMatrix() { }
        public void PopMatrix() { }
        public void Enable(uint cap) { }
        public void Disable(uint cap) { }
        public void ClearColor(float red, float green, float blue, float alpha) { }
        public void ClearAccum(float red, float green, float blue, float alpha) { }
        public void ClearDepth(double depth) { }
        public void Clear(uint mask) { }
        public void Rotate(float angle, float x, float y, float z) { }
        public void Translate(float x, float y, float z) { }
        public void PolygonMode(uint face, uint mode) { }
        public void ShadeModel(uint mode) { }
        public void Color(float red, float green, float blue) { }
        public void Begin(uint mode) { }
        public void End() { }
        public void Flush() { }
        /// <summary>
        /// MakeCurrent is the only virtual member, so it is the only call a subclass can override.
        /// </summary>
        public virtual void MakeCurrent() { }
        public void Vertex(float[] v) { }
        public void Vertex(float x, float y, float z) { }
        public void LineWidth(float width) { }
        public void LineStipple(int factor, ushort pattern) { }
        public void PointSize(float size) { }
        /// <summary>
        /// The memory at pixels is left untouched, so a caller reading it back sees whatever it
        /// held before the call.
        /// </summary>
        public void ReadPixels(int x, int y, int width, int height, uint format, uint type, IntPtr pixels) { }
        public void BindTexture(uint target, uint texture) { }
        public void BlendFunc(uint sfactor, uint dfactor) { }
        public void TexEnv(uint target, uint pname, float param) { }
        /// <summary>
        /// The textures array is not filled in, so it keeps its prior contents, and those are what
        /// later reach BindTexture.
        /// </summary>
        public void GenTextures(int n, uint[] textures) { }
        /// <summary>
        /// Neither pixels nor width and height are read or checked, so any size and any pointer are
        /// accepted.
        /// </summary>
        public void TexImage2D(uint target, int level, uint internalformat, int width, int height, int border, uint format, uint type, IntPtr pixels) { }
        public void TexParameter(uint target, uint pname, float param) { }
    }
}
