/*
 * Draws the report pages and counts how many the export will produce, using option flags that are
 * saved with the layout and runtime state that is not. It also saves and loads that layout with a
 * BinaryFormatter, and supplies a print preview dialog with page-step buttons. calPageCount turns
 * the flags and the sample count into a page total and the list of single curves.
 * printTableEquConv_Balance draws one A4 page of the equivalent-conversion table in millimetre
 * world units. The Controller must be set before either runs, because both read data and
 * configuration through it. ReadReportLayout passes every deserialized type through
 * ReportLayoutBinder, and any type it refuses makes the read fall back to a default report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing.Printing;
using Novacode;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Left out of serialization, so a report loaded by ReadReportLayout comes back with a null
        /// Controller and must have it reassigned before counting or drawing pages.
        /// </summary>
        [NonSerialized]
        public CPLTController Controller = null;
        /// <summary>
        /// The export flags and row counts below are saved with the layout, so a loaded report
        /// keeps the user's last choices.
        /// </summary>
        public bool ExportCurveQs = true;
        public bool ExportCurveslgQ = true;
        public bool ExportCurveslgt = true;
        public bool ExportCurveMerge = true;
        public bool ExportTableSummary = true;
        public bool ExportTableDetail = true;
        public bool ExportPrjAditionAlInfo = true;
        /// <summary>
        /// Number of sample rows per detail page; calPageCount divides by it, so it must stay
        /// positive.
        /// </summary>
        public int RowsOfPage = 30;
        /// <summary>
        /// Rows per detail page used instead of RowsOfPage only when sensorPressureType is 2 and
        /// SysDisplayPressure is on.
        /// </summary>
        public int RowsOfHorizontalPage = 19;
        public ETestType TestType = ETestType.DOWN_AXIS;
        public bool ExportTableEquConv = false;

        /// <summary>
        /// The runtime fields below are not saved; after deserialization they hold their defaults
        /// (false, null, 0), since BinaryFormatter does not run field initializers or the
        /// constructor.
        /// </summary>
        [NonSerialized]
        public bool HaveUnLoad = false;
        [NonSerialized]
        private List<ECurveType> _curveList = null;
        [NonSerialized]
        private int _pageCount = 0;
        [NonSerialized]
        private int _curPageIndex = 0;
        //转存数据
        public static CPLTData data4InsertTableSummary_Down_DOCX = null;

        /// <summary>
        /// BinaryFormatter does not call this constructor, so setup placed here would not apply to
        /// loaded layouts.
        /// </summary>
        public CPLTReport()
        {

        }

        /// <summary>
        /// Draws the title, two header rows taken from HeaderLayout, a two-column table of load and
        /// average per grade, and the EcoQs curve image beside it. The usable width is split into
        /// six equal columns. lastXPos holds the running vertical top of the next row, and lastYPos
        /// holds the row height (1.2 × SignatureTop.Height, scaled).
        /// </summary>
        private void printTableEquConv_Balance(ref Graphics graph)
        {
            string title = string.Format(SelvaDex.Properties.Resources.Content62, Titile.Text);
            PrintTitle(ref graph, title);

            Font font = new Font("Times New Roman", SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);

            Pen pen = new Pen(Color.Black, 0.01f);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;

            //列宽
            float nColumnWidth = 210.0f - Margin.Left - Margin.Right;
            //行高
            float nRowHeight = 297.0f - Margin.Top - Margin.Bottom;
            //当前 y,x
            float lastXPos = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            float lastYPos = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;

            format.Alignment = StringAlignment.Far;
            float nWidth = nColumnWidth / 6;

            format.Alignment = StringAlignment.Center;
            // Header rows start just under the title, at the top margin plus the scaled title
            // height.
            RectangleF rec = new RectangleF(Margin.Left, lastXPos, nColumnWidth, lastYPos);
            // Reads HeaderLayout.Rows[0] and [1] directly, so the header layout must have at least
            // two rows.
            for (int i = 0; i < 2; i++)
            {
                CHeaderRow row = HeaderLayout.Rows[i];
                rec.X = Margin.Left;
                rec.Width = nWidth;
                switch (row.Cells.Count)
                {
                    // A row with no cells is drawn as one empty box spanning all six columns.
                    case 0:
                        graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width * 6, rec.Height);
                        break;
                    // One cell gives a one-column label box and a five-column value box; a cell
                    // whose CellName is empty draws nothing.
                    case 1:
                        //居中
                        for (int j = 0; j < row.Cells.Count; j++)
                        {
                            if (row.Cells[j].CellName == "")
                                continue;
                            graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
                            graph.DrawString(row.Cells[j].CellName, font, Brushes.Black, rec, format);
                            rec.X += nWidth;
                            rec.Width = nWidth * 5;
                            graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
                            graph.DrawString(row.Cells[j].FieldValue, font, Brushes.Black, rec, format);
                        }
                        break;
                    // Two cells alternate a one-column label and a two-column value, so the row
                    // fills 1+2+1+2 = 6 columns.
                    case 2:
                        for (int j = 0; j < row.Cells.Count * 2; j++)
                        {
                            if (j % 2 == 0)
                            {
                                rec.Width = nWidth;
                                graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
                                graph.DrawString(row.Cells[j / 2].CellName, font, Brushes.Black, rec, format);
                                rec.X += nWidth;
                            }
                            else
                            {
                                rec.Width = 2 * nWidth;
                                graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
                                graph.DrawString(row.Cells[j / 2].FieldValue, font, Brushes.Black, rec, format);
                                rec.X += 2 * nWidth;
                            }
                        }
                        break;
                    // Three cells give six one-column boxes in the order label, value, label,
                    // value, label, value; rows with more than three cells draw nothing but still
                    // take up height.
                    case 3:
                        for (int j = 0; j < row.Cells.Count * 2; j++)
                        {
                            graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
                            string text = row.Cells[j / 2].CellName;
                            if (j % 2 != 0)
                            {
                                text = row.Cells[j / 2].FieldValue;
                            }
                            graph.DrawString(text, font, Brushes.Black, rec, format);
                            rec.X += nWidth;
                        }
                        break;
                }
                // Moves both the rectangle and the running top down by one row height for the next
                // header row.
                rec.Y = lastXPos += lastYPos;
            }

            CPLTData data = Controller.EquConv();
            CPLTTestInfo test = data.CurTestInfo;
            // Groups the converted data's records by grade; each grade becomes one table row.
            List<List<CPLTRecord>> record = data.GetRecordsByGrade(true);
            int gradeCount = record.Count;

            //曲线
            rec = new RectangleF(Margin.Left, rec.Y, nWidth, lastYPos);

            // Header cell for the first column, with the test's unit name in the resource text;
            // the second column's header follows.
            graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
            graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content63, test.UnitName), font, Brushes.Black, rec, format);

            rec.X += rec.Width;
            graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content61, font, Brushes.Black, rec, format);

            // The curve area sits right of the two data columns, four columns wide and (grades +
            // 1) rows tall, so it spans the header row and every grade row; for example, 5 grades
            // give 6 row heights.
            rec.X += rec.Width;
            rec.Width *= 4;
            rec.Height *= record.Count + 1;
            graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);

            //曲线image
            string fileName = Controller.EquConv().ExportEmfMillimeter(rec.Width, rec.Height, ECurveType.EcoQs_CURVE, Controller.SystemConfig.SysControlLoadDisplayFormat);
            // The curve is exported as an EMF file sized to the box in millimetres, then loaded
            // and stretched into that same box.
            graph.DrawImage(new Bitmap(fileName), rec.X, rec.Y, rec.Width, rec.Height);

            // Grade rows start one row below the table header, in the first column.
            rec = new RectangleF(Margin.Left, rec.Y + lastYPos, nWidth, lastYPos);


            // Each row shows the last record of its grade, so every grade must hold at least one
            // record; its control load uses the system display format and DownTotalAverage is
            // shown with two decimals.
            for (int i = 0; i < gradeCount; i++)
            {
                int gradeRecordCount = record[i].Count;
                graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
                graph.DrawString(record[i][gradeRecordCount - 1].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), font, Brushes.Black, rec, format);

                rec.X += rec.Width;
                graph.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
                graph.DrawString(record[i][gradeRecordCount - 1].DownTotalAverage.ToString("F2"), font, Brushes.Black, rec, format);

                // Steps back to the first column before moving down a row.
                rec.X -= rec.Width;
                rec.Y += rec.Height;
            }
            // Releases the GDI font, pen and string format created for this page.
            font.Dispose();
            pen.Dispose();
            format.Dispose();
        }

        /// <summary>
        /// Rebuilds only the list of single curve types chosen for export, in the order Qs, slgQ,
        /// slgt; the merge flag adds no entry here.
        /// </summary>
        private void calCurveList()
        {
            TextUtil.WriteLog("exportWord1.log", "CPLTReport.calCurveList()");
            _curveList = new List<ECurveType>();
            if (ExportCurveQs) _curveList.Add(ECurveType.Qs_CURVE);
            if (ExportCurveslgQ) _curveList.Add(ECurveType.slgQ_CURVE);
            if (ExportCurveslgt) _curveList.Add(ECurveType.slgt_CURVE);
        }

        /// <summary>
        /// Resets the page index and recomputes the total page count along with the same curve list
        /// calCurveList builds.
        /// </summary>
        private void calPageCount()
        {
            _curPageIndex = _pageCount = 0;
            _curveList = new List<ECurveType>();
            if(ExportCurveQs)
            {
                _pageCount++;
                _curveList.Add(ECurveType.Qs_CURVE);
            }
            if(ExportCurveslgQ)
            {
                _pageCount++;
                _curveList.Add(ECurveType.slgQ_CURVE);
            }
            if(ExportCurveslgt)
            {
                _pageCount++;
                _curveList.Add(ECurveType.slgt_CURVE);
            }
            // With merge on, all curves count as one page, replacing the per-curve count even when
            // no single curve is selected.
            if (ExportCurveMerge)
            {
                _pageCount = 1;
            }
            if (ExportTableSummary)
            {
                _pageCount ++;
            }
            // The equivalent-conversion table adds a page only for balance-axis tests.
            if (TestType == ETestType.BALANCE_AXIS && ExportTableEquConv)
            {
                _pageCount++;
            }
            // Detail pages are ceil(samples / rows per page). Example: summary and two single
            // curves with merge off give 3 pages; 65 samples at 30 rows add 2 + 1 more for 6; at
            // 19 rows 65 samples need 4. No samples add no detail page.
            if (ExportTableDetail)
            {
                if (Controller.Data.CurTestInfo.sensorPressureType != 2)
                {
                    _pageCount += Controller.Data.CurSampleData.Count / RowsOfPage;
                    if (Controller.Data.CurSampleData.Count % RowsOfPage != 0)
                        _pageCount++;
                }
                else if(Controller.Data.CurTestInfo.sensorPressureType == 2)
                {
                    if (Controller.SystemConfig.SysDisplayPressure)
                    {
                        _pageCount += Controller.Data.CurSampleData.Count / RowsOfHorizontalPage;
                        if (Controller.Data.CurSampleData.Count % RowsOfHorizontalPage != 0)
                            _pageCount++;
                    }
                    else
                    {
                        _pageCount += Controller.Data.CurSampleData.Count / RowsOfPage;
                        if (Controller.Data.CurSampleData.Count % RowsOfPage != 0)
                            _pageCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the print dialog for PrintDoc and prints only when the user confirms; any
        /// exception is shown as a message box with its text instead of being rethrown.
        /// </summary>
        private void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                this.PrintDlg.Document = this.PrintDoc;
                if (this.PrintDlg.ShowDialog() == DialogResult.OK)
                {
                    PrintDoc.Print();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(SelvaDex.Properties.Resources.Content81 + ex.Message, SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    /// <summary>
    /// Static helpers that store and load the report layout as a binary file at
    /// CPLTGlobal.ReportLayoutPath.
    /// </summary>
    public class CReportSerialize
    {
        /// <summary>
        /// 读取报表设置
        /// </summary>
        /// <param name="layout"></param>
        /// <returns></returns>
        public static bool ReadReportLayout(out CPLTReport layout)
        {
            // Returns false with a fresh default report when the file is missing or
            // deserialization throws, including a type refused by the binder. It returns true
            // otherwise, where the as cast leaves layout null if the root object is not a
            // CPLTReport.
            TextUtil.WriteLog("exportWord1.log", "CPLTReport.cs CReportSerialize.ReadReportLayout(out CPLTReport layout)");
            bool success = false;
            string path = CPLTGlobal.ReportLayoutPath;
            if (File.Exists(path) == false)
            {
                layout = new CPLTReport();
                return success;
            }
            try
            {
                IFormatter formatter = new BinaryFormatter();
                // The binder is attached only on reading, so every type in the file is checked
                // before it is loaded.
                formatter.Binder = new ReportLayoutBinder();
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    layout = formatter.Deserialize(fs) as CPLTReport;
                    fs.Close();
                }
            }
            catch(System.Exception ex)
            {
                layout = new CPLTReport();
                return success;
            }

            success = true;
            return success;
        }

        /// <summary>
        /// 保存报表设置
        /// </summary>
        /// <param name="layout"></param>
        /// <returns></returns>
        public static bool SaveReportLayout(CPLTReport layout)
        {
            // FileMode.Create replaces any existing layout file; any exception while opening or
            // writing returns false.
            TextUtil.WriteLog("exportWord1.log", "CPLTReport.cs CReportSerialize.SaveReportLayout(CPLTReport layout)");
            bool success = false;
            string path = CPLTGlobal.ReportLayoutPath;

            try
            {
                IFormatter formatter = new BinaryFormatter();
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                formatter.Serialize(fs, layout);
                fs.Close();
            }
            catch (System.Exception ex)
            {
                return success;
            }

            success = true;
            return success;
        }
    }

    /// <summary>
    /// 只允许报表设置中用到的类型
    /// </summary>
    internal sealed class ReportLayoutBinder : SerializationBinder
    {
        /// <summary>
        /// Returning null lets the formatter resolve the type itself, which permits types from this
        /// assembly, from System.Drawing, and mscorlib types whose full name starts with
        /// System.Collections.; any other type throws SerializationException. For example a
        /// System.Drawing.Font passes, while a System.IO type from mscorlib is refused.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            string asm = new System.Reflection.AssemblyName(assemblyName).Name;
            if (asm == typeof(ReportLayoutBinder).Assembly.GetName().Name
                || asm == "System.Drawing"
                || (asm == "mscorlib" && typeName.StartsWith("System.Collections.")))
                return null;
            throw new SerializationException("Type not allowed: " + typeName);
        }
    }

    /// <summary>
    /// Finds the preview dialog's ToolStrip, adds previous and next page buttons, and restyles the
    /// built-in buttons by item name.
    /// </summary>
    public class PrintPreviewDlg : PrintPreviewDialog
    {
        public PrintPreviewDlg()
        {
            this.ShowIcon = false;
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType() == typeof(ToolStrip))
                {
                    ToolStrip tool = ctrl as ToolStrip;

                    ToolStripButton btn = CreatePrintsetButton(SelvaDex.Properties.Resources.Content91, "pageUp");
                    btn.Click +=new EventHandler(pageUp_Click);
                    // The new buttons are inserted at positions 9 and 10, so the ToolStrip must
                    // already hold at least nine items; adding them before the styling loop lets
                    // that loop give them their images.
                    tool.Items.Insert(9, btn);

                    btn = CreatePrintsetButton(SelvaDex.Properties.Resources.Content92, "pageDown");
                    btn.Click += new EventHandler(pageDown_Click);
                    tool.Items.Insert(10, btn);

                    tool.Height = 40;

                    for (int i = 0; i < tool.Items.Count; i++)
                    {
                        ToolStripItem item = tool.Items[i];
                        
                        // Only plain ToolStripButton items get the fixed 36 × 36 image-and-text
                        // style, so the split zoom button is styled in its own branch below.
                        if (item.GetType() == typeof(ToolStripButton))
                        {
                            item.AutoSize = true;
                            item.Visible = true;
                            item.Width = 36;
                            item.Height = 36;
                            item.ImageScaling = ToolStripItemImageScaling.None;
                            item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        }

                        // Items with an empty Name get a 20-point font.
                        if (item.Name == "")
                        {
                            item.Font = new Font("宋体", 20);
                        }
                        else if (item.Name == "printToolStripButton")
                        {
                            item.Image = Properties.Resources.打印图标;
                        }
                        else if (item.Name == "zoomToolStripSplitButton")
                        {
                            item.Image = Properties.Resources.页面缩放;
                            item.AutoSize = true;
                            item.Visible = true;
                            item.ImageScaling = ToolStripItemImageScaling.None;
                            item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        }
                        else if (item.Name == "closeToolStripButton")
                        {
                            item.Image = Properties.Resources.关闭;
                        }
                        else if (item.Name == "separatorToolStripSeparator")
                        {
                            continue;
                        }
                        else if (item.Name == "onepageToolStripButton")
                        {
                            item.Image = Properties.Resources.单页副本;
                        }
                        else if (item.Name == "twopagesToolStripButton")
                        {                            
                            item.Image = Properties.Resources.双面缩放;
                        }
                        else if (item.Name == "threepagesToolStripButton")
                        {                            
                            // The three-, four- and six-page layout buttons are hidden, leaving
                            // only the one- and two-page views.
                            item.Visible = false;
                        }
                        else if (item.Name == "fourpagesToolStripButton")
                        {                            
                            item.Visible = false;
                        }
                        else if (item.Name == "sixpagesToolStripButton")
                        {                           
                            item.Visible = false;
                        }
                        else if (item.Name == "pageUp")
                        {
                            item.Image = Properties.Resources.上一页;
                        }
                        else if (item.Name == "pageDown")
                        {
                            item.Image = Properties.Resources.下一页;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Creates a text-only button whose Name is the key the constructor's loop matches; that
        /// loop then switches it to image-and-text.
        /// </summary>
        private ToolStripButton CreatePrintsetButton(string text, string name)
        {
            ToolStripButton tsb = new ToolStripButton();
            tsb.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsb.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsb.Name = name;
            tsb.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            tsb.Size = new System.Drawing.Size(50, 50);
            tsb.Text = text;
            return tsb;
        }

        /// <summary>
        /// Steps the preview back one page, clamping at the first page (0).
        /// </summary>
        private void pageUp_Click(object sender, EventArgs e)
        {
            int cur = this.PrintPreviewControl.StartPage-1;
            if (cur < 0)
            {
                this.PrintPreviewControl.StartPage = 0;
            }
            else
            {
                this.PrintPreviewControl.StartPage = cur;
            }
        }

        /// <summary>
        /// Steps the preview forward one page; no upper bound is checked here.
        /// </summary>
        private void pageDown_Click(object sender, EventArgs e)
        {
            int cur = this.PrintPreviewControl.StartPage + 1;
            this.PrintPreviewControl.StartPage = cur;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewDlg));
            this.SuspendLayout();
            // 
            // PrintPreviewDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "PrintPreviewDlg";
            this.ResumeLayout(false);

        }

        private void PrintPreviewDlg_Load(object sender, EventArgs e)
        {

        }

    }
}
