/*
 * Hosts an OpenGL rendering context inside a Windows Forms control by calling opengl32, gdi32,
 * user32 and kernel32 through P/Invoke. The constructor wires the input handlers, then OpenGLInit
 * loads opengl32, takes the window's device context and sets a double-buffered 24-bit RGBA pixel
 * format with a 16-bit depth buffer; the constructor then reads back the chosen format and creates
 * the rendering context. hDC and hRC are the shared state: OnPaint makes them current and raises
 * Draw, and the Draw handler issues gl* calls and finishes with SwapBuffer. Mouse and arrow-key
 * input is filtered and re-raised as the control's own events, with Up and Down also stepping
 * AngV. Dispose deletes the context before releasing the device context.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace BRATEMEX
{
	/// <summary>
	/// GL クラスの概要の説明です。
	/// </summary>
	internal class GL : System.Windows.Forms.Control
    {
        #region for API 関数
        //=== Data Value Types
        public const bool GL_TRUE = true;                                        //1 (0x0001)
        /// <summary>
        /// GL_TRUE and GL_FALSE are C# bool constants rather than the numbers 1 and 0, so they fit
        /// glEdgeFlag's bool parameter but not a uint argument.
        /// </summary>
        public const bool GL_FALSE = false;                                      //0 (0x0000)

        //// Constants //////////////////////////////////////////////

        // Beginning with GL version 1.1, these constants are part of the standard interface:

        [Flags]
        public enum AttribMask : uint
        {
            /// <summary>
            /// Each member is a single bit, so glClear masks are built with |; for example
            /// GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT is 0x4000 | 0x100 = 0x4100, which clears
            /// color and depth in one call.
            /// </summary>
            GL_CURRENT_BIT = (1 << 0),
            GL_POINT_BIT = (1 << 1),
            GL_LINE_BIT = (1 << 2),
            GL_POLYGON_BIT = (1 << 3),
            GL_POLYGON_STIPPLE_BIT = (1 << 4),
            GL_PIXEL_MODE_BIT = (1 << 5),
            GL_LIGHTING_BIT = (1 << 6),
            GL_FOG_BIT = (1 << 7),
            GL_DEPTH_BUFFER_BIT = (1 << 8),
            GL_ACCUM_BUFFER_BIT = (1 << 9),
            GL_STENCIL_BUFFER_BIT = (1 << 10),
            GL_VIEWPORT_BIT = (1 << 11),
            GL_TRANSFORM_BIT = (1 << 12),
            GL_ENABLE_BIT = (1 << 13),
            GL_COLOR_BUFFER_BIT = (1 << 14),
            GL_HINT_BIT = (1 << 15),
            GL_EVAL_BIT = (1 << 16),
            GL_LIST_BIT = (1 << 17),
            GL_TEXTURE_BIT = (1 << 18),
            GL_SCISSOR_BIT = (1 << 19),
            /// <summary>
            /// 0xFFFFF is 2^20 - 1, which covers bit 0 through bit 19 and so includes every
            /// single-bit member above.
            /// </summary>
            GL_ALL_ATTRIB_BITS = (0xFFFFF)
        }

        /// <summary>
        /// The *_MATRIX values are queried with glGetDoublev, which writes 16 doubles in
        /// column-major order, so the array passed must hold at least 16 elements; GL_MODELVIEW,
        /// GL_PROJECTION and GL_TEXTURE select the stack for glMatrixMode.
        /// </summary>
        public const uint GL_POINT_SMOOTH = 0x0B10;                                  //2832 (0xB10)
        public const uint GL_MODELVIEW = 0x1700;                                 //5888 (0x1700)
        public const uint GL_PROJECTION = 0x1701;                                //5889 (0x1701)
        public const uint GL_TEXTURE = 0x1702;                                   //5890 (0x1702)
        public const uint GL_MODELVIEW_MATRIX = 0x0BA6;                      //2982 (0xBA6)
        public const uint GL_PROJECTION_MATRIX = 0x0BA7;                     //2983 (0xBA7)
        public const uint GL_TEXTURE_MATRIX = 0x0BA8;                            //2984 (0xBA8)

        // glBegin
        public const uint GL_POINTS = 0x0000;
        /// <summary>
        /// These modes go to glBegin and set how the vertices that follow are grouped; GL_LINES,
        /// for example, pairs them, so five vertices draw two lines and the fifth vertex is
        /// dropped.
        /// </summary>
        public const uint GL_LINES = 0x0001;
        public const uint GL_LINE_LOOP = 0x0002;
        public const uint GL_LINE_STRIP = 0x0003;
        public const uint GL_TRIANGLES = 0x0004;
        public const uint GL_TRIANGLE_STRIP = 0x0005;
        public const uint GL_TRIANGLE_FAN = 0x0006;
        public const uint GL_QUADS = 0x0007;
        public const uint GL_QUAD_STRIP = 0x0008;
        public const uint GL_POLYGON = 0x0009;
        /// <summary>
        /// GL_POLYGON_OFFSET_FILL, LINE and POINT are capabilities for glEnable and take effect
        /// together with glPolygonOffset, which shifts depth values so that coplanar edges and
        /// faces don't fight in the depth test.
        /// </summary>
        public const uint GL_POLYGON_OFFSET_FACTOR = 0x8038;
        public const uint GL_POLYGON_OFFSET_UNITS = 0x2A00;
        public const uint GL_POLYGON_OFFSET_POINT = 0x2A01;
        public const uint GL_POLYGON_OFFSET_LINE = 0x2A02;
        public const uint GL_POLYGON_OFFSET_FILL = 0x8037;

        /// <summary>
        /// Passed to glGetIntegerv, this writes four ints (x, y, width, height), so the int array
        /// must have at least four elements.
        /// </summary>
        public const uint GL_VIEWPORT = 0x0BA2;                                  //2978 (0xBA2)

        // glRenderMode
        public const uint GL_RENDER = 0x1C00;                                    //7168 (0x1C00)
        /// <summary>
        /// glRenderMode switches among these; the call that leaves GL_SELECT returns the number of
        /// hit records written to the glSelectBuffer array.
        /// </summary>
        public const uint GL_FEEDBACK = 0x1C01;                                  //7169 (0x1C01)
        public const uint GL_SELECT = 0x1C02;                                    //7170 (0x1C02)

        /// <summary>
        /// BGR and BGRA order matches the byte order of Windows bitmaps, so pixels read with these
        /// formats can be copied into a GDI bitmap without swapping channels.
        /// </summary>
        public const uint GL_BGR_EXT = 0x80E0;                                   //32992 (0x80E0)
        public const uint GL_BGRA_EXT = 0x80E1;                                  //32993 (0x80E1)

        // gldrawPixels, glreadPixels
        public const uint GL_COLOR_INDEX = 0x1900;                               //6400 (0x1900)
        /// <summary>
        /// These are the format argument of glReadPixels and glDrawPixels and set how many
        /// components each pixel holds, e.g. 3 for GL_RGB and 4 for GL_RGBA.
        /// </summary>
        public const uint GL_STENCIL_INDEX = 0x1901;                             //6401 (0x1901)
        public const uint GL_DEPTH_COMPONENT = 0x1902;                           //6402 (0x1902)
        public const uint GL_RED = 0x1903;                                       //6403 (0x1903)
        public const uint GL_GREEN = 0x1904;                                     //6404 (0x1904)
        public const uint GL_BLUE = 0x1905;                                      //6405 (0x1905)
        public const uint GL_ALPHA = 0x1906;                                     //6406 (0x1906)
        public const uint GL_RGB = 0x1907;                                       //6407 (0x1907)
        public const uint GL_RGBA = 0x1908;                                      //6408 (0x1908)
        public const uint GL_LUMINANCE = 0x1909;                                 //6409 (0x1909)
        public const uint GL_LUMINANCE_ALPHA = 0x190A;                           //6410 (0x190A)



        // glnewList, glendList, glcallList
        public const uint GL_COMPILE = 0x1300;                                   //4864 (0x1300)
        /// <summary>
        /// GL_COMPILE only records commands between glNewList and glEndList, while
        /// GL_COMPILE_AND_EXECUTE also runs them while recording.
        /// </summary>
        public const uint GL_COMPILE_AND_EXECUTE = 0x1301;                       //4865 (0x1301)




        //=== Data Type Values
        public const uint GL_BYTE = 0x1400;                                      //5120 (0x1400)
        /// <summary>
        /// These give the component type for pixel and array calls; GL_UNSIGNED_BYTE with GL_RGB is
        /// 3 bytes per pixel.
        /// </summary>
        public const uint GL_UNSIGNED_BYTE = 0x1401;                             //5121 (0x1401)
        public const uint GL_SHORT = 0x1402;                                     //5122 (0x1402)
        public const uint GL_UNSIGNED_SHORT = 0x1403;                            //5123 (0x1403)
        public const uint GL_INT = 0x1404;                                       //5124 (0x1404)
        public const uint GL_UNSIGNED_INT = 0x1405;                              //5125 (0x1405)
        public const uint GL_FLOAT = 0x1406;                                     //5126 (0x1406)
        public const uint GL_2_BYTES = 0x1407;                                   //5127 (0x1407)
        public const uint GL_3_BYTES = 0x1408;                                   //5128 (0x1408)
        public const uint GL_4_BYTES = 0x1409;                                   //5129 (0x1409)
        public const uint GL_DOUBLE = 0x140A;                                    //5130 (0x140A)

        //=== Capabilities (glEnable, glDisable)
        public const uint GL_LINE_STIPPLE = 0x0B24;                              //2852 (0xB24)
        /// <summary>
        /// glEnable and glDisable take uint, so these constants pass directly, while the enum
        /// members further down need an explicit (uint) cast.
        /// </summary>
        public const uint GL_LINE_SMOOTH = 0x0B20;                               //2848 (0xB20)
        public const uint GL_BLEND = 0x0BE2;                                     //3042 (0xBE2)
        //=== Hints
        public const uint GL_POINT_SMOOTH_HINT = 0x0C51;                         //3153 (0xC51)
        /// <summary>
        /// The *_HINT values are the target of glHint and GL_DONT_CARE, GL_FASTEST and GL_NICEST
        /// its mode, for example glHint(GL_LINE_SMOOTH_HINT, GL_NICEST).
        /// </summary>
        public const uint GL_LINE_SMOOTH_HINT = 0x0C52;                          //3154 (0xC52)
        public const uint GL_POLYGON_SMOOTH_HINT = 0x0C53;                           //3155 (0xC53)
        public const uint GL_FOG_HINT = 0x0C54;                                  //3156 (0xC54)
        public const uint GL_DONT_CARE = 0x1100;                                 //4352 (0x1100)
        public const uint GL_FASTEST = 0x1101;                                   //4353 (0x1101)
        public const uint GL_NICEST = 0x1102;                                    //4354 (0x1102)



        //=== Blend Functions
        public const uint GL_ZERO = 0x0000;                                      //0
        /// <summary>
        /// Blend factors for glBlendFunc; the usual alpha blend is glBlendFunc(GL_SRC_ALPHA,
        /// GL_ONE_MINUS_SRC_ALPHA) after glEnable(GL_BLEND).
        /// </summary>
        public const uint GL_ONE = 0x0001;                                       //1
        public const uint GL_SRC_COLOR = 0x0300;                                 //768 (0x0300)
        public const uint GL_ONE_MINUS_SRC_COLOR = 0x0301;                       //769 (0x0301)
        public const uint GL_SRC_ALPHA = 0x0302;                                 //770 (0x0302)
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;                       //771 (0x0303)
        public const uint GL_DST_ALPHA = 0x0304;                                 //772 (0x0304)
        public const uint GL_ONE_MINUS_DST_ALPHA = 0x0305;                           //773 (0x0305)
        public const uint GL_DST_COLOR = 0x0306;                                 //774 (0x0306)
        public const uint GL_ONE_MINUS_DST_COLOR = 0x0307;                       //775 (0x0307)
        public const uint GL_SRC_ALPHA_SATURATE = 0x0308;                            //776 (0x0308)
        #endregion  //for API 関数

        #region for API
        //***DLL名
        public const string KER_DLL = "kernel32.dll";
        /// <summary>
        /// The names must be const because DllImport attribute arguments have to be compile-time
        /// constants; OGL_DLL is also passed to LoadLibrary in OpenGLInit.
        /// </summary>
        public const string OGL_DLL = "opengl32.dll";
        public const string GDI_DLL = "gdi32.dll";
        public const string USR_DLL = "user32.dll";
        //***DllImport
        [DllImport(KER_DLL, EntryPoint = "LoadLibrary")]
        public static extern uint LoadLibrary(string lpFileName);

        /// <summary>
        /// Window, device-context and rendering-context handles are all carried as uint here, and 0
        /// is treated throughout the class as "no handle".
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "wglGetCurrentContext")]
        public static extern uint wglGetCurrentContext();
        [DllImport(OGL_DLL, EntryPoint = "wglMakeCurrent")]
        public static extern int wglMakeCurrent(uint hdc, uint hglrc);
        /// <summary>
        /// wglCreateContext returns 0 on failure, and the hRC == 0 checks in OnPaint, Dispose and
        /// Check_hRC rely on that value.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "wglCreateContext")]
        public static extern uint wglCreateContext(uint hdc);
        [DllImport(OGL_DLL, EntryPoint = "wglDeleteContext")]
        public static extern int wglDeleteContext(uint hglrc);

        /// <summary>
        ///		BackGround Color変更
        /// </summary>
        /// <example> glClearColor(0.0f, 0.0f, 0.0f, 0.0f) </example>
        /// <param name="red">赤0.0 - 1.0</param>
        /// <param name="green">緑0.0 - 1.0</param>
        /// <param name="blue">青0.0 - 1.0</param>
        /// <param name="alpha">不明</param>
        [DllImport(OGL_DLL, EntryPoint = "glClearColor")]
        public static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport(OGL_DLL, EntryPoint = "glClearAccum")]
        public static extern void glClearAccum(float red, float green, float blue, float alpha);
        /// <summary>
        /// Taking AttribMask rather than uint lets callers combine the flag bits with | and pass
        /// them without casts.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glClear")]
        public static extern void glClear(AttribMask mask);

        [DllImport(OGL_DLL, EntryPoint = "glColor3f")]
        public static extern void glColor3f(float red, float green, float blue);
        [DllImport(OGL_DLL, EntryPoint = "glColor4f")]
        public static extern void glColor4f(float red, float green, float blue, float alpha);

        [DllImport(OGL_DLL, EntryPoint = "glOrtho")]
        public static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);

        /// <summary>
        /// glBegin opens a primitive that glEnd must close, and only vertex, color and similar
        /// per-vertex calls are allowed in between.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glBegin")]
        public static extern void glBegin(uint mode);                                                //4, 0x04
        [DllImport(OGL_DLL, EntryPoint = "glVertex2f")]
        public static extern void glVertex2f(float x, float y);
        [DllImport(OGL_DLL, EntryPoint = "glEnd")]
        public static extern void glEnd();
        [DllImport(OGL_DLL, EntryPoint = "glFlush")]
        public static extern void glFlush();

        [DllImport(OGL_DLL, EntryPoint = "glViewport")]
        public static extern void glViewport(int x, int y, int width, int height);

        [DllImport(OGL_DLL, EntryPoint = "glMatrixMode")]
        public static extern void glMatrixMode(uint mode);

        [DllImport(OGL_DLL, EntryPoint = "glLoadIdentity")]
        public static extern void glLoadIdentity();

        /// <summary>
        /// The underlying type is uint so that the enum value marshals with the same width as a
        /// GLenum and glShadeModel can take it directly.
        /// </summary>
        public enum ShadingModel : uint                                                 //glShadeModel用
        {
            GL_FLAT = 0x1d00,                                           // 7424
            GL_SMOOTH = 0x1d01                                          // 7425
        }

        [DllImport(OGL_DLL, EntryPoint = "glShadeModel")]
        public static extern void glShadeModel(ShadingModel mode);

        [DllImport(OGL_DLL, EntryPoint = "glClearDepth")]
        public static extern void glClearDepth(double depth);

        [DllImport(OGL_DLL, EntryPoint = "glPushMatrix")]
        public static extern void glPushMatrix();
        [DllImport(OGL_DLL, EntryPoint = "glPopMatrix")]
        public static extern void glPopMatrix();

        /// <summary>
        /// None of the imports here takes DepthMode, so its members are passed to glEnable or
        /// glGetIntegerv with a (uint) cast, e.g. glEnable((uint)DepthMode.GL_DEPTH_TEST).
        /// </summary>
        public enum DepthMode : uint
        {
            GL_DEPTH_RANGE = 0x0B70,                                        //2928 (0xB70)
            GL_DEPTH_TEST = 0x0B71,                                         //2929 (0xB71)
            GL_DEPTH_WRITEMASK = 0x0B72,                                    //2930 (0xB72)
            GL_DEPTH_CLEAR_VALUE = 0x0B73,                                  //2931 (0xB73)
            GL_DEPTH_FUNC = 0x0B74                                          //2932 (0xB74)
        }

        /// <summary>
        /// Used as the face argument of glPolygonMode, where GL_FRONT, GL_BACK and
        /// GL_FRONT_AND_BACK are the meaningful values.
        /// </summary>
        public enum DrawBufferMode : uint
        {
            GL_NONE = 0,                                    //0
            GL_FRONT_LEFT = 0x0400,                     //1024 (0x400)
            GL_FRONT_RIGHT = 0x0401,                    //1025 (0x401)
            GL_BACK_LEFT = 0x0402,                      //1026 (0x402)
            GL_BACK_RIGHT = 0x0403,                     //1027 (0x403)
            GL_FRONT = 0x0404,                          //1028 (0x404)
            GL_BACK = 0x0405,                           //1029 (0x405)
            GL_LEFT = 0x0406,                           //1030 (0x406)
            GL_RIGHT = 0x0407,                          //1031 (0x407)
            GL_FRONT_AND_BACK = 0x0408,                 //1032 (0x408)
            GL_AUX0 = 0x0409,                           //1033 (0x409)
            GL_AUX1 = 0x040A,                           //1034 (0x40A)
            GL_AUX2 = 0x040B,                           //1035 (0x40B)
            GL_AUX3 = 0x040C                            //1036 (0x40C)
        }

        public enum PolygonMode : uint                              //glPolygonMode パラメータ
        {
            GL_POINT = 0x1b00,                          // 6912 (0x1B00)
            GL_LINE = 0x1b01,                           //6913 (0x1B01)
            GL_FILL = 0x1b02                            //6914 (0x1B02)
        }

        [DllImport(OGL_DLL, EntryPoint = "glPolygonMode")]
        public static extern void glPolygonMode(DrawBufferMode face, PolygonMode mode);

        [DllImport(OGL_DLL, EntryPoint = "glTranslatef")]
        public static extern void glTranslatef(float x, float y, float z);

        [DllImport(OGL_DLL, EntryPoint = "glRotatef")]
        public static extern void glRotatef(float angle, float x, float y, float z);

        [DllImport(OGL_DLL, EntryPoint = "glVertex3f")]
        public static extern void glVertex3f(float x, float y, float z);

        [DllImport(OGL_DLL, EntryPoint = "glEnable")]
        public static extern void glEnable(uint cap);

        [DllImport(OGL_DLL, EntryPoint = "glHint")]
        public static extern void glHint(uint target, uint mode);

        [DllImport(OGL_DLL, EntryPoint = "glBlendFunc")]
        public static extern void glBlendFunc(uint sfactor, uint dfactor);

        [DllImport(OGL_DLL, EntryPoint = "glDisable")]
        public static extern void glDisable(uint cap);

        [DllImport(OGL_DLL, EntryPoint = "glPolygonOffset")]
        public static extern void glPolygonOffset(float factor, float units);

        [DllImport(OGL_DLL, EntryPoint = "glRasterPos3f")]
        public static extern void glRasterPos3f(float x, float y, float z);

        [DllImport(OGL_DLL, EntryPoint = "glLineWidth")]
        public static extern void glLineWidth(float width);

        [DllImport(OGL_DLL, EntryPoint = "glEdgeFlag")]
        public static extern void glEdgeFlag(bool flag);

        [DllImport(OGL_DLL, EntryPoint = "glLoadName")]
        public static extern void glLoadName(uint name);

        /// <summary>
        /// The native side writes as many values as pname returns, so the array must be sized for
        /// that count before the call.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glGetIntegerv")]
        public static extern void glGetIntegerv(uint pname, int[] prms);

        [DllImport(OGL_DLL, EntryPoint = "glGetDoublev")]
        public static extern void glGetDoublev(uint pname, double[] prms);

        /// <summary>
        /// size is the number of uint entries in buffer, and the hit records are written there
        /// while GL_SELECT is active.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glSelectBuffer")]
        public static extern void glSelectBuffer(uint size, uint[] buffer);

        /// <summary>
        /// When leaving GL_SELECT, the return value is the number of hits, or negative if the
        /// buffer overflowed.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glRenderMode")]
        public static extern int glRenderMode(uint mode);

        /// <summary>
        /// glInitNames empties the name stack; glPushName adds a name and glLoadName replaces the
        /// top one, so glLoadName needs at least one name pushed first.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glInitNames")]
        public static extern void glInitNames();

        [DllImport(OGL_DLL, EntryPoint = "glPushName")]
        public static extern void glPushName(uint name);

        [DllImport(OGL_DLL, EntryPoint = "glPopName")]
        public static extern void glPopName();

        /// <summary>
        /// pixels must point to memory the caller owns; with GL_RGB and GL_UNSIGNED_BYTE a 100x50
        /// area needs 100*3*50 = 15000 bytes, and rows are padded to the pack alignment (4 by
        /// default), which needs no padding here because 300 is a multiple of 4.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glReadPixels")]
        public static extern void glReadPixels(int x, int y, int width, int height, uint format, uint type, System.IntPtr pixels);
        [DllImport(OGL_DLL, EntryPoint = "glDrawPixels")]
        public static extern void glDrawPixels(int width, int height, uint format, uint type, System.IntPtr pixels);

        /// <summary>
        /// Commands issued between glNewList and glEndList are stored under the list number, and
        /// glCallList replays them.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glNewList")]
        public static extern void glNewList(uint list, uint mode);
        [DllImport(OGL_DLL, EntryPoint = "glEndList")]
        public static extern void glEndList();
        [DllImport(OGL_DLL, EntryPoint = "glCallList")]
        public static extern void glCallList(uint list);

        /// <summary>
        /// Both array overloads read three floats, so the array needs at least three elements.
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glVertex3fv")]
        public static extern void glVertex3fv(float[] x);
        [DllImport(OGL_DLL, EntryPoint = "glColor3fv")]
        public static extern void glColor3fv(float[] v);
        [DllImport(OGL_DLL, EntryPoint = "glPointSize")]
        public static extern void glPointSize(float size);
        /// <summary>
        /// Each bit of pattern, lowest first, is repeated factor pixels; 0x00FF with factor 2 gives
        /// 16 pixels on and 16 off, and it applies only after glEnable(GL_LINE_STIPPLE).
        /// </summary>
        [DllImport(OGL_DLL, EntryPoint = "glLineStipple")]
        public static extern void glLineStipple(int factor, ushort pattern);


        /// <summary>
        /// The type is byte because the value is stored in the byte field iPixelType.
        /// </summary>
        public enum PixelTypes : byte                                   //PFD_PIXEL_TYPE_RGBA 等に使用
        {
            PFD_TYPE_RGBA = 0,          ///RGBAカラーモードに設定
            PFD_TYPE_COLORINDEX = 1     ///カラーインデックスモードに設定
        }

        /// <summary>
        /// The type is sbyte because PFD_UNDERLAY_PLANE is -1 and the field iLayerType is sbyte.
        /// </summary>
        public enum LayerTypes : sbyte                              //PFD_LAYER_TYPE 等に使用
        {
            PFD_MAIN_PLANE = 0,
            PFD_OVERLAY_PLANE = 1,
            PFD_UNDERLAY_PLANE = -1
        }

        /// <summary>
        /// Sequential layout reproduces the Win32 structure: 2 + 2 + 4 bytes, then 20 one-byte
        /// fields, then three UInt32 values, for 40 bytes in all, which is what Marshal.SizeOf
        /// reports for nSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PIXELFORMATDESCRIPTOR
        {
            public UInt16 nSize;          //PIXELFORMATDESCRIPTOR構造体体のバイト数（sizeof(PIXELFORMATDESCRIPTOR)を設定）
            public UInt16 nVersion;       //PIXELFORMATDESCRIPTOR構造体のバージョン番号
            public UInt32 dwFlags;        //PIXELFORMATを構成するビットフラグ
            public byte iPixelType;     //ピクセルデータの型 PFD_TYPE_RGBA , PFD_TYPE_COLORINDEX
            public byte cColorBits;     //カラーバッファのビットプレーン数
            public byte cRedBits;       //赤カラーのプレーン数
            public byte cRedShift;      //赤カラーのビットプレーン数
            public byte cGreenBits;     //緑カラーのプレーン数
            public byte cGreenShift;    //緑カラーのビットプレーン数
            public byte cBlueBits;      //青カラーのプレーン数
            public byte cBlueShift;     //青カラーのビットプレーン数
            public byte cAlphaBits;     //α値のプレーン数
            public byte cAlphaShift;    //α値のビットプレーン数
            public byte cAccumBits;     //アキュムレートバッファのビットプレーン数（カラーバッファのビットの1部抽出）
            public byte cAccumRedBits;  //赤用アキュムレートバッファのビットプレーン数（同様）
            public byte cAccumGreenBits;//緑用アキュムレートバッファのビットプレーン数（同様）
            public byte cAccumBlueBits; //青用アキュムレートバッファのビットプレーン数（同様）
            public byte cAccumAlphaBits;//α用アキュムレートバッファのビットプレーン数（同様）
            public byte cDepthBits;     //深度バッファのビット数
            public byte cStencilBits;   //ステンシルバッファのビット数（カラーバッファのビットの1部抽出）
            public byte cAuxBuffers;    //補助バッファのビット数（カラーバッファのビットの1部抽出）
            public sbyte iLayerType;    //描画面の範囲。(PFD_MAIN_PLANE等)
            public byte bReserved;      //予約領域。0でない場合エラー
            public UInt32 dwLayerMask;    //使用不可。0に設定
            public UInt32 dwVisibleMask;  //使用不可。0に設定
            public UInt32 dwDamageMask;   //使用不可。0に設定
        }

        [Flags]
        public enum PFD_Flags : uint                                    //操作モードの設定(PIXELFORMATDESCRIPTORのdwFLags)３２ビットに指定・区切り
        {
            PFD_DOUBLEBUFFER = 0x00000001,         //ダブルバッファリングモードに設定                     0-31
            PFD_STEREO = 0x00000002,         //左右両方のカラーバッファを持たせる                             0-30
            PFD_DRAW_TO_WINDOW = 0x00000004,         //uintウィンドウへの描画モード（WIN版）            0-29
            PFD_DRAW_TO_BITMAP = 0x00000008,         //ビットマップへの描画モード（WIN版）
            PFD_SUPPORT_GDI = 0x00000010,         //GDI描画を有効に設定（0-27、2^4
            PFD_SUPPORT_OPENGL = 0x00000020,         //OpenGL描画を有効に設定（1-29、2^5
            PFD_GENERIC_FORMAT = 0x00000040,         //ミニドライバでサポートされないPIXELFORMAT指示時 0-25
            PFD_NEED_PALETTE = 0x00000080,
            PFD_NEED_SYSTEM_PALETTE = 0x00000100,
            PFD_SWAP_EXCHANGE = 0x00000200,
            PFD_SWAP_COPY = 0x00000400,
            PFD_SWAP_LAYER_BUFFERS = 0x00000800,
            PFD_GENERIC_ACCELERATED = 0x00001000,         //ミニドライバでサポートされるPIXELFORMAT指示時
            PFD_SUPPORT_DIRECTDRAW = 0x00002000
        }



        //***DLL 呼出し
        //GDI
        [DllImport(GDI_DLL, EntryPoint = "ChoosePixelFormat")]
        public static extern int ChoosePixelFormat(uint hdc, ref PIXELFORMATDESCRIPTOR ppfd);
        /// <summary>
        /// A window's pixel format can be set only once, so this succeeds only on the first call
        /// for a given window.
        /// </summary>
        [DllImport(GDI_DLL, EntryPoint = "SetPixelFormat")]
        public static extern int SetPixelFormat(uint hdc, int iPixelFormat, ref PIXELFORMATDESCRIPTOR ppfd);
        /// <summary>
        /// With PFD_DOUBLEBUFFER set, this shows the back buffer the GL calls drew into.
        /// </summary>
        [DllImport(GDI_DLL, EntryPoint = "SwapBuffers")]
        public static extern int SwapBuffers(uint hdc);
        [DllImport(GDI_DLL, EntryPoint = "GetPixelFormat")]
        public static extern int GetPixelFormat(uint hdc);
        /// <summary>
        /// Fills ppfd with the full description of format number iPixelFormat; nBytes tells the
        /// function how much of the structure it may write.
        /// </summary>
        [DllImport(GDI_DLL, EntryPoint = "DescribePixelFormat")]
        public static extern int DescribePixelFormat(uint hdc, int iPixelFormat, uint nBytes, ref PIXELFORMATDESCRIPTOR ppfd);

        //USR
        [DllImport(USR_DLL, EntryPoint = "GetDC")]
        public static extern uint GetDC(uint hWnd);
        /// <summary>
        /// Pairs with GetDC, and Dispose calls it with the same window handle that OpenGLInit used.
        /// </summary>
        [DllImport(USR_DLL, EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(uint hWnd, uint hDC);
        #endregion  //for API

        #region for 描画に使用する変数
        /// <summary>
        /// hDC and hRC stay 0 until initialization succeeds; they are public so that callers can
        /// pass them to their own wgl or SwapBuffers calls.
        /// </summary>
        public uint hDC = 0;
        public uint hRC = 0;
        protected uint hModuleGDI = 0;
        protected uint hModuleOGL = 0;
        protected uint hModuleGLU = 0;
        /// <summary>
        /// Holds the requested format after OpenGLInit and is then overwritten by the constructor
        /// with the format the driver actually picked.
        /// </summary>
        PIXELFORMATDESCRIPTOR pfd;
        private System.ComponentModel.IContainer components;
        #endregion      //for 描画に使用する変数

        #region for 描画までの接続処理
        //=====================================================
        //	接続処理
        //
        public GL()
        {
            // The handlers are wired before OpenGLInit, which reads Handle and so creates the
            // window.
            InitializeComponent();

            //***TestGLの生成　親はthis
            // Without opengl32/wgl (Mono on Linux) hDC and hRC stay 0 and the control paints only
            // its background.
            try { OpenGLInit(); }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { return; }

            //pfd現在のウィンドウのカラー属性を取得
            Int32 iPixel = GetPixelFormat(hDC);
            // The format read back can differ from the request, for example with more depth bits,
            // because ChoosePixelFormat returns the closest match; the context is created
            // afterwards because wglCreateContext needs a DC whose pixel format is already set.
            DescribePixelFormat(hDC, iPixel, (UInt32)Marshal.SizeOf(pfd), ref pfd);



            //Create a new OpenGL rendering context.
            hRC = wglCreateContext(hDC);
        }
        #endregion  //for 描画までの接続処理

        #region for 制御変数
        #region イベント
        /// <summary>
        /// Raised by OnPaint after the context is current; handlers draw with the gl* calls and
        /// then call SwapBuffer to show the frame.
        /// </summary>
        public event PaintEventHandler Draw = null;
        /// <summary>
        /// These mouse events fire only for the left button; MsUp and MsMove also need the mouse to
        /// be captured, while MsWheel fires for any wheel input.
        /// </summary>
        public event MouseEventHandler MsDoubleClick = null;
        public event MouseEventHandler MsDown = null;
        public event MouseEventHandler MsUp = null;
        public event MouseEventHandler MsMove = null;
        public event MouseEventHandler MsWheel = null;
        /// <summary>
        /// ArKeyDown fires on every key press, while ArKeyUp fires only when Up or Down is
        /// released.
        /// </summary>
        public event EventHandler ArKeyDown = null;
        public event EventHandler ArKeyUp = null;
        #endregion  //イベント
        /// <summary>
        /// AngleX starts at -90 while AngleY and AngleZ start at 0; the control itself never
        /// changes them.
        /// </summary>
        public float AngleX = -90.0f;
        public float AngleY;
        public float AngleZ;
        /// <summary>
        /// Changed by one step per Up or Down key press, with no upper or lower bound.
        /// </summary>
        public int AngV = 0;
        /// <summary>
        /// bCtrl is reset to false in GL_KeyUp on any key release.
        /// </summary>
        public bool bCtrl = false;
        public bool bShift = false;
        #endregion  //for 制御変数

        #region for GLからのイベント受け取り処理
        //=====================================================
        //	破棄処理
        //
        ~GL()
        {
            Dispose(true);
        }

        //=====================================================
        //	破棄処理
        //
        protected override void Dispose(bool disposing)
        {
            // Managed members and native handles are released only on the disposing path;
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                try
                {
                    // The context is deleted before the DC is released, because it was created on
                    // that DC.
                    if (hRC != 0)
                        wglDeleteContext(hRC);
                    if (hDC != 0)
                        ReleaseDC((uint)Handle, hDC);
                }
                //WM_DESTROYが切った時点でハンドル解放されているため、例外処理
                catch (Exception)
                {
                }
            }
            // Lets Control destroy the window handle after the GL context and DC are released.
            base.Dispose(disposing);
        }

        //=====================================================
        //	描画処理
        //
        protected override void OnPaint(PaintEventArgs eventArgs)
        {
            //OpenGLコンテキストにドライバ、（Draw）、V座標変換
            if (hRC == 0) { eventArgs.Graphics.Clear(BackColor); return; }
            // Binding the context on every paint makes the Draw handler's gl* calls target this
            // control even if another context was made current since the last paint.
            wglMakeCurrent(hDC, hRC);
            // With no Draw handler, nothing is drawn and nothing is swapped.
            if (Draw != null)
                Draw(this, eventArgs);
        }
        #endregion  //for GLからのイベント受け取り処理

        #region for OpenGL 	初期化処理
        //=====================================================
        //	//初期化処理
        //
        protected bool OpenGLInit()
        {
            // LoadLibrary returns 0 on failure; ApplicationException is not one of the exception
            // types the constructor filters, so it leaves the constructor.
            if (LoadLibrary(OGL_DLL) == 0)
            {
                throw new ApplicationException("Cannot open opengl32.dll");
            }
            // Reading Handle creates the window handle if it doesn't exist yet, so the DC always
            // belongs to a real window.
            hDC = GetDC((uint)Handle);



            int iPixelFormat;
            // A new struct starts with every field zero, so the explicit zero settings below only
            // restate those defaults.
            pfd = new PIXELFORMATDESCRIPTOR();


            // Marshal.SizeOf gives 40 for this layout.
            pfd.nSize = (UInt16)Marshal.SizeOf(pfd);       //PIXELFORMATDESCRIPTOR のサイズ (自動取得）
            pfd.nVersion = 1;                          //バージョン番号
            // The flags are distinct single bits, so + gives the same result as |: 4 + 1 + 32 =
            // 0x25.
            pfd.dwFlags = (uint)PFD_Flags.PFD_DRAW_TO_WINDOW +
            (uint)PFD_Flags.PFD_DOUBLEBUFFER +
            (uint)PFD_Flags.PFD_SUPPORT_OPENGL;           //ウィンドウ、OpenGl、ダブルバッファ　使用指示


            pfd.iPixelType = (byte)PixelTypes.PFD_TYPE_RGBA;      //RGBAカラーモードに設定
            // Only the total color depth is requested; the zero per-channel counts leave the split
            // to the driver.
            pfd.cColorBits = 24;                       //カラーバッファに使用するビットプレーン数
            pfd.cRedBits = 0;                        //赤カラーに使用するビットプレーン数
            pfd.cRedShift = 0;                       //赤カラーのビットプレーン数
            pfd.cGreenBits = 0;                      //緑カラーに使用するビットプレーン数
            pfd.cGreenShift = 0;                     //緑カラーのビットプレーン数
            pfd.cBlueBits = 0;                       //青カラーに使用するビットプレーン数
            pfd.cBlueShift = 0;                      //青カラーのビットプレーン数
            pfd.cAlphaBits = 0;                      //α値に使用するビットプレーン数
            pfd.cAlphaShift = 0;                     //α値のビットプレーン数
            pfd.cAccumBits = 0;                      //アキュムレートバッファに使用するビットプレーン数（カラーバッファのビットの1部抽出）
            pfd.cAccumRedBits = 0;                   //赤用アキュムレートバッファに使用するビットプレーン数（同様）
            pfd.cAccumGreenBits = 0;                 //緑用アキュムレートバッファに使用するビットプレーン数（同様）
            pfd.cAccumBlueBits = 0;                  //青用アキュムレートバッファに使用するビットプレーン数（同様）
            pfd.cAccumAlphaBits = 0;                 //α用アキュムレートバッファに使用するビットプレーン数（同様）
            // A 16-bit depth buffer is requested so that depth testing can work once the caller
            // enables GL_DEPTH_TEST.
            pfd.cDepthBits = 16;                    //深度バッファのビット数
            pfd.cStencilBits = 0;                    //ステンシルバッファのビット数（カラーバッファのビットの1部抽出）
            pfd.cAuxBuffers = 0;                     //補助バッファのビット数（カラーバッファのビットの1部抽出）
            pfd.iLayerType = (sbyte)LayerTypes.PFD_MAIN_PLANE;    //描画面の範囲。(PFD_MAIN_PLANE等)
            pfd.bReserved = 0;                       //予約領域。0でない場合エラー
            pfd.dwLayerMask = 0;                     //使用不可。0に設定
            pfd.dwVisibleMask = 0;                   //使用不可。0に設定
            pfd.dwDamageMask = 0;                    //使用不可。0に設定


            // choose a compatible pixel format
            if ((iPixelFormat = ChoosePixelFormat(hDC, ref pfd)) == 0)
            {
                return false;
            }
            // set the pixel format of the device context
            if (SetPixelFormat(hDC, iPixelFormat, ref pfd) == 0)
            {
                // The format can't be applied, for example if one was already set on this window,
                // so false is returned and no new format is set.
                return false;
            }
            // true means the DC now has the chosen format, which wglCreateContext in the
            // constructor requires.
            return true;
        }
        #endregion  //for OpenGL 初期化処理
        #region for 表画面へ転送 SwapBuger
        public void SwapBuffer()
        {
            // Call this at the end of the Draw handler; until then the frame exists only in the
            // back buffer.
            SwapBuffers(hDC);
        }
        #endregion  //for 表画面へ転送 SwapBuger

        #region for hRC状態確認
        /// <summary>
        /// Reports whether the constructor created a context, so callers can skip GL setup when
        /// initialization was skipped or failed.
        /// </summary>
        public bool Check_hRC()
        {
            if (hRC == 0)
                return false;
            return true;
        }
        #endregion  //for hRC状態確認

        /// <summary>
        /// Skipping the background erase stops the control from flashing BackColor before the GL
        /// frame is swapped in; when there is no context, OnPaint clears with BackColor itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Wheel input is forwarded regardless of which mouse button is held.
        /// </summary>
        private void GL_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (MsWheel != null)
                MsWheel(this, e);
        }

        /// <summary>
        /// A double-click with any other button is ignored.
        /// </summary>
        private void GL_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && MsDoubleClick != null)
                MsDoubleClick(this, e);
        }

        /// <summary>
        /// Only a left press is forwarded; the press also starts mouse capture, which MsUp and
        /// MsMove check.
        /// </summary>
        private void GL_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && MsDown != null)
                MsDown(this, e);
        }

        /// <summary>
        /// Capture is true only while the button pressed on this control is held, so a release that
        /// started elsewhere is not forwarded.
        /// </summary>
        private void GL_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Capture && e.Button == System.Windows.Forms.MouseButtons.Left && MsUp != null)
                MsUp(this, e);
        }

        /// <summary>
        /// Move events go out only while the left button is held, so MsMove reports left-button
        /// drags only.
        /// </summary>
        private void GL_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Capture && e.Button == System.Windows.Forms.MouseButtons.Left && MsMove != null)
                MsMove(this, e);
        }

        /// <summary>
        /// Arrow keys are normally used for focus navigation and never reach KeyDown; returning
        /// true keeps them in the control. keyData includes modifiers, so Shift+Left arrives as
        /// Keys.Left | Keys.Shift, matches no case and falls through to the base rule.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.ShiftKey:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Shift:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// KeyCode has the modifiers removed, so Shift+Up also counts; three Up presses and then
        /// one Down leave AngV two steps above where it started.
        /// </summary>
        private void GL_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                AngV += 1;
            }

            else if (e.KeyCode == Keys.Down)
            {
                AngV -= 1;
            }

            // ArKeyDown is raised for every key, after AngV has been updated, so handlers see the
            // new value.
            if (ArKeyDown != null)
            {
                ArKeyDown(this, new System.EventArgs());
            }
        }

        private void GL_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // bCtrl is cleared on any key release, not only the Ctrl key.
            bCtrl = false;
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (ArKeyUp != null)
                {
                    ArKeyUp(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Registers the private handlers that filter and re-raise input; SuspendLayout and
        /// ResumeLayout(false) bracket the setup without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // GL
            //
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GL_MouseMove);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.GL_MouseWheel);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GL_MouseDoubleClick);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GL_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GL_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GL_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GL_KeyDown);
            this.ResumeLayout(false);

        }

    }
}
