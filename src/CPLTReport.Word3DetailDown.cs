/*
 * Builds the displacement-detail section of a Word report with the Novacode DocX library,
 * splitting the current test's records into pages of RowsOfPage rows. Each page gets a title, one
 * table and a tester line. Each table has a merged first row holding a nested 11-column info table
 * (project, pile number, test time), two header rows whose displacement columns follow
 * ti.OffsetDataSeq, and one row per record. The record index and group counter live outside the
 * page loop, so rows and group numbers continue across pages. A page break comes before the
 * section and between pages, but not after the last page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using FontFamily = System.Drawing.FontFamily;
using Novacode;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {

        /// <summary>
        /// 插入试验详情Doc3
        /// </summary>
        /// <param name="document">doc</param>
        private void insertTableDetail_Down_DOCX3(DocX document, string filename)
        {
            // When there are no records, this break is all that gets written: the first page is
            // also the last, its row count is 0 % RowsOfPage = 0, and the loop returns.
            insertBreak(document, filename);
            CPLTTestInfo ti = Controller.Data.CurTestInfo;
            List<CPLTRecord> history = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);
            int total = history.Count;//一共多少条样本
            // This is one more page than the number of full pages. With RowsOfPage 20, total 45
            // gives 3 pages of 20, 20 and 5 rows. Total 40 also gives 3, but the third has 0 rows
            // and the loop returns there, so no empty table is drawn.
            int totalpage = total / RowsOfPage + 1;
            int offsetnum = ti.OffsetNum;//几个位移
            int i, j, k;
            int index;
            int grade;
            string content;
            double width;
            double height;
            double display_width;
            double display_height;
            int nrow;
            int ncolumn;
            double top2bottom;
            Table table;
            double colwidth;
            Paragraph par;
            string arialStr;
            FontFamily ttfFamily;
            Border border;
            int ox, oy, oz;

            // index walks history across every page and grade counts group changes; both are set
            // once here and never reset per page.
            for (i = 0, index = 0, grade = 0; i < totalpage; i++)//循环页数
            {
                int rows = RowsOfPage;
                // The last page takes the remainder, and a remainder of 0 can only occur on that
                // last page, so returning ends the section.
                if (i == totalpage - 1)
                {
                    rows = total % RowsOfPage;
                }
                if (rows == 0)
                {
                    return;
                }

                //取得文件尺寸
                width = document.PageWidth - document.MarginLeft - document.MarginRight;
                height = document.PageHeight - document.MarginTop - document.MarginBottom;
                display_width = width;
                display_height = height;
                // The formatted title is repeated at the top of every page.
                content = string.Format(Resources.Content64, Titile.Text);
                insertTitle(document, content);
                display_height -= Titile.FontSize * 2;

                // One merged info row, then two header rows, then one row per record, so 20
                // records give 23 rows.
                nrow = rows + 3;//多少行
                // Four leading columns (group, pressure, load, time), one column per displacement
                // sensor, then three trailing columns. With 4 sensors that is 11 columns, indexes
                // 0 to 10.
                ncolumn = 5 + offsetnum + 1 + 1;//时间，压力，负荷+位移+试样极限强度+其他活动回弹抗压强度
                // The same single black border is applied to all six edges of the outer table.
                border = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);

                //整个表格
                table = document.InsertTable(nrow, ncolumn);
                table.SetBorder(TableBorderType.InsideH, border);
                table.SetBorder(TableBorderType.InsideV, border);
                table.SetBorder(TableBorderType.Bottom, border);
                table.SetBorder(TableBorderType.Left, border);
                table.SetBorder(TableBorderType.Right, border);
                table.SetBorder(TableBorderType.Top, border);
                table.SetTableCellMargin(TableCellMarginType.left, 2);
                table.SetTableCellMargin(TableCellMarginType.right, 2);
                //行高
                colwidth = display_width / ncolumn * 20;
                // Every row of both tables gets this height, derived from the signature font size,
                // 2.56 and Factor7, and every cell is vertically centred.
                top2bottom = SignatureTop.FontSize * 2.56 * CPITGlobal.Factor7;
                for (j = 0; j < nrow; j++)
                {
                    table.Rows[j].Height = top2bottom;
                    for (k = 0; k < ncolumn; k++)
                    {
                        table.Rows[j].Cells[k].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (k = 0; k < ncolumn; k++)
                {
                    table.SetColumnWidth(k, colwidth);
                }
                display_height = display_height * CPITGlobal.Factor7 - top2bottom * (nrow - 2);

                arialStr = @"宋体";//此字体支持中文，默认为New Roman字体，不支持中文
                ttfFamily = new FontFamily(arialStr);
                par = null;
                //-----------------insert 上表
                table.Rows[0].MergeCells(0, ncolumn - 1);
                // nrow and ncolumn are reused for the nested table, so they no longer describe the
                // outer table; ncolumn is recomputed for the outer table further down.
                nrow = 1;
                ncolumn = 11;
                Table rowTable = table.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(nrow, ncolumn);
                border = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                // Only inside borders and zero cell margins are set on the nested table.
                rowTable.SetBorder(TableBorderType.InsideH, border);
                rowTable.SetBorder(TableBorderType.InsideV, border);
                rowTable.SetTableCellMargin(TableCellMarginType.bottom, 0);
                rowTable.SetTableCellMargin(TableCellMarginType.top, 0);
                rowTable.SetTableCellMargin(TableCellMarginType.right, 0);
                rowTable.SetTableCellMargin(TableCellMarginType.left, 0);
                //行高
                colwidth = display_width / ncolumn * 20;
                for (j = 0; j < nrow; j++)
                {
                    rowTable.Rows[j].Height = top2bottom;
                    for (k = 0; k < ncolumn; k++)
                    {
                        rowTable.Rows[j].Cells[k].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (k = 0; k < ncolumn; k++)
                {
                    rowTable.SetColumnWidth(k, colwidth);
                }
                // Text goes into cells 0, 1, 4, 5, 7 and 8 before any merge, while each cell index
                // still equals its column.
                par = rowTable.Rows[0].Cells[0].Paragraphs[0];
                par.Append(Resources.Content65);
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = rowTable.Rows[0].Cells[1].Paragraphs[0];
                par.Append(ti.PrjName);
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = rowTable.Rows[0].Cells[4].Paragraphs[0];
                par.Append(Resources.Content66);
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = rowTable.Rows[0].Cells[5].Paragraphs[0];
                par.Append(ti.PileNo);
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = rowTable.Rows[0].Cells[7].Paragraphs[0];
                par.Append(Resources.Content67);
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = rowTable.Rows[0].Cells[8].Paragraphs[0];
                par.Append(ti.TestTime);
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                // Merges run right to left (8–10, then 5–6, then 1–3), so each merge leaves the
                // indexes of the cells to its left unchanged. After each merge, one
                // RemoveParagraphAt(1) per extra merged cell removes the paragraphs carried over
                // and keeps paragraph 0 with the text. The row ends up as label, project across 3,
                // label, pile number across 2, label, test time across 3, which makes 11 columns.
                rowTable.Rows[0].MergeCells(ncolumn - 3, ncolumn - 1);
                rowTable.Rows[0].Cells[ncolumn - 3].RemoveParagraphAt(1);
                rowTable.Rows[0].Cells[ncolumn - 3].RemoveParagraphAt(1);
                rowTable.Rows[0].MergeCells(ncolumn - 6, ncolumn - 5);
                rowTable.Rows[0].Cells[ncolumn - 6].RemoveParagraphAt(1);
                rowTable.Rows[0].MergeCells(ncolumn - 10, ncolumn - 8);
                rowTable.Rows[0].Cells[ncolumn - 10].RemoveParagraphAt(1);
                rowTable.Rows[0].Cells[ncolumn - 10].RemoveParagraphAt(1);
                //-----------------insert 下表
                ox = 1;//表格行位移，2个行位移
                oy = ti.DownOffsetNum;//下方位移数量
                oz = ti.UpOffsetNum;//上方位移数量
                par = table.Rows[ox].Cells[0].Paragraphs[0];
                par.Append(string.Format(Resources.Content68, ti.UnitName));//试样数据
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = table.Rows[ox].Cells[1].Paragraphs[0];
                par.Append(string.Format(Resources.Content44, @"MPa"));//载荷
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = table.Rows[ox].Cells[2].Paragraphs[0];
                par.Append(string.Format(Resources.Content43, ti.UnitName));//负荷
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = table.Rows[ox].Cells[3].Paragraphs[0];
                par.Append(Resources.Content69);//时间
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = table.Rows[ox].Cells[4].Paragraphs[0];
                par.Append(Resources.Content70);//位移
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                for (j = 0; j < oy; j++)//下方
                {
                    // OffsetDataSeq decides which sensor appears in column 4 + j, and its stored
                    // id is shown 1-based, so id "0" prints as 1. int.Parse throws if the id is
                    // not an integer.
                    int i1 = int.Parse(ti.OffsetSensorIds[ti.OffsetDataSeq[j]]) + 1;
                    par = table.Rows[ox + 1].Cells[4 + j].Paragraphs[0];
                    par.Append(string.Format(Resources.Content71, i1));//位移
                    par.Font(ttfFamily);
                    par.FontSize(SignatureTop.FontSize);
                    par.Alignment = Alignment.center;
                }
                // This matches the lower-sensor loop, covering positions oy up to offsetnum.
                for (j = oy; j < offsetnum; j++)//上方
                {
                    int i1; i1 = i1 = int.Parse(ti.OffsetSensorIds[ti.OffsetDataSeq[j]]) + 1;
                    par = table.Rows[ox + 1].Cells[4 + j].Paragraphs[0];
                    par.Append(string.Format(Resources.Content71, i1));
                    par.Font(ttfFamily);
                    par.FontSize(SignatureTop.FontSize);
                    par.Alignment = Alignment.center;
                }
                // ncolumn now equals the last column index. With 4 sensors it is 10, so the three
                // trailing headers land in columns 8, 9 and 10.
                ncolumn = 4 + offsetnum + 1 + 1;
                par = table.Rows[ox].Cells[ncolumn - 2].Paragraphs[0];
                // TestType chooses the label pair for the two columns that hold the averages
                // below.
                par.Append(TestType == ETestType.UP_AXIS ? Resources.Content72 : Resources.Content73);//承压
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = table.Rows[ox].Cells[ncolumn - 1].Paragraphs[0];
                par.Append(TestType == ETestType.UP_AXIS ? Resources.Content26 : Resources.Content27);//极限强度
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                par = table.Rows[ox].Cells[ncolumn].Paragraphs[0];
                par.Append(Resources.Content54);//回弹变形
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.center;
                // These vertical merges come before the horizontal merges of row ox. Those merges
                // reduce the number of cells in that row right of column 4, after which ncolumn
                // would no longer match a cell there.
                table.MergeCellsInColumn(ncolumn - 2, ox, ox + 1);
                table.MergeCellsInColumn(ncolumn - 1, ox, ox + 1);
                table.MergeCellsInColumn(ncolumn, ox, ox + 1);


                // When there are both lower and upper sensors, each group gets its own header
                // cell. The right-hand (upper) group is merged first so the lower group's indexes
                // stay valid; only column 4 received header text above. For example, oy 2 with
                // offsetnum 4 merges 6–7 and then 4–5, removing one paragraph each time.
                if (oy != 0 && oz != 0)//存在上下方位移
                {
                    table.Rows[ox].MergeCells(4 + oy, 4 + offsetnum - 1);
                    for (j = 0; j < offsetnum - 1 - oy; j++)//上方
                    {
                        table.Rows[ox].Cells[4 + oy].RemoveParagraphAt(1);
                    }
                    table.Rows[ox].MergeCells(4, 4 + oy - 1);
                    for (j = 0; j < oy - 1; j++)//下方
                    {
                        table.Rows[ox].Cells[4].RemoveParagraphAt(1);
                    }
                }
                else
                {
                    // One header spans all displacement columns. With offsetnum 4 it merges 4–7
                    // and removes the 3 carried-over paragraphs.
                    table.Rows[ox].MergeCells(4, 4 + offsetnum - 1);
                    for (j = 0; j < offsetnum - 1; j++)
                    {
                        table.Rows[ox].Cells[4].RemoveParagraphAt(1);
                    }
                }

                // Columns 0–3 lie left of every merged range, so their indexes are still correct,
                // and each of these headers spans both header rows.
                table.MergeCellsInColumn(3, ox, ox + 1);
                table.MergeCellsInColumn(2, ox, ox + 1);
                table.MergeCellsInColumn(1, ox, ox + 1);
                table.MergeCellsInColumn(0, ox, ox + 1);
                // Data rows start at table row 3.
                ox += 2;
                //-----------------填充数据
                for (j = 0; j < rows; j++)
                {
                    //组数
                    if (index > 0 && history[index].Grade != history[index - 1].Grade)
                    {
                        grade++;
                    }
                    par = table.Rows[j + ox].Cells[0].Paragraphs[0];
                    par.Append(grade.ToString("F0"));
                    par.Font(ttfFamily);
                    par.FontSize(SignatureTop.FontSize);
                    par.Alignment = Alignment.center;
                    //压力
                    par = table.Rows[j + ox].Cells[1].Paragraphs[0];
                    // Pressure always uses two decimals, while the load format comes from the
                    // system config.
                    par.Append(history[index].Pressure.ToString("F2"));
                    par.Font(ttfFamily);
                    par.FontSize(SignatureTop.FontSize);
                    par.Alignment = Alignment.center;
                    //样本负荷
                    par = table.Rows[j + ox].Cells[2].Paragraphs[0];
                    par.Append(history[index].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                    par.Font(ttfFamily);
                    par.FontSize(SignatureTop.FontSize);
                    par.Alignment = Alignment.center;
                    //时间
                    par = table.Rows[j + ox].Cells[3].Paragraphs[0];
                    // The stored time is converted with Convert.ToDateTime and only the time of
                    // day is printed, with or without seconds depending on config.
                    if (Controller.SystemConfig.SysDisplayTimeShowMinute == true)
                    {
                        par.Append(Convert.ToDateTime(history[index].Time).ToString("HH:mm"));
                    }
                    else
                    {
                        par.Append(Convert.ToDateTime(history[index].Time).ToString("HH:mm:ss"));
                    }
                    par.Font(ttfFamily);
                    par.FontSize(SignatureTop.FontSize);
                    par.Alignment = Alignment.center;
                    for (k = 0; k < oy; k++)//oy下方
                    {
                        par = table.Rows[j + ox].Cells[4 + k].Paragraphs[0];
                        // The values use the same OffsetDataSeq mapping as the sensor labels, so
                        // each value sits under its own sensor's header.
                        par.Append(history[index].Offsets[ti.OffsetDataSeq[k]].ToString("F2"));
                        par.Font(ttfFamily);
                        par.FontSize(SignatureTop.FontSize);
                        par.Alignment = Alignment.center;
                    }
                    for (k = oy; k < offsetnum; k++)//offsetnum上方
                    {
                        par = table.Rows[j + ox].Cells[4 + k].Paragraphs[0];
                        par.Append(history[index].Offsets[ti.OffsetDataSeq[k]].ToString("F2"));
                        par.Font(ttfFamily);
                        par.FontSize(SignatureTop.FontSize);
                        par.Alignment = Alignment.center;
                    }
                    // UP_AXIS tests show the Up grade and total averages; every other test type
                    // shows the Down pair.
                    if (TestType == ETestType.UP_AXIS)
                    {
                        par = table.Rows[j + ox].Cells[ncolumn - 2].Paragraphs[0];
                        par.Append(history[index].UpGradeAverage.ToString("F2"));
                        par.Font(ttfFamily);
                        par.FontSize(SignatureTop.FontSize);
                        par.Alignment = Alignment.center;
                        par = table.Rows[j + ox].Cells[ncolumn - 1].Paragraphs[0];
                        par.Append(history[index].UpTotalAverage.ToString("F2"));
                        par.Font(ttfFamily);
                        par.FontSize(SignatureTop.FontSize);
                        par.Alignment = Alignment.center;
                    }
                    else
                    {
                        par = table.Rows[j + ox].Cells[ncolumn - 2].Paragraphs[0];
                        par.Append(history[index].DownGradeAverage.ToString("F2"));
                        par.Font(ttfFamily);
                        par.FontSize(SignatureTop.FontSize);
                        par.Alignment = Alignment.center;
                        par = table.Rows[j + ox].Cells[ncolumn - 1].Paragraphs[0];
                        par.Append(history[index].DownTotalAverage.ToString("F2"));
                        par.Font(ttfFamily);
                        par.FontSize(SignatureTop.FontSize);
                        par.Alignment = Alignment.center;
                    }
                    // index advances once per written row and is the shared position in history
                    // for the following pages.
                    index++;
                }
                // A tester line follows each page's table.
                par = document.InsertParagraph();
                par.Append(Resources.Content74);//试验人员
                par.Font(ttfFamily);
                par.FontSize(SignatureTop.FontSize);
                par.Alignment = Alignment.left;
                // A break and an empty paragraph are added only while records remain, so the last
                // page has no trailing break.
                if (index < total)
                {
                    insertBreak(document, filename);
                    Paragraph paragraph_addnew_1 = document.InsertParagraph();
                    paragraph_addnew_1.Append("");
                }
                // A new FontFamily is created for each page and released here at the end of that
                // page.
                ttfFamily.Dispose();
            }
        }
    }
}
