/*
 * Writes the detail section of a test report into a Word document with the Novacode DocX library,
 * splitting the current sample's records into pages of RowsOfPage rows. For each page it builds a
 * separate in-memory DocX holding a title and one table, then appends it to the main document as a
 * new section. The table's top two rows are merged into one cell that hosts a nested 2x6 table of
 * name/value fields from HeaderLayout. Rows 2 and 3 carry the column headings, merged to group the
 * offset sensors, and each later row shows one record. The record cursor runs on across pages, and
 * equal values in column 0 are finally merged vertically.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using Novacode;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {

        /// <summary>
        /// Builds every detail page for the current sample and appends each one to document.
        /// filename is passed to insertBreak and to DocX.Create for the page-break document that
        /// comes before the first page. The method relies on RowsOfPage, Margin, Titile,
        /// SignatureTop and HeaderLayout from the partial class, and on Controller.Data and
        /// Controller.SystemConfig for records and display formats.
        /// </summary>
        private void insertTableDetail_Balance_DOCX2(DocX document, String filename)
        {
            insertBreak(document, filename);
            DocX pageDoc = DocX.Create(filename);
            setPageMargin(pageDoc);
            document.InsertDocument(pageDoc); // 把包含分页符的文档插入到主文档中

            #region "Data"
            CPLTTestInfo testInfo = Controller.Data.CurTestInfo;
            List<CPLTRecord> recordData = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);
            int recordDataCount = recordData.Count;
            // Gives one more page than the number of whole pages. For example, 65 records with
            // RowsOfPage 31 give 65 / 31 + 1 = 3 pages, and the last page holds 65 % 31 = 3 rows.
            // With 62 records this also gives 3, but the last page gets 0 rows, so the loop
            // returns before building it.
            int totalPage = recordDataCount / RowsOfPage + 1;
            int offsetNum = testInfo.OffsetNum;
            int monitorNum = testInfo.MonitorOffsetNum;
            // Position in recordData. It is not reset per page, so each page continues from where
            // the previous page stopped.
            int index = 0;
            #endregion

            for (int p = 0; p < totalPage; p++)
            {
                int recordDataCountPerPage = RowsOfPage;
                if (p == totalPage - 1)
                {
                    // Only the last page can be partial; every earlier page is filled with
                    // RowsOfPage records.
                    recordDataCountPerPage = recordDataCount % RowsOfPage;
                }
                if (recordDataCountPerPage == 0)
                {
                    // Returning here ends the whole method. Pages already appended stay in
                    // document. With no records at all, the single page is empty, so no table is
                    // written.
                    return;
                }

                // Each page is built in its own in-memory document so its title and table can be
                // appended as a separate section. The document and its stream are disposed at the
                // end of each iteration.
                var mem = new MemoryStream();
                var doc = DocX.Create(mem);
                doc.PageLayout.Orientation = Orientation.Portrait;
                // The page size is copied from the main document, and the margins come from Margin
                // scaled by CPITGlobal.Factor4, so the appended section matches the report layout.
                doc.PageWidth = document.PageWidth;
                doc.PageHeight = document.PageHeight;
                doc.MarginTop = Margin.Top * CPITGlobal.Factor4;
                doc.MarginBottom = Margin.Bottom * CPITGlobal.Factor4;
                doc.MarginLeft = Margin.Left * CPITGlobal.Factor4;
                doc.MarginRight = Margin.Right * CPITGlobal.Factor4;

                // The usable area is measured on the main document, not on doc, whose margins were
                // just set separately.
                double paperHeight = document.PageHeight - document.MarginTop - document.MarginBottom;
                double paperWidth = document.PageWidth - document.MarginLeft - document.MarginRight;

                #region "Title"
                //标题
                String newTitle = String.Format(Properties.Resources.Content40, Titile.Text);
                insertTitle(doc, newTitle);
                paperHeight -= Titile.FontSize * 2;
                #endregion

                // Insert the table  
                int rows = recordDataCountPerPage + 4;
                // Five fixed columns (control load, elapsed time, sample load, pressure, time),
                // then one column per offset sensor, two average columns, and one more when
                // monitor points exist. For example, offsetNum 6 with monitorNum 2 gives 5 + 6 + 1
                // + 1 + 1 = 14.
                int cols = 5 + offsetNum + 1 + 1 + (monitorNum > 0 ? 1 : 0);
                Border b1 = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, System.Drawing.Color.Black);
                // Rows 0 and 1 are later merged to host the header-field table, rows 2 and 3 hold
                // the two-level column headings, and data starts at row 4, hence the extra 4 rows.
                Table table = doc.InsertTable(rows, cols);
                table.SetBorder(TableBorderType.InsideH, b1); // Sets the inside horizontal borders
                table.SetBorder(TableBorderType.InsideV, b1); // Sets the inside vertical borders
                table.SetBorder(TableBorderType.Top, b1);     // Top
                table.SetBorder(TableBorderType.Bottom, b1);  // Bottom 
                table.SetBorder(TableBorderType.Left, b1);  // Left
                table.SetBorder(TableBorderType.Right, b1); // Right

                // 表格距离周围的框架单元格距离 
                double factor = 2;
                table.SetTableCellMargin(TableCellMarginType.left, factor);
                table.SetTableCellMargin(TableCellMarginType.right, factor);

                // 页面部分格式定义
                double width = paperWidth / cols * 20;
                double height = SignatureTop.FontSize * 2.58 * CPITGlobal.Factor7;

                // Row height depends only on whether RowsOfPage is 31; any other row count keeps
                // the 2.58 factor.
                if (RowsOfPage == 31)
                {
                    height = SignatureTop.FontSize * 2.51 * CPITGlobal.Factor7;
                }

                for (int r = 0; r < rows; r++)
                {
                    table.Rows[r].Height = height;

                    // set cell alignment
                    for (int c = 0; c < cols; c++)
                    {
                        table.Rows[r].Cells[c].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                // All columns share the usable width equally; the same formula is reused later for
                // the 6-column header table.
                for (int col = 0; col < cols; col++)
                {
                    table.SetColumnWidth(col, width);
                }
                paperHeight = paperHeight * CPITGlobal.Factor7 - height * (rows - 2);

                Paragraph p1 = null;
                FontFamily font1 = new FontFamily("宋体");
                // Each column is merged vertically across rows 0 and 1. Both rows are then merged
                // horizontally, leaving one cell that spans the top of the table.
                for (int i = 0; i < cols; i++)
                {
                    table.MergeCellsInColumn(i, 0, 1);
                }

                table.Rows[0].MergeCells(0, cols - 1);
                table.Rows[1].MergeCells(0, cols - 1);

                // rows and cols are reused for the nested header table. cols is recomputed for the
                // main table before the average-column headings are placed.
                rows = 2;
                cols = 6;
                // The header table is inserted before the first paragraph of the merged top cell,
                // so it sits inside the main table.
                Table topTable = table.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(rows, cols);
                Border b2 = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, System.Drawing.Color.Black);
                topTable.SetBorder(TableBorderType.InsideH, b2); // Sets the inside horizontal borders
                topTable.SetBorder(TableBorderType.InsideV, b2); // Sets the inside vertical borders

                topTable.SetTableCellMargin(TableCellMarginType.bottom, 0);
                topTable.SetTableCellMargin(TableCellMarginType.top, 0);
                topTable.SetTableCellMargin(TableCellMarginType.left, 0);
                topTable.SetTableCellMargin(TableCellMarginType.right, 0);

                width = paperWidth / cols * 20;
                // set row height
                for (int r = 0; r < rows; r++)
                {
                    topTable.Rows[r].Height = height;

                    // set cell alignment
                    for (int c = 0; c < cols; c++)
                    {
                        topTable.Rows[r].Cells[c].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (int col = 0; col < cols; col++)
                {
                    topTable.SetColumnWidth(col, width);
                }

                // Despite its name, col indexes the two header rows. The number of fields in the
                // matching HeaderLayout row decides how the six cells are regrouped into
                // name/value pairs.
                for (int col = 0; col < 2; col++)
                {
                    switch (HeaderLayout.Rows[col].Cells.Count)
                    {
                        case 0:
                            {
                                // With no fields, all six cells become one. Each merged cell
                                // carries in a paragraph, so the five extra paragraphs at index 1
                                // are removed, leaving a single line.
                                topTable.Rows[col].MergeCells(0, cols - 1);
                                topTable.Rows[col].Cells[0].RemoveParagraphAt(1);
                                topTable.Rows[col].Cells[0].RemoveParagraphAt(1);
                                topTable.Rows[col].Cells[0].RemoveParagraphAt(1);
                                topTable.Rows[col].Cells[0].RemoveParagraphAt(1);
                                topTable.Rows[col].Cells[0].RemoveParagraphAt(1);
                            }
                            break;
                        case 1:
                            {
                                // With one field, cell 0 keeps the name and cells 1 to 5 become
                                // one value cell, leaving 2 cells; the four carried paragraphs are
                                // removed.
                                topTable.Rows[col].MergeCells(1, cols - 1);
                                topTable.Rows[col].Cells[1].RemoveParagraphAt(1);
                                topTable.Rows[col].Cells[1].RemoveParagraphAt(1);
                                topTable.Rows[col].Cells[1].RemoveParagraphAt(1);
                                topTable.Rows[col].Cells[1].RemoveParagraphAt(1);
                            }
                            break;
                        case 2:
                            {
                                // With two fields, cells 4-5 are merged before cells 1-2, because
                                // merging 1-2 first would shift the later indices. The result is 4
                                // cells in the order name, value, name, value.
                                topTable.Rows[col].MergeCells(4, 5);
                                topTable.Rows[col].Cells[4].RemoveParagraphAt(1);

                                topTable.Rows[col].MergeCells(1, 2);
                                topTable.Rows[col].Cells[1].RemoveParagraphAt(1);
                            }
                            break;
                        // Three fields fill the six cells without any merging.
                        case 3:
                            {
                            }
                            break;
                    }
                }

                #region field

                // Field i writes its name into cell 2*i and its value into cell 2*i+1, which
                // matches the regrouping above; for example, two fields use cells 0,1 and 2,3. A
                // row merged into a single cell has a count of 1 and is left empty.
                for (int r = 0; r < 2; r++)
                {
                    int cellIndexOfRow = topTable.Rows[r].Cells.Count;
                    if (cellIndexOfRow > 1)
                    {
                        int isModel1 = 0;
                        for (int i = 0; i < HeaderLayout.Rows[r].Cells.Count; i++)
                        {
                            String name = HeaderLayout.Rows[r].Cells[i].CellName;
                            String value = HeaderLayout.Rows[r].Cells[i].FieldValue;

                            p1 = topTable.Rows[r].Cells[0 + 2 * i].Paragraphs[0];
                            p1.Append(name);
                            p1.Font(font1);
                            p1.FontSize(SignatureTop.FontSize);
                            p1.Alignment = Alignment.center;

                            p1 = topTable.Rows[r].Cells[0 + 2 * i + 1].Paragraphs[0];
                            p1.Append(value);
                            p1.Font(font1);
                            p1.FontSize(SignatureTop.FontSize);
                            p1.Alignment = Alignment.center;

                            isModel1++;
                        }
                    }
                }
                #endregion field

                // Column headings start at row 2; row 3 holds the per-sensor labels under the
                // grouped headings.
                int row = 2;
                int downOffsetNum = testInfo.DownOffsetNum;
                int upOffsetNum = testInfo.UpOffsetNum;
                #region "sheet20"
                //围压kPa
                Paragraph p2 = table.Rows[row].Cells[0].Paragraphs[0];
                p2.Append(string.Format(Properties.Resources.Content41, testInfo.UnitName));
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;
                //经过时间s
                p2 = table.Rows[row].Cells[1].Paragraphs[0];
                p2.Append(Properties.Resources.Content42);
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;
                //试样上荷载kN
                p2 = table.Rows[row].Cells[2].Paragraphs[0];
                p2.Append(string.Format(Properties.Resources.Content43, testInfo.UnitName));
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;
                //围压MPa
                p2 = table.Rows[row].Cells[3].Paragraphs[0];
                p2.Append(string.Format(Properties.Resources.Content44, "MPa"));
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;
                //时间
                p2 = table.Rows[row].Cells[4].Paragraphs[0];
                p2.Append(Properties.Resources.Content53);
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;
                //轴向变形(mm)
                p2 = table.Rows[row].Cells[5].Paragraphs[0];
                p2.Append(Properties.Resources.Content46);
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;

                // Heading for the second offset group, placed at its first column; the first
                // group's heading is at cell 5. Both headings sit in row 2 and are merged across
                // their group further down.
                p2 = table.Rows[row].Cells[5 + downOffsetNum].Paragraphs[0];
                p2.Append(Properties.Resources.Content45);
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;
                for (int i = 0; i < downOffsetNum; i++)
                {
                    // OffsetDataSeq maps a display position to an offset index. The sensor id,
                    // stored as a string, is parsed with int.Parse (which throws on non-numeric
                    // text) and shown one-based, so an id of 0 appears as 1.
                    int offsetSensorId = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[i]]) + 1;
                    p2 = table.Rows[row + 1].Cells[5 + i].Paragraphs[0];
                    p2.Append(string.Format(Properties.Resources.Content47, offsetSensorId));
                    p2.Font(font1);
                    p2.FontSize(SignatureTop.FontSize);
                    p2.Alignment = Alignment.center;
                }
                for (int i = downOffsetNum; i < downOffsetNum + upOffsetNum; i++)
                {
                    int offsetSensorId = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[i]]) + 1;

                    p2 = table.Rows[row + 1].Cells[5 + i].Paragraphs[0];
                    p2.Append(string.Format(Properties.Resources.Content47, offsetSensorId));
                    p2.Font(font1);
                    p2.FontSize(SignatureTop.FontSize);
                    p2.Alignment = Alignment.center;
                }
                if (monitorNum > 0)
                {
                    p2 = table.Rows[row].Cells[5 + downOffsetNum + upOffsetNum].Paragraphs[0];
                    p2.Append(Properties.Resources.Content56);
                    p2.Font(font1);
                    p2.FontSize(SignatureTop.FontSize);
                    p2.Alignment = Alignment.center;
                    for (int i = downOffsetNum + upOffsetNum; i < offsetNum; i++)
                    {
                        int offsetSensorId = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[i]]) + 1;

                        p2 = table.Rows[row + 1].Cells[5 + i].Paragraphs[0];
                        p2.Append(string.Format(Properties.Resources.Content47, offsetSensorId));
                        p2.Font(font1);
                        p2.FontSize(SignatureTop.FontSize);
                        p2.Alignment = Alignment.center;
                    }
                }
                //透水量
                int tmp = monitorNum > 0 ? 1 : 0;
                // cols was overwritten with 6 for the header table, so it is recomputed here. tmp
                // shifts the two average columns left by one when a monitor column takes the last
                // position. Example: offsetNum 6 and monitorNum 2 give cols 14, offset columns 5
                // to 10, headings at 11 and 12, and the monitor column at 13.
                cols = 5 + offsetNum + 1 + 1 + tmp;
                p2 = table.Rows[row].Cells[cols - 2 - tmp].Paragraphs[0];
                p2.Append(Properties.Resources.Content49);
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;

                //孔压
                p2 = table.Rows[row].Cells[cols - 1 - tmp].Paragraphs[0];
                p2.Append(Properties.Resources.Content48);
                p2.Font(font1);
                p2.FontSize(SignatureTop.FontSize);
                p2.Alignment = Alignment.center;

                if (monitorNum > 0)
                {
                    p2 = table.Rows[row].Cells[cols - 1].Paragraphs[0];
                    p2.Append(Properties.Resources.Content61);
                    p2.Font(font1);
                    p2.FontSize(SignatureTop.FontSize);
                    p2.Alignment = Alignment.center;
                    // Single-column headings have no sub-label in row 3, so each spans rows 2 and
                    // 3.
                    table.MergeCellsInColumn(cols - 1, row, row + 1);
                }

                table.MergeCellsInColumn(cols - 2 - tmp, row, row + 1);
                table.MergeCellsInColumn(cols - 1 - tmp, row, row + 1);

                //合并监测点、下加、上加
                if (monitorNum != 0)
                {
                    // Monitor columns follow the down and up groups. Their row-2 cells are merged
                    // under the monitor heading only when they span more than one column.
                    int sCol = 5 + downOffsetNum + upOffsetNum;
                    int eCol = 5 + offsetNum - 1;  //拉应份试样监测点下标未偏移

                    if (eCol > sCol)
                    {
                        table.Rows[row].MergeCells(sCol, eCol);
                    }


                    // Merging leaves the merged cells' paragraphs below the heading; removing at
                    // index 1 keeps the heading paragraph at index 0.
                    for (int j = 0; j < monitorNum; j++)
                    {
                        table.Rows[row].Cells[5 + downOffsetNum + upOffsetNum].RemoveParagraphAt(1);
                    }
                }

                // The later group is merged first so the earlier group's cell indices from 5 stay
                // valid; merging the down group first would shift the up group's start index. Each
                // merge of n cells removes n - 1 carried paragraphs.
                if ((downOffsetNum != 0) && (upOffsetNum != 0))
                {
                    int sCol = 5 + downOffsetNum;
                    int eCol = 5 + downOffsetNum + upOffsetNum - 1;
                    //合并上加
                    if (eCol > sCol)
                    {
                        table.Rows[row].MergeCells(sCol, eCol);
                    }

                    for (int j = 0; j < upOffsetNum - 1; j++)
                    {
                        table.Rows[row].Cells[5 + downOffsetNum].RemoveParagraphAt(1);
                    }

                    sCol = 5;
                    eCol = 5 + downOffsetNum - 1;
                    //合并下加
                    if (eCol > sCol)
                    {
                        table.Rows[row].MergeCells(sCol, eCol);
                    }
                    for (int j = 0; j < downOffsetNum - 1; j++)
                    {
                        table.Rows[row].Cells[5].RemoveParagraphAt(1);
                    }
                }
                else
                {
                    // With only one group present, or neither, all non-monitor offset columns from
                    // cell 5 are merged under the heading at cell 5. For example, offsetNum 4 with
                    // no monitors merges cells 5 to 8.
                    int sCol = 5;
                    int eCol = 5 + (offsetNum - monitorNum) - 1;
                    //合并下加
                    if (eCol > sCol)
                    {
                        table.Rows[row].MergeCells(sCol, eCol);
                    }
                    for (int j = 0; j < (offsetNum - monitorNum) - 1; j++)
                    {
                        table.Rows[row].Cells[5].RemoveParagraphAt(1);
                    }
                }

                // The five fixed columns have no sub-label, so each spans rows 2 and 3.
                table.MergeCellsInColumn(4, row, row + 1);
                table.MergeCellsInColumn(3, row, row + 1);
                table.MergeCellsInColumn(2, row, row + 1);
                table.MergeCellsInColumn(1, row, row + 1);
                table.MergeCellsInColumn(0, row, row + 1);

                // Data rows begin below the two heading rows. They are never merged horizontally,
                // so the positional cell indices used below match the column layout.
                row += 2;
                //(1)小主应力控制(kPa) Control Load of min.
                //(2)经过时间(s) Elapsed Time in Seconds
                //(3)轴荷(主应力差控制) kN Axial Load (Deviator Stress Applied, kN)
                //(4)σ3 Max Stress (MPa)
                //(5)时间 Time
                //(6)下加荷盘位移 Down Load Table Offset
                //(7)监测点 Monitor Point
                //(8)透水量（ml） Water Out
                //(9)孔压（kPa） Pore Pressure
                for (int r = 0; r < recordDataCountPerPage; r++)
                {
                    Paragraph p3;
                    //小主应力控制(kPa)
                    p3 = table.Rows[r + row].Cells[0].Paragraphs[0];
                    p3.Append(recordData[index].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                    p3.Font(font1);
                    p3.FontSize(SignatureTop.FontSize);
                    p3.Alignment = Alignment.center;
                    //经过时间(s)
                    p3 = table.Rows[r + row].Cells[1].Paragraphs[0];
                    p3.Append(recordData[index].Interval.ToString("F0"));
                    p3.Font(font1);
                    p3.FontSize(SignatureTop.FontSize);
                    p3.Alignment = Alignment.center;
                    //轴荷(主应力差控制) 
                    p3 = table.Rows[r + row].Cells[2].Paragraphs[0];
                    p3.Append(recordData[index].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                    p3.Font(font1);
                    p3.FontSize(SignatureTop.FontSize);
                    p3.Alignment = Alignment.center;
                    //σ3
                    p3 = table.Rows[r + row].Cells[3].Paragraphs[0];
                    p3.Append(recordData[index].Pressure.ToString("F2"));
                    p3.Font(font1);
                    p3.FontSize(SignatureTop.FontSize);
                    p3.Alignment = Alignment.center;
                    //时间
                    p3 = table.Rows[r + row].Cells[4].Paragraphs[0];
                    // SysDisplayTimeShowMinute chooses HH:mm over HH:mm:ss. Time goes through
                    // Convert.ToDateTime, which throws if the value cannot be parsed as a date.
                    if (Controller.SystemConfig.SysDisplayTimeShowMinute == true)
                    {
                        p3.Append(Convert.ToDateTime(recordData[index].Time).ToString("HH:mm"));
                    }
                    else
                    {
                        p3.Append(Convert.ToDateTime(recordData[index].Time).ToString("HH:mm:ss"));
                    }
                    p3.Font(font1);
                    p3.FontSize(SignatureTop.FontSize);
                    p3.Alignment = Alignment.center;

                    //下加
                    for (int i = 0; i < downOffsetNum; i++)
                    {
                        // Offsets are read through OffsetDataSeq, so the values line up with the
                        // sensor labels written in row 3.
                        p3 = table.Rows[r + row].Cells[5 + i].Paragraphs[0];
                        p3.Append(recordData[index].Offsets[testInfo.OffsetDataSeq[i]].ToString("F2"));
                        p3.Font(font1);
                        p3.FontSize(SignatureTop.FontSize);
                        p3.Alignment = Alignment.center;
                    }
                    //上加
                    for (int i = downOffsetNum; i < downOffsetNum + upOffsetNum; i++)
                    {
                        p3 = table.Rows[r + row].Cells[5 + i].Paragraphs[0];
                        p3.Append(recordData[index].Offsets[testInfo.OffsetDataSeq[i]].ToString("F2"));
                        p3.Font(font1);
                        p3.FontSize(SignatureTop.FontSize);
                        p3.Alignment = Alignment.center;
                    }
                    if (monitorNum > 0)
                    {
                        //监测点
                        for (int i = downOffsetNum + upOffsetNum; i < offsetNum; i++)
                        {
                            p3 = table.Rows[r + row].Cells[5 + i].Paragraphs[0];
                            p3.Append(recordData[index].Offsets[testInfo.OffsetDataSeq[i]].ToString("F2"));
                            p3.Font(font1);
                            p3.FontSize(SignatureTop.FontSize);
                            p3.Alignment = Alignment.center;
                        }

                        // The average columns use the same cols and tmp offsets as their headings:
                        // the monitor average is last, with the up and down averages just before
                        // it.
                        p3 = table.Rows[r + row].Cells[cols - 1].Paragraphs[0];
                        p3.Append(recordData[index].MonitorTotalAverage.ToString("F2"));
                        p3.Font(font1);
                        p3.FontSize(SignatureTop.FontSize);
                        p3.Alignment = Alignment.center;
                    }
                    p3 = table.Rows[r + row].Cells[cols - 1 - tmp].Paragraphs[0];
                    p3.Append(recordData[index].UpTotalAverage.ToString("F2"));
                    p3.Font(font1);
                    p3.FontSize(SignatureTop.FontSize);
                    p3.Alignment = Alignment.center;
                    p3 = table.Rows[r + row].Cells[cols - 2 - tmp].Paragraphs[0];
                    p3.Append(recordData[index].DownTotalAverage.ToString("F2"));
                    p3.Font(font1);
                    p3.FontSize(SignatureTop.FontSize);
                    p3.Alignment = Alignment.center;

                    // Advances the shared cursor; after the last row of a page, index points at
                    // the first record of the next page.
                    index++;
                }
                #endregion "sheet20"

                // 合并单元格的数据
                for (int r = recordDataCountPerPage + 3; r > 3; r--)
                {
                    // Merges runs of equal text in column 0 over data rows 4 to the last, scanning
                    // upward. For bottom row a, t climbs until the text differs; rows t+1..a are
                    // then merged, and r jumps to t+1 so the outer loop continues above the run.
                    // Example: with texts 100,100,200,200,200 in rows 4..8, rows 6..8 merge, then
                    // rows 4..5 merge.
                    int a = r;
                    String aText = table.Rows[a].Cells[0].Paragraphs[0].Text;
                    for (int t = r - 1; t > 3; t--)
                    {
                        String bText = table.Rows[t].Cells[0].Paragraphs[0].Text;
                        if (aText != bText)
                        {
                            int b = t + 1;
                            if (a != b)
                            {
                                table.MergeCellsInColumn(0, b, a);
                            }
                            r = b;
                            break;
                        }
                        else
                        {
                            // Reaching row 4 with equal text means the run extends to the first
                            // data row, so the merge starts at 4 instead of t+1.
                            if (t == 4)
                            {
                                int b = t;
                                if (a != b)
                                {
                                    table.MergeCellsInColumn(0, b, a);
                                }
                                r = b;
                                break;
                            }
                        }
                    }
                }

                if (p <= totalPage - 1)
                {
                    // A new section is inserted before each page's document so every page starts
                    // its own section. doc's margins are set again through setPageMargin before it
                    // is copied in.
                    document.InsertSection();
                    setPageMargin(doc);
                    document.InsertDocument(doc);
                }
                // The page document is disposed before its backing stream.
                doc.Dispose();
                mem.Dispose();
            }//End For p
        }//End:insertTableDetail_Balance_DOCX2
    }//End:Class CPLTReport
}//End:Namespace
