/*
 * Appends debug messages to a log file, each with a timestamp and a line break. WriteLog writes
 * only in debug mode, while AppendText always writes.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SelvaDex
{
    class TextUtil
    {
        internal static void WriteLog(string logFilePath, string message)
        {
            if (NorriRa.inDebugMode)
            {
                string bufInfo = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + "\r\n";
                AppendText(logFilePath, bufInfo);
            }
        }
        internal static void AppendText(string logFilePath, string message)
        {
            // AppendAllText creates the file if it is missing and writes with no debug check.
            File.AppendAllText(logFilePath, message);
        }
    }
}
