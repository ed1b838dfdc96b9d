/*
 * Holds a serializable page layout (margins, page header, title, two signatures, table header
 * rows, page footer and page number) and applies it in two ways. For Word export it uses Novacode
 * DocX to write margins, header and footer text, page-number fields and a title into a document.
 * For printing it draws the header, footer, page number and title onto a GDI+ Graphics whose
 * coordinates place the page 210 wide and 297 tall. Drawn heights and font sizes are multiplied by
 * CPLTGlobal.Factor, while Word margins are multiplied by CPITGlobal.Factor4. The preview handlers
 * share CurPageIndex and need PrintPrevDlg assigned before they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing.Printing;
using Novacode;

namespace SelvaDex
{
    /// <summary>
    /// 页面布局配置,打印布局配置
    /// </summary>
    [Serializable]
    public class CLayout
    {
        /// <summary>
        /// 页边距
        /// </summary>
        public CMargin Margin = new CMargin();
        /// <summary>
        /// 页首
        /// </summary>
        public CPageHeader PageHeader = new CPageHeader();
        /// <summary>
        /// 标题
        /// </summary>
        public CTitile Titile = new CTitile();
        /// <summary>
        /// 签名
        /// </summary>
        public CSignature SignatureTop = new CSignature();
        /// <summary>
        /// 数据表头
        /// </summary>
        public CHeaderLayout HeaderLayout = new CHeaderLayout();
        /// <summary>
        /// 签名
        /// </summary>
        public CSignature SignatureDown = new CSignature();
        /// <summary>
        /// 页脚
        /// </summary>
        public CPageFooter PageFooter = new CPageFooter();
        /// <summary>
        /// 页码
        /// </summary>
        public CPageNum PageNum = new CPageNum();
    }

    /// <summary>
    /// Adds runtime printing state and the drawing and Word helpers to the layout data; the export
    /// and preview entry points are virtual with empty bodies, so derived layouts supply them.
    /// </summary>
    [Serializable]
    public class CPLTLayout : CLayout
    {
        /// <summary>
        /// Fields marked NonSerialized are left out when the layout is saved, so after
        /// BinaryFormatter deserialization CurPageIndex is 0 and the print objects are null until
        /// reassigned.
        /// </summary>
        [NonSerialized]
        public int CurPageIndex = 0;
        [NonSerialized]
        public PrintDocument PrintDoc;
        [NonSerialized]
        public PrintPreviewDlg PrintPrevDlg;
        [NonSerialized]
        public PrintDialog PrintDlg;

        /// <summary>
        /// Base export does nothing; a derived layout overrides it to build the document.
        /// </summary>
        public virtual void ExportToWord1_DOCX(string fileName)
        {
            
        }

        public virtual void ExportToWord2_DOCX(string fileName)
        {

        }

        public virtual void ExportToWord3_DOCX(string fileName)
        {

        }
        /// <summary>
        /// Applies margins first, then the odd-page header text, then the odd-page footer text,
        /// then appends a page-number paragraph, all in 宋体 and centred; each part is skipped when
        /// its Show flag is false.
        /// </summary>
        public void insertHeaderFooter(DocX document)
        {
            TextUtil.WriteLog("exportWord1.log", "CPLTLayout.insertHeaderFooter(DocX document)");
            FontFamily ff = new System.Drawing.FontFamily("宋体");
            Console.WriteLine(document.PageHeight);
            Console.WriteLine(document.PageWidth);
            setPageMargin(document);
            //用Document类的AddHeaders()方法新建一个页眉
            if (this.PageHeader.ShowOrNot)
            {
                // The header text goes into the first paragraph of the odd-page header, so
                // Paragraphs[0] must exist after AddHeaders.
                document.AddHeaders();
                //odd代表奇数页 表示对奇数页进行的操作
                if (document.Headers.odd == null)
                {
                    document.Headers.odd.InsertParagraph();
                }
                Novacode.Paragraph odd = document.Headers.odd.Paragraphs[0];
                odd.Append(this.PageHeader.Text);
                odd.Font(ff);
                odd.FontSize(this.PageHeader.FontSize);
                odd.Alignment = Alignment.center;
            }
            //用Document类的AddFooters()方法新建一个页脚
            if (this.PageFooter.ShowOrNot)
            {
                // Footer text is appended to the first paragraph of the odd-page footer, mirroring
                // the header branch.
                document.AddFooters();
            if(document.Footers.odd==null) document.Footers.odd.InsertParagraph();
            Footer footer = document.Footers.odd;
            Paragraph p1 = footer.Paragraphs[0];
            p1.Append(this.PageFooter.Text);
            p1.Font(ff);
            p1.FontSize(this.PageFooter.FontSize);
            p1.Alignment = Alignment.center;
                
            }
            // Page numbers get their own new paragraph below any footer text, and the footer part
            // is created here if the footer branch did not run, so numbers can appear without
            // footer text.
            if (PageNum.Show)
            {
                if (document.Footers.odd == null)
                    document.AddFooters();

                Footer footer = document.Footers.odd;
                Paragraph p = footer.InsertParagraph();
                // Style 1 gives a bare number field, style 2 wraps it in dashes (page 3 shows
                // "-3-"), style 3 wraps it in resource strings, and style 4 also adds a
                // total-page-count field; any other style leaves an empty centred paragraph.
                if (PageNum.Style == 1)
                    p.AppendPageNumber(PageNumberFormat.normal);
                else if (PageNum.Style == 2)
                {
                    p.Append("-");
                    p.AppendPageNumber(PageNumberFormat.normal);
                    p.Append("-");
                }
                else if (PageNum.Style == 3)
                {
                    p.Append(SelvaDex.Properties.Resources.Content19);
                    p.AppendPageNumber(PageNumberFormat.normal);
                    p.Append(SelvaDex.Properties.Resources.Content18);
                }
                else if (PageNum.Style == 4)
                {
                    p.Append(SelvaDex.Properties.Resources.Content19);
                    p.AppendPageNumber(PageNumberFormat.normal);
                    p.Append(SelvaDex.Properties.Resources.Content18);
                    p.Append(SelvaDex.Properties.Resources.Content20);
                    p.AppendPageCount(PageNumberFormat.normal);
                    p.Append(SelvaDex.Properties.Resources.Content18);
                }
                p.Alignment = Alignment.center;
                p.Font(ff);
                // Page-number size is fixed at 11 and does not follow PageFooter.FontSize.
                p.FontSize(11d);
            }
        }

        /// <summary>
        /// Each margin is scaled by CPITGlobal.Factor4 into Word units, so the default margin of 20
        /// becomes 20 × Factor4; a null Margin leaves the document's own margins unchanged.
        /// </summary>
        public void setPageMargin(DocX document)
        {
            //设置页边距
            if (Margin != null)
            {
                document.MarginTop = (float)Margin.Top * CPITGlobal.Factor4;
                document.MarginBottom = (float)Margin.Bottom * CPITGlobal.Factor4;
                document.MarginLeft = (float)Margin.Left * CPITGlobal.Factor4;
                document.MarginRight = (float)Margin.Right * CPITGlobal.Factor4;
            }
        }

        /// <summary>
        /// Appends a bold, centred title paragraph at the end of the body, using Titile.FontSize,
        /// or 20 when Titile is null.
        /// </summary>
        public void insertTitle(DocX document, string title)
        {
            Novacode.Paragraph determination = document.InsertParagraph();
            determination.Append(title);
            determination.Font(new FontFamily("宋体"));
            if(Titile!=null)
                determination.FontSize(Titile.FontSize);
            else
                determination.FontSize(20d);
            determination.Bold();
            determination.Alignment = Alignment.center;
        }

        /// <summary>
        /// Creates a blank document with the same margins and inserts it into the target, so the
        /// content that follows keeps this layout's margins.
        /// </summary>
        public void insertBreak(DocX document, string filename)
        {
            DocX sub = DocX.Create(filename, DocumentTypes.Document);
            setPageMargin(sub);
            document.InsertDocument(sub,true);
        }

        public virtual void ExportToWord(string fileName)
        {

        }

        public virtual void ExportToExcel(string fileName)
        {

        }

        public virtual void ExportToExcel_NPOI(string fileName)
        {
            
        }

        public virtual void ExportToEmf(string fileName)
        {

        }

        public virtual void PrintPreview(bool print)
        {

        }

        /// <summary>
        /// Each call raises the zoom by 0.5 and wraps back to 1.0 on reaching 2.5, so the cycle
        /// from 1.0 is 1.5, 2.0, 2.5 and then 1.0.
        /// </summary>
        public void PrintPreview_Zoom(object sender, EventArgs e)
        {
            this.PrintPrevDlg.PrintPreviewControl.Zoom += 0.5;
            if (this.PrintPrevDlg.PrintPreviewControl.Zoom == 2.5)
            {
                this.PrintPrevDlg.PrintPreviewControl.Zoom = 1.0;
            }
        }

        /// <summary>
        /// Scrolls the preview one page per wheel notch: a positive Delta moves back and a negative
        /// one moves forward, with CurPageIndex as the shared cursor.
        /// </summary>
        public void PrintPreview_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!SystemInformation.MouseWheelPresent)
                return;

            if (e.Delta > 0)
            {
                CurPageIndex--;
                // Clamps at the first page so that scrolling up on page 0 stays on page 0.
                CurPageIndex = CurPageIndex < 0 ? 0 : CurPageIndex;
            }
            else
            {
                CurPageIndex++;
                // Keeps the cursor at most one page ahead of the page shown: with StartPage 3 and
                // CurPageIndex 3 it moves to 4, but if CurPageIndex was already 4 it becomes 5 and
                // is pulled back to 3.
                if (CurPageIndex - this.PrintPrevDlg.PrintPreviewControl.StartPage > 1)
                {
                    CurPageIndex = this.PrintPrevDlg.PrintPreviewControl.StartPage;
                }
            }
            this.PrintPrevDlg.PrintPreviewControl.StartPage = CurPageIndex;
        }

        /// <summary>
        /// 打印页首
        /// </summary>
        /// <param name="graph"></param>
        public void PrintHeader(ref Graphics graph)
        {
            //打印页首
            if (!PageHeader.ShowOrNot)
                return;

            // The cast reads ETextAlign's numeric value as a StringAlignment, so the two enums
            // must share values (Near 0, Center 1, Far 2).
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = (StringAlignment)PageHeader.Align;
            // The header box sits inside the top margin, ending on the top margin line: with Top
            // 20, Height 16 and Factor f it spans y = 20 − 16f to 20.
            float height = PageHeader.Height * CPLTGlobal.Factor;
            RectangleF rec = new RectangleF(Margin.Left, Margin.Top - height, 210.0f - Margin.Left - Margin.Right, height);

            //打印文本
            graph.DrawString(PageHeader.Text, new Font("Times New Roman", PageHeader.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World), 
                Brushes.Black, rec, format);

            //打印分界线
            Pen pen = new Pen(Color.Gray, 0.01f);
            // The separator runs along the top margin line, between the left and right margins.
            graph.DrawLine(pen, Margin.Left, Margin.Top, 210.0f - Margin.Right, Margin.Top);
        }

        /// <summary>
        /// 打印页脚
        /// </summary>
        /// <param name="graph"></param>
        public void PrintFooter(ref Graphics graph)
        {
            //打印页脚
            if (!PageFooter.ShowOrNot)
                return;

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = (StringAlignment)PageFooter.Align;
            // The footer box starts at the bottom margin line and extends downward into the
            // margin; with Bottom 20 it begins at y = 277.
            float height = PageFooter.Height * CPLTGlobal.Factor;
            RectangleF rec = new RectangleF(Margin.Left, 297.0f - Margin.Bottom, 210.0f - Margin.Left - Margin.Right, height);

            //打印文本
            graph.DrawString(PageFooter.Text, new Font("Times New Roman", PageFooter.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World),
                Brushes.Black, rec, format);

            //打印分界线
            Pen pen = new Pen(Color.Gray, 0.01f);
            // The separator is drawn on the bottom margin line, at the top edge of the footer box.
            graph.DrawLine(pen, Margin.Left, 297.0f - Margin.Bottom, 210.0f - Margin.Right, 297.0f - Margin.Bottom);
        }

        /// <summary>
        /// Draws the 1-based page number one footer-height below the footer box, so it does not
        /// overlap the footer text.
        /// </summary>
        public void PrintPageNum(ref Graphics graph, int curPageIndex)
        {
            if (!PageNum.Show)
                return;

            // Stores the index in the shared CurPageIndex, which the mouse-wheel handler also
            // reads.
            CurPageIndex = curPageIndex;
            string pageNumString = PageNum.GetPageNumString(CurPageIndex + 1);

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = (StringAlignment)PageNum.Align;
            // The box uses PageFooter.Height, not PageNum.Height, and it is used even when the
            // footer is hidden; with Bottom 20, footer Height 16 and Factor f the number is
            // centred in y = 277 + 16f to 277 + 32f.
            float height = PageFooter.Height * CPLTGlobal.Factor;
            RectangleF rec = new RectangleF(Margin.Left, 297.0f - Margin.Bottom, 210.0f - Margin.Left - Margin.Right, height);
            rec.Y = rec.Y + rec.Height;
            // The font is fixed at 8 × Factor world units, independent of the footer's FontSize.
            graph.DrawString(pageNumString, new Font("Times New Roman", 8 * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World),
                Brushes.Black, rec, format);
        }

        /// <summary>
        /// 打印标题(汇总和详细数据表格用)
        /// </summary>
        /// <param name="graph"></param>
        public void PrintTitle(ref Graphics graph)
        {
            //打印标题
            StringFormat format = new StringFormat();
            // The title is always centred both ways and ignores Titile.Align.
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            float height = Titile.Height * CPLTGlobal.Factor;
            // The title box starts at the top margin line, directly below the header's separator.
            RectangleF rec = new RectangleF(Margin.Left, Margin.Top, 210.0f - Margin.Left - Margin.Right, height);

            //打印文本
            graph.DrawString(Titile.Text, new Font("Times New Roman", Titile.FontSize * CPLTGlobal.Factor, FontStyle.Bold, GraphicsUnit.World),
                Brushes.Black, rec, format);
        }

        /// <summary>
        /// Same as PrintTitle above but draws the given text instead of Titile.Text.
        /// </summary>
        public void PrintTitle(ref Graphics graph,string text)
        {
            //打印标题
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            float height = Titile.Height * CPLTGlobal.Factor;
            RectangleF rec = new RectangleF(Margin.Left, Margin.Top, 210.0f - Margin.Left - Margin.Right, height);

            //打印文本
            graph.DrawString(text, new Font("Times New Roman", Titile.FontSize * CPLTGlobal.Factor, FontStyle.Bold, GraphicsUnit.World),
                Brushes.Black, rec, format);
        }

        /// <summary>
        /// 横向输出的汇总数据表格
        /// </summary>
        /// <param name="graph"></param>
        public void PrintHorizontalTitle(ref Graphics graph, string text)
        {
            // For landscape pages: the box width uses 297 as the page width instead of 210.
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            float height = Titile.Height * CPLTGlobal.Factor;
            RectangleF rec = new RectangleF(Margin.Left, Margin.Top, 297.0f - Margin.Left - Margin.Right, height);

            //打印文本
            graph.DrawString(text, new Font("Times New Roman", Titile.FontSize * CPLTGlobal.Factor, FontStyle.Bold, GraphicsUnit.World),
                Brushes.Black, rec, format);
        }
    }

    /// <summary>
    /// Margins are in the same units as the drawing coordinates; the defaults give 20 on every
    /// side.
    /// </summary>
    [Serializable]
    public class CMargin
    {
        /// <summary>
        /// 左边距
        /// </summary>
        public float Left = 20;
        /// <summary>
        /// 右边距
        /// </summary>
        public float Right = 20;
        /// <summary>
        /// 顶边距
        /// </summary>
        public float Top = 20;
        /// <summary>
        /// 底边距
        /// </summary>
        public float Bottom = 20;
    }

    /// <summary>
    /// Common text-block settings, reused through inheritance by the footer, title and signature
    /// classes; Height and FontSize are multiplied by CPLTGlobal.Factor when drawn.
    /// </summary>
    [Serializable]
    public class CPageHeader
    {
        /// <summary>
        /// 页首文本
        /// </summary>
        public string Text = "";           
        /// <summary>
        /// 文本对齐方式
        /// </summary>
        public ETextAlign Align = ETextAlign.Center;
        /// <summary>
        /// 文本字体
        /// </summary>
        public Font TextFont = new Font("宋体", 8);
        /// <summary>
        /// 文本字体大小
        /// </summary>
        public int FontSize = 8;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool ShowOrNot = false;
        /// <summary>
        /// 不用
        /// </summary>
        public int Width = 0;
        /// <summary>
        /// 高度
        /// </summary>
        public int Height = 16;
    }

    /// <summary>
    /// Adds no members; the separate type gives the footer its own setting type.
    /// </summary>
    [Serializable]
    public class CPageFooter : CPageHeader
    {

    }

    [Serializable]
    public class CTitile : CPageHeader
    {

    }

    [Serializable]
    public class CSignature : CPageHeader
    {
    }

    /// <summary>
    /// Holds the data table's header as an ordered list of rows, each a list of cells.
    /// </summary>
    [Serializable]
    public class CHeaderLayout
    {
        public List<CHeaderRow> Rows = new List<CHeaderRow>();
    }

    [Serializable]
    public class CHeaderRow
    {
        public List<CRowCell> Cells = new List<CRowCell>();
        /// <summary>
        /// 单元格个数
        /// </summary>
        public int CellCount = 0;
    }

    /// <summary>
    /// Maps a displayed header label to a data field, with FieldValue, when set, shown instead of
    /// the field's data.
    /// </summary>
    [Serializable]
    public class CRowCell
    {
        /// <summary>
        /// 单元格的文本值
        /// </summary>
        public string CellName = "";
        /// <summary>
        /// 单元格对应的映射字段名
        /// </summary>
        public string FieldName = "";
        /// <summary>
        /// 如果有值则不从映射字段中读取值显示
        /// </summary>
        public string FieldValue = "";

        /// <summary>
        /// 根据名称和映射字段名初始化
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fieldname"></param>
        public CRowCell(string name, string fieldname)
        {
            this.CellName = name;
            this.FieldName = fieldname;
        }

        /// <summary>
        /// 根据名称,映射字段名,默认值初始化
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fieldname"></param>
        /// <param name="fieldvalue"></param>
        public CRowCell(string name, string fieldname, string fieldvalue)
        {
            this.CellName = name;
            this.FieldName = fieldname;
            this.FieldValue = fieldvalue;
        }
    }

    /// <summary>
    /// Page-number settings used by both the Word export and the drawn page number.
    /// </summary>
    [Serializable]
    public class CPageNum
    {
        /// <summary>
        /// 页码当前对齐方式
        /// </summary>
        public ETextAlign Align = ETextAlign.Center;
        /// <summary>
        /// 页码当前样式
        /// </summary>
        public int Style = 1;
        /// <summary>
        /// 是否显示页码
        /// </summary>
        public bool Show = false;
        /// <summary>
        /// 页码显示宽度
        /// </summary>
        public int Width = 0;
        /// <summary>
        /// 页码显示高度
        /// </summary>
        public int Height = 16;

        /// <summary>
        /// Formats the 1-based number for drawing: style 1 gives "3", style 2 gives "-3-", and
        /// style 3 puts the number into the resource format string; any other style, including 4,
        /// returns an empty string, so nothing is drawn.
        /// </summary>
        public string GetPageNumString(int curPageNum)
        {
            string text = "";

            switch (Style)
            {
                case 1:
                    text = curPageNum.ToString();
                    break;
                case 2:
                    text = string.Format("-{0}-",curPageNum);
                    break;
                case 3:
                    text = string.Format(SelvaDex.Properties.Resources.Content17, curPageNum);
                    break;
                default:
                    break;
            }

            return text;
        }
    }
}
