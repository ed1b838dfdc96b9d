/*
 * Draws the pages of a test report with GDI+, one page per call, in page units where the sheet is
 * treated as 210 by 297 (A4 portrait in millimetres) less the margins. printReportContent reads
 * the shared _curPageIndex and the Export* switches to pick one section for the current page. The
 * section order is curve pages, then the summary table, then detail-table pages, and, for the
 * balance-axis test, a final equivalence-coefficient page. The non-balance curve and summary pages
 * are drawn here. Both start with a title and a six-column grid of HeaderLayout rows, then fill
 * the rest of the page from the per-grade records in Controller.Data.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Xml.Serialization;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Call this once per printed page with _curPageIndex already set for that page. Each
        /// section returns as soon as it draws, so a call renders at most one section. Example for
        /// the balance axis with merge off, three curves, summary, detail and equivalence on, and
        /// _pageCount 8: indexes 0 to 2 print curves, 3 prints the summary, 4 to 6 print detail and
        /// 7 prints the equivalence table.
        /// </summary>
        private void printReportContent(ref Graphics graph)
        {
            // The balance axis uses the _Balance printers and may end with an equivalence page.
            // Every other test type uses the _Down printers and has no equivalence page.
            if (TestType == ETestType.BALANCE_AXIS)
            {
                // 如果导出合并曲线，当前退保载荷曲线打印结束，打印下一个分辨率对应的曲线图。
                // 否则，当前退保载荷曲线打印结束，打印各个分辨率对应曲线图。
                if (ExportCurveMerge)
                {
                    // With merged curves, all curves share page 0, so only that index is a curve
                    // page.
                    if (_curPageIndex == 0)
                    {
                        printCurve_Balance(ref graph);
                        return;
                    }
                }
                else
                {
                    // Without merging, each entry of _curveList gets its own page, at indexes 0 to
                    // Count-1.
                    if (_curPageIndex < _curveList.Count)
                    {
                        printCurve_Balance(ref graph);
                        return;
                    }
                }
                // 如果导出合并曲线，当前退保载荷与分辨率曲线打印之后，打印响应汇总表。
                // 否则，当前退保载荷曲线打印结束，各个分辨率曲线之后，打印响应汇总表。
                if (ExportTableSummary)
                {
                    // Curve pages have already returned above, so any index reaching here is at
                    // least this count, and the <= test matches only the first page after the
                    // curves. With three unmerged curves that is index 3. If the summary is
                    // switched off, that index falls through to the detail pages.
                    int curveLitsPrintCount = ExportCurveMerge ? 1 : _curveList.Count;
                    if (_curPageIndex <= curveLitsPrintCount)
                    {
                        printTableSummary_Balance(ref graph);
                        return;
                    }
                }
                // 要打印响应明细表，则需要根据业务判别打印几页。
                if (ExportTableDetail)
                {
                    // When the equivalence table is exported, the last page index (_pageCount - 1)
                    // is kept for it, so detail pages stop one index earlier.
                    int totalMinusOne = ExportTableEquConv ? _pageCount - 1 : _pageCount;
                    // 由于等效系数分别率打印可选，所以加上条件判断
                    if (_curPageIndex < totalMinusOne)
                    {
                        // 明细打印中(仅仅压力类需要考虑横向打印)
                        // 不是压力类型
                        if (Controller.Data.CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
                        {
                            printTableDetail_Balance(ref graph);
                        }
                        // 是压力类型
                        else if (Controller.Data.CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
                        {
                            // 且设置以高亮主机面板压力显示值打印报表
                            if (Controller.SystemConfig.SysDisplayPressure)
                            {
                                // 横向打印
                                printTableDetail_Balance_rotate(ref graph);
                            }
                            else
                            {
                                printTableDetail_Balance(ref graph);
                            }
                        }
                        else
                        {
                            printTableDetail_Balance(ref graph);
                        }
                        // The detail branch returns whether or not a page was drawn by the rotated
                        // or normal printer, so the equivalence check below is reached only past
                        // the detail range.
                        return;
                    }
                }
                // 打印完明细表之后，打印等效系数表
                if (ExportTableEquConv)
                {
                    // Reached only on indexes past curves, summary and detail, which with the page
                    // count above is the last page.
                    printTableEquConv_Balance(ref graph);
                    return;
                }
            }
            else
            {
                // 响应曲线
                // 如果导出合并曲线，当前退保载荷曲线打印结束，打印下一个分辨率对应的曲线图。
                // 否则，当前退保载荷曲线打印结束，打印各个分辨率对应曲线图。
                if (ExportCurveMerge)
                {
                    // Same curve paging as the balance branch: merged curves use page 0 only,
                    // otherwise one page per curve.
                    if (_curPageIndex == 0)
                    {
                        printCurve_Down(ref graph);
                        return;
                    }
                }
                else
                {
                    if (_curPageIndex < _curveList.Count)
                    {
                        printCurve_Down(ref graph);
                        return;
                    }
                }
                // 如果导出合并曲线，当前退保载荷与分辨率曲线打印之后，打印响应汇总表。
                // 否则，当前退保载荷曲线打印结束，各个分辨率曲线之后，打印响应汇总表。
                if (ExportTableSummary)
                {
                    // Same selection as the balance branch: the summary takes the single index
                    // right after the curve pages.
                    int curveLitsPrintCount = ExportCurveMerge ? 1 : _curveList.Count;
                    if (_curPageIndex <= curveLitsPrintCount)
                    {
                        printTableSummary_Down(ref graph);
                        return;
                    }
                }
                // 要打印响应明细表，则需要根据业务判别打印几页。
                if (ExportTableDetail)
                {
                    // 明细打印中(仅仅压力类需要考虑横向打印)
                    // 不是压力类型
                    if (Controller.Data.CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
                    {
                        // In this branch the detail check has no upper bound, so every index after
                        // the curves and summary prints a detail page. The page count set by the
                        // caller decides when printing stops.
                        printTableDetail_Down(ref graph);
                    }
                    // 是压力类型
                    else if (Controller.Data.CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
                    {
                        // 且设置以高亮主机面板压力显示值打印报表
                        if (Controller.SystemConfig.SysDisplayPressure)
                        {
                            // 横向打印
                            printTableDetail_Down_rotate(ref graph);
                        }
                        else
                        {
                            printTableDetail_Down(ref graph);
                        }
                    }
                    else
                    {
                        printTableDetail_Down(ref graph);
                    }
                }

            }

        }

        /// <summary>
        /// 打印响应曲线。
        /// </summary>
        private void printCurve_Down(ref Graphics graph)
        {
            // The font is measured in GraphicsUnit.World, so its size is in the same page units as
            // the margins, scaled by CPLTGlobal.Factor like every other height taken from the
            // layout.
            Font titleFont = new System.Drawing.Font("Times New Roman", (float)SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);
            Pen borderPen = new Pen(Color.Black, 0.01f);
            StringFormat textFormat = new StringFormat();
            textFormat.LineAlignment = StringAlignment.Center;
            // Printable width and height are the page size minus the margins. Everything below is
            // placed from Margin.Left and Margin.Top.
            float width = 210 - Margin.Left - Margin.Right;
            float height = 297 - Margin.Top - Margin.Bottom;
            float startX = Margin.Left;
            // The header grid starts just below the title band, whose height comes from the
            // layout's title element.
            float startY = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            // Each header-grid row is 1.2 times the signature element's height.
            float curveHeight = (float)(SignatureTop.Height * 1.2) * CPLTGlobal.Factor;
            textFormat.Alignment = StringAlignment.Far;
            // This second assignment replaces the first, so text is centred both horizontally and
            // vertically in every cell.
            textFormat.Alignment = StringAlignment.Center;

            //打印标题
            if (ExportCurveMerge)
            {
                //打印试验曲线标题
                string sPrint = string.Format(SelvaDex.Properties.Resources.Content22, Titile.Text);
                // In merged mode, one title covers all curves on the page.
                PrintTitle(ref graph, sPrint);

                //打印表格
                RectangleF rect = new RectangleF(startX, startY, width, curveHeight);
                // Each header row is laid on a grid of six equal columns of width len. Rows are
                // drawn top to bottom at the current rect.Y.
                for (int j = 0; j < HeaderLayout.Rows.Count; j++)
                {
                    CHeaderRow row = HeaderLayout.Rows[j];
                    float len = width / 6.0f;
                    rect.X = startX;
                    rect.Width = len;
                    //根据表头的CellCount确定每个单元格的宽度
                    switch (row.Cells.Count)
                    {
                        // A row with no cells draws one empty box spanning all six columns.
                        case 0:
                            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width * 6, rect.Height);
                            break;
                        // One cell: a label box one column wide, then a value box five columns
                        // wide. A cell with an empty CellName is skipped, so nothing at all is
                        // drawn for that row, although its height is still used.
                        case 1:
                            for (int i = 0; i < row.Cells.Count; i++)
                            {
                                if (row.Cells[i].CellName == "")
                                    continue;
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[i].CellName, titleFont, Brushes.Black, rect, textFormat);
                                rect.X += len;
                                rect.Width = len * 5;
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[i].FieldValue, titleFont, Brushes.Black, rect, textFormat);
                            }
                            break;
                        // Two cells: label (1 column), value (2), label (1), value (2), filling
                        // all six. With a width of 180, len is 30, so the boxes are 30, 60, 30 and
                        // 60. i / 2 maps each pair of boxes to one cell.
                        case 2:
                            for (int i = 0; i < 4; i++)
                            {
                                if (i % 2 == 0)
                                {
                                    rect.Width = len;
                                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[i / 2].CellName, titleFont, Brushes.Black, rect, textFormat);
                                    rect.X += len;
                                }
                                else
                                {
                                    rect.Width = 2.0f * len;
                                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[i / 2].FieldValue, titleFont, Brushes.Black, rect, textFormat);
                                    rect.X += 2.0f * len;
                                }
                            }
                            break;
                        // Three cells: six equal boxes alternating label and value. Even i draws
                        // CellName and odd i draws FieldValue of cell i / 2.
                        case 3:
                            for (int i = 0; i < 6; i++)
                            {
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                string sCell = row.Cells[i / 2].CellName;
                                if (i % 2 != 0)
                                    sCell = row.Cells[i / 2].FieldValue;
                                graph.DrawString(sCell, titleFont, Brushes.Black, rect, textFormat);
                                rect.X += len;
                            }
                            break;
                    }
                    // Advances both startY and rect.Y by one row height. A row with more than
                    // three cells matches no case and draws nothing, but still takes up a row.
                    rect.Y = startY += curveHeight;
                }

                CPLTTestInfo testInfo = Controller.Data.CurTestInfo;
                // Records come back grouped by grade, one list per grade. The code below assumes
                // each grade list has at least one record, since it reads the last one.
                var recordGradeList = Controller.Data.GetRecordsByGrade(true, null);
                int gradeCount = recordGradeList.Count;

                //打印“力值相应/mm”行
                float recordWidth = width / (gradeCount + 1);
                float recordHeight = (float)(SignatureTop.Height * 1.7) * CPLTGlobal.Factor;
                // The results table has gradeCount + 1 equal columns: a label column, then one
                // column per grade. With five grades and a width of 180, each column is 30 wide.
                // Each of its two rows is 1.7 times the signature height.
                rect = new RectangleF(Margin.Left, rect.Y, recordWidth, recordHeight);
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content43, testInfo.UnitName), titleFont, Brushes.Black, rect, textFormat);

                //打印“控制载荷（kN）/试验结果（mm）”行
                rect.Y += recordHeight;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                // The second label reads the Content36 text for UP_AXIS and the Content37 text for
                // every other type, each followed by an "(mm)" line.
                graph.DrawString(TestType == ETestType.UP_AXIS ? SelvaDex.Properties.Resources.Content36 + "\r\n(mm)" : SelvaDex.Properties.Resources.Content37 + "\r\n(mm)", titleFont, Brushes.Black, rect, textFormat);

                //打印控制载荷和响应值数据
                rect.Y -= rect.Height;
                // Moves back up to the first row, which works because rect.Height equals
                // recordHeight, and steps right into the first grade column.
                rect.X += recordWidth;

                for (int i = 0; i < gradeCount; i++)
                {
                    int recordCount = recordGradeList[i].Count;
                    // Each grade column shows the control load and total average from the last
                    // record of that grade. The up or down average is picked by the test type.
                    string controlLoad = recordGradeList[i][recordCount - 1].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat);
                    string target = "";
                    if (TestType == ETestType.UP_AXIS)
                        target = recordGradeList[i][recordCount - 1].UpTotalAverage.ToString("F2");
                    else
                        target = recordGradeList[i][recordCount - 1].DownTotalAverage.ToString("F2");

                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(controlLoad, titleFont, Brushes.Black, rect, textFormat);
                    rect.Y += recordHeight;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(target, titleFont, Brushes.Black, rect, textFormat);
                    // After the lower cell, returns to the top row so the next column starts
                    // aligned.
                    rect.Y -= rect.Height;
                    rect.X += recordWidth;
                }

                //打印曲线
                rect.Y += 2 * recordHeight;
                // The curves fill all remaining height down to the bottom margin. The layout
                // depends on how many curves there are, and counts above three leave the area
                // blank.
                if (_curveList.Count == 1)
                {
                    //打印曲线
                    float curveCount = 297 - Margin.Bottom - rect.Y;
                    rect = new RectangleF(Margin.Left, rect.Y, width, curveCount);

                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    // ExportEmfMillimeter renders the curve at the target size and returns a file
                    // name. The file is loaded as a Bitmap and scaled into the bordered rectangle.
                    string sFileName = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[0]);
                    graph.DrawImage(new Bitmap(sFileName), rect.X, rect.Y, rect.Width, rect.Height);
                }
                else if (_curveList.Count == 2)
                {
                    // Two curves are stacked vertically, each full width and half the remaining
                    // height.
                    float curveHeight2 = (297 - Margin.Bottom - rect.Y) / 2;
                    rect = new RectangleF(Margin.Left, rect.Y, width, curveHeight2);

                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    string sFileName = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[0]);
                    graph.DrawImage(new Bitmap(sFileName), rect.X, rect.Y, rect.Width, rect.Height);

                    // The second curve starts exactly one half-height below the first.
                    rect = new RectangleF(Margin.Left, rect.Y + curveHeight2, width, curveHeight2);
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    sFileName = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[1]);
                    graph.DrawImage(new Bitmap(sFileName), rect.X, rect.Y, rect.Width, rect.Height);
                }
                else if (_curveList.Count == 3)
                {
                    // Three curves share a 2-by-2 grid of half-width, half-height cells: curve 1
                    // top right, curve 0 top left, curve 2 bottom left. The bottom-right cell
                    // stays empty.
                    float curveHeight2 = (297 - Margin.Bottom - rect.Y) / 2;
                    rect = new RectangleF(Margin.Left, rect.Y, width / 2, curveHeight2);

                    rect.X += rect.Width;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    string sFileName = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[1]);
                    graph.DrawImage(new Bitmap(sFileName), rect.X, rect.Y, rect.Width, rect.Height);

                    // Moving back to the left margin keeps the same width and row for curve 0.
                    rect.X = Margin.Left;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    sFileName = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[0]);
                    graph.DrawImage(new Bitmap(sFileName), rect.X, rect.Y, rect.Width, rect.Height);

                    // Moves down one cell height for curve 2, still in the left column.
                    rect.Y += rect.Height;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    sFileName = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[2]);
                    graph.DrawImage(new Bitmap(sFileName), rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
            else
            {
                //打印试验曲线标题
                string sPrint = string.Format(SelvaDex.Properties.Resources.Content22, Titile.Text);
                // Without merging, each curve page repeats the title, header grid and results
                // table before its own single curve.
                PrintTitle(ref graph, sPrint);
                //打印表格
                RectangleF rect = new RectangleF(startX, startY, width, curveHeight);
                // Same six-column header layout as the merged branch.
                for (int j = 0; j < HeaderLayout.Rows.Count; j++)
                {
                    CHeaderRow row = HeaderLayout.Rows[j];
                    float len = width / 6.0f;
                    rect.X = startX;
                    rect.Width = len;
                    //根据表头的CellCount确定每个单元格的宽度
                    switch (row.Cells.Count)
                    {
                        case 0:
                            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width * 6, rect.Height);
                            break;
                        case 1:
                            for (int i = 0; i < row.Cells.Count; i++)
                            {
                                if (row.Cells[i].CellName == "")
                                    continue;
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[i].CellName, titleFont, Brushes.Black, rect, textFormat);
                                rect.X += len;
                                rect.Width = len * 5;
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[i].FieldValue, titleFont, Brushes.Black, rect, textFormat);
                            }
                            break;
                        case 2:
                            for (int i = 0; i < 4; i++)
                            {
                                if (i % 2 == 0)
                                {
                                    rect.Width = len;
                                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[i / 2].CellName, titleFont, Brushes.Black, rect, textFormat);
                                    rect.X += len;
                                }
                                else
                                {
                                    rect.Width = 2.0f * len;
                                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[i / 2].FieldValue, titleFont, Brushes.Black, rect, textFormat);
                                    rect.X += 2.0f * len;
                                }
                            }
                            break;
                        case 3:
                            for (int i = 0; i < 6; i++)
                            {
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                string sCell = row.Cells[i / 2].CellName;
                                if (i % 2 != 0)
                                    sCell = row.Cells[i / 2].FieldValue;
                                graph.DrawString(sCell, titleFont, Brushes.Black, rect, textFormat);
                                rect.X += len;
                            }
                            break;
                    }
                    rect.Y = startY += curveHeight;
                }

                CPLTTestInfo testInfo = Controller.Data.CurTestInfo;
                // Same per-grade results table as the merged branch. The grade values are
                // identical on every curve page.
                var recordGradeList = Controller.Data.GetRecordsByGrade(true, null);
                int gradeCount = recordGradeList.Count;

                //打印“力值相应/mm”行
                float recordWidth = width / (gradeCount + 1);
                float recordHeight = (float)(SignatureTop.Height * 1.7) * CPLTGlobal.Factor;
                rect = new RectangleF(Margin.Left, rect.Y, recordWidth, recordHeight);
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                // The first label uses the Content82 text here, where the merged branch uses
                // Content43. Both are formatted with the unit name.
                graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content82,testInfo.UnitName), titleFont, Brushes.Black, rect, textFormat);

                //打印“控制载荷（kN）/试验结果（mm）”行
                rect.Y += recordHeight;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format("{0}\r\n(mm)", TestType == ETestType.UP_AXIS ? SelvaDex.Properties.Resources.Content36 : SelvaDex.Properties.Resources.Content37), titleFont, Brushes.Black, rect, textFormat);

                //打印控制载荷和响应值数据
                rect.Y -= rect.Height;
                rect.X += recordWidth;

                for (int i = 0; i < gradeCount; i++)
                {
                    int recordCount = recordGradeList[i].Count;
                    string controlLoad = recordGradeList[i][recordCount - 1].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat);
                    string target = "";
                    if (TestType == ETestType.UP_AXIS)
                        target = recordGradeList[i][recordCount - 1].UpTotalAverage.ToString("F2");
                    else
                        target = recordGradeList[i][recordCount - 1].DownTotalAverage.ToString("F2");

                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(controlLoad, titleFont, Brushes.Black, rect, textFormat);
                    rect.Y += recordHeight;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(target, titleFont, Brushes.Black, rect, textFormat);
                    rect.Y -= rect.Height;
                    rect.X += recordWidth;
                }

                // Skips past the two table rows to where the curve area begins.
                rect.Y += 2 * recordHeight;
                //打印曲线
                float curveCount = 297 - Margin.Bottom - rect.Y;
                // A single curve takes the whole remaining area. It is indexed by _curPageIndex,
                // so page n shows _curveList[n], which matches the one-page-per-curve paging in
                // printReportContent.
                rect = new RectangleF(Margin.Left, rect.Y, width, curveCount);

                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                string sFileName = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[_curPageIndex]);
                graph.DrawImage(new Bitmap(sFileName), rect.X, rect.Y, rect.Width, rect.Height);
            }
        }

        /// <summary>
        /// 打印响应试验汇总表
        /// </summary>
        private void printTableSummary_Down(ref Graphics graph)
        {
            // Uses the same font, pen and centred text setup as the curve pages, and disposes them
            // at the end of the method.
            Font titleFont = new Font("Times New Roman", (float)SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);
            Pen borderPen = new Pen(Color.Black, 0.01f);
            StringFormat textFormat = new StringFormat();
            textFormat.LineAlignment = StringAlignment.Center;
            float width = 210 - Margin.Left - Margin.Right;
            float height = 297 - Margin.Top - Margin.Bottom;
            float startX = Margin.Left;
            float startY = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            float curveHeight = (float)(SignatureTop.Height * 1.2) * CPLTGlobal.Factor;
            textFormat.Alignment = StringAlignment.Far;
            textFormat.Alignment = StringAlignment.Center;

            //打印标题
            string sPrint = string.Format(SelvaDex.Properties.Resources.Content28, Titile.Text);
            // Title for the summary page, formatted from the Content28 text and the report title.
            PrintTitle(ref graph, sPrint);

            //打印表格
            RectangleF rect = new RectangleF(startX, startY, width, curveHeight);
            float len = width / 6.0f;
            // Only the first two header rows are printed on the summary page, so HeaderLayout must
            // have at least two rows. The cell layouts match those of the curve page.
            for (int j = 0; j < 2; j++)
            {
                CHeaderRow row = HeaderLayout.Rows[j];
                rect.X = startX;
                rect.Width = len;
                //根据表头的CellCount确定每个单元格的宽度
                switch (row.Cells.Count)
                {
                    case 0:
                        graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width * 6, rect.Height);
                        break;
                    case 1:
                        for (int i = 0; i < row.Cells.Count; i++)
                        {
                            if (row.Cells[i].CellName == "")
                                continue;
                            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                            graph.DrawString(row.Cells[i].CellName, titleFont, Brushes.Black, rect, textFormat);
                            rect.X += len;
                            rect.Width = len * 5;
                            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                            graph.DrawString(row.Cells[i].FieldValue, titleFont, Brushes.Black, rect, textFormat);
                        }
                        break;
                    case 2:
                        for (int i = 0; i < 4; i++)
                        {
                            if (i % 2 == 0)
                            {
                                rect.Width = len;
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[i / 2].CellName, titleFont, Brushes.Black, rect, textFormat);
                                rect.X += len;
                            }
                            else
                            {
                                rect.Width = 2.0f * len;
                                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[i / 2].FieldValue, titleFont, Brushes.Black, rect, textFormat);
                                rect.X += 2.0f * len;
                            }
                        }
                        break;
                    case 3:
                        for (int i = 0; i < 6; i++)
                        {
                            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                            string sCell = row.Cells[i / 2].CellName;
                            if (i % 2 != 0)
                                sCell = row.Cells[i / 2].FieldValue;
                            graph.DrawString(sCell, titleFont, Brushes.Black, rect, textFormat);
                            rect.X += len;
                        }
                        break;
                }
                rect.Y = startY += curveHeight;
            }

            CPLTTestInfo testInfo = Controller.Data.CurTestInfo;
            var recordGradeList = Controller.Data.GetRecordsByGrade(true, null);
            int gradeCount = recordGradeList.Count;

            // Table header starts with two columns, each one grid column wide and two rows tall:
            // the Content29 label, then the unit label from the Content43 text.
            rect = new RectangleF(Margin.Left, rect.Y, len, curveHeight * 2);
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content29, titleFont, Brushes.Black, rect, textFormat);

            rect.X += len;
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content43, testInfo.UnitName), titleFont, Brushes.Black, rect, textFormat);
            rect.X += len;
            // Columns 3-4 and 5-6 get group headings one row tall and two columns wide. The second
            // heading is Content31 for UP_AXIS and Content32 otherwise.
            rect.Width *= 2;
            rect.Height /= 2;
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content30, titleFont, Brushes.Black, rect, textFormat);
            rect.X += rect.Width;
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(TestType == ETestType.UP_AXIS ? SelvaDex.Properties.Resources.Content31 : SelvaDex.Properties.Resources.Content32, titleFont, Brushes.Black, rect, textFormat);
            // Returns to column 3 on the next row, at single-column width, to draw the four
            // sub-headings under the two groups.
            rect.X -= rect.Width;
            rect.Y += rect.Height;
            rect.Width /= 2;
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content51, titleFont, Brushes.Black, rect, textFormat);
            rect.X += rect.Width;
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content52, titleFont, Brushes.Black, rect, textFormat);
            rect.X += rect.Width;
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content51, titleFont, Brushes.Black, rect, textFormat);
            rect.X += rect.Width;
            graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content52, titleFont, Brushes.Black, rect, textFormat);

            // One row per grade, six columns each one grid column wide and one header row tall.
            // The first column shows the 1-based grade number.
            for (int i = 0; i < gradeCount; i++)
            {
                rect.X = Margin.Left;
                rect.Y += rect.Height;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString((i + 1).ToString(), titleFont, Brushes.Black, rect, textFormat);
                rect.X += rect.Width;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                // Control load comes from the first record of the grade. The times and averages
                // below come from the last record.
                graph.DrawString(recordGradeList[i][0].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), titleFont, Brushes.Black, rect, textFormat);
                int recordCount = recordGradeList[i].Count;
                rect.X += rect.Width;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                // Grade time and total time are printed with no decimals, and the averages with
                // two.
                graph.DrawString(recordGradeList[i][recordCount - 1].GradeTime.ToString("F0"), titleFont, Brushes.Black, rect, textFormat);
                rect.X += rect.Width;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(recordGradeList[i][recordCount - 1].TotalTime.ToString("F0"), titleFont, Brushes.Black, rect, textFormat);

                // The up-direction averages are used for UP_AXIS and the down-direction averages
                // for every other type, in the same two columns.
                if (TestType == ETestType.UP_AXIS)
                {
                    rect.X += rect.Width;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordGradeList[i][recordCount - 1].UpGradeAverage.ToString("F2"), titleFont, Brushes.Black, rect, textFormat);
                    rect.X += rect.Width;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordGradeList[i][recordCount - 1].UpTotalAverage.ToString("F2"), titleFont, Brushes.Black, rect, textFormat);
                }
                else
                {
                    rect.X += rect.Width;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordGradeList[i][recordCount - 1].DownGradeAverage.ToString("F2"), titleFont, Brushes.Black, rect, textFormat);
                    rect.X += rect.Width;
                    graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordGradeList[i][recordCount - 1].DownTotalAverage.ToString("F2"), titleFont, Brushes.Black, rect, textFormat);
                }
            }

            // When unloading is present, one extra row shows three values from GetSpringback,
            // which fills preLoad, springback and prebackRate.
            if (HaveUnLoad)
            {
                float preLoad = 0, springback = 0, prebackRate = 0;
                // The first argument is 0 for UP_AXIS and 1 otherwise. Both zero-initialised
                // locals are filled by the out parameters.
                if (TestType == ETestType.UP_AXIS)
                    Controller.Data.GetSpringback(0, out preLoad, out springback, out prebackRate);
                else
                    Controller.Data.GetSpringback(1, out preLoad, out springback, out prebackRate);
                rect.X = Margin.Left;
                rect.Y += rect.Height;
                // The extra row uses three cells, each two grid columns wide, to span the full
                // six-column width.
                rect.Width *= 2;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                // The first cell combines the same direction label used on the curve pages with
                // the pre-load value through the Content79 format.
                graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content79, TestType == ETestType.UP_AXIS ? SelvaDex.Properties.Resources.Content36 : SelvaDex.Properties.Resources.Content37, preLoad), titleFont, Brushes.Black, rect, textFormat);
                rect.X += rect.Width;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content38, springback), titleFont, Brushes.Black, rect, textFormat);
                rect.X += rect.Width;
                graph.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content39, prebackRate), titleFont, Brushes.Black, rect, textFormat);
            }
            // Releases the GDI+ objects created at the top of this method once the page is drawn.
            titleFont.Dispose();
            borderPen.Dispose();
            textFormat.Dispose();
        }
    }
}
