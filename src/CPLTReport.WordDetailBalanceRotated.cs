/*
 * Renders the current sample's records as one or more landscape Word tables and appends them, page
 * by page, to an existing DocX document. The single method splits the record list into pages of
 * RowsOfHorizontalPage rows, builds each page in its own in-memory DocX, then inserts that page
 * into the target document. Each page's table has a merged top band holding a nested 2×6 header
 * table filled from HeaderLayout, then two heading rows whose column groups are merged right to
 * left, then one row per record. Column positions come from the test info: optional time, pressure
 * sensors, and the down, up and monitor offset counts. One running column counter, j, places both
 * the headings and the values, so the two stay aligned.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Novacode;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using BSE.Windows.Forms;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Appends the rotated pages to document. It reads Controller.Data.CurTestInfo and the
        /// current sample records, and uses RowsOfHorizontalPage, HeaderLayout, Titile,
        /// SignatureTop and Margin from the rest of the class. It returns early, appending nothing
        /// more, as soon as a page would have no rows.
        /// </summary>
        private void insertTableDetail_Balance_rotate_DOCX(DocX document, String filename)
        {
            // A break is inserted first, then an empty document created with filename and given
            // setPageMargin, ahead of the landscape pages.
            insertBreak(document, filename);
            DocX tempDoc = DocX.Create(filename);
            setPageMargin(tempDoc);
            document.InsertDocument(tempDoc);

            // The test info supplies the unit name, the offset counts and their order, and the
            // sensor flags used on every page.
            CPLTTestInfo ti = Controller.Data.CurTestInfo;
            //以下为数据表格
            List<CPLTRecord> ListData = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);
            var rows1 = ListData.Count;
            // Page count. With RowsOfHorizontalPage = 20, 45 records give 45/20+1 = 3 pages of 20,
            // 20 and 5 rows. 40 records also give 3 pages, but the third has 40%20 = 0 rows, and
            // the return below stops there. With no records, the first page already has 0 rows and
            // no table is produced.
            var MaxPages = rows1 / RowsOfHorizontalPage + 1;

            // OffsetNum is the total number of offset columns; the monitor loops run from down+up
            // up to it. MonitorOffsetNum only decides whether the monitor group and its two
            // average columns exist.
            int isOffseDownCount = ti.OffsetNum;
            int isOffseMonitorCount = ti.MonitorOffsetNum;
            // Index into ListData. It is declared outside the page loop, so each page continues
            // from the record after the last one written on the previous page.
            int data = 0;                   

            // Number of pressure columns. It is 0 when pressure is hidden and 1 for a single
            // pressure reading. For sensorPressureType 2 it is the count of entries equal to 1 in
            // sensorForceInfoStrs[0..7]; for example, flags 1,0,1,1,0,0,0,0 give 3.
            int SensorPressureCount = 0;
            if (Controller.SystemConfig.SysDisplayPressure)
            {
                if(Controller.Data.CurTestInfo.sensorPressureType!=2)
                {
                    SensorPressureCount = 1;
                }
                else if(Controller.Data.CurTestInfo.sensorPressureType == 2)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (Controller.Data.CurTestInfo.sensorForceInfoStrs[i] == 1)
                        {
                            SensorPressureCount++;
                        }
                    }
                }
                else
                {
                    SensorPressureCount = 1;
                }
            }

            for (int page = 0; page < MaxPages; page++)
            {
                var rowspage = RowsOfHorizontalPage;
                if (page == MaxPages - 1)
                {
                    rowspage = rows1 % RowsOfHorizontalPage;
                }
                // This return leaves the whole method, not just this page. Earlier pages were
                // already inserted at the end of their own iterations.
                if (rowspage == 0) return;
                //创建文档
                MemoryStream ms = new MemoryStream();
                // Each page is built in its own document over a memory stream, and both are
                // disposed at the end of the iteration.
                DocX myDoc = DocX.Create(ms);
                // Landscape: width and height are swapped from the target document's portrait
                // size.
                myDoc.PageLayout.Orientation = Novacode.Orientation.Landscape;
                myDoc.PageWidth = document.PageHeight;
                myDoc.PageHeight = document.PageWidth;
                myDoc.MarginTop = Margin.Top * CPITGlobal.Factor4;
                myDoc.MarginBottom = Margin.Bottom * CPITGlobal.Factor4;
                myDoc.MarginLeft = Margin.Left * CPITGlobal.Factor4;
                myDoc.MarginRight = Margin.Right * CPITGlobal.Factor4;
                // Because of the rotation, pageWidth here measures the vertical extent and
                // pageHeight the horizontal one. The column widths are split from pageHeight.
                double pageWidth = document.PageWidth - document.MarginTop - document.MarginBottom;
                double pageHeight = document.PageHeight - document.MarginLeft - document.MarginRight;


                // Title line above the table, formatted from Content40 with Titile.Text.
                String content = String.Format(Resources.Content40, Titile.Text);
                insertTitle(myDoc, content);
                //调整pageWidth，去掉标题行占用的高度
                pageWidth -= Titile.FontSize * 2;

                //--------------确定表格大小---------------
                int tableRows = rowspage + 4; //表格行数，后续根据生成过程调整
                bool isOffseTime = Controller.SystemConfig.SysDisplayTime;
                bool isPressure = Controller.SystemConfig.SysDisplayPressure;
                // Column count, in order: pressure columns, optional time, three fixed columns,
                // OffsetNum offset columns, three down averages, three up averages, and two
                // monitor averages when MonitorOffsetNum > 0. Example with time shown, no
                // pressure, OffsetNum 4 and no monitor: 0+1+3+4+3+3+0 = 14. tableRows is
                // rowspage+4: two rows for the header band, two heading rows, then the data rows.
                int tableCols = SensorPressureCount + (isOffseTime ? 1 : 0) + 3 + isOffseDownCount + 3 + 3 + (isOffseMonitorCount > 0 ? 2 : 0);

                // Single black borders on every edge and between cells, with left and right cell
                // padding of 2.
                Border BorderSingle = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                Table newTable = myDoc.InsertTable(tableRows, tableCols);
                newTable.SetBorder(TableBorderType.InsideH, BorderSingle);
                newTable.SetBorder(TableBorderType.InsideV, BorderSingle);
                newTable.SetBorder(TableBorderType.Top, BorderSingle);
                newTable.SetBorder(TableBorderType.Bottom, BorderSingle);
                newTable.SetBorder(TableBorderType.Left, BorderSingle);
                newTable.SetBorder(TableBorderType.Right, BorderSingle);
                newTable.SetTableCellMargin(TableCellMarginType.left, (2));
                newTable.SetTableCellMargin(TableCellMarginType.right, (2));

                //每列宽度相等占满页宽
                double columnWidthEqual = pageHeight / tableCols * 20;
                
                // Every row of both tables gets this fixed height. The column widths below split
                // pageHeight equally by tableCols and scale by 20; for example, 700 / 14 * 20 =
                // 1000 per column.
                double cellHeight = SignatureTop.FontSize * 2.41 * CPITGlobal.Factor7;

                //设置表格的行高和对齐方式
                for (int r = 0; r < tableRows; r++)
                {
                    // Each cell is also vertically centered.
                    newTable.Rows[r].Height = cellHeight;
                    for (int c = 0; c < tableCols; c++)
                    {
                        newTable.Rows[r].Cells[c].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                //设置表格列宽为等宽
                for (int c = 0; c < tableCols; c++)
                {
                    newTable.SetColumnWidth(c, columnWidthEqual);
                }
                //表格对应宽度要转换为Twips，再减去表格行对应的高度
                pageWidth = pageWidth * CPITGlobal.Factor7 - cellHeight * (tableRows - 2);

                Paragraph myParagraph = null;
                // Every cell written below uses this font, SignatureTop.FontSize and centered
                // alignment.
                FontFamily fTNR = new FontFamily("宋体");
                //合并每列的第1、2行
                for (int col = 0; col < tableCols; col++)
                {
                    // Merging rows 0 and 1 in each column, then all columns in rows 0 and 1,
                    // leaves one cell spanning the whole two-row band. Its first paragraph becomes
                    // the anchor for the nested header table.
                    newTable.MergeCellsInColumn(col, 0, 1);
                }
                //合并第1、2行的所有列
                newTable.Rows[0].MergeCells(0, tableCols - 1);
                newTable.Rows[1].MergeCells(0, tableCols - 1);

                //--------------------单独生成表头--------------------
                int tableRows2 = 2;
                int tableCols2 = 6;
                // Nested 2×6 header table inserted before the band's paragraph. Each row holds up
                // to three name/value pairs, each pair in two adjacent cells. Only the inner
                // borders are set, so the outer frame comes from the band cell, and zero padding
                // keeps it flush.
                Table headTable = newTable.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(tableRows2, tableCols2);
                Border BorderSingle2 = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                headTable.SetBorder(TableBorderType.InsideH, BorderSingle2);
                headTable.SetBorder(TableBorderType.InsideV, BorderSingle2);

                headTable.SetTableCellMargin(TableCellMarginType.bottom, (0));
                headTable.SetTableCellMargin(TableCellMarginType.top, (0));
                headTable.SetTableCellMargin(TableCellMarginType.left, (0));
                headTable.SetTableCellMargin(TableCellMarginType.right, (0));
                // columnWidthEqual is reused for the six header columns, again split from
                // pageHeight.
                columnWidthEqual = pageHeight / tableCols2 * 20;
              
                //设置表格的行高和对齐方式
                for (int r = 0; r < tableRows2; r++)
                {
                    headTable.Rows[r].Height = cellHeight;
                    for (int c = 0; c < tableCols2; c++)
                    {
                        headTable.Rows[r].Cells[c].VerticalAlignment = VerticalAlignment.Center;
                    } 
                }
                //设置表格列宽为等宽
                for (int c = 0; c < tableCols2; c++)
                {
                    headTable.SetColumnWidth(c, columnWidthEqual);
                }

                for (int r = 0; r < 2; r++)
                {
                    // Reshapes each header row according to how many HeaderLayout cells it has.
                    // Each merge is followed by removing the paragraph at index 1 once per
                    // absorbed cell, so the merged cell ends with a single paragraph (six cells
                    // merged means five removals).
                    switch (HeaderLayout.Rows[r].Cells.Count)
                    {
                        // No fields: the whole row becomes one empty cell.
                        case 0:
                            headTable.Rows[r].MergeCells(0, tableCols2 - 1);
                            headTable.Rows[r].Cells[0].RemoveParagraphAt(1);
                            headTable.Rows[r].Cells[0].RemoveParagraphAt(1);
                            headTable.Rows[r].Cells[0].RemoveParagraphAt(1);
                            headTable.Rows[r].Cells[0].RemoveParagraphAt(1);
                            headTable.Rows[r].Cells[0].RemoveParagraphAt(1);                           
                            break;
                        // One field: the name goes in cell 0 and the value spans cells 1 to 5.
                        case 1:
                            headTable.Rows[r].MergeCells(1, tableCols2 - 1);
                            headTable.Rows[r].Cells[1].RemoveParagraphAt(1);
                            headTable.Rows[r].Cells[1].RemoveParagraphAt(1);
                            headTable.Rows[r].Cells[1].RemoveParagraphAt(1);
                            headTable.Rows[r].Cells[1].RemoveParagraphAt(1);
                            break;
                        // Two fields: cells 4-5 are merged before 1-2, because merging 1-2 first
                        // would shift the last two cells to indices 3 and 4. The result is name,
                        // wide value, name, wide value.
                        case 2:
                            headTable.Rows[r].MergeCells(4, 5);
                            headTable.Rows[r].Cells[4].RemoveParagraphAt(1);
                            headTable.Rows[r].MergeCells(1, 2);
                            headTable.Rows[r].Cells[1].RemoveParagraphAt(1);
                            break;
                        // Three or more fields keep the six separate cells.
                        default:
                            break;
                    }
                }
                // Fills the header: field c's name goes to cell 2c and its value to 2c+1. A row
                // left with one cell (no fields) stays empty. Example: with two fields the row has
                // 4 cells, so names land in cells 0 and 2 and values in 1 and 3.
                for (int r = 0; r < 2; r++)
                {
                    int Cells = headTable.Rows[r].Cells.Count;
                    if (Cells > 1)
                    {
                        int k = 0;
                        for (int c = 0; c < HeaderLayout.Rows[r].Cells.Count; c++)
                        {
                            String nameCell = HeaderLayout.Rows[r].Cells[c].CellName;
                            String valueCell = HeaderLayout.Rows[r].Cells[c].FieldValue;
                            myParagraph = headTable.Rows[r].Cells[2 * c].Paragraphs[0];
                            myParagraph.Append(nameCell);
                            myParagraph.Font(fTNR);
                            myParagraph.FontSize(SignatureTop.FontSize);
                            myParagraph.Alignment = Novacode.Alignment.center;

                            myParagraph = headTable.Rows[r].Cells[2 * c + 1].Paragraphs[0];
                            myParagraph.Append(valueCell);
                            myParagraph.Font(fTNR);
                            myParagraph.FontSize(SignatureTop.FontSize);
                            myParagraph.Alignment = Novacode.Alignment.center;
                            k++;
                        }
                    }
                }

                //重设行列
                int Index = 2;
                // The heading rows are Index and Index+1, that is, rows 2 and 3. j walks left to
                // right across the heading columns. After the fixed, time and pressure headings it
                // points at the first offset column and stays there, serving as the base for all
                // offset and pressure positions below.
                int isOffseDown = ti.DownOffsetNum;
                int isOffseUp = ti.UpOffsetNum;
                int j = 0;
                // The three fixed columns 0..2; the first and third are labelled with the test
                // unit name.
                myParagraph = newTable.Rows[Index].Cells[j++].Paragraphs[0];
                myParagraph.Append(String.Format(Resources.Content41, ti.UnitName));
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index].Cells[j++].Paragraphs[0];
                myParagraph.Append(Resources.Content42);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index].Cells[j++].Paragraphs[0];
                myParagraph.Append(String.Format(Resources.Content43, ti.UnitName));
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                // The time column is always at index 3 when shown.
                if (isOffseTime)
                {
                    myParagraph = newTable.Rows[Index].Cells[j++].Paragraphs[0];
                    myParagraph.Append(Resources.Content53);
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;
                }

                // A single pressure reading takes one column, labelled in MPa. For
                // sensorPressureType 2, the group title goes in row Index at the current j without
                // advancing it. One numbered sub-heading per enabled sensor (1-based, i+1) goes in
                // row Index+1, and j then moves past all of them.
                if (isPressure)
                {
                   if(Controller.Data.CurTestInfo.sensorPressureType != 2)
                    {
                        myParagraph = newTable.Rows[Index].Cells[j++].Paragraphs[0];
                        myParagraph.Append(String.Format(Resources.Content44, "MPa"));
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;
                    }
                    else if (Controller.Data.CurTestInfo.sensorPressureType == 2)
                    {
                        myParagraph = newTable.Rows[Index].Cells[j].Paragraphs[0];
                        myParagraph.Append(Resources.Content169);
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;

                        int k = 0;
                        var force = ti.sensorForceInfoStrs;
                        for (int i = 0; i < 8; i++)
                        {
                            if (Controller.Data.CurTestInfo.sensorForceInfoStrs[i] == 1)
                            {
                                myParagraph = newTable.Rows[Index + 1].Cells[j + k].Paragraphs[0];
                                myParagraph.Append(string.Format(Resources.Content170, i + 1));
                                myParagraph.Font(fTNR);
                                myParagraph.FontSize(SignatureTop.FontSize);
                                myParagraph.Alignment = Novacode.Alignment.center;
                                k++;
                            }                           
                        }
                        j += k;
                    }                   
                }

                // The down-offset group title goes at j. The up-offset title goes at
                // j+DownOffsetNum when up sensors exist. Both are later merged across their sensor
                // columns.
                myParagraph = newTable.Rows[Index].Cells[j].Paragraphs[0];
                myParagraph.Append(Resources.Content46);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;
                if (isOffseUp > 0)
                {
                    myParagraph = newTable.Rows[Index].Cells[j + isOffseDown].Paragraphs[0];
                    myParagraph.Append(Resources.Content45);
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;
                }

                // One sub-heading per down and up offset column. OffsetDataSeq maps a column
                // position to an index into OffsetSensorIds, and the parsed id is shown plus one.
                // int.Parse throws FormatException if an id is not an integer. The data loops use
                // the same OffsetDataSeq mapping, so labels and values stay aligned.
                for (int k = 0; k < isOffseDown + isOffseUp; k++)
                {
                    int sensorIndex = int.Parse(ti.OffsetSensorIds[ti.OffsetDataSeq[k]]) + 1;
                    myParagraph = newTable.Rows[Index + 1].Cells[j + k].Paragraphs[0];
                    myParagraph.Append(string.Format(Resources.Content47, sensorIndex));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;
                }

                // The monitor group title follows the up sensors. Its sensor labels fill positions
                // from down+up up to OffsetNum.
                if (isOffseMonitorCount > 0)
                {
                    myParagraph = newTable.Rows[Index].Cells[j + isOffseDown + isOffseUp].Paragraphs[0];
                    myParagraph.Append(Resources.Content56);
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    for (int k = isOffseDown + isOffseUp; k < isOffseDownCount; k++)
                    {
                        int sensorIndex;
                        sensorIndex = int.Parse(ti.OffsetSensorIds[ti.OffsetDataSeq[k]]) + 1;
                        myParagraph = newTable.Rows[Index + 1].Cells[j + k].Paragraphs[0];
                        myParagraph.Append(string.Format(Resources.Content47, sensorIndex));
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;
                    }
                }
                // tableCols2 is reused as the full column count rebuilt from j. It equals
                // tableCols, since j already counts the fixed, time and pressure columns. The six
                // average columns and the optional two monitor averages are addressed from the
                // right end using offset m. Example: with j = 4, OffsetNum 4 and no monitor,
                // tableCols2 = 14, so the down averages sit at 8..10 and the up averages at
                // 11..13.
                int m = isOffseMonitorCount > 0 ? 2 : 0;
                tableCols2 = j + isOffseDownCount + 3 + 3 + m;

                // Down averages: a title over three columns, with sub-headings Content50, 51 and
                // 52 over the single, grade and total values filled in the data rows.
                myParagraph = newTable.Rows[Index].Cells[tableCols2 - 6 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content49);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 6 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content50);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 5 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content51);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 4 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content52);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                // Up averages use the same three sub-headings, under Content45.
                myParagraph = newTable.Rows[Index].Cells[tableCols2 - 3 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content45);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 3 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content50);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 2 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content51);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 1 - m].Paragraphs[0];
                myParagraph.Append(Resources.Content52);
                myParagraph.Font(fTNR);
                myParagraph.FontSize(SignatureTop.FontSize);
                myParagraph.Alignment = Novacode.Alignment.center;

                // Monitor averages occupy the last two columns, grade and total only, matching
                // MonitorGradeAverage and MonitorTotalAverage in the data rows.
                if (isOffseMonitorCount > 0)
                {
                    myParagraph = newTable.Rows[Index].Cells[tableCols2 - 2].Paragraphs[0];
                    myParagraph.Append(Resources.Content61);
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 2].Paragraphs[0];
                    myParagraph.Append(Resources.Content51);
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[Index + 1].Cells[tableCols2 - 1].Paragraphs[0];
                    myParagraph.Append(Resources.Content52);
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    // Row Index is merged strictly from right to left. Each horizontal merge
                    // lowers the row's cell count and shifts the indices of the cells to its
                    // right, so merging a left group first would make every later index point too
                    // far. The order is: monitor averages, up averages, down averages, monitor
                    // offsets, up/down offsets, then the pressure group.
                    newTable.Rows[Index].MergeCells(tableCols2 - 2, tableCols2 - 1);
                    newTable.Rows[Index].Cells[tableCols2 - 2].RemoveParagraphAt(1);
                }
                // Up-average title over three columns, then the down-average title; two paragraphs
                // are dropped after each merge.
                newTable.Rows[Index].MergeCells(tableCols2 - 3 - m, tableCols2 - 1 - m);
                newTable.Rows[Index].Cells[tableCols2 - 3 - m].RemoveParagraphAt(1);
                newTable.Rows[Index].Cells[tableCols2 - 3 - m].RemoveParagraphAt(1);

                newTable.Rows[Index].MergeCells(tableCols2 - 6 - m, tableCols2 - 4 - m);
                newTable.Rows[Index].Cells[tableCols2 - 6 - m].RemoveParagraphAt(1);
                newTable.Rows[Index].Cells[tableCols2 - 6 - m].RemoveParagraphAt(1);
                //合并单元
                if (isOffseMonitorCount != 0)
                {
                    // The monitor offset title spans from the first monitor column to the last
                    // offset column. It is merged only when that range covers more than one cell.
                    int cellx = j + isOffseDown + isOffseUp;
                    int celly = j + isOffseDownCount - 1;
                    if (celly > cellx)
                    {
                        newTable.Rows[Index].MergeCells(cellx, celly);
                    }
                    for (int i = 0; i < isOffseMonitorCount; i++)
                    {
                        newTable.Rows[Index].Cells[j + isOffseDown + isOffseUp].RemoveParagraphAt(1);
                    }
                }
                // With both down and up sensors, the up title is merged first because it lies to
                // the right, then the down title; each spans its own sensor count. Example with j
                // = 4, down 3 and up 2: up merges 7..8, then down merges 4..6.
                if (isOffseDown != 0 && isOffseUp != 0)
                {
                    int cellx = j + isOffseDown;
                    int celly = j + isOffseDown + isOffseUp - 1;
                    if (celly > cellx)
                    {
                        newTable.Rows[Index].MergeCells(cellx, celly);
                    }
                    for (int i = 0; i < isOffseUp - 1; i++)
                    {
                        newTable.Rows[Index].Cells[j + isOffseDown].RemoveParagraphAt(1);
                    }
                    cellx = j;
                    celly = j + isOffseDown - 1;
                    if (celly > cellx)
                    {
                        newTable.Rows[Index].MergeCells(cellx, celly);
                    }
                    for (int i = 0; i < isOffseDown - 1; i++)
                    {
                        newTable.Rows[Index].Cells[j].RemoveParagraphAt(1);
                    }
                }
                else
                {
                    // Otherwise one title spans all non-monitor offset columns, OffsetNum -
                    // MonitorOffsetNum of them, starting at j.
                    int cellx = j;
                    int celly = j + isOffseDownCount - isOffseMonitorCount - 1;
                    if (celly > cellx)
                    {
                        newTable.Rows[Index].MergeCells(cellx, celly);
                    }
                    for (int i = 0; i < isOffseDownCount - isOffseMonitorCount - 1; i++)
                    {
                        newTable.Rows[Index].Cells[j].RemoveParagraphAt(1);
                    }
                }
                // The type 2 pressure group title spans the SensorPressureCount columns just left
                // of j. It is merged last because it is the leftmost group.
                if (Controller.SystemConfig.SysDisplayPressure)
                {
                    if (Controller.Data.CurTestInfo.sensorPressureType == 2)
                    {
                        int cellx = j - SensorPressureCount;
                        int celly = j - 1;
                        if (celly > cellx)
                        {
                            newTable.Rows[Index].MergeCells(cellx, celly);
                        }
                        for (int i = 0; i < SensorPressureCount - 1; i++)
                        {
                            newTable.Rows[Index].Cells[j - SensorPressureCount].RemoveParagraphAt(1);
                        }
                    }
                    
                }
                

                //垂直合并单元格
                if (isOffseTime && !isPressure)
                {
                    // Columns whose single heading covers both heading rows are merged vertically:
                    // the three fixed columns, time at 3, and a single pressure column at 3 (no
                    // time) or 4 (after time). A type 2 pressure group is not merged, since its
                    // sub-headings use row Index+1. All these columns lie left of the horizontal
                    // merges, so their indices are unchanged.
                    newTable.MergeCellsInColumn(3, Index, Index + 1);
                }
                if(isPressure && !isOffseTime)
                {
                    if(Controller.Data.CurTestInfo.sensorPressureType != 2)
                        newTable.MergeCellsInColumn(3, Index, Index + 1);
                }

                if (isPressure && isOffseTime)
                {
                    if (Controller.Data.CurTestInfo.sensorPressureType != 2)
                        newTable.MergeCellsInColumn(4, Index, Index + 1);
                    newTable.MergeCellsInColumn(3, Index, Index + 1);
                }
                newTable.MergeCellsInColumn(2, Index, Index + 1);
                newTable.MergeCellsInColumn(1, Index, Index + 1);
                newTable.MergeCellsInColumn(0, Index, Index + 1);
                // Data rows start at row 4.
                Index += 2;

                //--------逐行填充数据----------
                for (int r = 0; r < rowspage; r++)
                {
                    // Fixed columns: control load and sample load use the configured display
                    // formats, and interval is shown with no decimals.
                    myParagraph = newTable.Rows[r + Index].Cells[0].Paragraphs[0];
                    myParagraph.Append(ListData[data].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[r + Index].Cells[1].Paragraphs[0];
                    myParagraph.Append(ListData[data].Interval.ToString("F0"));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[r + Index].Cells[2].Paragraphs[0];
                    myParagraph.Append(ListData[data].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;
                    if (isOffseTime)
                    {
                        myParagraph = newTable.Rows[r + Index].Cells[3].Paragraphs[0];
                        // The time string is converted with Convert.ToDateTime and shown as HH:mm
                        // or HH:mm:ss.
                        if (Controller.SystemConfig.SysDisplayTimeShowMinute)//是否显示到分钟
                        {
                            myParagraph.Append(Convert.ToDateTime(ListData[data].Time).ToString("HH:mm"));

                        }//其他显示到秒
                        else
                        {
                            myParagraph.Append(Convert.ToDateTime(ListData[data].Time).ToString("HH:mm:ss"));
                        }
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;
                    }
                    if (isPressure)
                    {
                        
                        // Pressure values go into the same columns as their headings. A single
                        // reading goes in column 4 or 3. For the k-th enabled force sensor it goes
                        // in column j - SensorPressureCount + k, read from LoadVals at the
                        // sensor's own index i.
                        if(Controller.Data.CurTestInfo.sensorPressureType != 2)
                        {
                            int index;
                            if (isOffseTime) index = 4; else index = 3;
                            myParagraph = newTable.Rows[r + Index].Cells[index].Paragraphs[0];
                            myParagraph.Append(ListData[data].Pressure.ToString("F2"));
                            myParagraph.Font(fTNR);
                            myParagraph.FontSize(SignatureTop.FontSize);
                            myParagraph.Alignment = Novacode.Alignment.center;
                        }
                       else if (Controller.Data.CurTestInfo.sensorPressureType == 2)
                        {
                            int k = 0;
                            for (int i = 0; i < 8; i++)
                            {
                                if (Controller.Data.CurTestInfo.sensorForceInfoStrs[i] == 1)
                                {
                                    myParagraph = newTable.Rows[r + Index].Cells[j - SensorPressureCount + k].Paragraphs[0];
                                    myParagraph.Append(ListData[data].LoadVals[i].ToString("F2"));
                                    myParagraph.Font(fTNR);
                                    myParagraph.FontSize(SignatureTop.FontSize);
                                    myParagraph.Alignment = Novacode.Alignment.center;
                                    k++;
                                }
                            }
                        }
                       
                    }

                    // Offset values for the down, up and monitor positions are each read through
                    // OffsetDataSeq, so column j+i shows the sensor labelled above it.
                    for (int i = 0; i < isOffseDown; i++)
                    {
                        myParagraph = newTable.Rows[r + Index].Cells[j + i].Paragraphs[0];
                        myParagraph.Append(ListData[data].Offsets[ti.OffsetDataSeq[i]].ToString("F2"));
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;
                    }

                    for (int i = isOffseDown; i < isOffseDown + isOffseUp; i++)
                    {
                        myParagraph = newTable.Rows[r + Index].Cells[j + i].Paragraphs[0];
                        myParagraph.Append(ListData[data].Offsets[ti.OffsetDataSeq[i]].ToString("F2"));
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;
                    }

                    if(isOffseMonitorCount > 0)
                    {
                        for (int i = isOffseDown + isOffseUp; i < isOffseDownCount; i++)
                        {
                            myParagraph = newTable.Rows[r + Index].Cells[j + i].Paragraphs[0];
                            myParagraph.Append(ListData[data].Offsets[ti.OffsetDataSeq[i]].ToString("F2"));
                            myParagraph.Font(fTNR);
                            myParagraph.FontSize(SignatureTop.FontSize);
                            myParagraph.Alignment = Novacode.Alignment.center;
                        }

                        // Monitor averages go in the last two columns.
                        myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 2].Paragraphs[0];
                        myParagraph.Append(ListData[data].MonitorGradeAverage.ToString("F2"));
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;

                        myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 1].Paragraphs[0];
                        myParagraph.Append(ListData[data].MonitorTotalAverage.ToString("F2"));
                        myParagraph.Font(fTNR);
                        myParagraph.FontSize(SignatureTop.FontSize);
                        myParagraph.Alignment = Novacode.Alignment.center;
                    }
                    // Up and down averages are addressed from the right end, as in the headings.
                    // data advances once per table row, so the next page resumes at the following
                    // record.
                    myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 3 - m].Paragraphs[0];
                    myParagraph.Append(ListData[data].UpSingleAverage.ToString("F2"));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 2 - m].Paragraphs[0];
                    myParagraph.Append(ListData[data].UpGradeAverage.ToString("F2"));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 1 - m].Paragraphs[0];
                    myParagraph.Append(ListData[data].UpTotalAverage.ToString("F2"));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 6 - m].Paragraphs[0];
                    myParagraph.Append(ListData[data].DownSingleAverage.ToString("F2"));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 5 - m].Paragraphs[0];
                    myParagraph.Append(ListData[data].DownGradeAverage.ToString("F2"));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;

                    myParagraph = newTable.Rows[r + Index].Cells[tableCols2 - 4 - m].Paragraphs[0];
                    myParagraph.Append(ListData[data].DownTotalAverage.ToString("F2"));
                    myParagraph.Font(fTNR);
                    myParagraph.FontSize(SignatureTop.FontSize);
                    myParagraph.Alignment = Novacode.Alignment.center;
                    data++;
                }

                //第一列相同合并
                for (int row = rowspage + 3; row > 3; row--)
                {
                    int j1 = row;
                    String prevstr = newTable.Rows[j1].Cells[0].Paragraphs[0].Text;
                    for (int row1 = row - 1; row1 > 3; row1--)
                    {
                        String str = newTable.Rows[row1].Cells[0].Paragraphs[0].Text;
                        if (prevstr != str)
                        {
                            int t = row1 + 1;
                            if (j1 != t)
                            {
                                newTable.MergeCellsInColumn(0, t, j1);
                            }
                            row = t;
                            break;
                        }
                        // The run reaches the first data row: merge from row 4 and set row to 4,
                        // so the outer loop ends after its decrement.
                        if (row1 == 4)
                        {
                            int t = row1;
                            if (j1 != t)
                            {
                                newTable.MergeCellsInColumn(0, t, j1);
                            }
                            row = t;
                        }
                    }
                }
                // Every completed page gets setPageMargin and is appended to the main document.
                // The page document and its stream are then disposed.
                if (page < MaxPages - 1)
                {
                    setPageMargin(myDoc);
                    document.InsertDocument(myDoc);
                }
                else if (page == MaxPages - 1)
                {
                    setPageMargin(myDoc);
                    document.InsertDocument(myDoc);
                }
                myDoc.Dispose();
                ms.Dispose();
            }
        }
    }
}
