/*
 * Keeps global conversion factors between millimetres, points and pixels; the pixel-based ones
 * start at 96-DPI values until InitFactor rewrites them for the real DPI.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SelvaDex
{
    public static class CPITGlobal
    {
        public static float Factor1 = (float) 25.4;
        public static float Factor2 = 72;
        public static float Factor3 = (float) 0.352778;
        public static float Factor4 = (float) 2.83465;
        public static float Factor5 = 96;
        public static float Factor6 = (float) 0.2645;
        public static float Factor7 = (float) 1.33333;
        public static float Factor8 = (float) 0.75;

        /// <summary>
        /// At 120 DPI this gives about 0.2117 mm per pixel, 1.667 pixels per pt and 0.6 pt per
        /// pixel, while Factor1 to Factor4 stay fixed.
        /// </summary>
        public static void InitFactor(float dpi)
        {
            Factor5 = dpi; //当前DPI
            Factor6 = (float) 25.4/dpi; //当前1像素占多少mm
            Factor7 = dpi/72; //当前1pt占多少象素
            Factor8 = 72/dpi;
        }
    }
}
