/*
 * Builds the paged balance-detail table in a Word document with the DocX library, one table per
 * page, and appends each page to the caller's document. The single method reads the current test
 * info and sample records from Controller.Data, then lays out each page's table in a scratch
 * in-memory DocX. Each table has a two-row block holding a nested label/value sub-table, two
 * column-heading rows, and then the data rows. currentRowIndex is shared across pages, so each
 * page continues where the previous one stopped. Each page is appended with setPageMargin applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Novacode;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Appends every page of sample records to document as balance-detail tables; filename is
        /// used only to create the empty leading document. With no records, nothing follows the
        /// leading break and empty document.
        /// </summary>
        private void insertTableDetail_Balance_DOCX(DocX document, string filename)
        {
            insertBreak(document, filename);
            //
            DocX newDocument = DocX.Create(filename, DocumentTypes.Document);
            // An empty document with setPageMargin's margins is appended first, after the break,
            // so the tables come after it.
            setPageMargin(newDocument);
            document.InsertDocument(newDocument, true);
            //
            CPLTTestInfo curTestInfo = Controller.Data.CurTestInfo;
            // The config flag is passed through so the controller decides whether zero-hour
            // records are included; the list is indexed in order across all pages.
            List<CPLTRecord> data = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);
            int dataCount = data.Count;
            // Always one more than the number of full pages. Example with RowsOfPage 30: 65
            // records give 3 pages of 30, 30 and 5 rows; 60 records also give 3, and the third,
            // empty page is handled by the return below.
            int pageCount = dataCount / RowsOfPage + 1; // 页数
            int offsetDataNum = curTestInfo.OffsetNum; // 偏移量数据个数
            int monitorOffsetDataNum = curTestInfo.MonitorOffsetNum; // 监控煤岩下沉量数据个数

            int currentRowIndex = 0; // 数据集中当前记录行的行索引
            // 各页
            for (int pIndex = 0; pIndex < pageCount; pIndex++)
            {
                // 计算当前页表格行数
                int dataRowsNum = RowsOfPage;
                if (pIndex == pageCount - 1)
                {
                    // Only the last page is short; its size is the remainder, e.g. 65 % 30 = 5.
                    dataRowsNum = dataCount % RowsOfPage;
                }
                // Ends the whole method, not just this page, when the last page would hold no rows
                // (record count 0 or an exact multiple of RowsOfPage). The stream for that page
                // has not been created yet.
                if (dataRowsNum == 0) return;
                //
                MemoryStream stream = new MemoryStream();
                // Each page is built in its own scratch document backed by a memory stream, then
                // copied into document and disposed at the end of the iteration.
                DocX tempDocument = DocX.Create(stream, DocumentTypes.Document);
                tempDocument.PageLayout.Orientation = Orientation.Portrait;
                tempDocument.PageWidth = document.PageWidth;
                tempDocument.PageHeight = document.PageHeight;
                // Page width and height copy the target document, but the margins come from Margin
                // scaled by CPITGlobal.Factor4, not from document's own margins.
                tempDocument.MarginTop = Margin.Top * CPITGlobal.Factor4;
                tempDocument.MarginBottom = Margin.Bottom * CPITGlobal.Factor4;
                tempDocument.MarginLeft = Margin.Left * CPITGlobal.Factor4;
                tempDocument.MarginRight = Margin.Right * CPITGlobal.Factor4;
                // 可用页面高度 = 页面高度 - 上 - 下
                double pageContentHeight = document.PageHeight - document.MarginTop - document.MarginBottom;
                // 可用页面宽度 = 页面宽度 - 左 - 右
                double pageContentWidth = document.PageWidth - document.MarginLeft - document.MarginRight;
                // page title
                string title = string.Format(Properties.Resources.Content40, Titile.Text);
                // The title goes into the scratch document before the table, so it sits above it
                // on each page.
                insertTitle(tempDocument, title);

                pageContentHeight -= (Titile.FontSize) * 2;

                // Four fixed rows precede the data: rows 0 and 1 become a single merged cell
                // holding the header sub-table, rows 2 and 3 hold the two-level column headings,
                // and data starts at row 4.
                int rowCount = dataRowsNum + 4;
                
                bool displayTime = Controller.SystemConfig.SysDisplayTime;
                bool displayPressure = Controller.SystemConfig.SysDisplayPressure;
                //
                int colCount = (displayPressure ? 1 : 0) + (displayTime ? 1 : 0) + 3 + offsetDataNum + 3 + 3 + (monitorOffsetDataNum > 0 ? 2 : 0);
                // 建立表格

                Border b = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                // The column count is optional time and pressure, three fixed leading columns, one
                // per offset sensor, three floor-group and three roof-group average columns, and
                // two monitor columns when monitor offsets exist. Example: time and pressure on, 4
                // offsets, no monitor gives 1 + 1 + 3 + 4 + 3 + 3 = 15.
                Table table = tempDocument.InsertTable(rowCount, colCount);
                table.SetBorder(TableBorderType.InsideH, b);
                table.SetBorder(TableBorderType.InsideV, b);
                table.SetBorder(TableBorderType.Top, b);
                table.SetBorder(TableBorderType.Bottom, b);
                table.SetBorder(TableBorderType.Left, b);
                table.SetBorder(TableBorderType.Right, b);
                table.SetTableCellMargin(TableCellMarginType.left, 2f);
                table.SetTableCellMargin(TableCellMarginType.right, 2f);

                // 表格列宽
                // ★★★ 单位: 20/每厘米
                double colWidth = (pageContentWidth) / (colCount) * 20;
                // Row height scales with the signature font size; the colWidth above spreads the
                // content width evenly over all columns, e.g. 17 wide over 15 columns gives 17 /
                // 15 * 20 ≈ 22.7.
                double rowHeight = (SignatureTop.FontSize) * 2.58 * CPITGlobal.Factor7;
                // A page of 31 rows uses the smaller 2.51 multiplier instead of 2.58, so each row
                // is a little shorter.
                if (RowsOfPage == 31)
                {
                    rowHeight = SignatureTop.FontSize * 2.51 * CPITGlobal.Factor7;
                }
                // 数据行高度
                for (int i = 0; i < rowCount; i++)
                {
                    // Every row, header rows included, gets the same height and centred cells
                    // before any merge, so merged cells keep these settings.
                    table.Rows[i].Height = rowHeight;
                    for (int j = 0; j < colCount; j++)
                    {
                        table.Rows[i].Cells[j].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (int j = 0; j < colCount; j++)
                {
                    table.SetColumnWidth(j, colWidth);
                }

                // The remaining content height is recomputed here from the row height and the rows
                // below the first two.
                pageContentHeight = pageContentHeight * CPITGlobal.Factor7 - rowHeight * (rowCount - 2);

                Paragraph p = null;
                FontFamily fontFamily = new FontFamily("宋体");

                for (int j = 0; j < colCount; j++)
                {
                    // Rows 0 and 1 are first merged vertically in every column, and row 0 is then
                    // merged across, giving one large cell at the top that holds the nested header
                    // sub-table.
                    table.MergeCellsInColumn(j, 0, 1);
                }
                table.Rows[0].MergeCells(0, colCount - 1);

                // table header first row. 表头第一行
                table.Rows[1].MergeCells(0, colCount - 1);
                // table header second row. 表头第二行
                // 每行2个一组，2个1组,有几组就插入几行
                rowCount = 2; // 表头2行
                colCount = 6; // 表头每行分成3组，一组占用2个单元格

                // rowCount and colCount are reused for the sub-table: two rows of six cells, i.e.
                // three label/value pairs per row. It is placed before the first paragraph of the
                // merged top cell.
                Table subTable = table.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(rowCount, colCount);
                Border b2 = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                // The sub-table gets only inner borders, and its cell margins are set to zero
                // below, so it sits inside the outer table's border.
                subTable.SetBorder(TableBorderType.InsideH, b2);
                subTable.SetBorder(TableBorderType.InsideV, b2);

                subTable.SetTableCellMargin(TableCellMarginType.top, 0);
                subTable.SetTableCellMargin(TableCellMarginType.bottom, 0);
                subTable.SetTableCellMargin(TableCellMarginType.left, 0);
                subTable.SetTableCellMargin(TableCellMarginType.right, 0);
                // 表头
                // 表格列宽
                // ★★★ 单位: 20/每厘米
                colWidth = (pageContentWidth) / (colCount) * 20;
                for (int i = 0; i < rowCount; i++)
                {
                    subTable.Rows[i].Height = rowHeight;
                    for (int j = 0; j < colCount; j++)
                    {
                        subTable.Rows[i].Cells[j].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                for (int j = 0; j < colCount; j++)
                {
                    subTable.SetColumnWidth(j, colWidth);
                }
                //
                for (int i = 0; i < 2; i++)
                {
                    // Each sub-table row is reshaped to match the number of HeaderLayout cells in
                    // that row. Merging n cells leaves their paragraphs stacked in the surviving
                    // cell, so the extra paragraphs at index 1 are removed after each merge to
                    // keep a single line. Counts other than 0 to 3 leave the row as six cells.
                    switch (HeaderLayout.Rows[i].Cells.Count)
                    {
                        case 0:
                            // No entries: all six cells become one blank cell, and the five
                            // carried-over paragraphs are removed.
                            subTable.Rows[i].MergeCells(0, colCount - 1);
                            subTable.Rows[i].Cells[0].RemoveParagraphAt(1);
                            subTable.Rows[i].Cells[0].RemoveParagraphAt(1);
                            subTable.Rows[i].Cells[0].RemoveParagraphAt(1);
                            subTable.Rows[i].Cells[0].RemoveParagraphAt(1);
                            subTable.Rows[i].Cells[0].RemoveParagraphAt(1);
                            break;
                        case 1:
                            // One entry: cell 0 keeps the label, and cells 1 to 5 merge into one
                            // wide value cell, leaving two cells.
                            subTable.Rows[i].MergeCells(1, colCount - 1);
                            subTable.Rows[i].Cells[1].RemoveParagraphAt(1);
                            subTable.Rows[i].Cells[1].RemoveParagraphAt(1);
                            subTable.Rows[i].Cells[1].RemoveParagraphAt(1);
                            subTable.Rows[i].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 2:
                            // Two entries: cells 4-5 are merged before 1-2 so the indexes 4 and 5
                            // are still valid; merging 1-2 first would shift them left. The row
                            // ends as cells 0, (1-2), 3, (4-5), so entry j lands in cells 2j and
                            // 2j+1.
                            subTable.Rows[i].MergeCells(4, 5);
                            subTable.Rows[i].Cells[4].RemoveParagraphAt(1);
                            subTable.Rows[i].MergeCells(1, 2);
                            subTable.Rows[i].Cells[1].RemoveParagraphAt(1);
                            break;
                        case 3:
                            break;
                    }
                }
                for (int i = 0; i < 2; i++)
                {
                    // A row reduced to a single cell (zero entries) gets no text; otherwise each
                    // entry fills label cell 2j and value cell 2j+1, which matches all three merge
                    // layouts above.
                    int colsCount = subTable.Rows[i].Cells.Count;
                    if (colsCount > 1)
                    {
                        int k = 0;
                        for (int j = 0; j < HeaderLayout.Rows[i].Cells.Count; j++)
                        {
                            string s1 = HeaderLayout.Rows[i].Cells[j].CellName;
                            string s2 = HeaderLayout.Rows[i].Cells[j].FieldValue;
                            p = subTable.Rows[i].Cells[2 * j].Paragraphs[0];
                            p.Append(s1); // 左上角
                            p.Font(fontFamily);
                            p.FontSize(SignatureTop.FontSize);
                            p.Alignment = Alignment.center;
                            p = subTable.Rows[i].Cells[2 * j + 1].Paragraphs[0];
                            p.Append(s2); // 右上角
                            p.Font(fontFamily);
                            p.FontSize(SignatureTop.FontSize);
                            p.Alignment = Alignment.center;
                            k++;
                        }

                    }
                    else
                    {
                        continue;
                    }
                }

                // 标题
                // 
                // ● 合并单元格
                //
                // 纵向合并 ~ 时间		压力（合并2行 ├ 时间 ┤)电压1		温度1
                // ├	┤← 合并(2行)
                // ↓↓
                // ┌----┬----┬-----┬---┐
                // │时间│压力（│电压1│温度1│
                // ├----┤----├----┼---┤
                // │时间│压力） │     │    │
                // └----┴----┴-----┴---┘
                //
                // ● 去空行
                //
                // 控制器参数等信息
                int headerRow = 2;
                // The offset sensors split into three consecutive groups in OffsetDataSeq order:
                // indexes [0, DownOffsetNum), then [DownOffsetNum, DownOffsetNum + UpOffsetNum),
                // then the rest up to OffsetNum, which are the monitor offsets.
                int dataRowIndex = curTestInfo.DownOffsetNum;
                int compensationlDataNum = curTestInfo.UpOffsetNum;
                int colIndex = 0;
                // colIndex steps through the fixed leading columns; after time and pressure it
                // points at the first offset column and is not advanced again.
                p = table.Rows[headerRow].Cells[colIndex++].Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content41, curTestInfo.UnitName));
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = table.Rows[headerRow].Cells[colIndex++].Paragraphs[0];
                p.Append(Properties.Resources.Content42);
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = table.Rows[headerRow].Cells[colIndex++].Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content43, curTestInfo.UnitName));
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                


                // Time, when shown, always takes column 3, and pressure takes the next column, 4
                // or 3; the vertical merges and data rows below rely on these fixed positions.
                if (displayTime)
                {
                    p = table.Rows[headerRow].Cells[colIndex++].Paragraphs[0];
                    p.Append(Properties.Resources.Content53);
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }
                if (displayPressure)
                {
                    p = table.Rows[headerRow].Cells[colIndex++].Paragraphs[0];
                    p.Append(string.Format(Properties.Resources.Content44, "MPa"));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }
                // 变形
                p = table.Rows[headerRow].Cells[colIndex].Paragraphs[0];
                // The first group's heading goes into row 2 above the first offset column; it is
                // later merged across its group.
                p.Append(Properties.Resources.Content46);
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                //
                // 钻孔
                //
                p = table.Rows[headerRow].Cells[colIndex+dataRowIndex].Paragraphs[0];
                // The second group's heading is placed above its first column, colIndex +
                // DownOffsetNum.
                p.Append(Properties.Resources.Content45); // 钻孔
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                // 钻孔：更上行顶板				
                for (int i = 0; i < (dataRowIndex + compensationlDataNum); i++)
                {
                    // Each heading in row 3 shows the sensor id at that sequence position plus
                    // one, e.g. id "0" at OffsetDataSeq[i] is shown as 1. int.Parse throws if the
                    // stored id is not an integer.
                    int idx = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[i]]) + 1;
                    p = table.Rows[headerRow+1].Cells[colIndex+i].Paragraphs[0];
                    p.Append(string.Format(Properties.Resources.Content47, idx));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }
                // Monitor offsets get their own row-2 heading at the start of the third group, and
                // their own row-3 sensor labels.
                if (monitorOffsetDataNum > 0)
                {
                    p = table.Rows[headerRow].Cells[colIndex+(dataRowIndex + compensationlDataNum)].Paragraphs[0];
                    p.Append(Properties.Resources.Content56); // 含监控煤岩下沉量等值线平均值
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    for (int i = dataRowIndex + compensationlDataNum; i < offsetDataNum; i++)
                    {
                        int idx = int.Parse(curTestInfo.OffsetSensorIds[curTestInfo.OffsetDataSeq[i]]) + 1;
                        p = table.Rows[headerRow+1].Cells[colIndex+i].Paragraphs[0];
                        p.Append(string.Format(Properties.Resources.Content47, idx));
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                }
                int compNum = monitorOffsetDataNum > 0 ? 2 : 0;
                // totalColCount equals the table's column count, so the tail columns are addressed
                // from the right: the floor group at -6 to -4, the roof group at -3 to -1, each
                // shifted left by compNum, and the two monitor columns last. Example with 15
                // columns and no monitor: floor 9 to 11, roof 12 to 14.
                int totalColCount = colIndex + offsetDataNum + 3 + 3 + compNum;
                // 底板
                p = table.Rows[headerRow].Cells[totalColCount - 6 - compNum].Paragraphs[0];
                // Row 2 takes the floor group heading; row 3 takes the three sub-headings in the
                // order of the Down averages written per data row.
                p.Append(Properties.Resources.Content49); // 底板					
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[headerRow+1].Cells[totalColCount - 6 - compNum].Paragraphs[0];
                p.Append(Properties.Resources.Content50); // 总单
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[headerRow+1].Cells[totalColCount - 5 - compNum].Paragraphs[0];
                p.Append(Properties.Resources.Content51); // 分组
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[headerRow+1].Cells[totalColCount - 4 - compNum].Paragraphs[0];
                p.Append(Properties.Resources.Content52); // 累计
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                // 
                // 顶板
                p = table.Rows[headerRow].Cells[totalColCount - 3 - compNum].Paragraphs[0];
                // The roof group repeats the same three sub-headings, matching the Up averages
                // written per data row.
                p.Append(Properties.Resources.Content45); // 钻孔
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[headerRow+1].Cells[totalColCount - 3 - compNum].Paragraphs[0];
                p.Append(Properties.Resources.Content50); // 总单
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[headerRow+1].Cells[totalColCount - 2 - compNum].Paragraphs[0];
                p.Append(Properties.Resources.Content51); // 分组
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
                p = table.Rows[headerRow+1].Cells[totalColCount - 1 - compNum].Paragraphs[0];
                p.Append(Properties.Resources.Content52); // 累计
                p.Font(fontFamily);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;
    
                // 煤岩下沉量等值线
                if (monitorOffsetDataNum > 0)
                {
                    // The two monitor average columns are the last two in the table, ahead of
                    // which compNum shifts every other tail column.
                    p = table.Rows[headerRow].Cells[totalColCount - 2].Paragraphs[0];
                    p.Append(Properties.Resources.Content61); // 变形/mm
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[headerRow+1].Cells[totalColCount - 2].Paragraphs[0];
                    p.Append(Properties.Resources.Content51); // 分组
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[headerRow+1].Cells[totalColCount - 1].Paragraphs[0];
                    p.Append(Properties.Resources.Content52); // 累计
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    // Merges run from right to left (monitor, roof, floor, then the offset groups)
                    // so that the column indexes computed on the unmerged row still point at the
                    // right cells.
                    table.Rows[headerRow].MergeCells(totalColCount - 2, totalColCount - 1);
                    table.Rows[headerRow].Cells[totalColCount - 2].RemoveParagraphAt(1);
                }
                table.Rows[headerRow].MergeCells(totalColCount-3- compNum, totalColCount - 1- compNum); // 顶板
                // Merging three cells leaves three stacked paragraphs; removing index 1 twice
                // leaves only the heading.
                table.Rows[headerRow].Cells[totalColCount - 3 - compNum].RemoveParagraphAt(1); // 去空行
                table.Rows[headerRow].Cells[totalColCount - 3 - compNum].RemoveParagraphAt(1); // 去空行
                table.Rows[headerRow].MergeCells(totalColCount - 6 - compNum, totalColCount - 4 - compNum); // 底板				
                table.Rows[headerRow].Cells[totalColCount - 6 - compNum].RemoveParagraphAt(1); // 去空行
                table.Rows[headerRow].Cells[totalColCount - 6 - compNum].RemoveParagraphAt(1); // 去空行

                //
                // 合并偏移量、监控煤岩下沉量
                if (monitorOffsetDataNum != 0)
                {
                    // 合并监控煤岩下沉量
                    int mcol1 = colIndex + dataRowIndex + compensationlDataNum;
                    // The monitor group spans from the first monitor offset to the last offset
                    // column; a one-column group needs no merge.
                    int mcol2 = colIndex + offsetDataNum - 1;
                    if (mcol2 > mcol1) 
                    {
                        table.Rows[headerRow].MergeCells(mcol1, mcol2);
                    }
                    for (int c = 0; c < monitorOffsetDataNum; c++)
                    {
                        table.Rows[headerRow].Cells[colIndex+dataRowIndex + compensationlDataNum].RemoveParagraphAt(1); // 钻孔顶板下沉量/mm
                    }
                }
                // With both a first and a second group, each is merged separately, second group
                // first to keep indexes valid. Otherwise all non-monitor offset columns merge into
                // one heading, e.g. DownOffsetNum 0, UpOffsetNum 3 merges colIndex to colIndex +
                // 2.
                if (dataRowIndex != 0 && compensationlDataNum !=0)
                {
                    // 合并补偿下沉量
                    int bcol1 = colIndex + dataRowIndex;
                    int bcol2 = colIndex + dataRowIndex + compensationlDataNum - 1;
                    if (bcol2 > bcol1)
                    {
                        table.Rows[headerRow].MergeCells(bcol1, bcol2);		
                    }
                    for (int c = 0; c < compensationlDataNum - 1; c++)
                    {
                        table.Rows[headerRow].Cells[colIndex+dataRowIndex].RemoveParagraphAt(1); // 钻孔顶板下沉量/mm
                    }
                    // 顶板下沉量
                    bcol1 = colIndex;
                    // The first group spans colIndex to colIndex + DownOffsetNum - 1;
                    // DownOffsetNum - 1 paragraphs left by the merge are removed.
                    bcol2 = colIndex + dataRowIndex - 1;
                    if (bcol2 > bcol1)
                    {
                        table.Rows[headerRow].MergeCells(bcol1, bcol2);
                    }
                    for (int c = 0; c < dataRowIndex - 1; c++)
                    {
                        table.Rows[headerRow].Cells[colIndex].RemoveParagraphAt(1); // 顶板下沉量/mm
                    }
                }
                else
                {
                    int bcol1 = colIndex;
                    // Example: 4 offsets, no monitor, gives colIndex to colIndex + 3, then three
                    // leftover paragraphs removed.
                    int bcol2 = colIndex + offsetDataNum- monitorOffsetDataNum - 1;
                    if (bcol2 > bcol1) 
                    {
                        table.Rows[headerRow].MergeCells(bcol1, bcol2);
                    }
                    for (int c = 0; c < offsetDataNum- monitorOffsetDataNum - 1; c++)
                    {
                        table.Rows[headerRow].Cells[colIndex].RemoveParagraphAt(1); // 顶板下沉量/mm
                    }
                }
                // Time and pressure headings span rows 2 and 3, since they have no sub-heading;
                // the column used depends on which are shown.
                if (displayTime && !displayPressure)
                {
                    table.MergeCellsInColumn(3, headerRow, headerRow + 1);
                }
                if (displayPressure && !displayTime)
                {
                    // 压力								
                    table.MergeCellsInColumn(3, headerRow, headerRow + 1);
                }
                if (displayPressure && displayTime)
                {
                    // 压力
                    table.MergeCellsInColumn(4, headerRow, headerRow + 1);
                    // 时间
                    table.MergeCellsInColumn(3, headerRow, headerRow + 1);
                }
                 // The three fixed leading columns also span both heading rows.
                 table.MergeCellsInColumn(2, headerRow, headerRow + 1);
                 table.MergeCellsInColumn(1, headerRow, headerRow + 1);
                 table.MergeCellsInColumn(0, headerRow, headerRow + 1);
  
                
                // 表格数据行
                headerRow += 2;
                for (int r = 0; r < dataRowsNum; r++)
                {
                    p = table.Rows[r+headerRow].Cells[0].Paragraphs[0];
                    // Data starts at row 4. Column 0 uses the configured control-load format,
                    // which the merge at the end relies on to group equal values.
                    p.Append(data[currentRowIndex].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat)); // 控制荷载
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = table.Rows[r + headerRow].Cells[1].Paragraphs[0];
                    p.Append(data[currentRowIndex].Interval.ToString("F0")); // 移架距离
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = table.Rows[r + headerRow].Cells[2].Paragraphs[0];
                    p.Append(data[currentRowIndex].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat)); // 支架负载
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    // The same three cases as the headings: time alone or pressure alone go in
                    // column 3; both put time in 3 and pressure in 4.
                    if (displayTime && !displayPressure)
                    {
                        p = table.Rows[r + headerRow].Cells[3].Paragraphs[0];
                        if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                        {
                            // Time is parsed with Convert.ToDateTime and shown with or without
                            // seconds per the config flag; a value it cannot parse throws.
                            p.Append(Convert.ToDateTime(data[currentRowIndex].Time).ToString("HH:mm")); // 时间
                        }
                        else
                        {
                            p.Append(Convert.ToDateTime(data[currentRowIndex].Time).ToString("HH:mm:ss")); // 时间
                        }
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    else if (displayPressure && !displayTime)
                    {
                        p = table.Rows[r + headerRow].Cells[3].Paragraphs[0];
                        p.Append(data[currentRowIndex].Pressure.ToString("F2")); // 压力
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    else if (displayPressure && displayTime)
                    {
                        p = table.Rows[r + headerRow].Cells[3].Paragraphs[0];
                        if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                        {
                            p.Append(Convert.ToDateTime(data[currentRowIndex].Time).ToString("HH:mm")); // 时间
                        }
                        else
                        {
                            p.Append(Convert.ToDateTime(data[currentRowIndex].Time).ToString("HH:mm:ss")); // 时间
                        }
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;

                        p = table.Rows[r + headerRow].Cells[4].Paragraphs[0];
                        p.Append(data[currentRowIndex].Pressure.ToString("F2")); // 压力
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    // Offsets are written in OffsetDataSeq order, so column colIndex + c shows
                    // Offsets[OffsetDataSeq[c]], the same sensor whose label is in row 3.
                    for (int c = 0; c < dataRowIndex; c++)
                    {
                        p = table.Rows[r + headerRow].Cells[c+colIndex].Paragraphs[0];
                        p.Append(data[currentRowIndex].Offsets[curTestInfo.OffsetDataSeq[c]].ToString("F2"));
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    //
                    for (int c = dataRowIndex; c < dataRowIndex + compensationlDataNum; c++)
                    {
                        p = table.Rows[r + headerRow].Cells[c + colIndex].Paragraphs[0];
                        p.Append(data[currentRowIndex].Offsets[curTestInfo.OffsetDataSeq[c]].ToString("F2"));
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    //
                    if (monitorOffsetDataNum > 0)
                    {
                        // Monitor offsets and the two monitor averages are written only when
                        // monitor columns exist.
                        for (int c = dataRowIndex + compensationlDataNum; c < offsetDataNum; c++)
                        {
                            p = table.Rows[r + headerRow].Cells[c + colIndex].Paragraphs[0];
                            p.Append(data[currentRowIndex].Offsets[curTestInfo.OffsetDataSeq[c]].ToString("F2"));
                            p.Font(fontFamily);
                            p.FontSize(SignatureTop.FontSize);
                            p.Alignment = Alignment.center;
                        }
                        p = table.Rows[r + headerRow].Cells[totalColCount - 2].Paragraphs[0];
                        p.Append(data[currentRowIndex].MonitorGradeAverage.ToString("F2"));
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        p = table.Rows[r + headerRow].Cells[totalColCount - 1].Paragraphs[0];
                        p.Append(data[currentRowIndex].MonitorTotalAverage.ToString("F2"));
                        p.Font(fontFamily);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                    // Up averages fill the roof columns and Down averages the floor columns, each
                    // shifted left by compNum so the monitor columns stay last.
                    p = table.Rows[r + headerRow].Cells[totalColCount - 3 - compNum].Paragraphs[0];
                    p.Append(data[currentRowIndex].UpSingleAverage.ToString("F2"));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[r + headerRow].Cells[totalColCount - 2 - compNum].Paragraphs[0];
                    p.Append(data[currentRowIndex].UpGradeAverage.ToString("F2"));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[r + headerRow].Cells[totalColCount - 1 - compNum].Paragraphs[0];
                    p.Append(data[currentRowIndex].UpTotalAverage.ToString("F2"));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = table.Rows[r + headerRow].Cells[totalColCount - 6 - compNum].Paragraphs[0];
                    p.Append(data[currentRowIndex].DownSingleAverage.ToString("F2"));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[r + headerRow].Cells[totalColCount - 5 - compNum].Paragraphs[0];
                    p.Append(data[currentRowIndex].DownGradeAverage.ToString("F2"));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    p = table.Rows[r + headerRow].Cells[totalColCount - 4 - compNum].Paragraphs[0];
                    p.Append(data[currentRowIndex].DownTotalAverage.ToString("F2"));
                    p.Font(fontFamily);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                    // The index is not reset per page, so the next page starts with the next
                    // record.
                    currentRowIndex++;
                
                }

                // 表格完成         
                //
                // 垂直合并
                //
                for (int i = dataRowsNum + 3; i > 3; i--)
                {
                    // Walks data rows 4 to dataRowsNum + 3 from the bottom, merging each run of
                    // equal column-0 text into one vertical cell. Example rows 4-8 with A, A, B,
                    // B, B: i = 8 scans up to row 5, merges 6-8 and continues at i = 5; row 4
                    // equals A at j == 4, so 4-5 merge and the loop ends.
                    int index1 = i;
                    string str1 = table.Rows[index1].Cells[0].Paragraphs[0].Text;
                    for (int j = i - 1; j > 3; j--)
                    {
                        string str2 = table.Rows[j].Cells[0].Paragraphs[0].Text;
                        if (str1 != str2)
                        {
                            // The run ends at j + 1. Setting i there and then the loop's decrement
                            // resumes the outer scan at j, the first row of the next run.
                            int index2 = j + 1;
                            if (index1 != index2)
                            {
                                table.MergeCellsInColumn(0, index2, index1);
                            }
                            i = index2;
                            break;
                        }
                        else
                        {
                            // The run reached the first data row, so it spans row 4 up to i;
                            // setting i to 4 ends the outer loop after its decrement. A single row
                            // at row 4 never enters the inner loop.
                            if (j == 4)
                            {
                                int index2 = j;
                                if (index1 != index2)
                                {
                                    table.MergeCellsInColumn(0, index2, index1);
                                }
                                i = index2;
                            }
                        }
                    }
                }
                // 插入摘录页后续页
                if (pIndex < pageCount)
                {
                    // The finished page gets the same margins as the leading empty document before
                    // it is copied into document.
                    setPageMargin(tempDocument);
                    document.InsertDocument(tempDocument, true);
                }
                // The scratch document and its stream are released each page; document holds the
                // inserted copy.
                tempDocument.Dispose();
                stream.Dispose();
            }
        }
    }
}
