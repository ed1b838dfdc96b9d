/*
 * Writes a Word report with the Novacode DocX library. ExportToWord2_DOCX creates the document at
 * the given path and adds the header, footer and curves. It then appends summary, detail and
 * equivalent-conversion tables, choosing them by test type and by the export flags. The report
 * opens only if nothing threw. The detail table for non-balance tests is split into one table per
 * page of RowsOfPage records, and each has a nested header table. The equivalent-conversion table
 * is built in a separate in-memory document holding a chart picture, and then merged into the
 * report. All tables take their header pairs from HeaderLayout, their font size from SignatureTop
 * and their unit scaling from CPITGlobal factors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Novacode;
using System.Drawing;
using SelvaDex.Properties;
using System.Xml.Serialization;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        #region 当量表格

        /// <summary>
        /// 等效对流换热系数表
        /// </summary>
        /// <param name="document"></param>
        /// <param name="filename"></param>
        private void insertTableEquConv_Balance_DOCX(DocX document, string filename)
        {
            // The table is assembled in its own document over a memory stream, so its page setup
            // can differ from the report's. It is merged into the report at the end of the method.
            MemoryStream ms2 = new MemoryStream();
            DocX tmpDocument2 = DocX.Create(ms2, DocumentTypes.Document);

            // Only the second assignment takes effect, so this temporary document ends up
            // landscape.
            tmpDocument2.PageLayout.Orientation = Novacode.Orientation.Portrait;
            tmpDocument2.PageLayout.Orientation = Novacode.Orientation.Landscape;

            // The page size is copied from the target document, so the table and picture are laid
            // out for the same printable area as the report.
            tmpDocument2.PageWidth = document.PageWidth;
            tmpDocument2.PageHeight = document.PageHeight;
            
            // The margins come from the layout's Margin values scaled by Factor4, not from the
            // target document's margins.
            tmpDocument2.MarginTop = Margin.Top * CPITGlobal.Factor4;
            tmpDocument2.MarginBottom = Margin.Bottom * CPITGlobal.Factor4;
            tmpDocument2.MarginLeft = Margin.Left * CPITGlobal.Factor4;
            tmpDocument2.MarginRight = Margin.Right * CPITGlobal.Factor4;

            // The test id is written into the shared CurTestInfo before it is read, so later
            // readers of that info see BalanceLoad.
            CPLTData data = Controller.EquConv();
            data.CurTestInfo.TestId = (int)ETestId.BalanceLoad;
            CPLTTestInfo testInfo = data.CurTestInfo;

            // Records are grouped by grade. Each group yields one table row, taken from its last
            // record.
            List<List<CPLTRecord>> recordsGroup = data.GetRecordsByGrade(true);

            double heigth = document.PageHeight - document.MarginTop - document.MarginBottom;
            double width = document.PageWidth - document.MarginLeft - document.MarginRight;

            // The caption title is written into the temporary document. Its space (twice the title
            // font size) is taken off the available height.
            String str = string.Format(Resources.Content62, Titile.Text);
            insertTitle(tmpDocument2, str);
            heigth -= Titile.FontSize * 2.0f;
            
            // Row layout: rows 0 and 1 hold the header pairs, row 2 holds the column titles, and
            // rows 3 onward hold one grade group each. Example: 5 groups give 8 rows.
            int rowCount = recordsGroup.Count + 3;// 多出2: 2行的标题,另外尾部有 |< 一行单位?
            int colCount = 6;// 依题目一共有多少列

            Border tb = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);

            Table t = tmpDocument2.InsertTable(rowCount, colCount);
            t.SetBorder(TableBorderType.InsideH, tb);
            t.SetBorder(TableBorderType.InsideV, tb);
            t.SetBorder(TableBorderType.Top, tb);
            t.SetBorder(TableBorderType.Bottom, tb);
            t.SetBorder(TableBorderType.Left, tb);
            t.SetBorder(TableBorderType.Right, tb);

            t.SetTableCellMargin(TableCellMarginType.left, 2);
            t.SetTableCellMargin(TableCellMarginType.right, 2);

            // The printable width is split evenly over 6 columns and multiplied by 20, the unit
            // the column-width call takes. Example: a width of 240 gives 40 per column, passed as
            // 800.
            Double colWidth = width / colCount * 20;//20 : 1毫米 = twips/20, 传入参数
            // One fixed row height is used for every row. It is derived from the signature font
            // size and scaled by Factor7. The picture height below is derived back from it.
            Double rowHeight = SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7;
            for (int i = 0; i < rowCount; i++)
            {
                t.Rows[i].Height = rowHeight;
                for (int j = 0; j < colCount; j++)
                {
                    t.Rows[i].Cells[j].VerticalAlignment = VerticalAlignment.Center;
                }
            }
            for (int i = 0; i < colCount; i++) t.SetColumnWidth(i, colWidth);


            //设置表格高度
            heigth = heigth * CPITGlobal.Factor7 - rowHeight * (rowCount - 2);
            //////////////////////////控制T/P换算单位
            Novacode.Paragraph p = null;
            System.Drawing.FontFamily fa = new System.Drawing.FontFamily("宋体");
            // Each of the two header rows is reshaped to hold as many name/value pairs as
            // HeaderLayout has cells in that row. Merging n cells leaves n paragraphs in the
            // result, so RemoveParagraphAt(1) runs n-1 times to keep one.
            for (int i = 0; i < 2; i++)
            {
                switch (HeaderLayout.Rows[i].Cells.Count)
                {
                    // No header cells: all 6 columns become one empty cell. The fill loop below
                    // skips a row with a single cell.
                    case 0:
                        {
                            t.Rows[i].MergeCells(0, colCount - 1);
                            t.Rows[i].Cells[0].RemoveParagraphAt(1);
                            t.Rows[i].Cells[0].RemoveParagraphAt(1);
                            t.Rows[i].Cells[0].RemoveParagraphAt(1);
                            t.Rows[i].Cells[0].RemoveParagraphAt(1);
                            t.Rows[i].Cells[0].RemoveParagraphAt(1);
                        }
                        break;
                    // One header cell: the row keeps cell 0 for the name and merges columns 1 to 5
                    // into one value cell.
                    case 1:
                        {
                            t.Rows[i].MergeCells(1, colCount - 1);
                            t.Rows[i].Cells[1].RemoveParagraphAt(1);
                            t.Rows[i].Cells[1].RemoveParagraphAt(1);
                            t.Rows[i].Cells[1].RemoveParagraphAt(1);
                            t.Rows[i].Cells[1].RemoveParagraphAt(1);
                        }
                        break;
                    // Two header cells: columns 4-5 are merged first, then columns 1-2. Merging
                    // the right-hand range first keeps indices 1 and 2 valid. The result is four
                    // cells, giving two name/value pairs.
                    case 2:
                        {

                            t.Rows[i].MergeCells(4, colCount - 1);
                            t.Rows[i].Cells[4].RemoveParagraphAt(1);
                            t.Rows[i].MergeCells(1, 2);
                            t.Rows[i].Cells[1].RemoveParagraphAt(1);
                        }
                        break;
                    // Three header cells fill the 6 columns exactly as three pairs, so no merge is
                    // needed.
                    case 3:
                        {
                        }
                        break;
                }
            }
            // Pair j goes to cells 2j (name) and 2j+1 (value). This relies on the reshaping above
            // having left exactly two cells per layout entry.
            for (int i = 0; i < 2; i++)
            {
                int count = t.Rows[i].Cells.Count;
                if (count > 1)
                {
                    int count2 = 0;
                    for (int j = 0; j < HeaderLayout.Rows[i].Cells.Count; j++)
                    {
                        string str1 = HeaderLayout.Rows[i].Cells[j].CellName;
                        string str2 = HeaderLayout.Rows[i].Cells[j].FieldValue;
                        p = t.Rows[i].Cells[count2 * 2].Paragraphs[0];
                        p.Append(str1);
                        p.Font(fa);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        p = t.Rows[i].Cells[count2 * 2 + 1].Paragraphs[0];
                        p.Append(str2);
                        p.Font(fa);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        count2 += 1;
                    }
                }
            }
            /////////////////////////////控制T/P换算单位
            int row = 2;
            int col = 0;
            // Row 2 carries the titles of the two data columns. The first title includes the
            // test's unit name.
            p = t.Rows[row].Cells[col].Paragraphs[0];
            p.Append(string.Format(Resources.Content63, testInfo.UnitName));
            p.Font(fa);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;
            col++;
            p = t.Rows[row].Cells[col].Paragraphs[0];
            p.Append(Resources.Content61);
            p.Font(fa);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;
            row = 3;
            // Group j goes to row 3+j. Its control load and its down-total average are both taken
            // from the group's last record. An empty group would make Count - 1 negative here.
            for (int j = 0; j < recordsGroup.Count; j++)
            {
                row = 3 + j;

                p = t.Rows[row].Cells[0].Paragraphs[0];
                p.Append(recordsGroup[j][recordsGroup[j].Count - 1].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                int count = recordsGroup[j].Count;                
                p = t.Rows[row].Cells[1].Paragraphs[0];
                p.Append(recordsGroup[j][count - 1].DownTotalAverage.ToString("F2"));
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
            }


            // Columns 2-5 of every row from 2 down are merged and then joined vertically. The
            // result is one tall cell beside the data columns that holds the chart.
            for (int j = 2; j < rowCount; j++)
            {
                t.Rows[j].MergeCells(2, colCount - 1);//2, colCount - 1
            }
            // This vertical merge must follow the per-row horizontal merges, because only then is
            // index 2 the whole four-column block in each row.
            t.MergeCellsInColumn(2, 2, rowCount - 1);//2, colCount - 1
            //插入图片
            float curveHeight = (float)((rowCount - 2) * rowHeight / CPITGlobal.Factor7);//将图片的高度赋给函数
            float curveWidth = (float)((colCount - 2) * colWidth / 20.0);//将图片的宽度赋给函数
            #region 将曲线导出到图片
            // The curve is exported at that size. The returned string is used as the image path
            // passed to AddImage.
            String time = Controller.EquConv().ExportEmfPound(curveWidth, curveHeight, ECurveType.EcoQs_CURVE, Controller.SystemConfig.SysControlLoadDisplayFormat, true);
            #endregion
            // The picture is appended to the first paragraph of the merged chart cell.
            Novacode.Paragraph PICText = t.Rows[2].Cells[2].Paragraphs[0];
            PICText.Font(fa);
            PICText.FontSize(SignatureTop.FontSize);
            Novacode.Image img = tmpDocument2.AddImage(time);
            // The picture is scaled back by Factor7 and shrunk by 8 on each axis, so it fits
            // inside the cell's borders and margins. CreatePicture takes height before width.
            int tmpWidth = (int)(curveWidth * CPITGlobal.Factor7)-8;
            int tmpHeight = (int)(curveHeight * CPITGlobal.Factor7)-8;
            Novacode.Picture pic = img.CreatePicture(tmpHeight, tmpWidth);
            PICText.IndentationFirstLine = 0.1f;
            PICText.LineSpacingBefore = 5;
            PICText.AppendPicture(pic);

            // The temporary document is saved into its memory stream before its content is
            // inserted into the report.
            tmpDocument2.Save();

            setPageMargin(tmpDocument2);

            // setPageMargin runs on the temporary document just before the merge. The contents are
            // then appended to the target report.
            document.InsertDocument(tmpDocument2, true);


        }

        #endregion



        /// <summary>
        /// 导出word 2 适合横向下位
        /// </summary>
        /// <param name="filename"></param>
        public override void ExportToWord2_DOCX(string filename)
        {
            // success is only cleared by the catch block. The report is opened only when every
            // step, including the save, completed without throwing.
            Boolean success = true;
            try
            {
                // The using block disposes the document even when a table step throws, after which
                // the catch shows the message.
                using (DocX document = DocX.Create(filename, DocumentTypes.Document))
                {

                // The curve list is computed first, because insertCurve_DOCX comes next and draws
                // from it.
                calCurveList();

                insertHeaderFooter(document);

                insertCurve_DOCX(document, TestType, filename);

                // Balance tests get summary, detail and equivalent-conversion tables. All other
                // test types get the down-style summary and detail tables. Each table is emitted
                // only if its export flag is set.
                if (TestType == ETestType.BALANCE_AXIS)
                {
                    if (ExportTableSummary)
                    {
                        insertTableSummary_Balance_DOCX(document, filename);
                    }
                    if (ExportTableDetail)
                    {
                        Novacode.Paragraph p = document.InsertParagraph();
                        p.InsertPageBreakAfterSelf();
                        // Only the D501 pressure sensor type can produce the rotated detail table,
                        // and only when SysDisplayPressure is on. Every other case uses the
                        // standard balance detail table.
                        if (Controller.Data.CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
                        {
                            insertTableDetail_Balance_DOCX2(document, filename);
                        }
                        else//(在PT过程线导出Word时，压升表根据选项设置确定是否需要横向压升表)
                        {
                            if (Controller.SystemConfig.SysDisplayPressure)
                            {
                                insertTableDetail_Balance_rotate_DOCX2(document, filename);
                            }
                            else
                            {
                                insertTableDetail_Balance_DOCX2(document, filename);
                            }
                        }

                    }
                    // A paragraph carrying a page break is inserted first, so the
                    // equivalent-conversion table starts on a new page.
                    if (ExportTableEquConv)
                    {
                        Novacode.Paragraph p = document.InsertParagraph();
                        p.InsertPageBreakAfterSelf();
                        insertTableEquConv_Balance_DOCX(document, filename);
                    }
                }
                else
                {
                    // Non-balance tests use the down-style layout. insertTableDetail_Down_DOCX2
                    // picks the up or down labels and averages from TestType itself.
                    if (ExportTableSummary)
                    {
                        insertTableSummary_Down_DOCX(document, filename);
                    }
                    if (ExportTableDetail)
                    {
                        Novacode.Paragraph p = document.InsertParagraph();
                        p.InsertPageBreakAfterSelf();
                        insertTableDetail_Down_DOCX2(document, filename);
                    }
                }

                document.Save();
                }
            }
            catch(Exception ex)
            {
                // Any exception from creating, filling or saving the document ends up here. It is
                // shown in an error message box instead of propagating.
                success = false;
                MessageBox.Show(ex.Message, Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The report is only opened after a successful save, so a file left incomplete by an
            // error is not opened.
            if (success)
            {
                openReport(filename);
            }

        }

        /// <summary>
        /// Pages the current sample records into one table per page. recordOffSetIndex advances
        /// across pages, so each page continues where the previous one ended.
        /// </summary>
        private void insertTableDetail_Down_DOCX2(DocX document, string filename)
        {
            // insertBreak runs before the first page's table, and again between pages further
            // down.
            insertBreak(document, filename);

            CPLTTestInfo testInfo = Controller.Data.CurTestInfo;

            // SysShowTheZeroHourData decides whether the zero-hour sample is part of the list.
            List<CPLTRecord> recordList = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);

            int totalCount = recordList.Count;
            // times counts one page beyond the full pages. The last iteration holds the remainder.
            // Example: 70 records at 31 per page give times = 3, and the pages hold 31, 31 and 8
            // rows.
            int times = totalCount / RowsOfPage + 1;

            int offsetNum = testInfo.OffsetNum;
            int recordOffSetIndex = 0;
            for (int i = 0; i < times; i++)
            {
                int rowsOfPage = RowsOfPage;
                if (i == times - 1)//如果是最后一页，要计算
                {
                    // If the count divides evenly, the remainder is 0 and the method returns
                    // without an extra empty table. Example: 62 records at 31 per page give 2
                    // tables. An empty record list also returns here, before any table is added.
                    rowsOfPage = totalCount % RowsOfPage;
                    if (rowsOfPage == 0)
                        return;
                }

                double heigth = document.PageHeight - document.MarginTop - document.MarginBottom;
                double width = document.PageWidth - document.MarginLeft - document.MarginRight;
                
                String str = string.Format(Resources.Content40, Titile.Text);
                insertTitle(document, str);
                heigth -= Titile.FontSize * 2.0f;
                
                // Row layout: rows 0-1 are merged into the container for the nested header table,
                // rows 2-3 form the two-level column titles, and rows 4 onward hold the records.
                int rowCount = rowsOfPage + 3 + 1;// 多出3: 2行的标题,一行|<计算时用的,另外尾部有 |< 一行单位?
                // Column layout: five fixed columns (control load, interval, sample load,
                // pressure, time), one column per offset sensor, then the total-average column and
                // the last column. Example: 4 sensors give 11 columns.
                int colCount = 5 + offsetNum + 1 + 1;// 依题目一共有多少列

                Border tb = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);

                Table t = document.InsertTable(rowCount, colCount);
                t.SetBorder(TableBorderType.InsideH, tb);
                t.SetBorder(TableBorderType.InsideV, tb);
                t.SetBorder(TableBorderType.Top, tb);
                t.SetBorder(TableBorderType.Bottom, tb);
                t.SetBorder(TableBorderType.Left, tb);
                t.SetBorder(TableBorderType.Right, tb);

                t.SetTableCellMargin(TableCellMarginType.left, 2);
                t.SetTableCellMargin(TableCellMarginType.right, 2);

                Double colWidth = width / colCount * 20;//20 : 1毫米 = twips/20, 传入参数
                // With 31 rows per page a slightly smaller height factor is used, so the rows take
                // less height than with the 2.58 factor.
                Double rowHeight = SignatureTop.FontSize * 2.58 * CPITGlobal.Factor7;
                if (RowsOfPage == 31)
                    rowHeight = SignatureTop.FontSize * 2.51 * CPITGlobal.Factor7;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    t.Rows[rowIndex].Height = rowHeight;
                    for (int colIndex = 0; colIndex < colCount; colIndex++)
                    {
                        t.Rows[rowIndex].Cells[colIndex].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (int colIndex = 0; colIndex < colCount; colIndex++) t.SetColumnWidth(colIndex, colWidth);


                //设置表格高度
                heigth = heigth * CPITGlobal.Factor7 - rowHeight * (rowCount - 2);

                Novacode.Paragraph p = null;
                System.Drawing.FontFamily fa = new System.Drawing.FontFamily("宋体");
                

                #region T/P换算单位

                // Every column's rows 0-1 are merged vertically, and then both rows horizontally.
                // This leaves a single cell on top that hosts the nested header table.
                for (int colIndex = 0; colIndex < colCount; colIndex++)
                {
                    t.MergeCellsInColumn(colIndex, 0, 1);
                }

                t.Rows[0].MergeCells(0, colCount - 1);
                t.Rows[1].MergeCells(0, colCount - 1);

                // rowCount and colCount are reused for the nested 2×6 table. colCount is
                // recomputed further down before the outer table is indexed again.
                rowCount = 2;
                colCount = 6;
                // The nested header table is inserted before the first paragraph of the merged top
                // cell, so it sits inside the outer table's border.
                Table newT = t.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(rowCount, colCount);
                Border b1 = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, System.Drawing.Color.Black);
                // Only inside borders and zero cell margins are set. The enclosing cell's borders
                // frame the nested table.
                newT.SetBorder(TableBorderType.InsideH, b1);
                newT.SetBorder(TableBorderType.InsideV, b1);
                newT.SetTableCellMargin(TableCellMarginType.Bottom, 0);
                newT.SetTableCellMargin(TableCellMarginType.Top, 0);
                newT.SetTableCellMargin(TableCellMarginType.left, 0);
                newT.SetTableCellMargin(TableCellMarginType.right, 0);
                // The nested table spreads the full printable width over its 6 columns,
                // independently of the outer table's column count.
                colWidth = width / colCount * 20;//20 : 1毫米 = twips/20, 传入参数
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    newT.Rows[rowIndex].Height = rowHeight;
                    for (int colIndex = 0; colIndex < colCount; colIndex++)
                    {
                        newT.Rows[rowIndex].Cells[colIndex].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (int colIndex = 0; colIndex < colCount; colIndex++) newT.SetColumnWidth(colIndex, colWidth);
                // Same reshaping rule as the equivalent-conversion table: the header row is merged
                // so that each HeaderLayout cell gets a name cell and a value cell. Extra
                // paragraphs left by merging are removed.
                for (int rowIndex = 0; rowIndex < 2; rowIndex++)
                {
                    switch (HeaderLayout.Rows[rowIndex].Cells.Count)
                    {
                        case 0:
                            {
                                newT.Rows[rowIndex].MergeCells(0, colCount - 1);
                                newT.Rows[rowIndex].Cells[0].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].Cells[0].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].Cells[0].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].Cells[0].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].Cells[0].RemoveParagraphAt(1);
                            }
                            break;
                        case 1:
                            {
                                newT.Rows[rowIndex].MergeCells(1, colCount - 1);
                                newT.Rows[rowIndex].Cells[1].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].Cells[1].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].Cells[1].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].Cells[1].RemoveParagraphAt(1);
                            }
                            break;
                        case 2:
                            {

                                newT.Rows[rowIndex].MergeCells(4, colCount - 1);
                                newT.Rows[rowIndex].Cells[4].RemoveParagraphAt(1);
                                newT.Rows[rowIndex].MergeCells(1, 2);
                                newT.Rows[rowIndex].Cells[1].RemoveParagraphAt(1);
                            }
                            break;
                        case 3:
                            {
                            }
                            break;
                    }
                }
                // Pairs fill cells 2k and 2k+1 of the nested table. A row reduced to one cell (no
                // layout entries) stays empty.
                for (int rowIndex = 0; rowIndex < 2; rowIndex++)
                {
                    int cellCount = newT.Rows[rowIndex].Cells.Count;
                    if (cellCount > 1)
                    {
                        int cellIndex = 0;
                        for (int j = 0; j < HeaderLayout.Rows[rowIndex].Cells.Count; j++)
                        {
                            string str1 = HeaderLayout.Rows[rowIndex].Cells[j].CellName;
                            string str2 = HeaderLayout.Rows[rowIndex].Cells[j].FieldValue;
                            p = newT.Rows[rowIndex].Cells[cellIndex * 2].Paragraphs[0];
                            p.Append(str1);
                            p.Font(fa);
                            p.FontSize(SignatureTop.FontSize);
                            p.Alignment = Alignment.center;
                            p = newT.Rows[rowIndex].Cells[cellIndex * 2 + 1].Paragraphs[0];
                            p.Append(str2);
                            p.Font(fa);
                            p.FontSize(SignatureTop.FontSize);
                            p.Alignment = Alignment.center;
                            cellIndex += 1;
                        }
                    }
                }
                #endregion

                //
                // 校准力表头
                //
                int row = 2;
                int col = 0;
                // The sensor columns hold the down group first and then the up group. This split
                // decides how the title cell above them is merged.
                int downOffsetNum = testInfo.DownOffsetNum;
                int upOffsetNum = testInfo.UpOffsetNum;

                // These column titles are all written in row 2. The sensor labels go in row 3,
                // which the loops below fill.
                p = t.Rows[row].Cells[col].Paragraphs[0];
                p.Append(string.Format(Resources.Content41, testInfo.UnitName));
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                col++;

                p = t.Rows[row].Cells[col].Paragraphs[0];//Resources.Content42
                p.Append(Resources.Content42);
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                col++;

                p = t.Rows[row].Cells[col].Paragraphs[0];
                p.Append(string.Format(Resources.Content43,testInfo.UnitName));
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                col++;


                p = t.Rows[row].Cells[col].Paragraphs[0];
                p.Append(string.Format(Resources.Content44, "MPa"));
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                col++;

                p = t.Rows[row].Cells[col].Paragraphs[0];
                p.Append(Resources.Content53);
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                col++;

                p = t.Rows[row].Cells[col].Paragraphs[0];
                // Cell 5 of row 2 is the group title above the sensor columns. It shows the up or
                // down wording depending on TestType.
                p.Append(TestType == ETestType.UP_AXIS ? Resources.Content45 : Resources.Content46);
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                // Sensor labels go in row 3, under cell 5+index. Each label is the configured
                // sensor id, reordered through OffsetDataSeq and shown one-based. Example: a
                // stored id "2" is shown as 3.
                for (int sensorIndex = 0; sensorIndex < downOffsetNum; sensorIndex++)
                {
                    // int.Parse throws on a sensor id that is not a number. The exception reaches
                    // the catch in ExportToWord2_DOCX.
                    int sensorId = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[sensorIndex]]) + 1;
                    p = t.Rows[row + 1].Cells[col + sensorIndex].Paragraphs[0];
                    p.Append(string.Format(Resources.Content47, sensorId));
                    p.Font(fa);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }
                // The up-group sensors continue from index downOffsetNum, so their labels follow
                // the down group's columns.
                for (int sensorIndex = downOffsetNum; sensorIndex < offsetNum; sensorIndex++)
                {
                    int sensorId = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[sensorIndex]]) + 1;
                    p = t.Rows[row + 1].Cells[col + sensorIndex].Paragraphs[0];
                    p.Append(string.Format(Resources.Content47, sensorId));
                    p.Font(fa);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }
                // colCount is restored to the outer table's width after being set to 6 for the
                // nested table. The last two columns are addressed through it.
                colCount = 5 + offsetNum + 1 + 1;

                // The average and last-column titles are written and merged vertically before any
                // horizontal merge in row 2. Horizontal merges reduce that row's cell count and
                // would move these indices.
                p = t.Rows[row].Cells[colCount - 2].Paragraphs[0];
                p.Append(TestType == ETestType.UP_AXIS ? Resources.Content48 : Resources.Content49);
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = t.Rows[row].Cells[colCount - 1].Paragraphs[0];
                p.Append(Resources.Content54);//单位
                p.Font(fa);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                t.MergeCellsInColumn(colCount - 2, row, row + 1);
                t.MergeCellsInColumn(colCount - 1, row, row + 1);


                //添加通道表头
                if (downOffsetNum != 0 && upOffsetNum != 0)
                {
                    // When both groups exist, the up group's range is merged first. This keeps
                    // index 5 and the down group's indices unchanged for the second merge. Each
                    // merge removes the extra paragraphs of the cells merged away.
                    t.Rows[row].MergeCells(5 + downOffsetNum, 5 + offsetNum - 1);
                    for (int j = 0; j < offsetNum - 1 - downOffsetNum; j++)
                    {
                        t.Rows[row].Cells[5 + downOffsetNum].RemoveParagraphAt(1);
                    }
                    // After the first merge, the down group's range 5 to 5+downOffsetNum-1 is
                    // still in place and is merged into one title cell.
                    t.Rows[row].MergeCells(5, 5 + downOffsetNum - 1);
                    for (int j = 0; j < downOffsetNum - 1; j++)
                    {
                        t.Rows[row].Cells[5].RemoveParagraphAt(1);
                    }
                }
                else
                {
                    // With a single group, all sensor title cells are merged. With exactly one
                    // sensor there is nothing to merge.
                    if (offsetNum != 1)
                    {
                        t.Rows[row].MergeCells(5, 5 + offsetNum - 1);
                        for (int j = 0; j < offsetNum - 1; j++)
                        {
                            t.Rows[row].Cells[5].RemoveParagraphAt(1);
                        }
                    }
                }
                // The five fixed columns span both title rows. Afterwards row points at the first
                // data row, 4.
                t.MergeCellsInColumn(4, row, row + 1);
                t.MergeCellsInColumn(3, row, row + 1);
                t.MergeCellsInColumn(2, row, row + 1);
                t.MergeCellsInColumn(1, row, row + 1);//1
                t.MergeCellsInColumn(0, row, row + 1);//0
                row += 2;

                // Each data row writes the next record in the page's slice. Values are formatted
                // with the configured display formats, or F0/F2.
                for (int rowIndex = 0; rowIndex < rowsOfPage; rowIndex++)
                {
                    p = t.Rows[rowIndex + row].Cells[0].Paragraphs[0];
                    p.Append(recordList[recordOffSetIndex].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                    p.Font(fa);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = t.Rows[rowIndex + row].Cells[1].Paragraphs[0];
                    p.Append(recordList[recordOffSetIndex].Interval.ToString("F0"));
                    p.Font(fa);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = t.Rows[rowIndex + row].Cells[2].Paragraphs[0];
                    p.Append(recordList[recordOffSetIndex].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                    p.Font(fa);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = t.Rows[rowIndex + row].Cells[3].Paragraphs[0];
                    p.Append(recordList[recordOffSetIndex].Pressure.ToString("F2"));
                    p.Font(fa);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = t.Rows[rowIndex + row].Cells[4].Paragraphs[0];
                    // The time value is parsed with Convert.ToDateTime, so Time must convert to a
                    // date. Only the time of day is shown, with or without seconds according to
                    // SysDisplayTimeShowMinute.
                    if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                    {
                        p.Append(System.Convert.ToDateTime(recordList[recordOffSetIndex].Time).ToString("HH:mm"));
                    }
                    else
                    {
                        p.Append(System.Convert.ToDateTime(recordList[recordOffSetIndex].Time).ToString("HH:mm:ss"));
                    }
                    p.Font(fa);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    // Offsets are read through OffsetDataSeq, so each value lines up with the
                    // sensor label written in the same column of row 3.
                    for (int colIndex = 0; colIndex < downOffsetNum; colIndex++)
                    {
                        p = t.Rows[rowIndex + row].Cells[5 + colIndex].Paragraphs[0];
                        p.Append(recordList[recordOffSetIndex].Offsets[testInfo.OffsetDataSeq[colIndex]].ToString("F2"));
                        p.Font(fa);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    for (int colIndex = downOffsetNum; colIndex < offsetNum; colIndex++)
                    {
                        p = t.Rows[rowIndex + row].Cells[5 + colIndex].Paragraphs[0];
                        p.Append(recordList[recordOffSetIndex].Offsets[testInfo.OffsetDataSeq[colIndex]].ToString("F2"));
                        p.Font(fa);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }

                    // The average cell shows the up or down total average, chosen by TestType to
                    // match the title written earlier. The last column is left empty in data rows.
                    if (TestType == ETestType.UP_AXIS)
                    {
                        p = t.Rows[rowIndex + row].Cells[colCount - 2].Paragraphs[0];
                        p.Append(recordList[recordOffSetIndex].UpTotalAverage.ToString("F2"));
                        p.Font(fa);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    else
                    {
                        p = t.Rows[rowIndex + row].Cells[colCount - 2].Paragraphs[0];
                        p.Append(recordList[recordOffSetIndex].DownTotalAverage.ToString("F2"));
                        p.Font(fa);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    // This is the only place the record index advances. Pages therefore continue
                    // from the previous page's last record.
                    recordOffSetIndex++;
                }

                //根据控制负载合并这一列的表格
                //按照之前的来长度的方式来合并
                //整体思路就是同样的数据合并在一块
                //有8行,
                //1   0
                //2   100
                //3   100
                //4   100
                //5   200
                //6   300
                //7   300
                //8   300
                //相同的内容合并在一起(有些问题，超过5页后,需要重置）,因此需要分页的合并
                for (int j = rowsOfPage + 4 - 1; j > 3; j--)
                {
                    // Runs of equal control-load text in column 0 are merged, scanning from the
                    // last data row up to row 4. Example for rows 4-11 holding
                    // 0,100,100,100,200,300,300,300: rows 9-11 merge, row 8 stays alone, rows 5-7
                    // merge, and row 4 stays alone. Each page is a separate table, so a run that
                    // crosses a page break is merged separately on each page.
                    int anchor = j;//记录锚点
                    string anchorString = t.Rows[anchor].Cells[0].Paragraphs[0].Text;//锚点字符串
                    // The scan compares the formatted text, so loads that display identically are
                    // treated as equal.
                    for (int j1 = j - 1; j1 > 3; j1--)
                    {
                        //开始遍历，至锚点的相同内容的区域可以被合并在一起
                        string s = t.Rows[j1].Cells[0].Paragraphs[0].Text;
                        // The run is the rows from j1+1 to the anchor. The outer loop's decrement
                        // then restarts the scan at j1, the first row of the next run.
                        if (anchorString != s)//非锚点相同
                        {
                            int tmpAnchor = j1 + 1;
                            if (anchor != tmpAnchor)//当前行和锚点的位置不同则合并
                                t.MergeCellsInColumn(0, tmpAnchor, anchor);
                            j = tmpAnchor;//跳到下一区域
                            break;
                        }
                        else//若已经是最后一行还是都相同
                        {
                            // When the scan reaches row 4 without a mismatch, the whole block from
                            // row 4 to the anchor is one run. j is set to 4, and the outer loop
                            // then stops.
                            if (j1 == 4)
                            {
                                int tmpAnchor = j1 - 1 + 1;
                                if (anchor != tmpAnchor)//当前行和锚点的位置不同则合并
                                    t.MergeCellsInColumn(0, tmpAnchor, anchor);
                                j = tmpAnchor;//跳到下一区域
                                break;
                            }
                        }
                    }
                }

                // A break is added only between pages that still have records left. The last page
                // gets no trailing break.
                if (i < times - 1 && recordOffSetIndex < totalCount)
                {
                    insertBreak(document, filename);
                }
            }

        }
    }
}
