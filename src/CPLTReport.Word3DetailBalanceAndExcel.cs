/*
 * Writes the balance-axis detail records into the main Word document without changing its
 * orientation, and exports the test data to an Excel workbook. The detail builder splits the
 * current sample records into pages of RowsOfPage rows. Each page gets a title, a table whose top
 * block holds a nested six-column table of HeaderLayout fields, two title rows and one row per
 * record, followed by a note paragraph. One record index continues across pages. The Excel export
 * builds an HSSF workbook with summary properties, one sheet and one centred style, fills it
 * through a writer chosen by test type, writes the file and opens it only when nothing threw.
 */
namespace SelvaDex
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Novacode;
    using NPOI.HPSF;
    using NPOI.HSSF.Util;
    using NPOI.HSSF.UserModel;
    using NPOI.POIFS.FileSystem;
    using NPOI.SS.Util;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Writes each page directly into document, with a break from insertBreak before the first
        /// table and between pages. The column layout is five fixed columns, one per offset sensor
        /// in display order (down, up, monitor), the down and up total averages, and the monitor
        /// total only when monitor sensors exist.
        /// </summary>
        private void insertTableDetail_Balance_DOCX3(DocX document, string filename)
        {
            this.insertBreak(document, filename);
            CPLTTestInfo curTestInfo = this.Controller.Data.CurTestInfo;
            List<CPLTRecord> curSampleData = this.Controller.Data.GetCurSampleData(this.Controller.SystemConfig.SysShowTheZeroHourData);

            int count = curSampleData.Count;
            // Ceiling division: with RowsOfPage 20, 45 records give 3 pages and 40 give 2; no
            // records give 0 pages, so only the initial break is written.
            int num4 = (count + this.RowsOfPage - 1) / this.RowsOfPage;
            int offsetNum = curTestInfo.OffsetNum;
            int monitorOffsetNum = curTestInfo.MonitorOffsetNum;
            int index = 0;


            for (int num7 = 0; num7 < num4; num7++)
            {
                int rowIndex = this.RowsOfPage;
                if (num7 == (num4 - 1))
                {
                    // The last page takes what is left: 45 - 2 * 20 = 5 rows, or a full 20 when
                    // the count divides evenly.
                    rowIndex = count - ((num4 - 1) * this.RowsOfPage);
                }
                if (rowIndex == 0)
                {
                    return;
                }

                // Printable extent of the main document's page; the width sets the equal column
                // widths below.
                double PageHeight = document.PageHeight - document.MarginTop - document.MarginBottom;
                double PageWidth = document.PageWidth - document.MarginLeft - document.MarginRight;

                // The title is inserted into the main document ahead of each page's table, so
                // every page repeats it.
                string text = string.Format(Properties.Resources.Content64, base.Titile.Text);
                this.insertTitle(document, text);
                PageHeight -= this.Titile.FontSize * 2;
                // Rows are the page's records plus four (two for the header block, one for group
                // titles, one for sensor labels). Columns are 5 + OffsetNum + 2, plus one for
                // monitor totals; e.g. 3 down sensors, no up and no monitor give 10 columns.
                int num10 = rowIndex + 4;
                int num11 = 5 + offsetNum + 1 + 1 + ((monitorOffsetNum > 0) ? 1 : 0);
                Border border = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                Table table = document.InsertTable(num10, num11);
                table.SetBorder(TableBorderType.InsideH, border);
                table.SetBorder(TableBorderType.InsideV, border);
                table.SetBorder(TableBorderType.Top, border);
                table.SetBorder(TableBorderType.Bottom, border);
                table.SetBorder(TableBorderType.Left, border);
                table.SetBorder(TableBorderType.Right, border);
                // Only left and right cell margins are set on this table.
                table.SetTableCellMargin(TableCellMarginType.right, 2.0);
                table.SetTableCellMargin(TableCellMarginType.left, 2.0);

                // Each column gets an equal share of the printable width scaled by 20; e.g. 600
                // over 10 columns gives 60 * 20 = 1200.
                double num14 = PageWidth / num11 * 20;
                // Row height follows the signature font size, applied to both the outer and the
                // nested table.
                double num13 = SignatureTop.FontSize * 2.56 * CPITGlobal.Factor7;




                for (int num15 = 0; num15 < num10; num15++)
                {
                    table.Rows[num15].Height = num13;
                    for (int num20 = 0; num20 < num11; num20++)
                    {
                        table.Rows[num15].Cells[num20].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (int k = 0; k < num11; k++)
                {
                    table.SetColumnWidth(k, num14);
                }

                // The remaining height after the rows, excluding the two header rows, is computed
                // with Factor7 against the row height.
                PageHeight = PageHeight * CPITGlobal.Factor7 - (num13 * (num10 - 2));

                Paragraph paragraph = null;
                FontFamily family = new FontFamily("宋体");
                // Rows 0 and 1 of each column are merged vertically, then both rows are merged
                // across every column, giving one top cell that hosts the nested header table.
                for (int num21 = 0; num21 < num11; num21++)
                {
                    table.MergeCellsInColumn(num21, 0, 1);
                }
                table.Rows[0].MergeCells(0, num11 - 1);
                table.Rows[1].MergeCells(0, num11 - 1);


                // num10 and num11 are reused for the nested table's 2 rows and 6 columns; num11 is
                // recomputed for the outer table further down.
                num10 = 2;
                num11 = 6;
                // Placing the nested table before the merged cell's first paragraph puts it inside
                // the header block.
                Table table2 = table.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(num10, num11);
                Border border2 = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                table2.SetBorder(TableBorderType.InsideH, border2);
                table2.SetBorder(TableBorderType.InsideV, border2);
                table2.SetTableCellMargin(TableCellMarginType.bottom, 0.0);
                table2.SetTableCellMargin(TableCellMarginType.top, 0.0);
                table2.SetTableCellMargin(TableCellMarginType.left, 0.0);
                table2.SetTableCellMargin(TableCellMarginType.right, 0.0);

                num14 = PageWidth / num11 * 20;
                for (int num22 = 0; num22 < num10; num22++)
                {
                    table2.Rows[num22].Height = num13;
                    for (int num23 = 0; num23 < num11; num23++)
                    {
                        table2.Rows[num22].Cells[num23].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (int num24 = 0; num24 < num11; num24++)
                {
                    table2.SetColumnWidth(num24, num14);
                }
                // Each nested row is reshaped to its HeaderLayout field count: 0 merges all six
                // cells, 1 keeps cell 0 and merges 1–5, 2 merges 4–5 then 1–2, and 3 keeps six
                // cells. Paragraph 1 is removed once per absorbed cell so each merged cell keeps
                // one paragraph. Merging 4–5 first keeps those indices valid before 1–2 shifts
                // later cells left.
                for (int num25 = 0; num25 < 2; num25++)
                {
                    int count2 = this.HeaderLayout.Rows[num25].Cells.Count;
                    switch (count2)
                    {
                        case 0:
                            table2.Rows[num25].MergeCells(0, num11 - 1);
                            table2.Rows[num25].Cells[0].RemoveParagraphAt(1);
                            table2.Rows[num25].Cells[0].RemoveParagraphAt(1);
                            table2.Rows[num25].Cells[0].RemoveParagraphAt(1);
                            table2.Rows[num25].Cells[0].RemoveParagraphAt(1);
                            table2.Rows[num25].Cells[0].RemoveParagraphAt(1);
                            break;
                        case 1:
                            table2.Rows[num25].MergeCells(1, num11 - 1);
                            table2.Rows[num25].Cells[1].RemoveParagraphAt(1);
                            table2.Rows[num25].Cells[1].RemoveParagraphAt(1);
                            table2.Rows[num25].Cells[1].RemoveParagraphAt(1);
                            table2.Rows[num25].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 2:
                            table2.Rows[num25].MergeCells(4, 5);
                            table2.Rows[num25].Cells[4].RemoveParagraphAt(1);
                            table2.Rows[num25].MergeCells(1, 2);
                            table2.Rows[num25].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 3:
                            break;
                    }
                }
                // Field n's name goes in cell 2n and its value in cell 2n + 1; num28 counts fields
                // alongside num29. A row reduced to one cell (no fields) is left empty.
                for (int num26 = 0; num26 < 2; num26++)
                {
                    int num27 = table2.Rows[num26].Cells.Count;
                    if (num27 > 1)
                    {
                        int num28 = 0;
                        for (int num29 = 0; num29 < (this.HeaderLayout.Rows[num26].Cells.Count); num29++)
                        {
                            string cellName = this.HeaderLayout.Rows[num26].Cells[num29].CellName;
                            string fieldValue = this.HeaderLayout.Rows[num26].Cells[num29].FieldValue;
                            paragraph = table2.Rows[num26].Cells[num28 * 2].Paragraphs[0];
                            paragraph.Append(cellName);
                            paragraph.Font(family);
                            paragraph.FontSize((double)this.SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                            paragraph = table2.Rows[num26].Cells[(num28 * 2) + 1].Paragraphs[0];
                            paragraph.Append(fieldValue);
                            paragraph.Font(family);
                            paragraph.FontSize((double)this.SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;

                            num28++;

                        }
                    }
                }
                // num10 now marks row 2, the group-title row; row num10 + 1 holds the per-sensor
                // labels.
                num10 = 2;
                int downOffsetNum = curTestInfo.DownOffsetNum;
                int upOffsetNum = curTestInfo.UpOffsetNum;
                paragraph = table.Rows[num10].Cells[0].Paragraphs[0];
                paragraph.Append(string.Format(Properties.Resources.Content41, curTestInfo.UnitName));     
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                paragraph = table.Rows[num10].Cells[1].Paragraphs[0];
                paragraph.Append(Properties.Resources.Content42);
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                paragraph = table.Rows[num10].Cells[2].Paragraphs[0];
                paragraph.Append(string.Format(Properties.Resources.Content43, curTestInfo.UnitName));
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                paragraph = table.Rows[num10].Cells[3].Paragraphs[0];
                // The pressure title always carries the MPa unit, matching the two-decimal
                // pressure values.
                paragraph.Append(string.Format(Properties.Resources.Content44, "MPa"));
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                paragraph = table.Rows[num10].Cells[4].Paragraphs[0];
                paragraph.Append(Properties.Resources.Content69);
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                paragraph = table.Rows[num10].Cells[5].Paragraphs[0];
                paragraph.Append(Properties.Resources.Content46);
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                paragraph = table.Rows[num10].Cells[5 + downOffsetNum].Paragraphs[0];
                paragraph.Append(Properties.Resources.Content45);
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                for (int num34 = 0; num34 < downOffsetNum; num34++)
                {
                    // OffsetDataSeq maps display position to data slot and OffsetSensorIds gives
                    // that slot's id as text; the label shows the parsed id plus one, and a
                    // non-numeric id makes int.Parse throw.
                    int num35 = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[num34]]) + 1;
                    paragraph = table.Rows[num10 + 1].Cells[5 + num34].Paragraphs[0];
                    paragraph.Append(string.Format(Properties.Resources.Content47, num35));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                }
                for (int num36 = downOffsetNum; num36 < (downOffsetNum + upOffsetNum); num36++)
                {
                    int num37 = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[num36]]) + 1;
                    paragraph = table.Rows[num10 + 1].Cells[5 + num36].Paragraphs[0];
                    paragraph.Append(string.Format(Properties.Resources.Content47, num37));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                }
                if (monitorOffsetNum > 0)
                {
                    paragraph = table.Rows[num10].Cells[5 + downOffsetNum + upOffsetNum].Paragraphs[0];
                    paragraph.Append(Properties.Resources.Content56);
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    // Monitor sensors fill display positions from downOffsetNum + upOffsetNum up
                    // to OffsetNum, after the down and up sensors.
                    for (int num40 = downOffsetNum + upOffsetNum; num40 < offsetNum; num40++)
                    {
                        int num41 = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[num40]]) + 1;
                        paragraph = table.Rows[num10 + 1].Cells[5 + num40].Paragraphs[0];
                        paragraph.Append(string.Format(Properties.Resources.Content47, num41));
                        paragraph.Font(family);
                        paragraph.FontSize((double)this.SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                    }
                }
                // num11 is restored to the outer column count so totals can be addressed from the
                // right. Example: 2 down, 1 up, 1 monitor give 12 columns: sensors 5–8, down total
                // 9, up total 10, monitor total 11.
                int num44 = (monitorOffsetNum > 0) ? 1 : 0;
                num11 = (((5 + offsetNum) + 1) + 1) + num44;
                paragraph = table.Rows[num10].Cells[num11 - 2 - num44].Paragraphs[0];
                paragraph.Append(Properties.Resources.Content27);
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                paragraph = table.Rows[num10].Cells[num11 - 1 - num44].Paragraphs[0];
                paragraph.Append(Properties.Resources.Content26);
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;
                if (monitorOffsetNum > 0)
                {
                    paragraph = table.Rows[num10].Cells[num11 - 1].Paragraphs[0];
                    paragraph.Append(Properties.Resources.Content61);
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    // The monitor-total title spans rows 2 and 3 because it has no per-sensor
                    // label.
                    table.MergeCellsInColumn(num11 - 1, num10, num10 + 1);
                }
                table.MergeCellsInColumn(num11 - 2 - num44, num10, num10 + 1);
                table.MergeCellsInColumn(num11 - 1 - num44, num10, num10 + 1);
                // Row 2 group titles are merged right to left (monitor, up, down), so earlier
                // horizontal merges never shift the columns of groups still to merge.
                if (monitorOffsetNum != 0)
                {
                    int num46 = 5 + downOffsetNum + upOffsetNum;
                    int num47 = (5 + offsetNum) - 1;
                    if (num47 > num46)
                    {
                        table.Rows[num10].MergeCells(num46, num47);//这是位移传感器读取值那栏
                    }
                    for (int num48 = 0; num48 < monitorOffsetNum; num48++)
                    {
                        table.Rows[num10].Cells[5 + downOffsetNum + upOffsetNum].RemoveParagraphAt(1);
                    }
                }
                //全部都有的时候有用
                if (((downOffsetNum != 0) && (upOffsetNum != 0)))//下位传感器数，上位传感器数  都有
                {
                    int num50 = 5 + downOffsetNum;
                    // Example: 2 down and 3 up sensors merge columns 7–9 and remove two extra
                    // paragraphs, then merge 5–6 and remove one.
                    int num51 = (5 + downOffsetNum) + upOffsetNum - 1;
                    if (num51 > num50)
                    {
                        table.Rows[num10].MergeCells(num50, num51);
                    }
                    for (int num52 = 0; num52 < (upOffsetNum - 1); num52++)
                    {
                        table.Rows[num10].Cells[5 + downOffsetNum].RemoveParagraphAt(1);
                    }
                    num50 = 5;
                    num51 = (5 + downOffsetNum) - 1;
                    if (num51 > num50)
                    {
                        table.Rows[num10].MergeCells(num50, num51);
                    }
                    for (int num53 = 0; num53 < (downOffsetNum - 1); num53++)
                    {
                        table.Rows[num10].Cells[5].RemoveParagraphAt(1);
                    }
                }
                else//否则合并成一块
                {
                    int num54 = 5;
                    // When one of the groups is empty, every non-monitor sensor column from 5
                    // falls under one title; e.g. OffsetNum 4 with 1 monitor merges columns 5–7.
                    int num55 = (5 + offsetNum) - monitorOffsetNum - 1;
                    if (num55 > num54)
                    {
                        table.Rows[num10].MergeCells(num54, num55);
                    }
                    for (int num56 = 0; num56 < ((offsetNum - monitorOffsetNum) - 1); num56++)
                    {
                        table.Rows[num10].Cells[5].RemoveParagraphAt(1);
                    }
                }
                // The five fixed columns have no per-sensor label, so their rows 2 and 3 become
                // one title cell each.
                table.MergeCellsInColumn(4, num10, num10 + 1);
                table.MergeCellsInColumn(3, num10, num10 + 1);
                table.MergeCellsInColumn(2, num10, num10 + 1);
                table.MergeCellsInColumn(1, num10, num10 + 1);
                table.MergeCellsInColumn(0, num10, num10 + 1);
                // Data rows start at row 4, after the header block and the two title rows.
                num10 += 2;
                for (int num57 = 0; num57 < rowIndex; num57++)
                {
                    paragraph = table.Rows[num57 + num10].Cells[0].Paragraphs[0];
                    // The formatted control-load text is what the merge pass below compares, so
                    // loads that format identically are grouped.
                    paragraph.Append(curSampleData[index].ControlLoad.ToString(this.Controller.SystemConfig.SysControlLoadDisplayFormat));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    paragraph = table.Rows[num57 + num10].Cells[1].Paragraphs[0];
                    paragraph.Append(curSampleData[index].Interval.ToString("F0"));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    paragraph = table.Rows[num57 + num10].Cells[2].Paragraphs[0];
                    paragraph.Append(curSampleData[index].SampleLoad.ToString(this.Controller.SystemConfig.SysSampleDisplayFormat));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    paragraph = table.Rows[num57 + num10].Cells[3].Paragraphs[0];
                    paragraph.Append(curSampleData[index].Pressure.ToString("F2"));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    paragraph = table.Rows[num57 + num10].Cells[4].Paragraphs[0];
                    // The time is parsed with Convert.ToDateTime and shown to the minute or to the
                    // second as configured.
                    if (this.Controller.SystemConfig.SysDisplayTimeShowMinute)
                    {
                        paragraph.Append(Convert.ToDateTime(curSampleData[index].Time).ToString("HH:mm"));
                    }
                    else
                    {
                        paragraph.Append(Convert.ToDateTime(curSampleData[index].Time).ToString("HH:mm:ss"));
                    }
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    for (int num58 = 0; num58 < downOffsetNum; num58++)
                    {
                        paragraph = table.Rows[num57 + num10].Cells[5 + num58].Paragraphs[0];
                        // Values are read through OffsetDataSeq, the same mapping as the labels,
                        // so each value sits under its sensor header.
                        paragraph.Append(curSampleData[index].Offsets[curTestInfo.OffsetDataSeq[num58]].ToString("F2"));
                        paragraph.Font(family);
                        paragraph.FontSize((double)this.SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                    }
                    for (int num59 = downOffsetNum; num59 < (downOffsetNum + upOffsetNum); num59++)
                    {
                        paragraph = table.Rows[num57 + num10].Cells[5 + num59].Paragraphs[0];
                        paragraph.Append(curSampleData[index].Offsets[curTestInfo.OffsetDataSeq[num59]].ToString("F2"));
                        paragraph.Font(family);
                        paragraph.FontSize((double)this.SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                    }
                    if (monitorOffsetNum > 0)
                    {
                        for (int num60 = downOffsetNum + upOffsetNum; num60 < offsetNum; num60++)
                        {
                            paragraph = table.Rows[num57 + num10].Cells[5 + num60].Paragraphs[0];
                            paragraph.Append(curSampleData[index].Offsets[curTestInfo.OffsetDataSeq[num60]].ToString("F2"));
                            paragraph.Font(family);
                            paragraph.FontSize((double)this.SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                        }
                        // The monitor total average goes in the last column, present only when
                        // monitor sensors exist.
                        paragraph = table.Rows[num57 + num10].Cells[num11 - 1].Paragraphs[0];
                        paragraph.Append(curSampleData[index].MonitorTotalAverage.ToString("F2"));
                        paragraph.Font(family);
                        paragraph.FontSize((double)this.SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                    }
                    paragraph = table.Rows[num57 + num10].Cells[num11 - 1 - num44].Paragraphs[0];
                    paragraph.Append(curSampleData[index].UpTotalAverage.ToString("F2"));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    paragraph = table.Rows[num57 + num10].Cells[num11 - 2 - num44].Paragraphs[0];
                    paragraph.Append(curSampleData[index].DownTotalAverage.ToString("F2"));
                    paragraph.Font(family);
                    paragraph.FontSize((double)this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    // The record index advances once per data row and is never reset, so the next
                    // page continues from here.
                    index++;
                }
                // Merges runs of equal control-load text in column 0 from the bottom data row up.
                // For each run end, rows above are compared until the text differs, the run is
                // merged when longer than one row, and k jumps to its top. Example: rows 4–7
                // reading 10, 10, 20, 20 merge rows 6–7, then rows 4–5.
                for (int k = rowIndex + 3; k > 3; k--)
                {
                    int num63;
                    string text2 = table.Rows[num63 = k].Cells[0].Paragraphs[0].Text;
                    for (int num64 = k - 1; num64 > 3; num64--)
                    {
                        string str4 = table.Rows[num64].Cells[0].Paragraphs[0].Text;
                        if (text2 != str4)
                        {
                            int num65;
                            if ((num63 != (num65 = num64 + 1)))
                            {
                                table.MergeCellsInColumn(0, num65, num63);
                            }
                            k = num65;
                            break;
                        }
                        // Reaching the first data row while still equal means the run extends to
                        // row 4.
                        if (num64 == 4)
                        {
                            int num66;
                            if ((num63 != (num66 = num64)))
                            {
                                table.MergeCellsInColumn(0, num66, num63);
                            }
                            k = num66;
                        }
                    }
                }
                // The note paragraph follows every page's table, including the last.
                paragraph = document.InsertParagraph();
                paragraph.Append(Properties.Resources.Content74);
                paragraph.Font(family);
                paragraph.FontSize((double)this.SignatureTop.FontSize);
                paragraph.Alignment = Alignment.left;
                // There is no break after the last page, so whatever the caller adds next follows
                // directly.
                if (num7 < (num4 - 1))
                {
                    this.insertBreak(document, filename);
                }
            }

        }

        /// <summary>
        /// Exports the current test to an .xls workbook at filename and opens it on success. The
        /// sheet content comes from the writer matching the test type.
        /// </summary>
        public override void ExportToExcel_NPOI(string filename)
        {
            bool flag = true;
            HSSFWorkbook workbook = new HSSFWorkbook();
            try
            {
                // Document summary and summary properties carry texts from the resources.
                DocumentSummaryInformation information = PropertySetFactory.CreateDocumentSummaryInformation();
                information.Company = Properties.Resources.Content75;
                workbook.DocumentSummaryInformation = information;
                SummaryInformation information2 = PropertySetFactory.CreateSummaryInformation();
                information2.Subject = Properties.Resources.Content76;
                workbook.SummaryInformation = information2;
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("sheet1");
                // One style, centred horizontally and vertically, is created once and handed to
                // the content writer for its cells.
                NPOI.SS.UserModel.ICellStyle style = workbook.CreateCellStyle();
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                // Balance-axis tests use the balance writer; horizontal-axis tests and every other
                // type use the down writer, which also receives the workbook.
                if (this.TestType == ETestType.BALANCE_AXIS)
                {
                    this.insertContent_Balance_NPOI(sheet, style);
                }
                else if (this.TestType == ETestType.HORI_AXIS)
                {
                    this.insertContent_Down_NPOI(workbook,sheet, style);
                }
                else
                {
                    this.insertContent_Down_NPOI(workbook, sheet, style);
                }
                // FileMode.Create overwrites an existing file, and the using block disposes the
                // stream even when Write throws.
                using (FileStream stream1 = new FileStream(filename, FileMode.Create))
                {
                    workbook.Write(stream1);
                    stream1.Close();
                }
            }
            catch (Exception exception)
            {
                // A failure shows the resource-prefixed message and clears flag, so the file is
                // not opened.
                flag = false;
                MessageBox.Show(Properties.Resources.Content77 + exception.Message, Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                System.Reflection.Missing missing = System.Reflection.Missing.Value;
            }
            if (flag)
            {
                openReport(filename);
            }
        }
    }
}
