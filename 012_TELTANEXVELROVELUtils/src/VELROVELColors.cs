/*
 * Holds the shared palette as public static Color fields, which static initializers set once when
 * the class is first used. The fields are not readonly, so an assignment anywhere changes the
 * color that every later reader sees.
 */
using System.Drawing;

namespace TELTANEX.VELROVEL.Utils
{
    public static class VELROVELColors
    {
        /// <summary>
        /// Color.Transparent has alpha 0, so anything painted with it leaves the background
        /// visible.
        /// </summary>
        public static Color Transparent = Color.Transparent;
        public static Color Black = Color.Black;

        /// <summary>
        /// 인광표시창의 가장어두운색
        /// </summary>
        public static Color Gray2 = Color.FromArgb(0x2A, 0x26, 0x25);


        /// <summary>
        /// 인광표시창의 X의 색
        /// </summary>
        public static Color Gray3 = Color.FromArgb(0x3C, 0x39, 0x37);

        /// <summary>
        /// 인광표시의 ㅣ배경
        /// </summary>
        public static Color Gray4 = Color.FromArgb(0x5E, 0x5C, 0x5C);

        /// <summary>
        /// 인광표시의 I
        /// </summary>
        public static Color Gray5 = Color.FromArgb(0x70, 0x6F, 0x6E);

        /// <summary>
        /// The three-argument Color.FromArgb takes red, green and blue and sets alpha to 255, so
        /// these grays and every other hex triple here are fully opaque.
        /// </summary>
        public static Color Gray6 = Color.FromArgb(0x84, 0x83, 0x82);
        public static Color Gray7 = Color.FromArgb(0x9B, 0x9A, 0x9A);
        public static Color Gray8 = Color.FromArgb(0xB6, 0xB5, 0xB5);
        /// <summary>
        /// 상태표시창의 배경
        /// </summary>
        public static Color Gray9 = Color.FromArgb(0xDF, 0xDF, 0xDF);
        /// <summary>
        /// 상태표시창의 사각형 OFF
        /// </summary>
        public static Color Gray10 = Color.FromArgb(0x78, 0x78, 0x78);

        public static Color Yellow = Color.FromArgb(0xFF, 0xF1, 0x00);

        /// <summary>
        /// 파일참소ㅏ 경고창 배경
        /// </summary>
        public static Color Red1 = Color.FromArgb(0xFF, 0x63, 0x60);

        public static Color Red2 = Color.FromArgb(0xB4, 0x00, 0x00);

        public static Color Red3 = Color.FromArgb(0x7F, 0x13, 0x14);
        public static Color Green1 = Color.FromArgb(0x91, 0xD3, 0x37);
        public static Color Green2 = Color.FromArgb(0x5D, 0x60, 0x26);
        public static Color Blue1 = Color.FromArgb(0x31, 0x58, 0xD0);
        public static Color Blue2 = Color.FromArgb(0x00, 0x1F, 0x3C);

        public static Color LightBlue = Color.FromArgb(0x5B, 0xC8, 0xF2);
        public static Color LightCoral = Color.LightCoral;
        /// <summary>
        /// Takes the red, green and blue of Color.Red and replaces alpha with 150 of 255, about 59%
        /// opacity, so whatever lies underneath shows through.
        /// </summary>
        public static Color TransparentRed = Color.FromArgb(150, Color.Red);


        /// <summary>
        /// 상태표시창 버튼 항목조회 버튼
        /// 상태표시창 현원버튼
        /// </summary>
        public static Color COLOR_BUTTON_YELLOW = Color.Yellow;

        /// <summary>
        /// On 상태, 확대
        /// </summary>
        public static Color COLOR_BUTTON_ON_Red = Color.FromArgb(0xFF, 0xD3, 0x4B);
        /// <summary>
        /// On 상태, 기본상태
        /// </summary>
        public static Color COLOR_BUTTON_ON_RedDark = Color.FromArgb(0xFF, 0x88, 0x58);
        /// <summary>
        /// Like the Red pair above, the Green and Gray entries come as a base color followed by a
        /// Dark variant.
        /// </summary>
        public static Color COLOR_BUTTON_ON_Green = Color.FromArgb(0x91, 0xD3, 0x4B);
        public static Color COLOR_BUTTON_ON_GreenDark = Color.FromArgb(0x85, 0x88, 0x58);
        public static Color COLOR_BUTTON_OFF_Gray = Color.FromArgb(0xE1, 0xE1, 0xE1);
        public static Color COLOR_BUTTON_OFF_GrayDark = Color.FromArgb(0xA0, 0xA0, 0xA0);
        /// <summary>
        /// These reuse named System.Drawing colors instead of hex triples, so their values come
        /// from the library's known-color table.
        /// </summary>
        public static Color COLOR_CELL_Blue = Color.LightBlue;
        public static Color COLOR_CELL_BlueDark = Color.CornflowerBlue;
    }

}
