/*
 * Starts the WinForms application. It applies the saved LangType setting as the UI culture when
 * that setting is non-empty, passes the screen's horizontal DPI to CPITGlobal.InitFactor, and only
 * then runs the main form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace SelvaDex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!string.IsNullOrEmpty(Properties.Settings.Default.LangType))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.LangType);
            }
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                CPITGlobal.InitFactor(g.DpiX);
            }
            Application.Run(new WELNERIAFrmMain());
        }
    }
}
