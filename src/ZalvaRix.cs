/*
 * Gives the DPI of a Graphics made for the desktop window handle relative to 96 on each axis, so
 * 144 DPI yields 1.5 and 96 yields 1.
 */
using System.Drawing;

namespace SelvaDex
{
    // <summary>
    // 屏幕缩放比例：主屏 DPI 相对 96 的倍数
    // </summary>
    public class ZalvaRix
    {
        public float ScaleX;
        public float ScaleY;

        public static ZalvaRix PrimaryScreen
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(System.IntPtr.Zero))
                {
                    return new ZalvaRix { ScaleX = g.DpiX / 96f, ScaleY = g.DpiY / 96f };
                }
            }
        }
    }
}
