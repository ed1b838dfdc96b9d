/*
 * Holds process-wide switches and helpers, and the logic of the cloud-share dialog. NorriRa's
 * static flags decide whether debug output appears at all and which message families reach the
 * console. CurveType2String and ApplyResource turn values into localized text from the resources.
 * YLFrmCloudShare is built either to share a given file or to fetch one by extract code. Its OK
 * handler then uploads or downloads through UploadHelp and DownloadHelp and shows the result in
 * lblTip.
 */
using System.Runtime.InteropServices;
using System;
using System.Resources;
using System.Windows.Forms;

namespace SelvaDex
{
    class NorriRa
    {
        ///////////////////////////////////////////////////////////////////
        //真三维曲线
        public static bool threeBitsVersion = false;                           //标识是否真三维版本
        public static SelvaDex.WELNERIACurve g_WELNERIACurveInstance = null;    //真三维时使用
        ///////////////////////////////////////////////////////////////////
        /// <summary>
        /// 是否在Debug调试模式，用于确定资源文件是否要加载到临时文件夹
        /// </summary>
        public static bool inDebugMode = false;
        /// <summary>
        /// Prints nothing outside debug mode. Each family check below returns early when its flag
        /// is off, and a message can match several families, so it prints only if every family it
        /// matches is enabled. With all flags false as declared, "CPLTData loaded {0}" is dropped
        /// while "Open file {0}" is printed.
        /// </summary>
        public static void WriteLine(string format, params object[] arg)
        {
            if (inDebugMode)
            {
                if (format.StartsWith("WELNERIACurve") || format.StartsWith("waveLayout.") || format.StartsWith("unitValPerLength") || format.StartsWith("selectedPoint") || format.Contains(".GetCurveNames"))
                {
                    if (!writeDebugMsgAboutWELNERIACurve)
                        return;
                }
                if (format.StartsWith("_waveLayout.XRatio") || format.StartsWith("curPoint.X") || format.StartsWith("ECurveType.slgt_CURVE"))
                {
                    if (!writeDebugMsgAboutWaveLayoutXRatio)
                        return;
                }
                if (format.StartsWith("ExportImage"))
                {
                    if (!writeDebugMsgAboutExportImage)
                        return;
                }
                if (format.StartsWith("CPLTController"))
                {
                    if (!writeDebugMsgAboutCPLTController)
                        return;
                }
                if (format.StartsWith("CPLTData"))
                {
                    if (!writeDebugMsgAboutCPLTData)
                        return;
                }
                if (format.StartsWith("CPLTReport tempGrades") || format.Contains("refreshTableSummaryData()") || format.StartsWith("CPLTReport.insertTableSummary_Down_DOCX") || format.StartsWith("CPLTReport.data4InsertTableSummary_Down_DOCX") || format.Contains("SummaryDataSourceTable"))
                {
                    if (!writeDebugMsgAboutCPLTReportSummaryData)
                        return;
                }
                // format and arg use composite formatting, so a literal brace in the text that is
                // not a placeholder makes Console.WriteLine throw FormatException.
                Console.WriteLine(format, arg);//调试模式下输出到控制台
            }
        }
        /// <summary>
        /// Blocks until a whole line is entered on the console; a single key press is not enough.
        /// </summary>
        public static void Pause()
        {
            Console.WriteLine("Press Any Key To Continue!");
            Console.ReadLine();
        }
        /// <summary>
        /// Only WriteLine reads these family switches. They start false and nothing in the class
        /// changes them, so their messages stay silent unless this code is edited.
        /// </summary>
        private static bool writeDebugMsgAboutWELNERIACurve = false;
        private static bool writeDebugMsgAboutExportImage = false;
        private static bool writeDebugMsgAboutCPLTController = false;
        private static bool writeDebugMsgAboutCPLTData = false;
        private static bool writeDebugMsgAboutCPLTReportSummaryData = false;
        private static bool writeDebugMsgAboutWaveLayoutXRatio = false;
        /// <summary>
        /// 是否开启打开数据文件时的分析调试消息
        /// </summary>
        public static bool showDebugMsgWhenOpenFile = false;
        /// <summary>
        /// Returns the localized resource text for each of the five listed curve types; any other
        /// value keeps "UnKnown".
        /// </summary>
        public static string CurveType2String(ECurveType curveType)
        {
            string retVal = "UnKnown";//不可能出现的
            switch (curveType)
            {
                case SelvaDex.ECurveType.Qs_CURVE: retVal = SelvaDex.Properties.Resources.Content1; break;
                case SelvaDex.ECurveType.slgQ_CURVE: retVal = SelvaDex.Properties.Resources.Content2; break;
                case SelvaDex.ECurveType.slgt_CURVE: retVal = SelvaDex.Properties.Resources.Content3; break;
                case SelvaDex.ECurveType.HtY0_CURVE: retVal = SelvaDex.Properties.Resources.Content89; break;
                case SelvaDex.ECurveType.HY0H_CURVE: retVal = SelvaDex.Properties.Resources.Content90; break;
            }
            return retVal;
        }
        /// <summary>
        /// Returns, in hex, the IntPtr that GCHandle.ToIntPtr gives for a new weak-tracking handle
        /// on o; the handle is freed again before returning. If the allocation fails, the
        /// exception message is returned instead.
        /// </summary>
        public static string GetMemoryAddress(object o)
        {
            try
            {
                System.Runtime.InteropServices.GCHandle h = System.Runtime.InteropServices.GCHandle.Alloc(o, System.Runtime.InteropServices.GCHandleType.WeakTrackResurrection);
                IntPtr addr = System.Runtime.InteropServices.GCHandle.ToIntPtr(h);
                h.Free();
                return "0x" + addr.ToString("X");
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Builds a new ResourceManager for the type on every call. GetString uses the current UI
        /// culture and returns null when Name is not found.
        /// </summary>
        public static string ApplyResource(Type resourceObject, string Name)
        {

            ResourceManager manager1 = new ResourceManager(resourceObject);
            return manager1.GetString(Name);

        }

        
    }

    public partial class YLFrmCloudShare : Form
    {
        /// <summary>
        /// 消息类别
        /// 0----数据分享
        /// 1----数据下载
        /// </summary>
        private int _type;
        /// <summary>
        /// After a successful download, holds the full local path of the fetched file with .PLM
        /// added. The caller reads it once DialogResult is OK.
        /// </summary>
        public string SaveFileName;
        /// <summary>
        /// Download mode, in which the user types in an extract code.
        /// </summary>
        public YLFrmCloudShare()
        {
            InitializeComponent();
            _type = 1;
            label1.Text = SelvaDex.Properties.Resources.Content93;
        }
        /// <summary>
        /// Share mode, which suggests an extract code made from the current time and the file name.
        /// For example, "Pile01.plm" at 14:30:05 gives "143005_Pile01". Those first seven
        /// characters, six digits and an underscore, are what the download branch strips off.
        /// </summary>
        public YLFrmCloudShare(string filename)
        {
            InitializeComponent();
            _type = 0;
            label1.Text = SelvaDex.Properties.Resources.Content94;

            txtExtractCode.Text = $"{System.DateTime.Now.ToString("HHmmss")}_{System.IO.Path.GetFileNameWithoutExtension(filename)}";
            txtExtractCode.Tag = filename;//保存文件路径
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// In share mode, uploads the path stored in the text box's Tag under the code plus ".PLM"
        /// and reports success only for status 200. In download mode, fetches that same name into a
        /// new folder under TMP. On status 200 it sets DialogResult to OK, which closes the modal
        /// dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string ext = ".PLM";
            if (this._type == 0)//分享
            {
                lblTip.ForeColor = System.Drawing.Color.Blue;
                lblTip.Text = SelvaDex.Properties.Resources.Content95;
                System.Threading.Thread.Sleep(20);

                string filename = txtExtractCode.Tag as string;
                int retCode = UploadHelp.uploadData(filename, txtExtractCode.Text.Trim() + ext);
                if (retCode == 200)
                {
                    lblTip.Text = SelvaDex.Properties.Resources.Content96;
                }

                else
                {
                    lblTip.ForeColor = System.Drawing.Color.Red;
                    lblTip.Text = string.Format(SelvaDex.Properties.Resources.Content97, retCode);
                }
            }
            else//下载
            {
                lblTip.ForeColor = System.Drawing.Color.Blue;
                lblTip.Text = SelvaDex.Properties.Resources.Content98;

                // The folder name runs from month to second, such as TMP\0305143005, so downloads
                // made in different seconds go to different folders.
                string Dir = System.Environment.GetEnvironmentVariable("TMP") + "\\" + System.DateTime.Now.ToString("MMddHHmmss");
                if (!System.IO.Directory.Exists(Dir))
                {
                    System.IO.Directory.CreateDirectory(Dir);
                }
                if (!System.IO.Directory.Exists(Dir))
                {
                    lblTip.ForeColor = System.Drawing.Color.Red;
                    lblTip.Text = SelvaDex.Properties.Resources.Content99;
                }
                else
                {
                    string realFilename = txtExtractCode.Text.Trim();
                    // The code must be longer than its seven-character time prefix so that a file
                    // name is left. For example, "143005_Pile01" is saved as Pile01.PLM, while
                    // "143005_" or anything shorter is rejected.
                    if (realFilename.Length > 7)
                    {
                        SaveFileName = Dir + "\\" + realFilename.Substring(7);
                        int iCount = 0;
                        // Tries once and then up to two more times while the file still does not
                        // exist, so there are at most three attempts. Success is decided by
                        // retCode from the last attempt.
                        int retCode = DownloadHelp.downloadFile(SaveFileName + ext, txtExtractCode.Text.Trim() + ext);
                        while (iCount < 2 && !System.IO.File.Exists(SaveFileName + ext))
                        {
                            retCode = DownloadHelp.downloadFile(SaveFileName + ext, txtExtractCode.Text.Trim() + ext);
                            iCount++;
                        }
                        if (retCode == 200)
                        {
                            SaveFileName = SaveFileName + ext;
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        else
                        {
                            lblTip.ForeColor = System.Drawing.Color.Red;
                            lblTip.Text = string.Format(SelvaDex.Properties.Resources.Content100 + "({0})！", retCode);
                        }
                    }
                    else
                    {
                        lblTip.ForeColor = System.Drawing.Color.Red;
                        lblTip.Text = SelvaDex.Properties.Resources.Content100 + "！";
                    }
                }
            }
        }
    }
}
