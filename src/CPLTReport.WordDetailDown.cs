/*
 * Lays out the sample records of the current test as a run of Word tables with the DocX library,
 * starting a new page for each table of at most RowsOfPage records. For each table it writes a
 * title, then builds the grid: two top rows that hold a nested header table filled from
 * HeaderLayout, two column-heading rows, and one row per record. The column set depends on
 * configuration and test info: an optional pressure column, one column per offset sensor ordered
 * by OffsetDataSeq, three average columns chosen by TestType, and a time column. Cell merges
 * happen in a set order, because each horizontal merge shifts the cell indices to its right within
 * that row. The record index runs on across tables, so each record is written exactly once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaDex.Properties;

using Novacode;

using DataColumn = System.Data.DataColumn;
using Exception = System.Exception;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Table = Novacode.Table;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {

        /// <summary>
        /// Writes one table per page of records, starting after a break and adding a break between
        /// tables but none after the last.
        /// </summary>
        private void insertTableDetail_Down_DOCX(DocX document, string filename)
        {
            insertBreak(document, filename);
            CPLTTestInfo testInfo = Controller.Data.CurTestInfo;
            List<CPLTRecord> data
                = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);
            int totalRows = data.Count;
            // One table more than the number of full pages. For example, 70 records at 31 per page
            // give 3 tables of 31, 31 and 8 rows; 62 records also give 3, and the third one is
            // empty.
            int totalTables = totalRows / RowsOfPage + 1;
            int offsetNum = testInfo.OffsetNum;
            int dataIdx = 0;
            int pressureOffset = 0;
            if (Controller.SystemConfig.SysDisplayPressure)
            {
                pressureOffset = 1;
            }

            for (int k = 0; k < totalTables; k++)
            {
                int rows = RowsOfPage;
                if (k == totalTables - 1)
                {
                    // The last table takes only the remainder left after the full pages.
                    rows = totalRows % RowsOfPage;
                }

                // An empty last table ends the method. This covers an empty record list and a
                // total that is an exact multiple of RowsOfPage. In the 62-record example, after
                // the second table dataIdx equals totalRows, so no trailing break was added before
                // this return.
                if (rows == 0) return;

                // Page size minus margins gives the usable area; only the width is used for the
                // column widths below.
                double containerHeight = document.PageHeight - document.MarginTop - document.MarginBottom;
                double containerWidth = document.PageWidth - document.MarginLeft - document.MarginRight;
                // 插入标题
                string titleStr = string.Format(Resources.Content40, Titile.Text);
                insertTitle(document, titleStr);
                containerHeight -= Titile.FontSize * 2;
                // 插入表格
                int row = rows + 4;
                // Column layout: control load, interval and sample load, then pressure if shown,
                // then one column per offset sensor, then three average columns and the time
                // column. With pressure and 4 sensors this is 3 + 1 + 4 + 3 + 1 = 12.
                int col = 3 + pressureOffset + offsetNum + 3 + 1;
                Border border = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                // Four rows more than the records: rows 0 and 1 hold the nested header table, and
                // rows 2 and 3 hold the column headings.
                Table table = document.InsertTable(row, col);
                table.SetBorder(TableBorderType.InsideH, border);
                table.SetBorder(TableBorderType.InsideV, border);
                table.SetBorder(TableBorderType.Bottom, border);
                table.SetBorder(TableBorderType.Top, border);
                table.SetBorder(TableBorderType.Left, border);
                table.SetBorder(TableBorderType.Right, border);
                table.SetTableCellMargin(TableCellMarginType.left, 2d);
                table.SetTableCellMargin(TableCellMarginType.right, 2d);
                // 设置表格宽度
                double cellWidth = containerWidth / col * 20;

                // 设置表头行高
                double rowHeight = SignatureTop.FontSize * 2.58 * CPITGlobal.Factor7;
                // A 31-row page uses a slightly smaller height factor than the default 2.58.
                if (RowsOfPage == 31)
                {
                    rowHeight = SignatureTop.FontSize * 2.51 * CPITGlobal.Factor7;
                }

                for (int m = 0; m < row; m++)
                {
                    table.Rows[m].Height = rowHeight;
                    for (int n = 0; n < col; n++)
                    {
                        table.Rows[m].Cells[n].VerticalAlignment = VerticalAlignment.Center;
                    }
                }

                for (int k1 = 0; k1 < col; k1++)
                {
                    // Every column gets the same share of the usable width, scaled by 20 before
                    // being passed to SetColumnWidth.
                    table.SetColumnWidth(k1, cellWidth);
                }

                containerHeight = containerHeight * CPITGlobal.Factor7 - rowHeight * (row - 2);
                // 合并纵向表格
                Paragraph p = null;
                FontFamily fontStyle = new FontFamily("宋体");
                for (int k1 = 0; k1 < col; k1++)
                {
                    // Rows 0 and 1 are merged vertically in every column and then merged across
                    // below. This turns the two top rows into one full-width cell that hosts the
                    // header table.
                    table.MergeCellsInColumn(k1, 0, 1);
                }

                table.Rows[0].MergeCells(0, col - 1);
                table.Rows[1].MergeCells(0, col - 1);
                // 生成表头
                row = 2;
                col = 6;
                // The header table is a 2 x 6 grid placed before the first paragraph of that
                // merged top cell, and it has its own widths of one sixth of the usable width.
                Table headerTable = table.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(row, col);
                Border borderHeader = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                headerTable.SetBorder(TableBorderType.InsideH, borderHeader);
                headerTable.SetBorder(TableBorderType.InsideV, borderHeader);
                headerTable.SetTableCellMargin(TableCellMarginType.bottom, 0);
                headerTable.SetTableCellMargin(TableCellMarginType.top, 0);
                headerTable.SetTableCellMargin(TableCellMarginType.left, 0);
                headerTable.SetTableCellMargin(TableCellMarginType.right, 0);
                cellWidth = containerWidth / col * 20;
                for (int m = 0; m < row; m++)
                {
                    headerTable.Rows[m].Height = rowHeight;
                    for (int n = 0; n < col; n++)
                    {
                        headerTable.Rows[m].Cells[n].VerticalAlignment = VerticalAlignment.Center;
                    }
                }

                for (int k1 = 0; k1 < col; k1++)
                {
                    headerTable.SetColumnWidth(k1, cellWidth);
                }

                for (int k1 = 0; k1 < 2; k1++)
                {
                    // The number of HeaderLayout cells in each row decides how the six slots are
                    // merged into name/value pairs. 0 leaves one full-width cell, 1 leaves a name
                    // cell plus one wide value cell, 2 leaves two pairs, and 3 keeps three pairs
                    // of single cells.
                    switch (HeaderLayout.Rows[k1].Cells.Count)
                    {
                        case 0:
                            // Merging six cells leaves one paragraph per merged cell in the first
                            // cell. The five removals at index 1 keep only the original first
                            // paragraph.
                            headerTable.Rows[k1].MergeCells(0, col - 1);
                            headerTable.Rows[k1].Cells[0].RemoveParagraphAt(1);
                            headerTable.Rows[k1].Cells[0].RemoveParagraphAt(1);
                            headerTable.Rows[k1].Cells[0].RemoveParagraphAt(1);
                            headerTable.Rows[k1].Cells[0].RemoveParagraphAt(1);
                            headerTable.Rows[k1].Cells[0].RemoveParagraphAt(1);
                            break;
                        case 1:
                            // Cells 1 to 5 become one value cell, and the four removals drop the
                            // paragraphs brought in by the merge.
                            headerTable.Rows[k1].MergeCells(1, col - 1);
                            headerTable.Rows[k1].Cells[1].RemoveParagraphAt(1);
                            headerTable.Rows[k1].Cells[1].RemoveParagraphAt(1);
                            headerTable.Rows[k1].Cells[1].RemoveParagraphAt(1);
                            headerTable.Rows[k1].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 2:
                            // Cells 4-5 are merged before 1-2, so the index 4 still points at the
                            // original cell. Merging 1-2 first would shift it to 3. The result is
                            // cells name, value, name, value at indices 0 to 3.
                            headerTable.Rows[k1].MergeCells(4, 5);
                            headerTable.Rows[k1].Cells[4].RemoveParagraphAt(1);
                            headerTable.Rows[k1].MergeCells(1, 2);
                            headerTable.Rows[k1].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 3:
                            break;
                    }
                }

                for (int k1 = 0; k1 < 2; k1++)
                {
                    int count = headerTable.Rows[k1].Cells.Count;
                    // A row reduced to one cell (HeaderLayout count 0) gets no text.
                    if (count <= 1) continue;
                    int i1 = 0;
                    for (int j1 = 0; j1 < HeaderLayout.Rows[k1].Cells.Count; j1++)
                    {
                        string cellName = HeaderLayout.Rows[k1].Cells[j1].CellName;
                        string fieldValue = HeaderLayout.Rows[k1].Cells[j1].FieldValue;
                        // Layout cell j1 writes its name into header cell 2*j1 and its value into
                        // 2*j1+1. This matches the pairs produced by the merges above.
                        p = headerTable.Rows[k1].Cells[2 * j1].Paragraphs[0];
                        p.Append(cellName);
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        p = headerTable.Rows[k1].Cells[2 * j1 + 1].Paragraphs[0];
                        p.Append(fieldValue);
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        i1++;
                    }
                }

                // 生成表头标题
                int index = 2;
                int testDownOffsetNum = testInfo.DownOffsetNum;
                int testUpOffsetNum = testInfo.UpOffsetNum;
                // Row 2 holds the top-level headings. Row 3 holds sensor names and average
                // sub-headings, and the other headings are merged down over it later.
                p = table.Rows[index].Cells[0].Paragraphs[0];
                p.Append(string.Format(Resources.Content41, testInfo.UnitName));
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[index].Cells[1].Paragraphs[0];
                p.Append(Resources.Content42);
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[index].Cells[2].Paragraphs[0];
                p.Append(string.Format(Resources.Content43, testInfo.UnitName));
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                if (pressureOffset == 1)
                {
                    p = table.Rows[index].Cells[3].Paragraphs[0];
                    p.Append(string.Format(Resources.Content44, "MPa"));
                    p.Font(fontStyle);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }

                // This single heading, worded by TestType, sits on the first sensor column and
                // ends up spanning the sensor group after the merges below.
                p = table.Rows[index].Cells[3 + pressureOffset].Paragraphs[0];
                p.Append((TestType == ETestType.UP_AXIS)
                    ? Resources.Content45
                    : Resources.Content46);
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                // 填入测点名称
                for (int m = 0; m < testDownOffsetNum; m++)
                {
                    // Sensor labels take the ID stored for the sensor at position m of
                    // OffsetDataSeq, parsed as an integer plus one. A stored "0" shows as 1.
                    int offset
                        = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[m]]) + 1;
                    p = table.Rows[index + 1].Cells[3 + pressureOffset + m].Paragraphs[0];
                    p.Append(string.Format(Resources.Content47, offset));
                    p.Font(fontStyle);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }

                for (int m = testDownOffsetNum; m < offsetNum; m++)
                {
                    int offset;
                    // This loop labels the sensors after the first testDownOffsetNum, in the same
                    // way, so together the two loops cover all offsetNum sensor columns.
                    offset = offset = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[m]]) + 1;
                    p = table.Rows[index + 1].Cells[3 + pressureOffset + m].Paragraphs[0];
                    p.Append(string.Format(Resources.Content47, offset));
                    p.Font(fontStyle);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }

                // 设置最后表格的标题
                col = 3 + pressureOffset + offsetNum + 3 + 1;
                // col is recomputed to the full column count because it was reused for the header
                // table. col-4 to col-2 are the three average columns, and col-1 is the time
                // column.
                p = table.Rows[index].Cells[col - 4].Paragraphs[0];
                p.Append((TestType == ETestType.UP_AXIS)
                    ? Resources.Content48
                    : Resources.Content49);
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[index + 1].Cells[col - 4].Paragraphs[0];
                p.Append(Resources.Content50);
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[index + 1].Cells[col - 3].Paragraphs[0];
                p.Append(Resources.Content51);
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[index + 1].Cells[col - 2].Paragraphs[0];
                p.Append(Resources.Content52);
                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                // The time column heading depends on SysDisplayTime, while its cells are filled
                // only when that setting is on.
                p = table.Rows[index].Cells[col - 1].Paragraphs[0];
                if (Controller.SystemConfig.SysDisplayTime)
                {
                    p.Append(Resources.Content53);
                }
                else
                {
                    p.Append(Resources.Content54);
                }

                p.Font(fontStyle);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                // 合并剩余表头
                table.MergeCellsInColumn(col - 1, index, index + 1);
                // The time column was merged vertically before this row-2 merge, while col-1 was
                // still its index in row 2. After the average headings merge into one cell, row 2
                // has two fewer cells to the right of col-4.
                table.Rows[index].MergeCells(col - 4, col - 2);
                table.Rows[index].Cells[col - 4].RemoveParagraphAt(1);
                table.Rows[index].Cells[col - 4].RemoveParagraphAt(1);

                // When both sensor groups are present, row 2 gets two group headings. The right
                // group is merged first so the left group's start index is unchanged, and each
                // merge is followed by removing the paragraphs it brought in.
                if (testDownOffsetNum != 0 && testUpOffsetNum != 0)
                {
                    // 合并剩余测点为上下编号
                    table.Rows[index].MergeCells(3 + pressureOffset + testDownOffsetNum,
                        3 + pressureOffset + offsetNum - 1);
                    for (int m = 0; m < offsetNum - 1 - testDownOffsetNum; m++)
                    {
                        table.Rows[index].Cells[3 + pressureOffset + testDownOffsetNum].RemoveParagraphAt(1);
                    }

                    table.Rows[index].MergeCells(3 + pressureOffset, 3 + pressureOffset + testDownOffsetNum - 1);
                    for (int m = 0; m < testDownOffsetNum - 1; m++)
                    {
                        table.Rows[index].Cells[3 + pressureOffset].RemoveParagraphAt(1);
                    }
                }
                else
                {
                    // With a single sensor there is nothing to merge. Any exception from the merge
                    // is swallowed, and the paragraph removals still run.
                    if (offsetNum > 1)
                    {
                        try
                        {
                            table.Rows[index].MergeCells(3 + pressureOffset, 3 + pressureOffset + offsetNum - 1);
                        }
                        catch (System.Exception)
                        {
                            // ignored
                        }

                        for (int m = 0; m < offsetNum - 1; m++)
                        {
                            table.Rows[index].Cells[3 + pressureOffset].RemoveParagraphAt(1);
                        }
                    }
                }

                // Headings left of the sensor group are merged over rows 2 and 3. The earlier
                // row-2 merges all lie at or right of 3 + pressureOffset, so columns 0 to 3 still
                // have their original indices.
                if (pressureOffset == 1)
                {
                    table.MergeCellsInColumn(3, index, index + 1);
                }

                table.MergeCellsInColumn(2, index, index + 1);
                table.MergeCellsInColumn(1, index, index + 1);
                table.MergeCellsInColumn(0, index, index + 1);
                // 插入记录
                index += 2;
                // Data starts at row 4. dataIdx carries on from the previous table, so each page
                // continues where the last one stopped.
                for (int m = 0; m < rows; m++)
                {
                    p = table.Rows[m + index].Cells[0].Paragraphs[0];
                    // Control load and sample load use configurable display formats, interval is
                    // shown with no decimals, and pressure and offsets use two decimals.
                    p.Append(data[dataIdx].ControlLoad.ToString(Controller.SystemConfig
                        .SysControlLoadDisplayFormat));
                    p.Font(fontStyle);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[m + index].Cells[1].Paragraphs[0];
                    p.Append(data[dataIdx].Interval.ToString("F0"));
                    p.Font(fontStyle);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[m + index].Cells[2].Paragraphs[0];
                    p.Append(data[dataIdx].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                    p.Font(fontStyle);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    if (pressureOffset == 1)
                    {
                        p = table.Rows[m + index].Cells[3].Paragraphs[0];
                        p.Append(data[dataIdx].Pressure.ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }

                    for (int i = 0; i < testDownOffsetNum; i++)
                    {
                        p = table.Rows[m + index].Cells[3 + pressureOffset + i].Paragraphs[0];
                        // Offsets are read through OffsetDataSeq, in the same order as the sensor
                        // labels in row 3.
                        p.Append(data[dataIdx].Offsets[testInfo.OffsetDataSeq[i]].ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    // 填入测点数据
                    for (int i = testDownOffsetNum; i < offsetNum; i++)
                    {
                        p = table.Rows[m + index].Cells[3 + pressureOffset + i].Paragraphs[0];
                        p.Append(data[dataIdx].Offsets[testInfo.OffsetDataSeq[i]].ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }

                    // 最后一列数据
                    if (TestType == ETestType.UP_AXIS)
                    {
                        // Average columns show the up-axis or down-axis single, grade and total
                        // averages according to TestType.
                        p = table.Rows[m + index].Cells[col - 4].Paragraphs[0];
                        p.Append(data[dataIdx].UpSingleAverage.ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        p = table.Rows[m + index].Cells[col - 3].Paragraphs[0];
                        p.Append(data[dataIdx].UpGradeAverage.ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        p = table.Rows[m + index].Cells[col - 2].Paragraphs[0];
                        p.Append(data[dataIdx].UpTotalAverage.ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    else
                    {
                        p = table.Rows[m + index].Cells[col - 4].Paragraphs[0];
                        p.Append(data[dataIdx].DownSingleAverage.ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        p = table.Rows[m + index].Cells[col - 3].Paragraphs[0];
                        p.Append(data[dataIdx].DownGradeAverage.ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        p = table.Rows[m + index].Cells[col - 2].Paragraphs[0];
                        p.Append(data[dataIdx].DownTotalAverage.ToString("F2"));
                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }

                    // The time is parsed with Convert.ToDateTime and shown with or without
                    // seconds. When SysDisplayTime is off the cell stays empty.
                    if (Controller.SystemConfig.SysDisplayTime)
                    {
                        p = table.Rows[m + index].Cells[col - 1].Paragraphs[0];
                        if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                        {
                            p.Append(Convert.ToDateTime(data[dataIdx].Time).ToString("HH:mm"));
                        }
                        else
                        {
                            p.Append(Convert.ToDateTime(data[dataIdx].Time).ToString("HH:mm:ss"));
                        }

                        p.Font(fontStyle);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }

                    // This advances the shared record index that the page-break check and the next
                    // table rely on.
                    dataIdx++;
                }

                // 合并表格数据
                for (int m = rows + 3; m > 3; m--)
                {
                    // Going upwards from the last data row, each run of equal control-load text in
                    // column 0 is merged into one cell. Example with rows 4 to 8 holding
                    // 10,10,20,20,20: rows 6 to 8 merge, m becomes 6 and then 5, and rows 4 to 5
                    // merge.
                    int lastRowIndex = m;
                    string lastRowStr = table.Rows[lastRowIndex].Cells[0].Paragraphs[0].Text;
                    for (int i = m - 1; i > 3; i--)
                    {
                        string currentRowStr = table.Rows[i].Cells[0].Paragraphs[0].Text;
                        // At the first differing row above the run, the run is rows i+1 to
                        // lastRowIndex. Setting m to i+1 makes the outer decrement start the next
                        // run at row i.
                        if (lastRowStr != currentRowStr)
                        {
                            int rowIndex = i + 1;
                            if (lastRowIndex != rowIndex)
                            {
                                table.MergeCellsInColumn(0, rowIndex, lastRowIndex);
                            }

                            m = rowIndex;
                            break;
                        }

                        // Reaching row 4 with no difference means the run goes up to the first
                        // data row. Setting m to 4 lets the outer decrement end the loop.
                        if (i != 4) continue;
                        {
                            int rowIndex = i;
                            if (lastRowIndex != rowIndex)
                            {
                                table.MergeCellsInColumn(0, rowIndex, lastRowIndex);
                            }

                            m = rowIndex;
                        }
                    }
                }

                // A page break is added only when records remain for another table.
                if (dataIdx < totalRows)
                {
                    insertBreak(document, filename);
                }
            }
        }
    }
}
