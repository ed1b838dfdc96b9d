/*
 * Prints one page of the detailed sample table for the current test as a grid of boxed, centered
 * text cells. It comes in two variants: a portrait page, and a landscape page drawn on a rotated
 * graphics surface that can also carry pressure columns. Both methods read the test settings and
 * sample list from Controller.Data. Each then draws a title, two key/value header rows from
 * HeaderLayout, a two-level column header, and the samples that fall on the page selected by
 * _curPageIndex. A final pass walks those rows from the bottom up and merges consecutive equal
 * control loads into one tall cell. All layout goes through a single RectangleF moved cell by
 * cell, so the order of the X and Y adjustments decides where every cell lands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class CPLTReport :
        CPLTLayout
    {
        /// <summary>
        /// Draws the portrait page in a 210 by 297 coordinate space. The column header and the data
        /// rows share one column width, so the number of cells drawn per row must stay equal to
        /// aItemCount: three leading values, one per offset sensor, three averages and the time
        /// column.
        /// </summary>
        private void printTableDetail_Down(ref Graphics graph)
        {
            CPLTTestInfo aCurTestInfo = Controller.Data.CurTestInfo;
            List<CPLTRecord> aCurSampleData = Controller.Data.CurSampleData;
            int aCount = Controller.Data.CurSampleData.Count;
            // The loops below treat the first DownOffsetNum entries of OffsetDataSeq as down
            // columns and the entries from there up to OffsetNum as up columns; OffsetNum is the
            // total offset column count.
            int aOffsetNum = aCurTestInfo.OffsetNum;
            string aTitle = string.Format(Resources.Content40, Titile.Text);
            PrintTitle(ref graph, aTitle);
            // Font size is in world units and scaled by CPLTGlobal.Factor, the same factor applied
            // to the title and row heights, so text and boxes scale together.
            Font aFont = new Font("Times New Roman", SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);
            Pen aPen = new Pen(Color.Black, 0.01f);
            StringFormat aFormat = new StringFormat();
            aFormat.LineAlignment = StringAlignment.Center;
            // Usable width and height of the sheet after margins; the width is divided into the
            // column grids below.
            float aAPaperWidth = 210f - Margin.Left - Margin.Right;
            float aAPaperHeight = 297f - Margin.Top - Margin.Bottom;
            // Drawing starts below the title area, whose height is Titile.Height scaled by the
            // same factor.
            float aY = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            // Every header row and every data row is this tall: 1.2 times the SignatureTop height,
            // scaled.
            float aHeaderHeight = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;
            aFormat.Alignment = StringAlignment.Far;
            // Text is centered horizontally and vertically in every cell drawn below.
            aFormat.Alignment = StringAlignment.Center;
            RectangleF aRect = new RectangleF(Margin.Left, aY, aAPaperWidth, aHeaderHeight);
            // Only the first two rows of HeaderLayout are printed, so it must hold at least two;
            // each row is laid out on a grid of six equal cells.
            for (int aHeaderRowCount = 0; aHeaderRowCount < 2; aHeaderRowCount++)
            {
                CHeaderRow aRow = HeaderLayout.Rows[aHeaderRowCount];
                float aCellWidth = aAPaperWidth / 6f;
                aRect.X = Margin.Left;
                aRect.Width = aCellWidth;
                switch (aRow.Cells.Count)
                {
                    // No cells: one empty box spanning all six grid cells.
                    case 0:
                        graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width * 6, aRect.Height);
                        break;
                    // One cell: name in one grid cell, value across the other five. An empty name
                    // leaves the whole row blank, with no border either.
                    case 1:
                        for (int i = 0; i < aRow.Cells.Count; i++)
                        {
                            if (aRow.Cells[i].CellName == "")
                            {
                                // do nothing.
                            }
                            else
                            {
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i].CellName, aFont, Brushes.Black, aRect, aFormat);
                                aRect.X += aCellWidth;
                                aRect.Width = aCellWidth * 5;
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i].FieldValue, aFont, Brushes.Black, aRect, aFormat);
                            }
                        }
                        break;
                    // Two cells: name(1) value(2) name(1) value(2), six grid cells in total. i / 2
                    // picks the cell and i % 2 picks name or value; the width is reset each step
                    // because names and values differ in width.
                    case 2:
                        for (int i = 0; i < 4; i++)
                        {
                            if (i % 2 == 0)
                            {
                                aRect.Width = aCellWidth;
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i / 2].CellName, aFont, Brushes.Black, aRect, aFormat);
                                aRect.X += aCellWidth;
                            }
                            else
                            {
                                aRect.Width = 2 * aCellWidth;
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i / 2].FieldValue, aFont, Brushes.Black, aRect, aFormat);
                                aRect.X += 2 * aCellWidth;
                            }
                        }
                        break;
                    // Three cells: names and values alternate in six single-width boxes; the width
                    // stays the one grid cell set before the switch.
                    case 3:
                        for (int i = 0; i < 6; i++)
                        {
                            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                            var text = aRow.Cells[i / 2].CellName;
                            if (i % 2 != 0)
                            {
                                text = aRow.Cells[i / 2].FieldValue;
                            }
                            graph.DrawString(text, aFont, Brushes.Black, aRect, aFormat);
                            aRect.X += aCellWidth;
                        }
                        break;
                }
                // Advances both the running aY and the rectangle to the next header row.
                aRect.Y = aY += aHeaderHeight;
            }
            int aDownOffsetNum = aCurTestInfo.DownOffsetNum;
            int aUpOffsetNum = aCurTestInfo.UpOffsetNum;
            // Column count of the table: control load, interval and sample load, one column per
            // offset sensor, three averages and the time column. With a usable width of 180 and
            // four offsets this gives 11 columns of about 16.4 each.
            int aItemCount = 3 + aOffsetNum + 3 + 1;
            float aCellWidth2 = aAPaperWidth / aItemCount;
            // The column header is two rows high, and the three leading columns span both rows.
            aRect = new RectangleF(Margin.Left, aRect.Y, aCellWidth2, aHeaderHeight * 2);
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(string.Format(Resources.Content83, aCurTestInfo.UnitName), aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aCellWidth2;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content84, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aCellWidth2;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(string.Format(Resources.Content82, aCurTestInfo.UnitName), aFont, Brushes.Black, aRect, aFormat);
            // With both down and up sensors present, the top half of the offset area is split. A
            // down group covers the first DownOffsetNum columns and an up group covers the
            // UpOffsetNum columns after them. Otherwise one group spans all OffsetNum columns and
            // is labelled from TestType.
            if (aDownOffsetNum != 0 && aUpOffsetNum != 0)
            {
                aRect.X += aRect.Width;
                aRect.Width = aDownOffsetNum * aCellWidth2;
                aRect.Height /= 2;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(Resources.Content46, aFont, Brushes.Black, aRect, aFormat);
                float x = aRect.X;
                aRect.X += aRect.Width;
                aRect.Width = aUpOffsetNum * aCellWidth2;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(Resources.Content45, aFont, Brushes.Black, aRect, aFormat);
                // X goes back to the start of the offset area so the sensor labels in the lower
                // half start under the group headers.
                aRect.X = x;
            }
            else
            {
                aRect.X += aRect.Width;
                // Width is still one column here, so the group spans exactly aOffsetNum columns.
                aRect.Width *= aOffsetNum;
                aRect.Height /= 2;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(TestType == ETestType.UP_AXIS ? Resources.Content45 : Resources.Content46, aFont, Brushes.Black, aRect, aFormat);
            }
            // Sensor labels go in the lower half, one column each.
            aRect.Y += aRect.Height;
            aRect.Width = aCellWidth2;
            for (int j1 = 0; j1 < aDownOffsetNum; j1++)
            {
                // OffsetDataSeq maps a display position to a sensor index. The stored id text is
                // parsed and shown one higher, so a stored id of 0 prints as 1; int.Parse throws
                // if the text is not an integer.
                int downSensorId = int.Parse(aCurTestInfo.OffsetSensorIds[aCurTestInfo.OffsetDataSeq[j1]]) + 1;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(string.Format(Resources.Content47, downSensorId), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
            }
            // Up sensor labels continue after the down labels in the same OffsetDataSeq order the
            // data rows use, so headers and values line up.
            for (int j1 = aDownOffsetNum; j1 < aOffsetNum; j1++)
            {
                int upSensorId = int.Parse(aCurTestInfo.OffsetSensorIds[aCurTestInfo.OffsetDataSeq[j1]]) + 1;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(string.Format(Resources.Content47, upSensorId), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
            }
            // Back to the top half for the averages group, which spans three columns; X is already
            // past every offset column.
            aRect.Y -= aRect.Height;
            aRect.Width *= 3;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(TestType == ETestType.UP_AXIS ? Resources.Content48 : Resources.Content49, aFont, Brushes.Black, aRect, aFormat);
            // The three average sub-labels go in the lower half, one column each.
            aRect.Y += aRect.Height;
            aRect.Width = aRect.Width / 3;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content50, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aRect.Width;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content51, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aRect.Width;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content52, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aRect.Width;
            // The last column takes both header rows. It gets the time label when SysDisplayTime
            // is on, otherwise Content54.
            aRect.Y -= aRect.Height;
            aRect.Height *= 2;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            if (Controller.SystemConfig.SysDisplayTime)
            {
                graph.DrawString(Resources.Content85, aFont, Brushes.Black, aRect, aFormat);
            }
            else
            {
                graph.DrawString(Resources.Content54, aFont, Brushes.Black, aRect, aFormat);
            }
            // Control loads of the rows printed on this page, in order, kept for the merge pass at
            // the end.
            var aLoadList = new List<float>();
            // Data rows start right under the column header: Y is the header top plus its doubled
            // height. The row height drops back to aHeaderHeight and the width is one column.
            aRect = new RectangleF(Margin.Left, aRect.Y + aRect.Height, aRect.Width, aRect.Height / 2);
            // num is the page count needed for all samples, rounded up, and the samples fill the
            // last num of the _pageCount pages. Example: 25 samples at 10 per page give num 3.
            // With _pageCount 5, page indexes 2, 3 and 4 print samples 0-9, 10-19 and 20-24.
            int num = Controller.Data.CurSampleData.Count / RowsOfPage;
            if (Controller.Data.CurSampleData.Count % RowsOfPage != 0)
            {
                num++;
            }
            int aStartIndex = num - (_pageCount - _curPageIndex);
            // The last page runs to the end of the list instead of a full page, so a partial final
            // page stops at the last sample.
            int aFinishIndex = (_curPageIndex >= (_pageCount - 1)) ? aCount : ((aStartIndex + 1) * RowsOfPage);
            for (int i = (aStartIndex * RowsOfPage); i < aFinishIndex; i++)
            {
                aLoadList.Add(aCurSampleData[i].ControlLoad);
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                // Each row first gets its own control load cell; runs of equal loads are covered
                // over later by the merge pass.
                graph.DrawString(aCurSampleData[i].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(aCurSampleData[i].Interval.ToString("F0"), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(aCurSampleData[i].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat), aFont, Brushes.Black, aRect, aFormat);
                // Offset values follow the same OffsetDataSeq order as the sensor labels and are
                // shown with two decimals.
                for (int j = 0; j < aDownOffsetNum; j++)
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].Offsets[aCurTestInfo.OffsetDataSeq[j]].ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                for (int j = aDownOffsetNum; j < aOffsetNum; j++)
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].Offsets[aCurTestInfo.OffsetDataSeq[j]].ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                // Only the averages for the test direction are printed, matching the group label
                // chosen from TestType.
                if (TestType == ETestType.UP_AXIS)
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].UpSingleAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].UpGradeAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].UpTotalAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                else
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].DownSingleAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].DownGradeAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].DownTotalAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                aRect.X += aRect.Width;
                // The time box is always drawn, so every row keeps its full width. Text appears
                // only when SysDisplayTime is on, with or without seconds according to
                // SysDisplayTimeShowMinute.
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                if (Controller.SystemConfig.SysDisplayTime)
                {
                    if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                    {
                        graph.DrawString(Convert.ToDateTime(aCurSampleData[i].Time).ToString("HH:mm"), aFont, Brushes.Black, aRect, aFormat);
                    }
                    else
                    {
                        graph.DrawString(Convert.ToDateTime(aCurSampleData[i].Time).ToString("HH:mm:ss"), aFont, Brushes.Black, aRect, aFormat);
                    }
                }
                // Back to the left margin for the next row. After the last row, Y sits just below
                // the table, and the merge pass measures upward from there.
                aRect.X = Margin.Left;
                aRect.Y += aRect.Height;
            }
            // Merge pass over the first column only, from the last printed row upward. Each run of
            // equal consecutive loads gets one box whose height is run length times row height,
            // with Y moved up by that height. The box holds a single centered value. Loads are
            // compared by exact float equality.
            for (int i = aLoadList.Count - 1; i >= 0; i--)
            {
                // aCount2 counts the rows in the current run, starting with row i itself.
                int aCount2 = 1;
                aRect.Height = aHeaderHeight;
                for (int j = i - 1; j >= 0; j--)
                {
                    // The run ends above row j, so the box covers rows j+1 to i. Setting i to j+1
                    // and letting the loop decrement take it to j starts the next pass at the last
                    // row of the run above. Example with loads 5, 5, 7: i=2 draws 7 one row tall,
                    // then i=1 finds 5, 5 reaching row 0 and draws it two rows tall.
                    if (aLoadList[j] != aLoadList[i])
                    {
                        aRect.Height *= aCount2;
                        aRect.Y -= aRect.Height;
                        // The white fill hides the inner borders and repeated values of the
                        // individual row cells before the merged box is drawn.
                        graph.FillRectangle(Brushes.White, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawString(aLoadList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), aFont, Brushes.Black, aRect, aFormat);
                        i = j + 1;
                        break;
                    }
                    aCount2++;
                    // The run reaches the first row, so the box covers rows 0 to i. The next pass
                    // then has i at 0, its inner loop does not run, and the scan ends. A first row
                    // that forms a run alone is not redrawn, but its own cell from the row loop
                    // already shows its value.
                    if (j == 0)
                    {
                        aRect.Height *= aCount2;
                        aRect.Y -= aRect.Height;
                        graph.FillRectangle(Brushes.White, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawString(aLoadList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), aFont, Brushes.Black, aRect, aFormat);
                        i = j + 1;
                        break;
                    }
                }
            }
            // Font, pen and format are created per call and released here.
            aFont.Dispose();
            aPen.Dispose();
            aFormat.Dispose();
        }

        /// <summary>
        /// Landscape counterpart of printTableDetail_Down. It draws the same grid, but takes rows
        /// per page from RowsOfHorizontalPage and adds a block of pressure columns after the sample
        /// load when SysDisplayPressure is on.
        /// </summary>
        private void printTableDetail_Down_rotate(ref Graphics graph)
        {
            // The rotation applies to points first, then the translation, so a drawing point (x,
            // y) lands at page point (y, 297 - x). The layout is drawn as a 297 wide by 210 tall
            // grid running up the sheet. This comes before the title, so the title is drawn in the
            // same rotated space.
            graph.TranslateTransform(0, 297);
            graph.RotateTransform(-90);
            CPLTTestInfo aCurTestInfo = Controller.Data.CurTestInfo;
            List<CPLTRecord> aCurSampleData = Controller.Data.CurSampleData;
            int aCount = Controller.Data.CurSampleData.Count;
            int aOffsetNum = aCurTestInfo.OffsetNum;
            string aTitle = string.Format(Resources.Content40, Titile.Text);
            PrintHorizontalTitle(ref graph, aTitle);
            Font aFont = new Font("Times New Roman", SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);
            Pen aPen = new Pen(Color.Black, 0.01f);
            StringFormat aFormat = new StringFormat();
            aFormat.LineAlignment = StringAlignment.Center;
            // Width and height are swapped relative to the portrait method to match the rotated
            // space.
            float aAPaperWidth = 297f - Margin.Left - Margin.Right;
            float aAPaperHeight = 210f - Margin.Top - Margin.Bottom;
            float aY = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            float aHeaderHeight = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;
            aFormat.Alignment = StringAlignment.Far;
            aFormat.Alignment = StringAlignment.Center;
            RectangleF aRect = new RectangleF(Margin.Left, aY, aAPaperWidth, aHeaderHeight);
            // Same two-row header rules as the portrait method: six grid cells per row, with the
            // layout chosen by cell count.
            for (int aHeaderRowCount = 0; aHeaderRowCount < 2; aHeaderRowCount++)
            {
                CHeaderRow aRow = HeaderLayout.Rows[aHeaderRowCount];
                float aCellWidth = aAPaperWidth / 6f;
                aRect.X = Margin.Left;
                aRect.Width = aCellWidth;
                switch (aRow.Cells.Count)
                {
                    case 0:
                        graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width * 6, aRect.Height);
                        break;
                    case 1:
                        for (int i = 0; i < aRow.Cells.Count; i++)
                        {
                            if (aRow.Cells[i].CellName == "")
                            {
                                // do nothing.
                            }
                            else
                            {
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i].CellName, aFont, Brushes.Black, aRect, aFormat);
                                aRect.X += aCellWidth;
                                aRect.Width = aCellWidth * 5;
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i].FieldValue, aFont, Brushes.Black, aRect, aFormat);
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < 4; i++)
                        {
                            if (i % 2 == 0)
                            {
                                aRect.Width = aCellWidth;
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i / 2].CellName, aFont, Brushes.Black, aRect, aFormat);
                                aRect.X += aCellWidth;
                            }
                            else
                            {
                                aRect.Width = 2 * aCellWidth;
                                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                                graph.DrawString(aRow.Cells[i / 2].FieldValue, aFont, Brushes.Black, aRect, aFormat);
                                aRect.X += 2 * aCellWidth;
                            }
                        }
                        break;
                    case 3:
                        for (int i = 0; i < 6; i++)
                        {
                            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                            var text = aRow.Cells[i / 2].CellName;
                            if (i % 2 != 0)
                            {
                                text = aRow.Cells[i / 2].FieldValue;
                            }
                            graph.DrawString(text, aFont, Brushes.Black, aRect, aFormat);
                            aRect.X += aCellWidth;
                        }
                        break;
                }
                aRect.Y = aY += aHeaderHeight;
            }
            int aDownOffsetNum = aCurTestInfo.DownOffsetNum;
            int aUpOffsetNum = aCurTestInfo.UpOffsetNum;
            // Indexed 0 to 7 below, so it needs at least eight entries; a value of 1 marks a
            // sensor whose pressure column is printed.
            var sensorForceInfoStrs = aCurTestInfo.sensorForceInfoStrs; // 压力标记列。

            // 有无压力列值。
            int iPressureNum = 0;
            // iPressureNum stays 0 when pressure display is off, so the column count then matches
            // the portrait layout.
            if (Controller.SystemConfig.SysDisplayPressure)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (sensorForceInfoStrs[i] == 1)
                    {
                        iPressureNum++;
                    }
                }
            }

            // Pressure columns sit between the sample load and the offsets. Example: two flagged
            // sensors and four offsets give 3 + 4 + 2 + 3 + 1 = 13 columns.
            int aItemCount = 3 + aOffsetNum + iPressureNum + 3 + 1;
            float aCellWidth2 = aAPaperWidth / aItemCount;
            aRect = new RectangleF(Margin.Left, aRect.Y, aCellWidth2, aHeaderHeight * 2);
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(string.Format(Resources.Content83, aCurTestInfo.UnitName), aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aCellWidth2;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content84, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aCellWidth2;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(string.Format(Resources.Content82, aCurTestInfo.UnitName), aFont, Brushes.Black, aRect, aFormat);
            // The group headers after the three leading columns use the top half. Halving here,
            // before the pressure block, is why the offset branches below do not halve again.
            aRect.Height /= 2; // 压力测点标题栏。
            aRect.X += aRect.Width;

            // 压力列要显示。
            if (Controller.SystemConfig.SysDisplayPressure)
            {
                // The pressure group label spans the flagged columns in the top half. The labels
                // underneath show each sensor number one higher than its index, so index 0 prints
                // as 1.
                aRect.Width *= iPressureNum;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(Resources.Content169, aFont, Brushes.Black, aRect, aFormat);
                aRect.Y += aRect.Height;
                aRect.Width = aCellWidth2;

                for (int i = 0; i < 8; i++)
                {
                    if (sensorForceInfoStrs[i] == 1)
                    {
                        graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawString(String.Format(Resources.Content170, i + 1), aFont, Brushes.Black, aRect, aFormat);
                        aRect.X += aRect.Width;
                    }
                }
                // Back to the top half with X past the pressure columns and the width reset to one
                // column. The offset branch relies on that width because it multiplies or replaces
                // it.
                aRect.Y -= aRect.Height;
            }
            
            // Same down/up split as the portrait method. X already points at the first offset
            // column on both paths, so no extra step is taken here.
            if (aDownOffsetNum != 0 && aUpOffsetNum != 0)
            {
                aRect.Width = aDownOffsetNum * aCellWidth2;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(Resources.Content46, aFont, Brushes.Black, aRect, aFormat);
                float x = aRect.X;
                aRect.X += aRect.Width;
                aRect.Width = aUpOffsetNum * aCellWidth2;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(Resources.Content45, aFont, Brushes.Black, aRect, aFormat);
                aRect.X = x;
            }
            else
            {
                // Width is one column on either path through the pressure block, so this spans
                // aOffsetNum columns.
                aRect.Width *= aOffsetNum;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(TestType == ETestType.UP_AXIS ? Resources.Content45 : Resources.Content46, aFont, Brushes.Black, aRect, aFormat);
            }
            aRect.Y += aRect.Height;
            aRect.Width = aCellWidth2;
            // Sensor labels in the lower half, starting under the offset group, parsed and
            // numbered as in the portrait method.
            for (int j1 = 0; j1 < aDownOffsetNum; j1++)
            {
                int downSensorId = int.Parse(aCurTestInfo.OffsetSensorIds[aCurTestInfo.OffsetDataSeq[j1]]) + 1;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(string.Format(Resources.Content47, downSensorId), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
            }
            for (int j1 = aDownOffsetNum; j1 < aOffsetNum; j1++)
            {
                int upSensorId = int.Parse(aCurTestInfo.OffsetSensorIds[aCurTestInfo.OffsetDataSeq[j1]]) + 1;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(string.Format(Resources.Content47, upSensorId), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
            }
            // Averages group and its three sub-labels, laid out exactly as in the portrait method.
            aRect.Y -= aRect.Height;
            aRect.Width *= 3;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(TestType == ETestType.UP_AXIS ? Resources.Content48 : Resources.Content49, aFont, Brushes.Black, aRect, aFormat);
            aRect.Y += aRect.Height;
            aRect.Width = aRect.Width / 3;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content50, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aRect.Width;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content51, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aRect.Width;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            graph.DrawString(Resources.Content52, aFont, Brushes.Black, aRect, aFormat);
            aRect.X += aRect.Width;
            // Last column again spans both header rows; its label depends on SysDisplayTime.
            aRect.Y -= aRect.Height;
            aRect.Height *= 2;
            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
            if (Controller.SystemConfig.SysDisplayTime)
            {
                graph.DrawString(Resources.Content85, aFont, Brushes.Black, aRect, aFormat);
            }
            else
            {
                graph.DrawString(Resources.Content54, aFont, Brushes.Black, aRect, aFormat);
            }


            var aLoadList = new List<float>();
            // Data rows begin below the column header. The page arithmetic is the same as in the
            // portrait method, using RowsOfHorizontalPage as the page size.
            aRect = new RectangleF(Margin.Left, aRect.Y + aRect.Height, aRect.Width, aRect.Height / 2);
            int num = Controller.Data.CurSampleData.Count / RowsOfHorizontalPage;
            if (Controller.Data.CurSampleData.Count % RowsOfHorizontalPage != 0)
            {
                num++;
            }
            int aStartIndex = num - (_pageCount - _curPageIndex);
            // A partial final page stops at the last sample instead of a full page.
            int aFinishIndex = (_curPageIndex >= (_pageCount - 1)) ? aCount : ((aStartIndex + 1) * RowsOfHorizontalPage);
            for (int i = (aStartIndex * RowsOfHorizontalPage); i < aFinishIndex; i++)
            {
                aLoadList.Add(aCurSampleData[i].ControlLoad);
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(aCurSampleData[i].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(aCurSampleData[i].Interval.ToString("F0"), aFont, Brushes.Black, aRect, aFormat);
                aRect.X += aRect.Width;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                graph.DrawString(aCurSampleData[i].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat), aFont, Brushes.Black, aRect, aFormat);

                // 压力值要显示。
                if (Controller.SystemConfig.SysDisplayPressure)
                {
                    // Pressure values follow the sample load in the same flag order as the
                    // pressure labels. They are read from LoadVals by sensor index, so LoadVals
                    // needs an entry for every flagged index.
                    for (int j = 0; j < 8; j++)
                    {
                        if (sensorForceInfoStrs[j] == 1)
                        {
                            aRect.X += aRect.Width;
                            graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                            graph.DrawString(aCurSampleData[i].LoadVals[j].ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                        }
                    }
                }
                // Offsets, averages and time follow in the same order as the portrait rows, so
                // each value sits under its header.
                for (int j = 0; j < aDownOffsetNum; j++)
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].Offsets[aCurTestInfo.OffsetDataSeq[j]].ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                for (int j = aDownOffsetNum; j < aOffsetNum; j++)
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].Offsets[aCurTestInfo.OffsetDataSeq[j]].ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                if (TestType == ETestType.UP_AXIS)
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].UpSingleAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].UpGradeAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].UpTotalAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                else
                {
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].DownSingleAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].DownGradeAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                    aRect.X += aRect.Width;
                    graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                    graph.DrawString(aCurSampleData[i].DownTotalAverage.ToString("F2"), aFont, Brushes.Black, aRect, aFormat);
                }
                aRect.X += aRect.Width;
                graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                // The time box is drawn either way; text only appears when SysDisplayTime is on.
                if (Controller.SystemConfig.SysDisplayTime)
                {
                    if (Controller.SystemConfig.SysDisplayTimeShowMinute)
                    {
                        graph.DrawString(Convert.ToDateTime(aCurSampleData[i].Time).ToString("HH:mm"), aFont, Brushes.Black, aRect, aFormat);
                    }
                    else
                    {
                        graph.DrawString(Convert.ToDateTime(aCurSampleData[i].Time).ToString("HH:mm:ss"), aFont, Brushes.Black, aRect, aFormat);
                    }
                }
                aRect.X = Margin.Left;
                aRect.Y += aRect.Height;
            }
            // Same merge of equal consecutive control loads as the portrait method, over the first
            // column of the rows printed on this page.
            for (int i = aLoadList.Count - 1; i >= 0; i--)
            {
                int aCount2 = 1;
                aRect.Height = aHeaderHeight;
                for (int j = i - 1; j >= 0; j--)
                {
                    if (aLoadList[j] != aLoadList[i])
                    {
                        aRect.Height *= aCount2;
                        aRect.Y -= aRect.Height;
                        graph.FillRectangle(Brushes.White, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawString(aLoadList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), aFont, Brushes.Black, aRect, aFormat);
                        i = j + 1;
                        break;
                    }
                    aCount2++;
                    if (j == 0)
                    {
                        aRect.Height *= aCount2;
                        aRect.Y -= aRect.Height;
                        graph.FillRectangle(Brushes.White, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawRectangle(aPen, aRect.X, aRect.Y, aRect.Width, aRect.Height);
                        graph.DrawString(aLoadList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), aFont, Brushes.Black, aRect, aFormat);
                        i = j + 1;
                        break;
                    }
                }
            }
            aFont.Dispose();
            aPen.Dispose();
            aFormat.Dispose();
        }

    }
}
