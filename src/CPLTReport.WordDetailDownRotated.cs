/*
 * Lays out the current sample's detail data as landscape pages inside a Word document. It also
 * builds a small balance table nested in a given table cell. The detail method cuts the record
 * list into pages of RowsOfHorizontalPage rows. For each page it builds a separate in-memory
 * landscape document holding a title and an outer grid. The top cell of that grid nests a header
 * table, followed by two heading rows and the data rows, and the page is then appended to the
 * target document as a new section. Both methods read the current test info and settings through
 * Controller and size all text from SignatureTop.FontSize.
 */
using Novacode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SelvaDex;

namespace SelvaDex
{
    /// <summary>
    /// 数据报告排版
    /// </summary>
    public partial class CPLTReport : CPLTLayout
    {
        #region 方法

        //插入数据表格详情 下 横向旋转90度
        private void insertTableDetail_Down_rotate_DOCX(DocX document, string filename)
        {
            // 创建一个临时文档，用来旋转页面的
            DocX tempDocument = DocX.Create(filename, DocumentTypes.Document);
            // 设置版面边距
            setPageMargin(tempDocument);
            // 合并进来
            document.InsertDocument(tempDocument, true);

            // 试验信息
            CPLTTestInfo testInfo = Controller.Data.CurTestInfo;
            // 数据条结
            List<CPLTRecord> records = Controller.Data.GetCurSampleData(Controller.SystemConfig.SysShowTheZeroHourData);
            // The record count drives paging: every page but the last holds RowsOfHorizontalPage
            // rows, and the last holds the remainder.
            int rows = records.Count;
            // One page is always added beyond the whole pages. For example, 45 records at 20 per
            // page give 3 pages with 5 rows on the last. 40 records also give 3 pages, but the
            // last has 0 rows and ends the method. 0 records give 1 page of 0 rows, so nothing is
            // inserted.
            int pages = rows / RowsOfHorizontalPage + 1;
            // 数据的序号
            int num = 0;
            // Number of deformation columns in the table; the same value is read again later as
            // offsetTotalNum.
            int offsetNum = testInfo.OffsetNum;
            // Number of pressure columns placed between the three fixed leading columns and the
            // deformation columns. It stays 0 when SysDisplayPressure is off, which also skips the
            // pressure headings and values.
            int pressureForceSensorNum = 0; //压力传感器数量
            //显示载荷值（可能显示轮压值） 20170512 增加需求 结合ADC0后，无载荷值
            if (Controller.SystemConfig.SysDisplayPressure)
            {
                // 标准 
                if ((Controller.Data.CurTestInfo.sensorPressureType != (uint)EPressureType.D501))
                {
                    // Any sensor type other than D501 gets a single pressure column.
                    pressureForceSensorNum = 1;
                }
                else if (Controller.Data.CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
                {
                    // For D501, each of the eight slots flagged with 1 adds a column; for example,
                    // flags 1,0,1,1,0,0,0,0 give 3 columns.
                    for (int i = 0; i < 8; i++)
                    {
                        if (Controller.Data.CurTestInfo.sensorForceInfoStrs[i] == 1)
                        {
                            pressureForceSensorNum++;
                        }
                    }
                }
                else
                {
                    pressureForceSensorNum = 1;
                }
            }

            //开始插入表格和文字
            for (int page = 0; page < pages; ++page)
            {
                // Full pages take the configured row count.
                int numpage = RowsOfHorizontalPage;
                if (page == pages - 1)
                {
                    // The last page takes only what is left over.
                    numpage = rows % RowsOfHorizontalPage;
                }
                //打印的最后一页数据就为0行则直接返回
                if (numpage == 0)
                {
                    // This leaves the whole method, not only the loop. It is reached only on the
                    // last page, because earlier pages always take the full row count.
                    return;
                }
                // Each page is built in its own memory-backed document, which is disposed at the
                // end of the iteration once its content has been copied into the target.
                MemoryStream tempMemStream = new MemoryStream();
                DocX tempPageDocument = DocX.Create(tempMemStream);
                // 设置新文档的纸张方向为横向
                tempPageDocument.PageLayout.Orientation = Orientation.Landscape;
                // Width and height of the portrait target are swapped so the rotated page gets
                // landscape dimensions.
                tempPageDocument.PageWidth = document.PageHeight;
                tempPageDocument.PageHeight = document.PageWidth;
                // Margins are scaled by Factor4 here; setPageMargin is applied to this page again
                // after InsertSection.
                tempPageDocument.MarginTop = this.Margin.Top * CPITGlobal.Factor4;
                tempPageDocument.MarginBottom = this.Margin.Bottom * CPITGlobal.Factor4;
                tempPageDocument.MarginLeft = this.Margin.Left * CPITGlobal.Factor4;
                tempPageDocument.MarginRight = this.Margin.Right * CPITGlobal.Factor4;

                //纸张宽度-上边际-下边际
                double pageWidth = document.PageWidth - document.MarginTop - document.MarginBottom;
                //纸张高度-左边际-右边际
                double pageHeight = document.PageHeight - document.MarginLeft - document.MarginRight;

                #region 打印标题

                // The title text is the report title placed into a resource format string, written
                // at the top of the landscape page.
                string titileText = string.Format(Properties.Resources.Content40, this.Titile.Text);
                insertTitle(tempPageDocument, titileText);

                // Reserves room for the title by subtracting twice the title font size from the
                // usable vertical length.
                pageWidth -= this.Titile.FontSize * 2;

                #endregion

                #region 插入表格1

                //表格1‘行数’
                int rowsTable1 = numpage + 4;
                //表格1‘列数’
                int colsTable1 = 3 + pressureForceSensorNum + offsetNum + 3 + 1;

                //增加表格边框

                Border border = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                //插入表1
                Table table1 = tempPageDocument.InsertTable(rowsTable1, colsTable1);
                //设置单元格内边框线
                table1.SetBorder(TableBorderType.InsideH, border);
                // All four outer edges are drawn as well as the inner lines, so every cell of the
                // outer grid is boxed.
                table1.SetBorder(TableBorderType.InsideV, border);
                table1.SetBorder(TableBorderType.Bottom, border);
                table1.SetBorder(TableBorderType.Left, border);
                table1.SetBorder(TableBorderType.Right, border);
                table1.SetBorder(TableBorderType.Top, border);

                // Small left and right padding keeps cell text off the vertical lines.
                table1.SetTableCellMargin(TableCellMarginType.Left, 2.0);
                table1.SetTableCellMargin(TableCellMarginType.Right, 2.0);

                //计算所有列宽
                double columnWidth = pageHeight / colsTable1 * 20;
                //计算所有单行高,DuringTestFontSize自己定义的字体大小*2.39 缩小后的横向的数据填充率不足以占满一整行了，所以这里把缩小系数调到2.39倍
                double rowHeight = this.SignatureTop.FontSize * 2.39 * CPITGlobal.Factor7;
                //设置单元格属性
                for (int row = 0; row < rowsTable1; ++row)
                {
                    // Row layout is fixed: rows 0 and 1 form the header block, rows 2 and 3 hold
                    // the column headings, and data starts at row 4. That is why there are numpage
                    // + 4 rows.
                    table1.Rows[row].Height = rowHeight;
                    for (int col = 0; col < colsTable1; ++col)
                    {
                        table1.Rows[row].Cells[col].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                //设置列宽
                for (int col = 0; col < colsTable1; ++col)
                {
                    // Every column gets the same width, the rotated page's usable horizontal
                    // length divided by the column count and multiplied by 20; for example, 700
                    // over 12 columns gives about 1166.7. Columns run: control load, interval,
                    // sample load, one per pressure sensor, the deformation columns, three average
                    // columns and a final time column. One pressure sensor and four deformation
                    // columns therefore give 12 columns.
                    table1.SetColumnWidth(col, columnWidth);
                }
                //计算数据区域高度(总高度-表头-续-修约-签名名称)
                pageWidth = pageWidth * CPITGlobal.Factor7 - rowHeight * (rowsTable1 - 2);
                //修改整文档字体，此处修改数据表格字体，填充时间格式会出现竖线(linux系统生效)
                Paragraph p1 = null;
                // A single font object is reused for every paragraph written on this page.
                FontFamily fp = new FontFamily("宋体");

                //插入列合并，表头合并
                for (int col = 0; col < colsTable1; ++col)
                {
                    // Rows 0 and 1 are first merged column by column and then each row is
                    // collapsed into one cell. This makes the top of the grid one full-width cell
                    // that holds the nested header table.
                    table1.MergeCellsInColumn(col, 0, 1);
                }
                table1.Rows[0].MergeCells(0, colsTable1 - 1);
                table1.Rows[1].MergeCells(0, colsTable1 - 1);

                //插入表头表格(4个表头，2行，6列)
                int rowsTipTable = 2;
                // Six columns give room for three title/value pairs per header row.
                int colsTipTable = 6;
                //设置对应表头在表格1里位置
                Table tableTip = table1.Rows[0].Cells[0].Paragraphs[0].InsertTableBeforeSelf(rowsTipTable, colsTipTable);

                //增加表格边框

                border = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
                //设置单元格内边框线
                tableTip.SetBorder(TableBorderType.InsideH, border);
                // Only inner lines are set here; the surrounding cell of the outer grid already
                // frames the nested table.
                tableTip.SetBorder(TableBorderType.InsideV, border);

                //把里面表格和左右间距设置为0，以免闭合四边线后仍然有线条
                tableTip.SetTableCellMargin(TableCellMarginType.RightMar, 0);
                tableTip.SetTableCellMargin(TableCellMarginType.LeftMar, 0);
                tableTip.SetTableCellMargin(TableCellMarginType.Left, 0);
                tableTip.SetTableCellMargin(TableCellMarginType.Right, 0);

                //计算所有列宽
                columnWidth = pageHeight / colsTipTable * 20;
                //设置单元格属性
                for (int row = 0; row < rowsTipTable; ++row)
                {
                    tableTip.Rows[row].Height = rowHeight;
                    for (int col = 0; col < colsTipTable; ++col)
                    {
                        tableTip.Rows[row].Cells[col].VerticalAlignment = VerticalAlignment.Center;
                    }
                }
                //设置列宽
                for (int col = 0; col < colsTipTable; ++col)
                {
                    // Nested columns divide the same usable length by six.
                    tableTip.SetColumnWidth(col, columnWidth);
                }
                //按实际条目需要合并单元格
                for (int row = 0; row < rowsTipTable; ++row)
                {
                    // Each header row is reshaped to the number of items it has in HeaderLayout. A
                    // title always sits in an even cell and its value in the next cell.
                    switch (this.HeaderLayout.Rows[row].Cells.Count)
                    {
                        case 0:
                            {
                                // With no items the row becomes one blank cell; the five extra
                                // paragraphs brought in by the merge are removed.
                                tableTip.Rows[row].MergeCells(0, colsTipTable - 1);
                                (tableTip.Rows[row].Cells[0] as Cell).RemoveParagraphAt(1);
                                (tableTip.Rows[row].Cells[0] as Cell).RemoveParagraphAt(1);
                                (tableTip.Rows[row].Cells[0] as Cell).RemoveParagraphAt(1);
                                (tableTip.Rows[row].Cells[0] as Cell).RemoveParagraphAt(1);
                                (tableTip.Rows[row].Cells[0] as Cell).RemoveParagraphAt(1);
                                break;
                            }
                        case 1:
                            {
                                // One item keeps cell 0 for its title and merges cells 1 to 5 into
                                // one wide value cell, removing the four extra paragraphs.
                                tableTip.Rows[row].MergeCells(1, colsTipTable - 1);
                                (tableTip.Rows[row].Cells[1] as Cell).RemoveParagraphAt(1);
                                (tableTip.Rows[row].Cells[1] as Cell).RemoveParagraphAt(1);
                                (tableTip.Rows[row].Cells[1] as Cell).RemoveParagraphAt(1);
                                (tableTip.Rows[row].Cells[1] as Cell).RemoveParagraphAt(1);
                                break;
                            }
                        case 2:
                            {
                                // The right pair is merged first so that indexes 1 and 2 still
                                // point to the original cells. The result is four cells: 0, [1-2],
                                // 3, [4-5].
                                tableTip.Rows[row].MergeCells(4, 5);
                                (tableTip.Rows[row].Cells[4] as Cell).RemoveParagraphAt(1);
                                tableTip.Rows[row].MergeCells(1, 2);
                                (tableTip.Rows[row].Cells[1] as Cell).RemoveParagraphAt(1);
                                break;
                            }
                        case 3:
                            {
                                // Three items use all six cells as they are.
                                break;
                            }
                    }
                }
                for (int row = 0; row < rowsTipTable; ++row)
                {
                    int cells = tableTip.Rows[row].Cells.Count;
                    // A row reduced to a single cell has no title/value pair to fill and stays
                    // empty.
                    if (cells > 1)
                    {
                        int actcolCount = 0;
                        for (int col = 0; col < this.HeaderLayout.Rows[row].Cells.Count; ++col)
                        {
                            //表头名称和内容
                            string title = this.HeaderLayout.Rows[row].Cells[col].CellName;
                            string value = this.HeaderLayout.Rows[row].Cells[col].FieldValue;

                            //将数值填入表头表格中
                            p1 = tableTip.Rows[row].Cells[2 * col].Paragraphs[0].Append(title);
                            p1.Font(fp);
                            p1.FontSize(this.SignatureTop.FontSize);
                            p1.Alignment = Alignment.center;
                            p1 = tableTip.Rows[row].Cells[2 * col + 1].Paragraphs[0].Append(value);
                            p1.Font(fp);
                            p1.FontSize(this.SignatureTop.FontSize);
                            p1.Alignment = Alignment.center;
                            actcolCount++;
                        }
                    }
                }

                //表格1插入：
                Paragraph pModelText = null;
                //表头行数
                int tipRows = 2;
                //limit数量
                int offsetTotalNum = testInfo.OffsetNum;
                //limit已选数量
                int offsetSelectedNum = testInfo.DownOffsetNum;
                //非limit数量
                int unOffsetSelectedNum = testInfo.UpOffsetNum;

                //压力传感器文本
                string pressureSensorText;

                //第1行
                pModelText = table1.Rows[tipRows].Cells[0].Paragraphs[0].Append(string.Format(Properties.Resources.Content41, testInfo.UnitName));
                // Row tipRows carries the group headings and row tipRows + 1 the per-column
                // subheadings. The first three headings are later merged down across both rows.
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;

                pModelText = table1.Rows[tipRows].Cells[1].Paragraphs[0].Append(Properties.Resources.Content42);
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;

                pModelText = table1.Rows[tipRows].Cells[2].Paragraphs[0].Append(string.Format(Properties.Resources.Content43, testInfo.UnitName));
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;

                //第2行
                //测力传感器
                if (pressureForceSensorNum > 0 && Controller.Data.CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
                {
                    // A single non-D501 pressure column gets a heading with the MPa unit.
                    pressureSensorText = string.Format(Properties.Resources.Content44, "MPa");
                    pModelText = table1.Rows[tipRows].Cells[3].Paragraphs[0].Append(pressureSensorText);
                    pModelText.Font(fp);
                    pModelText.FontSize(this.SignatureTop.FontSize);
                    pModelText.Alignment = Alignment.center;
                }else if (pressureForceSensorNum > 0 && Controller.Data.CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
                {
                    // D501 gets one group heading, and each flagged slot gets a subheading
                    // numbered from the slot. For example, flags in slots 0 and 2 give subheadings
                    // 1 and 3 in cells 3 and 4.
                    pressureSensorText = string.Format(Properties.Resources.Content169);
                    pModelText = table1.Rows[tipRows].Cells[3].Paragraphs[0].Append(pressureSensorText);
                    pModelText.Font(fp);
                    pModelText.FontSize(this.SignatureTop.FontSize);
                    pModelText.Alignment = Alignment.center;

                    int index = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        if (Controller.Data.CurTestInfo.sensorForceInfoStrs[i] == 1)
                        {
                            pressureSensorText = string.Format(Properties.Resources.Content170, (i + 1));
                            pModelText = table1.Rows[tipRows + 1].Cells[3 + index].Paragraphs[0].Append(pressureSensorText);
                            pModelText.Font(fp);
                            pModelText.FontSize(this.SignatureTop.FontSize);
                            pModelText.Alignment = Alignment.center;
                            index++;
                        }
                    }

                }
                // The direction heading sits over the first deformation column and depends on
                // TestType.
                pModelText = table1.Rows[tipRows].Cells[3 + pressureForceSensorNum].Paragraphs[0].Append(TestType == ETestType.UP_AXIS ? Properties.Resources.Content45 : Properties.Resources.Content46);
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;

                //point
                for (int col = 0; col < offsetSelectedNum; ++col)
                {
                    //切换回正常序号（引伸计序号）
                    int num2;
                    // OffsetDataSeq maps a display position to a data slot, and the sensor id
                    // found there is parsed and shifted up by one; for example, an id of "0" gives
                    // the label 1. The data rows use the same map, so labels and values line up.
                    // int.Parse throws if the id is not numeric.
                    num2 = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[col]]) + 1;
                    pModelText = table1.Rows[tipRows + 1].Cells[3 + pressureForceSensorNum + col].Paragraphs[0].Append(string.Format(Properties.Resources.Content47, num2));
                    pModelText.Font(fp);
                    pModelText.FontSize(this.SignatureTop.FontSize);
                    pModelText.Alignment = Alignment.center;
                }

                //point
                for (int col = offsetSelectedNum; col < offsetTotalNum; ++col)
                {
                    //切换回正常序号（引伸计序号）
                    int num2;
                    num2 = int.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[col]]) + 1;
                    // Unselected deformation columns follow the selected ones and are labelled the
                    // same way.
                    pModelText = table1.Rows[tipRows + 1].Cells[3 + pressureForceSensorNum + col].Paragraphs[0].Append(string.Format(Properties.Resources.Content47, num2));
                    pModelText.Font(fp);
                    pModelText.FontSize(this.SignatureTop.FontSize);
                    pModelText.Alignment = Alignment.center;
                }
                colsTable1 = 3 + pressureForceSensorNum + offsetNum + 3 + 1;
                // The last four columns are the three average columns under one group heading,
                // each with its own subheading, plus the time column.
                pModelText = table1.Rows[tipRows].Cells[colsTable1 - 4].Paragraphs[0].Append(TestType == ETestType.UP_AXIS ? Properties.Resources.Content48 : Properties.Resources.Content49);
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;
                pModelText = table1.Rows[tipRows + 1].Cells[colsTable1 - 4].Paragraphs[0].Append(Properties.Resources.Content50);
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;
                pModelText = table1.Rows[tipRows + 1].Cells[colsTable1 - 3].Paragraphs[0].Append(Properties.Resources.Content51);
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;
                pModelText = table1.Rows[tipRows + 1].Cells[colsTable1 - 2].Paragraphs[0].Append(Properties.Resources.Content52);
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;
                pModelText = table1.Rows[tipRows].Cells[colsTable1 - 1].Paragraphs[0];
                // The time column heading text depends on SysDisplayTime, and a heading is written
                // in either case.
                if (Controller.SystemConfig.SysDisplayTime)
                {
                    pModelText.Append(Properties.Resources.Content53);
                }
                else
                {
                    pModelText.Append(Properties.Resources.Content54);
                }
                pModelText.Font(fp);
                pModelText.FontSize(this.SignatureTop.FontSize);
                pModelText.Alignment = Alignment.center;
                // The time column is merged down before any horizontal merge in row tipRows. Those
                // merges reduce the row's cell count, and afterwards colsTable1 - 1 would point
                // past the end of the row.
                table1.MergeCellsInColumn(colsTable1 - 1, tipRows, tipRows + 1);

                // The three average headings become one cell, and the two paragraphs brought in by
                // the merge are removed. Horizontal merges run right to left (averages,
                // deformation groups, pressure) so each one leaves the indexes to its left
                // unchanged.
                table1.Rows[tipRows].MergeCells(colsTable1 - 4, colsTable1 - 2);
                (table1.Rows[tipRows].Cells[colsTable1 - 4] as Cell).RemoveParagraphAt(1);
                (table1.Rows[tipRows].Cells[colsTable1 - 4] as Cell).RemoveParagraphAt(1);

                //limit列合并
                if (offsetSelectedNum != 0 && unOffsetSelectedNum != 0)
                {
                    // With both selected and unselected columns present, the right-hand unselected
                    // group is merged first, then the selected group.
                    table1.Rows[tipRows].MergeCells(3 + pressureForceSensorNum + offsetSelectedNum, 3 + pressureForceSensorNum + offsetTotalNum - 1);
                    for (int i = 0; i < offsetTotalNum - 1 - offsetSelectedNum; i++)
                    {
                        (table1.Rows[tipRows].Cells[3 + pressureForceSensorNum + offsetSelectedNum] as Cell).RemoveParagraphAt(1);
                    }
                    table1.Rows[tipRows].MergeCells(3 + pressureForceSensorNum, 3 + pressureForceSensorNum + offsetSelectedNum - 1);
                    for (int i = 0; i < offsetSelectedNum - 1; i++)
                    {
                        (table1.Rows[tipRows].Cells[3 + pressureForceSensorNum] as Cell).RemoveParagraphAt(1);
                    }
                }
                else if (offsetTotalNum > 1)
                {
                    //20170523增加防护，无引伸计列时，引伸计合并会报错，未找到问题根源，暂时采用抛异常方式处理
                    try
                    {
                        // When only one kind is present, all deformation columns form one group; a
                        // single column needs no merge.
                        table1.Rows[tipRows].MergeCells(3 + pressureForceSensorNum, 3 + pressureForceSensorNum + offsetTotalNum - 1);
                    }
                    catch (Exception)
                    {
                    }
                    
                    for (int i = 0; i < offsetTotalNum - 1; i++)
                    {
                        (table1.Rows[tipRows].Cells[3 + pressureForceSensorNum] as Cell).RemoveParagraphAt(1);
                    }
                }
                //单横向力
                if(pressureForceSensorNum>0)
                {
                    // All pressure columns, starting at index 3, are joined under one group
                    // heading.
                    table1.Rows[tipRows].MergeCells(3, 3 + pressureForceSensorNum - 1);
                    for(int i=0;i<pressureForceSensorNum;i++)
                    {
                        (table1.Rows[tipRows].Cells[3] as Cell).RemoveParagraphAt(1);
                    }
                }
                // The first three headings span both heading rows. These columns lie left of every
                // horizontal merge, so their indexes are still valid.
                table1.MergeCellsInColumn(2, tipRows, tipRows + 1);
                table1.MergeCellsInColumn(1, tipRows, tipRows + 1);
                table1.MergeCellsInColumn(0, tipRows, tipRows + 1);

                //设置对应数据行数在表格1的位置
                int dataRowIndex = tipRows + 2; //设置对应数据行数在表格1的位置
                //插入每页数据
                for (int i = 0; i < numpage; ++i)
                {
                    // 插入控制载荷
                    p1 = table1.Rows[i + dataRowIndex].Cells[0].Paragraphs[0].Append(records[num].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                    // Data rows start at row 4. The record index num runs on across pages, so page
                    // p shows records from p * RowsOfHorizontalPage onward.
                    p1.Font(fp);
                    p1.FontSize(this.SignatureTop.FontSize);
                    p1.Alignment = Alignment.center;
                    // 插入频率
                    p1 = table1.Rows[i + dataRowIndex].Cells[1].Paragraphs[0].Append(records[num].Interval.ToString("F0"));
                    p1.Font(fp);
                    p1.FontSize(this.SignatureTop.FontSize);
                    p1.Alignment = Alignment.center;
                    // 插入移动采样值
                    p1 = table1.Rows[i + dataRowIndex].Cells[2].Paragraphs[0].Append(records[num].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                    p1.Font(fp);
                    p1.FontSize(this.SignatureTop.FontSize);
                    p1.Alignment = Alignment.center;
                    //显示载荷值（可能显示轮压值） 20170512 增加需求 结合ADC0后，无载荷值
                    if (pressureForceSensorNum > 0)
                    {
                        // pfs_index packs the flagged sensors into consecutive columns in the same
                        // order as their subheadings, while LoadVals is read by the sensor's slot.
                        int pfs_index = 0;
                        for (int index = 0; index <8; index++)
                        {
                            if (Controller.Data.CurTestInfo.sensorForceInfoStrs[index] == 1)
                            {
                                // 插入压力
                                p1 = table1.Rows[i + dataRowIndex].Cells[3+pfs_index].Paragraphs[0].Append(records[num].LoadVals[index].ToString("F2"));
                                p1.Font(fp);
                                p1.FontSize(this.SignatureTop.FontSize);
                                p1.Alignment = Alignment.center;
                                pfs_index++;
                            }
                        }
                    }
                    // 插入limit变形值
                    for (int j = 0; j < offsetSelectedNum; ++j)
                    {
                        // Deformation values are read through the same OffsetDataSeq mapping as
                        // the headings and written with two decimals.
                        p1 = table1.Rows[i + dataRowIndex].Cells[3 + pressureForceSensorNum + j].Paragraphs[0].Append(records[num].Offsets[testInfo.OffsetDataSeq[j]].ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;
                    }

                    for (int j = offsetSelectedNum; j < offsetTotalNum; ++j)
                    {
                        p1 = table1.Rows[i + dataRowIndex].Cells[3 + pressureForceSensorNum + j].Paragraphs[0].Append(records[num].Offsets[testInfo.OffsetDataSeq[j]].ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;
                    }

                    // 插入单程结论值
                    if (this.TestType == ETestType.UP_AXIS)
                    {
                        // TestType selects the up or the down averages; the three columns hold the
                        // single, grade and total averages in that order.
                        p1 = table1.Rows[i + dataRowIndex].Cells[colsTable1 - 4].Paragraphs[0].Append(records[num].UpSingleAverage.ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;

                        p1 = table1.Rows[i + dataRowIndex].Cells[colsTable1 - 3].Paragraphs[0].Append(records[num].UpGradeAverage.ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;

                        p1 = table1.Rows[i + dataRowIndex].Cells[colsTable1 - 2].Paragraphs[0].Append(records[num].UpTotalAverage.ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;
                    }
                    else
                    {
                        p1 = table1.Rows[i + dataRowIndex].Cells[colsTable1 - 4].Paragraphs[0].Append(records[num].DownSingleAverage.ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;

                        p1 = table1.Rows[i + dataRowIndex].Cells[colsTable1 - 3].Paragraphs[0].Append(records[num].DownGradeAverage.ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;

                        p1 = table1.Rows[i + dataRowIndex].Cells[colsTable1 - 2].Paragraphs[0].Append(records[num].DownTotalAverage.ToString("F2"));
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;
                    }
                    // 插入点时间
                    if (Controller.SystemConfig.SysDisplayTime)
                    {
                        // When SysDisplayTime is off, the time cells stay empty. Otherwise the
                        // record time is shown as hours and minutes, with seconds unless
                        // SysDisplayTimeShowMinute is set.
                        p1 = table1.Rows[i + dataRowIndex].Cells[colsTable1 - 1].Paragraphs[0];
                        if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                        {
                            p1.Append(System.Convert.ToDateTime(records[num].Time).ToString("HH:mm"));
                        }
                        else
                        {
                            p1.Append(System.Convert.ToDateTime(records[num].Time).ToString("HH:mm:ss"));
                        }
                        p1.Font(fp);
                        p1.FontSize(this.SignatureTop.FontSize);
                        p1.Alignment = Alignment.center;
                    }
                    // Advances to the next record for the next row, including across page
                    // boundaries.
                    num++;
                }
                //将平均值相同的数据单元格合并
                for (int i = numpage + 3; i > 3; --i)
                {
                    // Scans the control load column from the bottom data row up to row 4 and
                    // merges each run of equal text into one cell. For example, rows 4 to 8
                    // holding A,A,B,B,B: row 8 runs up to row 6 and merges 6 to 8, then row 5
                    // reaches row 4 and merges 4 to 5.
                    int curRow = i;
                    string curText = table1.Rows[curRow].Cells[0].Paragraphs[0].Text;
                    for (int j = i - 1; j > 3; --j)
                    {
                        string preText = table1.Rows[j].Cells[0].Paragraphs[0].Text;
                        if (curText != preText)
                        {
                            // The first differing row above ends the run, so the run starts one
                            // row below it.
                            int preRow = j + 1;
                            if (curRow != preRow)
                            {
                                table1.MergeCellsInColumn(0, preRow, curRow);
                            }
                            // Jumping to the run's start lets the outer decrement move to the row
                            // just above the run.
                            i = preRow;
                            break;
                        }
                        else if (j == 4)
                        {
                            // Reaching row 4 with equal text means the run extends to the first
                            // data row.
                            int preRow = j;
                            if (curRow != preRow)
                            {
                                table1.MergeCellsInColumn(0, preRow, curRow);
                            }
                            i = preRow;
                        }
                    }
                }
                #endregion

                //分页，并且重新创建页面文档，准备下一次写入
                if (page < pages)
                {
                    // Each page gets its own section before it is appended, so its landscape
                    // layout does not affect the pages around it.
                    document.InsertSection(); //动态创建（注意：开始一次没参数，分页后就需要在最后插入分页控制符）
                    setPageMargin(tempPageDocument); //设置版面边距 此行代码需要放到InsertSection之后
                    // Copies the finished page into the target; the page document is then no
                    // longer needed.
                    document.InsertDocument(tempPageDocument, true);
                }
                // Disposed only after the copy, once per page.
                tempPageDocument.Dispose();
                tempMemStream.Dispose();
            }
        }

        //插入质量管理-平衡数据表格
        private void insertTableData_Balance_DOCX(Cell cell, double surplusWidth)
        {
            // Builds a balance table nested in the given cell, with a label column and one column
            // per grade group.
            FontFamily fp = new FontFamily("宋体");
            // 试验信息
            CPLTTestInfo testInfo = Controller.Data.CurTestInfo;

            // 数据
            List<List<CPLTRecord>> records = Controller.Data.GetRecordsByGrade(true);

            // GetRecordsByGrade returns one list per grade; each list becomes one data column.
            int columns0 = records.Count; // 列数
            int limitOffsetNums = Controller.Data.CurTestInfo.MonitorOffsetNum;//活动引伸计数
            // Three fixed rows (unit, down total, up total), plus a monitor row when monitored
            // offsets exist.
            int rows0 = 3 + (limitOffsetNums > 0 ? 1 : 0); // 平衡数据：peak-mean*2/+monitor*1//3+0/+1
            int column = columns0 + 1;
            // Width is split evenly over the label column and the data columns; for example, 600
            // over 7 columns gives about 1714.3.
            double columnWidth1 = surplusWidth / column * 20;
            double rowHeight1 = this.SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7 * 1.6;
            if (limitOffsetNums > 0)
            {
                // With the extra monitor row the rows are made shorter, 1.2 instead of 1.6 times
                // the base height.
                rowHeight1 = this.SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7 * 1.2;
            }

            //插入表
            Table table2 = ((Paragraph)cell.Paragraphs[0]).InsertTableBeforeSelf(rows0, column);

            // Only inner lines are drawn, since the host cell frames the nested table.
            Border border2 = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
            //设置单元格内边框线
            table2.SetBorder(TableBorderType.InsideH, border2);
            table2.SetBorder(TableBorderType.InsideV, border2);

            // Zero padding, matching the header table above, keeps the nested grid flush with its
            // host cell.
            table2.SetTableCellMargin(TableCellMarginType.RightMar, 0);
            table2.SetTableCellMargin(TableCellMarginType.LeftMar, 0);
            table2.SetTableCellMargin(TableCellMarginType.Left, 0);
            table2.SetTableCellMargin(TableCellMarginType.Right, 0);

            //设置所有列宽和设置单元格属性
            for (int cols = 0; cols < column; ++cols)
            {
                table2.SetColumnWidth(cols, columnWidth1);
                for (int rows = 0; rows < rows0; ++rows)
                {
                    table2.Rows[rows].Cells[cols].VerticalAlignment = VerticalAlignment.Center;
                }
            }
            //设置所有行宽
            for (int rows = 0; rows < rows0; ++rows)
            {
                // Every row gets the same height chosen above.
                table2.Rows[rows].Height = rowHeight1;
            }

            //1-1
            Paragraph p1 = ((Paragraph)table2.Rows[0].Cells[0].Paragraphs[0]).Append(string.Format(Properties.Resources.Content23, testInfo.UnitName));
            // Row labels go in column 0; the first label includes the unit name.
            p1.Font(fp);
            p1.FontSize(this.SignatureTop.FontSize);
            p1.Alignment = Alignment.center;
            //2-1
            p1 = ((Paragraph)table2.Rows[1].Cells[0].Paragraphs[0]).Append(Properties.Resources.Content32);
            p1.Font(fp);
            p1.FontSize(this.SignatureTop.FontSize);
            p1.Alignment = Alignment.center;
            //3-1
            p1 = ((Paragraph)table2.Rows[2].Cells[0].Paragraphs[0]).Append(Properties.Resources.Content31);
            p1.Font(fp);
            p1.FontSize(this.SignatureTop.FontSize);
            p1.Alignment = Alignment.center;
            // The monitor label row exists only when monitored offsets are present.
            if (limitOffsetNums > 0)
            {
                //4-1
                p1 = ((Paragraph)table2.Rows[3].Cells[0].Paragraphs[0]).Append(Properties.Resources.Content55);
                p1.Font(fp);
                p1.FontSize(this.SignatureTop.FontSize);
                p1.Alignment = Alignment.center;
            }
            //遍历数据列1~6
            for (int cols = 0; cols < records.Count; ++cols)
            {
                // Each group must hold at least one record, because index - 1 is used to read the
                // group's last record for all values in the column.
                int index = records[cols].Count;
                //1-2
                p1 = table2.Rows[0].Cells[cols + 1].Paragraphs[0].Append(records[cols][index - 1].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                // Row 0 shows the control load in the configured display format.
                p1.Font(fp);
                p1.FontSize(this.SignatureTop.FontSize);
                p1.Alignment = Alignment.center;
                //2-1
                p1 = table2.Rows[1].Cells[cols + 1].Paragraphs[0].Append(records[cols][index - 1].DownTotalAverage.ToString("F2"));
                // Row 1 shows the down total average to two decimals.
                p1.Font(fp);
                p1.FontSize(this.SignatureTop.FontSize);
                p1.Alignment = Alignment.center;
                //3-1
                p1 = table2.Rows[2].Cells[cols + 1].Paragraphs[0].Append(records[cols][index - 1].UpTotalAverage.ToString("F2"));
                // Row 2 shows the up total average to two decimals.
                p1.Font(fp);
                p1.FontSize(this.SignatureTop.FontSize);
                p1.Alignment = Alignment.center;
                //4-1
                if (limitOffsetNums > 0)
                {
                    // Row 3 shows the monitor total average, only when that row exists.
                    p1 = table2.Rows[3].Cells[cols + 1].Paragraphs[0].Append(records[cols][index - 1].MonitorTotalAverage.ToString("F2"));
                    p1.Font(fp);
                    p1.FontSize(this.SignatureTop.FontSize);
                    p1.Alignment = Alignment.center;
                }
            }
        }
        #endregion
    }
}
