/*
 * Builds the Word report for a test and appends the balance-axis detail records as landscape
 * pages. ExportToWord3_DOCX creates the document, adds header, footer and curves, then appends
 * summary, detail and equivalent-conversion tables chosen by the test type and export flags,
 * saves, and opens the file only when nothing threw. The landscape builder splits the current
 * sample records into pages and builds each page in its own in-memory document. Each page's table
 * holds a two-row header block with a nested six-column table of header fields, two rows of column
 * titles, and one row per record. A single record index runs across all pages, so each record is
 * written once, and each page is appended to the main document after a section break.
 */
using Newtonsoft.Json;
using Novacode;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Writes the balance-axis detail records as landscape pages of RowsOfHorizontalPage
        /// records each. Columns 0–4 hold control load, interval, sample load, pressure and time.
        /// They are followed by one column per offset sensor in display order (down, then up, then
        /// monitor), then the down and up total averages, and, only when monitor sensors exist, the
        /// monitor total average.
        /// </summary>
        private void insertTableDetail_Balance_rotate_DOCX2(DocX document, string filename)
        {
            this.insertBreak(document, filename);

            // A blank document with margins from setPageMargin is merged in after the break, ahead
            // of the landscape pages.
            DocX landscapeDocument = DocX.Create(filename, DocumentTypes.Document);
            setPageMargin(landscapeDocument);

            document.InsertDocument(landscapeDocument, true);

            CPLTTestInfo curTestInfo = Controller.Data.CurTestInfo;
            List<CPLTRecord> curTestData = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);

            int rows = curTestData.Count;
            // Integer division plus one: with 20 rows per page, 45 records give 3 pages (20, 20,
            // 5). 40 records also give 3, and the third page computes to 0 rows, which ends the
            // method at the check below after two full pages.
            int nPages = rows / RowsOfHorizontalPage + 1;

            int nOffsetSensors = curTestInfo.OffsetNum;
            int nMonitorOffsetSensors = curTestInfo.MonitorOffsetNum;
            // Index into curTestData shared by all pages and never reset, so each page starts at
            // the record after the last one written on the previous page.
            int index = 0;
            for (int i = 0; i < nPages; i++)   //遍历页
            {
                int currentPageRows = RowsOfHorizontalPage;
                // Only the last page takes the remainder; every earlier page is full.
                if (i == nPages - 1)
                {
                    currentPageRows = rows % RowsOfHorizontalPage;
                }
                // An empty record list gives one page with 0 rows, so the method returns without
                // adding any table.
                if (currentPageRows == 0) return;

                // Each page gets a fresh in-memory document so its landscape size and margins can
                // be set apart from the main document before it is merged in.
                MemoryStream mem = new MemoryStream(); //创建内存流对象
                DocX pageDocument = DocX.Create(mem);

                //设置横向
                pageDocument.PageLayout.Orientation = Novacode.Orientation.Landscape;
                // Swapping the main document's page width and height gives a landscape sheet of
                // the same paper size.
                pageDocument.PageWidth = document.PageHeight;
                pageDocument.PageHeight = document.PageWidth;

                //设置页边距
                pageDocument.MarginTop = Margin.Top * CPITGlobal.Factor4;
                // Margins come from the layout's Margin values scaled by CPITGlobal.Factor4,
                // identical on every page.
                pageDocument.MarginBottom = Margin.Bottom * CPITGlobal.Factor4;
                pageDocument.MarginLeft = Margin.Left * CPITGlobal.Factor4;
                pageDocument.MarginRight = Margin.Right * CPITGlobal.Factor4;
                double totalWidth = document.PageWidth - document.MarginTop - document.MarginBottom;
                double totalHeight = document.PageHeight - document.MarginLeft - document.MarginRight;

                //header标题
                string strTitle = string.Format(Resources.Content40, Titile.Text);
                insertTitle(pageDocument, strTitle);
                totalWidth = totalWidth - Titile.FontSize * 2;

                //插入检测记录
                int rows1 = currentPageRows + 4;  //上两行
                // Example: 2 down, 2 up and 1 monitor sensor (OffsetNum 5) give 5 + 5 + 1 + 1 + 1
                // = 13 columns: fixed 0–4, sensors 5–9, down total 10, up total 11, monitor total
                // 12.
                int cols1 = 5 //轴力 间隔 变形均值 单调 时间 
                    + nOffsetSensors //第二列轴心变形
                    + 1 //合计
                    + 1 //上合计
                    + (nMonitorOffsetSensors > 0 ? 1 : 0);  //监测变形均值
                // The same single black border is applied to all six border kinds, so every cell,
                // merged or not, is outlined.
                Border stileTable1Border = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                Table table1 = pageDocument.InsertTable(rows1, cols1);
                table1.SetBorder(TableBorderType.InsideH, stileTable1Border);
                table1.SetBorder(TableBorderType.InsideV, stileTable1Border);
                table1.SetBorder(TableBorderType.Top, stileTable1Border);
                table1.SetBorder(TableBorderType.Bottom, stileTable1Border);
                table1.SetBorder(TableBorderType.Left, stileTable1Border);
                table1.SetBorder(TableBorderType.Right, stileTable1Border);

                table1.SetTableCellMargin(TableCellMarginType.Bottom, 2.0);   //设置单元格顶部和底部间距调整为最小
                table1.SetTableCellMargin(TableCellMarginType.Top, 2.0);      //设置单元格顶部和底部间距调整为最小

                // Every column gets an equal share of the printable extent scaled by 20; for
                // example 650 over 13 columns gives 50 * 20 = 1000.
                double gridWidthCol1 = totalHeight / cols1 * 20;
                // Row height scales with the signature font size, so a larger font gives taller
                // rows in both the outer and the nested table.
                double gridHeightCol1 = SignatureTop.FontSize * 2.41 * CPITGlobal.Factor7;

                for (int j = 0; j < rows1; j++)
                    for (int k = 0; k < cols1; k++)
                    {
                        table1.Rows[j].Height = gridHeightCol1;        //设置表格高度
                        table1.Rows[j].Cells[k].VerticalAlignment = VerticalAlignment.Center; //内容垂直居中
                    }
                for (int j = 0; j < cols1; j++)
                {
                    table1.SetColumnWidth(j, gridWidthCol1);
                }
                totalWidth = totalWidth * CPITGlobal.Factor7 - gridHeightCol1 * (rows1 - 2);  //剩余宽度分配给其他表

                Paragraph tmpPara = null;
                System.Drawing.FontFamily font = new System.Drawing.FontFamily("宋体");
                // Each column's rows 0 and 1 are merged vertically, then both rows are merged
                // across all columns, leaving one cell across the top of the table to host the
                // nested header table.
                for (int k = 0; k < cols1; k++)
                {
                    table1.MergeCellsInColumn(k, 0, 1);
                }
                table1.Rows[0].MergeCells(0, cols1 - 1);      //合并试验日期
                table1.Rows[1].MergeCells(0, cols1 - 1);      //合并表头

                //合并表头 第二层
                int rows11 = 2;
                int cols11 = 6;
                // The nested table is placed before the first paragraph of that merged cell, so it
                // sits inside the header block; its six columns hold up to three name/value pairs
                // per row.
                Table table11 = table1.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(rows11, cols11);
                Border stileTable11Border = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                table11.SetBorder(TableBorderType.InsideH, stileTable11Border);
                table11.SetBorder(TableBorderType.InsideV, stileTable11Border);

                //设置单元格间距
                table11.SetTableCellMargin(TableCellMarginType.Right, 0);
                table11.SetTableCellMargin(TableCellMarginType.Left, 0);
                table11.SetTableCellMargin(TableCellMarginType.Bottom, 0);
                table11.SetTableCellMargin(TableCellMarginType.Top, 0);

                // Same width rule as the outer table, but over six columns.
                double gridWidthCol11 = totalHeight / cols11 * 20;

                for (int j = 0; j < rows11; j++)
                    for (int k = 0; k < cols11; k++)
                    {
                        table11.Rows[j].Height = gridHeightCol1;        //设置表格高度
                        table11.Rows[j].Cells[k].VerticalAlignment = VerticalAlignment.Center; //内容垂直居中
                    }
                for (int j = 0; j < cols11; j++)
                {
                    table11.SetColumnWidth(j, gridWidthCol11);
                }

                // Each nested row is reshaped to the number of fields HeaderLayout has in that
                // row. 0 fields merge all six cells; 1 field keeps cell 0 and merges 1–5; 2 fields
                // merge 4–5 and 1–2 into four cells; 3 fields keep six cells. After a merge,
                // paragraph 1 is removed once per absorbed cell (5, 4, then 1 and 1), so the
                // merged cell keeps one paragraph. Counts above three match no case and leave six
                // cells.
                for (int j = 0; j < 2; j++)
                {
                    switch (HeaderLayout.Rows[j].Cells.Count)
                    {
                        case 0:
                            table11.Rows[j].MergeCells(0, cols11 - 1);
                            table11.Rows[j].Cells[0].RemoveParagraphAt(1);
                            table11.Rows[j].Cells[0].RemoveParagraphAt(1);
                            table11.Rows[j].Cells[0].RemoveParagraphAt(1);
                            table11.Rows[j].Cells[0].RemoveParagraphAt(1);
                            table11.Rows[j].Cells[0].RemoveParagraphAt(1);
                            break;
                        case 1:
                            table11.Rows[j].MergeCells(1, cols11 - 1);
                            table11.Rows[j].Cells[1].RemoveParagraphAt(1);
                            table11.Rows[j].Cells[1].RemoveParagraphAt(1);
                            table11.Rows[j].Cells[1].RemoveParagraphAt(1);
                            table11.Rows[j].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 2:
                            // Cells 4–5 are merged before 1–2 because merging 1–2 first would
                            // shift the later cells left, and indices 4 and 5 would then point at
                            // the wrong pair.
                            table11.Rows[j].MergeCells(4, 5);
                            table11.Rows[j].Cells[4].RemoveParagraphAt(1);
                            table11.Rows[j].MergeCells(1, 2); //第二列六个单元格合并成两个
                            table11.Rows[j].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 3:
                            break;
                    }
                }

                // Names go in even cells and values in the following cell. With two fields the
                // reshaped row is 0, 1–2, 3, 4–5, so field 0 fills cells 0 and 1 and field 1 fills
                // cells 2 and 3. A row with no fields is one merged cell and is left empty.
                for (int j = 0; j < 2; j++) //头两行
                {
                    int cellCount = table11.Rows[j].Cells.Count;
                    if (cellCount > 1)
                    {
                        for (int m = 0; m < HeaderLayout.Rows[j].Cells.Count; m++)
                        {
                            string cellname = HeaderLayout.Rows[j].Cells[m].CellName;
                            string cellvalue = HeaderLayout.Rows[j].Cells[m].FieldValue;
                            tmpPara = table11.Rows[j].Cells[2 * m].Paragraphs[0];
                            tmpPara.Append(cellname);
                            tmpPara.Font(font);
                            tmpPara.FontSize((double)SignatureTop.FontSize);
                            tmpPara.Alignment = Alignment.center;    //段落居中
                            tmpPara = table11.Rows[j].Cells[2 * m + 1].Paragraphs[0];
                            tmpPara.Append(cellvalue);
                            tmpPara.Font(font);
                            tmpPara.FontSize((double)SignatureTop.FontSize);
                            tmpPara.Alignment = Alignment.center;    //段落居中
                        }
                    }
                }

                // Row 2 holds the group titles and row 3 the individual sensor labels; columns
                // with no per-sensor label are merged across both rows later.
                int beginRow2 = 2;
                int nDown = curTestInfo.DownOffsetNum;
                int nUp = curTestInfo.UpOffsetNum;

                //设置列标题
                tmpPara = table1.Rows[beginRow2].Cells[0].Paragraphs[0];
                tmpPara.Append(String.Format(Resources.Content41, curTestInfo.UnitName));
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                tmpPara = table1.Rows[beginRow2].Cells[1].Paragraphs[0];
                tmpPara.Append(Resources.Content42);
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                tmpPara = table1.Rows[beginRow2].Cells[2].Paragraphs[0];
                tmpPara.Append(String.Format(Resources.Content43, curTestInfo.UnitName));
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                tmpPara = table1.Rows[beginRow2].Cells[3].Paragraphs[0];
                // The pressure title always carries the MPa unit, matching the F2 pressure values
                // written below.
                tmpPara.Append(String.Format(Resources.Content44, "MPa"));
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                tmpPara = table1.Rows[beginRow2].Cells[4].Paragraphs[0];
                tmpPara.Append(Resources.Content53);
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                tmpPara = table1.Rows[beginRow2].Cells[5].Paragraphs[0];
                tmpPara.Append(Resources.Content46);
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                // The up group's title goes in its first column, 5 + nDown, while the down title
                // sits at column 5.
                tmpPara = table1.Rows[beginRow2].Cells[5 + nDown].Paragraphs[0];
                tmpPara.Append(Resources.Content45);
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                for (int m = 0; m < nDown; m++)
                {
                    // OffsetDataSeq maps a display position to a data slot, and OffsetSensorIds
                    // gives that slot's id as text. The label shows the parsed id plus one, so an
                    // id of 0 is labelled sensor 1; a non-numeric id makes int.Parse throw.
                    int sensorSeq = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[m]]) + 1;
                    tmpPara = table1.Rows[beginRow2 + 1].Cells[5 + m].Paragraphs[0];
                    tmpPara.Append(string.Format(Resources.Content47, sensorSeq));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中
                }
                // Up sensors take display positions nDown to nDown + nUp - 1, right after the down
                // sensors in the label row.
                for (int m = nDown; m < nDown + nUp; m++)
                {
                    int sensorSeq = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[m]]) + 1;
                    tmpPara = table1.Rows[beginRow2 + 1].Cells[5 + m].Paragraphs[0];
                    tmpPara.Append(string.Format(Resources.Content47, sensorSeq));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中
                }

                if (nMonitorOffsetSensors > 0)
                {
                    tmpPara = table1.Rows[beginRow2].Cells[5 + nDown + nUp].Paragraphs[0];
                    tmpPara.Append(Resources.Content56);
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中

                    // Monitor sensors occupy the remaining positions up to OffsetNum, so the
                    // display order is down, up, then monitor.
                    for (int m = nDown + nUp; m < nOffsetSensors; m++)
                    {
                        int sensorSeq = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[m]]) + 1;
                        tmpPara = table1.Rows[beginRow2 + 1].Cells[5 + m].Paragraphs[0];
                        tmpPara.Append(string.Format(Resources.Content47, sensorSeq));
                        tmpPara.Font(font);
                        tmpPara.FontSize((double)SignatureTop.FontSize);
                        tmpPara.Alignment = Alignment.center;    //段落居中
                    }
                }

                // cols1 is recomputed with the creation formula so the total columns can be
                // addressed from the right. Down total is at cols1 - 2 - leftColumns and up total
                // at cols1 - 1 - leftColumns; the last column holds the monitor total when
                // leftColumns is 1.
                int leftColumns = (nMonitorOffsetSensors > 0 ? 1 : 0);
                cols1 = 5 //轴力 间隔 变形均值 单调 时间 
                    + nOffsetSensors //第二列轴心变形
                    + 1 //合计
                    + 1 //上合计
                    + leftColumns;  //监测棒合格

                tmpPara = table1.Rows[beginRow2].Cells[cols1 - 2 - leftColumns].Paragraphs[0];
                tmpPara.Append(Resources.Content49);
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                tmpPara = table1.Rows[beginRow2].Cells[cols1 - 1 - leftColumns].Paragraphs[0];
                tmpPara.Append(Resources.Content48);
                tmpPara.Font(font);
                tmpPara.FontSize((double)SignatureTop.FontSize);
                tmpPara.Alignment = Alignment.center;    //段落居中

                if (nMonitorOffsetSensors > 0)
                {
                    tmpPara = table1.Rows[beginRow2].Cells[cols1 - 1].Paragraphs[0];
                    tmpPara.Append(Resources.Content61);
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中

                    // The monitor-total title spans rows 2 and 3 because it has no per-sensor
                    // label.
                    table1.MergeCellsInColumn(cols1 - 1, beginRow2, beginRow2 + 1);
                }

                table1.MergeCellsInColumn(cols1 - 2 - leftColumns, beginRow2, beginRow2 + 1);
                table1.MergeCellsInColumn(cols1 - 1 - leftColumns, beginRow2, beginRow2 + 1);

                // Group titles in row 2 are merged right to left (monitor, then up, then down), so
                // the column numbers of groups still to merge are not shifted by earlier
                // horizontal merges.
                if (nMonitorOffsetSensors != 0)
                {
                    int fromCol = 5 + nDown + nUp;
                    int toCol = 5 + nOffsetSensors - 1;
                    // A single-column group has nothing to merge, so the range check skips it.
                    if (toCol > fromCol)
                      table1.Rows[beginRow2].MergeCells(fromCol, toCol);    //合并变形
                    for (int j = 0; j < nMonitorOffsetSensors; j++)
                        table1.Rows[beginRow2].Cells[5 + nDown + nUp].RemoveParagraphAt(1);
                }

                // Down and up get separate titles only when both groups exist. Example: nDown 2
                // and nUp 2 merge columns 7–8, then 5–6. Otherwise every non-monitor sensor column
                // falls under one title starting at column 5.
                if (nDown != 0 && nUp != 0)             //合并上、下观测
                {
                    int fromCol = 5 + nDown;
                    int toCol = 5 + nDown + nUp - 1;
                    if (toCol > fromCol)
                        table1.Rows[beginRow2].MergeCells(fromCol, toCol);    //合并变形

                    // Each absorbed cell brought a paragraph; nUp - 1 removals leave one, e.g. nUp
                    // 3 merges three cells and removes two.
                    for (int j = 0; j < nUp - 1; j++)
                        table1.Rows[beginRow2].Cells[5 + nDown].RemoveParagraphAt(1);

                    fromCol = 5;
                    toCol = 5 + nDown - 1;
                    if (toCol > fromCol)
                      table1.Rows[beginRow2].MergeCells(fromCol, toCol);    //合并变形
                    for (int j = 0; j < nDown - 1; j++)
                        table1.Rows[beginRow2].Cells[5].RemoveParagraphAt(1);
                }
                else
                {
                    int fromCol = 5;
                    // Example: OffsetNum 4 with 1 monitor sensor merges columns 5–7 under one
                    // title and removes two extra paragraphs.
                    int toCol = 5 + nOffsetSensors - nMonitorOffsetSensors - 1;
                    if (toCol > fromCol)
                      table1.Rows[beginRow2].MergeCells(fromCol, toCol);    //合并变形
                    for (int j = 0; j < nOffsetSensors - nMonitorOffsetSensors - 1; j++)
                        table1.Rows[beginRow2].Cells[5].RemoveParagraphAt(1);
                }

                // The five fixed columns have no per-sensor label, so their rows 2 and 3 become
                // one title cell each.
                table1.MergeCellsInColumn(4, beginRow2, beginRow2 + 1);  //合并时间
                table1.MergeCellsInColumn(3, beginRow2, beginRow2 + 1);  //合并压力
                table1.MergeCellsInColumn(2, beginRow2, beginRow2 + 1);  //合并检测轴力
                table1.MergeCellsInColumn(1, beginRow2, beginRow2 + 1);  //合并间隔
                table1.MergeCellsInColumn(0, beginRow2, beginRow2 + 1);  //合并控制轴力

                // Data rows start at row 4, after the header block and the two title rows.
                beginRow2 = 2 + beginRow2; //数据表起始行

                //设置表格内容
                for (int j = 0; j < currentPageRows; j++)
                {
                    tmpPara = table1.Rows[j + beginRow2].Cells[0].Paragraphs[0];
                    // Control load text uses the configured format; the merge pass below compares
                    // these texts, so loads that format identically are grouped into one cell.
                    tmpPara.Append(curTestData[index].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中

                    //间隔时间
                    tmpPara = table1.Rows[j + beginRow2].Cells[1].Paragraphs[0];
                    // Interval is shown as a whole number; pressure and every offset and average
                    // use two decimals.
                    tmpPara.Append(curTestData[index].Interval.ToString("F0"));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中
                    //主轴力
                    tmpPara = table1.Rows[j + beginRow2].Cells[2].Paragraphs[0];
                    tmpPara.Append(curTestData[index].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中

                    tmpPara = table1.Rows[j + beginRow2].Cells[3].Paragraphs[0];
                    tmpPara.Append(curTestData[index].Pressure.ToString("F2"));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中

                    tmpPara = table1.Rows[j + beginRow2].Cells[4].Paragraphs[0];
                    // The time is parsed with Convert.ToDateTime and shown to the minute or to the
                    // second as configured.
                    if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                    {
                        tmpPara.Append(Convert.ToDateTime(curTestData[index].Time).ToString("HH:mm"));
                    }
                    else
                    {
                        tmpPara.Append(Convert.ToDateTime(curTestData[index].Time).ToString("HH:mm:ss"));
                    }
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中

                    for (int m = 0; m < nDown; m++)
                    {
                        tmpPara = table1.Rows[j + beginRow2].Cells[5 + m].Paragraphs[0];
                        // Values are read through OffsetDataSeq, the same mapping used for the
                        // labels, so each value lines up with its sensor header.
                        tmpPara.Append(curTestData[index].Offsets[curTestInfo.OffsetDataSeq[m]].ToString("F2"));
                        tmpPara.Font(font);
                        tmpPara.FontSize((double)SignatureTop.FontSize);
                        tmpPara.Alignment = Alignment.center;    //段落居中
                    }
                    for (int m = nDown; m < nDown + nUp; m++)
                    {
                        tmpPara = table1.Rows[j + beginRow2].Cells[5 + m].Paragraphs[0];
                        tmpPara.Append(curTestData[index].Offsets[curTestInfo.OffsetDataSeq[m]].ToString("F2"));
                        tmpPara.Font(font);
                        tmpPara.FontSize((double)SignatureTop.FontSize);
                        tmpPara.Alignment = Alignment.center;    //段落居中
                    }

                    if (nMonitorOffsetSensors > 0)
                    {
                        for (int m = nDown + nUp; m < nOffsetSensors; m++)
                        {
                            tmpPara = table1.Rows[j + beginRow2].Cells[5 + m].Paragraphs[0];
                            tmpPara.Append(curTestData[index].Offsets[curTestInfo.OffsetDataSeq[m]].ToString("F2"));
                            tmpPara.Font(font);
                            tmpPara.FontSize((double)SignatureTop.FontSize);
                            tmpPara.Alignment = Alignment.center;    //段落居中
                        }
                        // The monitor total average goes in the last column, present only when
                        // monitor sensors exist.
                        tmpPara = table1.Rows[beginRow2 + j].Cells[cols1 - 1].Paragraphs[0];
                        tmpPara.Append(curTestData[index].MonitorTotalAverage.ToString("F2"));
                        tmpPara.Font(font);
                        tmpPara.FontSize((double)SignatureTop.FontSize);
                        tmpPara.Alignment = Alignment.center;    //段落居中
                    }

                    tmpPara = table1.Rows[beginRow2 + j].Cells[cols1 - 1 - leftColumns].Paragraphs[0];
                    tmpPara.Append(curTestData[index].UpTotalAverage.ToString("F2"));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中

                    tmpPara = table1.Rows[beginRow2 + j].Cells[cols1 - 2 - leftColumns].Paragraphs[0];
                    tmpPara.Append(curTestData[index].DownTotalAverage.ToString("F2"));
                    tmpPara.Font(font);
                    tmpPara.FontSize((double)SignatureTop.FontSize);
                    tmpPara.Alignment = Alignment.center;    //段落居中
                    // Advancing here, once per data row, keeps the shared index in step across
                    // pages.
                    index++;
                }

                // Merges runs of equal control-load text in column 0 over data rows 4 to
                // currentPageRows + 3, scanning from the bottom. For each run end, m walks up
                // until the text differs; that run is merged and j jumps to its top. Example: rows
                // 4–7 read 10, 10, 20, 20: rows 6–7 merge, j reaches 5, row 4 matches and rows 4–5
                // merge.
                for (int j = currentPageRows + 3; j > 3; j--) //从底部向上标出
                {
                    int k = j; //最后一个
                    string tmpString = table1.Rows[k].Cells[0].Paragraphs[0].Text;
                    for (int m = j - 1; m > 3; m--)
                    {
                        string tmpString2 = table1.Rows[m].Cells[0].Paragraphs[0].Text;
                        if (tmpString != tmpString2) //不相等
                        {
                            int tmpSeq = m + 1;     //相等的第一个
                            if (k != tmpSeq)
                                table1.MergeCellsInColumn(0, tmpSeq, k);
                            j = tmpSeq;
                            break;
                        }
                        else
                        {
                            // Reaching the first data row while still equal means the run extends
                            // to row 4.
                            if (m == 4)
                            {
                                int tmpSeq = m;     //相等的第一个
                                if (k != tmpSeq)
                                    table1.MergeCellsInColumn(0, tmpSeq, k);
                                j = tmpSeq;
                            }
                        }
                    }
                }

                if (i<= nPages - 1)
                {
                    // Each page starts its own section so its landscape size and margins stay
                    // separate from neighbouring content.
                    document.InsertSection(); //插入分节符
                    setPageMargin(pageDocument);
                    document.InsertDocument(pageDocument, true);
                }
                // The page document and its stream are disposed after being copied into the main
                // document, once per page.
                pageDocument.Dispose();
                mem.Dispose();
            }
        }

        /// <summary>
        /// Builds and saves the whole Word report at filename, then opens it. The curve list is
        /// calculated before the curves are inserted. Balance-axis tests get the balance summary,
        /// detail and equivalent-conversion tables as flagged; every other type gets the down
        /// summary and detail tables only.
        /// </summary>
        public override void ExportToWord3_DOCX(string filename)
        {
            bool success = true;
            try
            {
                // The using block disposes the document after Save, and also when any step throws
                // before the exception reaches the catch below.
                using (DocX document = DocX.Create(filename, DocumentTypes.Document))
                {
                this.calCurveList();
                insertHeaderFooter(document);

                this.insertCurve_DOCX(document, TestType, filename);

                if (TestType == ETestType.BALANCE_AXIS)
                {
                    if (ExportTableSummary) //上观测、下观测两项
                    {
                        insertTableSummary_Balance_DOCX(document, filename);
                    }
                    if (ExportTableDetail)
                    {
                        // An empty paragraph followed by a page break makes the detail table start
                        // on a new page; the equivalent-conversion table below gets the same
                        // treatment.
                        Paragraph para = document.InsertParagraph();  // 分页
                        para.InsertPageBreakAfterSelf();
                        insertTableDetail_Balance_DOCX3(document, filename);
                    }

                    if (ExportTableEquConv)
                    {
                        Paragraph para1 = document.InsertParagraph();
                        para1.InsertPageBreakAfterSelf();
                        insertTableEquConv_Balance_DOCX(document, filename);
                    }
                }
                else
                {
                    if (ExportTableSummary) //上观测、下观测两项
                    {
                        insertTableSummary_Down_DOCX(document, filename);
                    }

                    if (ExportTableDetail)
                    {
                        Paragraph para = document.InsertParagraph();  // 分页
                        para.InsertPageBreakAfterSelf();
                        insertTableDetail_Down_DOCX3(document, filename);
                    }
                }

                document.Save();
                }
            }
            catch(Exception ex)
            {
                success = false;
                // Any failure is shown in a message box instead of propagating, and success is
                // cleared so the report is not opened.
                MessageBox.Show(ex.Message, Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (success) openReport(filename);
        }
    }
}
