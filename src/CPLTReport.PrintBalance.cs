/*
 * Draws two report pages for balance-type test data onto a Graphics surface sized as a 210 by 297
 * page (A4 in millimetres) inside the layout margins. printCurve_Balance prints the title, the
 * HeaderLayout fields, a small table with the last record of each grade, and then one to three
 * exported curve images. printTableSummary_Balance prints the title, the first two header rows, a
 * full per-grade summary and, when HaveUnLoad is set, springback rows. Both move one RectangleF
 * cursor across and down the page, so each step depends on where the previous step left it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// 以曲线正常方式打印
        /// </summary>
        /// <param name="graph"></param>
        private void printCurve_Balance(ref Graphics graph)
        {
            // ExportCurveMerge picks the curve layout. True packs up to three curves from
            // _curveList onto this page; false prints only the curve at _curPageIndex. The title,
            // header and value table above the curves are drawn the same way in both branches.
            if (ExportCurveMerge)
            {
                // The report title text is inserted into the Content22 format and drawn by
                // PrintTitle above the area that starts at y below.
                string titile = string.Format(Resources.Content22, Titile.Text);
                PrintTitle(ref graph, titile);

                // Font size is scaled by CPLTGlobal.Factor and given in world units, so text
                // follows the same page units as the cell rectangles.
                Font font = new Font("Times New Roman",
                    SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);
                // A 0.01-unit pen gives hairline cell borders in page units.
                Pen p = new Pen(Color.Black, 0.01f);
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                // Printable width and height are the 210 by 297 page minus the margins. For
                // example, margins of 20 on the left and right give a width of 170.
                float width = 210f - Margin.Left - Margin.Right;
                float height = 297f - Margin.Top - Margin.Bottom;
                // y is the running top of the next header row. It starts just under the title,
                // whose height is scaled by the same factor.
                float y = Margin.Top + Titile.Height * CPLTGlobal.Factor;
                float singleHeight = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;

                sf.Alignment = StringAlignment.Far;
                sf.Alignment = StringAlignment.Center; //居中
                // rect is the single drawing cursor for every cell on this page. Its X, Y, Width
                // and Height are moved between cells, so later code relies on the position that
                // earlier code left.
                RectangleF rect = new RectangleF(Margin.Left, y, width, singleHeight);
                for (int i = 0; i < HeaderLayout.Rows.Count; i++)
                {
                    CHeaderRow row = HeaderLayout.Rows[i];
                    // Each header row is split into six equal units. With a width of 170, each
                    // unit is about 28.33.
                    float fixedWidth = width / 6;
                    rect.X = Margin.Left;
                    rect.Width = fixedWidth;
                    // The number of cells in a header row picks its layout. A row with more than
                    // three cells matches no case and stays blank, but y still advances below.
                    switch (row.Cells.Count)
                    {
                        // A row without cells is drawn as one empty box spanning all six units.
                        case 0:
                            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width * 6, rect.Height);
                            break;
                        // One cell gives a label in one unit and a value in the other five, so
                        // label and value together fill the full width.
                        case 1:
                            for (int j = 0; j < row.Cells.Count; j++)
                            {
                                // A cell with an empty name is skipped entirely, so that row shows
                                // no boxes at all.
                                if (row.Cells[j].CellName == "")
                                {
                                    continue;
                                }
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[j].CellName, font, Brushes.Black, rect, sf);
                                // The value box starts at the label's right edge and is widened to
                                // five units.
                                rect.X += fixedWidth;
                                rect.Width = fixedWidth * 5;
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[j].FieldValue, font, Brushes.Black, rect, sf);
                            }
                            break;
                        case 2:
                            // Two cells become four boxes. Even j draws a one-unit label and odd j
                            // draws a two-unit value, and j / 2 maps each label/value pair to the
                            // same cell. The widths 1+2+1+2 add up to the six-unit row.
                            for (int j = 0; j < 4; j++)
                            {
                                if (j % 2 == 0)
                                {
                                    rect.Width = fixedWidth;
                                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[j / 2].CellName, font, Brushes.Black, rect, sf);
                                    rect.X += fixedWidth;
                                }
                                else
                                {
                                    rect.Width = 2 * fixedWidth;
                                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[j / 2].FieldValue, font, Brushes.Black, rect, sf);
                                    rect.X += 2 * fixedWidth;
                                }
                            }
                            break;
                        case 3:
                            // Three cells become six one-unit boxes that alternate label and
                            // value. rect.Width keeps the one-unit size set before the switch, and
                            // j / 2 yields cell indexes 0,0,1,1,2,2.
                            for (int j = 0; j < 6; j++)
                            {
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                string cellString = row.Cells[j / 2].CellName;
                                if (j % 2 != 0)
                                {
                                    cellString = row.Cells[j / 2].FieldValue;
                                }
                                graph.DrawString(cellString, font, Brushes.Black, rect, sf);
                                rect.X += fixedWidth;
                            }
                            break;
                    }
                    // The chained assignment advances y and the cursor together, so the next row,
                    // and finally the value table, starts directly under the previous row.
                    rect.Y = y += singleHeight;
                }

                CPLTTestInfo info = Controller.Data.CurTestInfo;
                List<List<CPLTRecord>> recordList;
                // Records are grouped per grade. This table reads only the last record of each
                // grade, so every grade list must hold at least one record.
                recordList = Controller.Data.GetRecordsByGrade(true);
                int gradeCount = recordList.Count;
                int monitorOffset = info.MonitorOffsetNum;
                // One label column plus one column per grade share the width. With a width of 170
                // and 4 grades, each column is 34.
                float cellWidth = width / (gradeCount + 1);
                float cellHeight = SignatureTop.Height * 1.7f * CPLTGlobal.Factor;
                // With a monitor row the table has four rows instead of three. Shrinking each row
                // to 0.75 keeps the whole block at the height of three normal rows (4 x 0.75 = 3).
                if (monitorOffset > 0)
                {
                    cellHeight *= 0.75f;//监视位移行高度缩小为正常行高的0.75倍
                }
                // The cursor keeps the Y reached after the header rows but returns to the left
                // margin with one table cell's size.
                rect = new RectangleF(Margin.Left, rect.Y, cellWidth, cellHeight);
                // The label column reads, from top to bottom: the Content82 heading with the unit
                // name, the Content86 and Content87 row labels, and Content88 only when a monitor
                // row exists.
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content82, info.UnitName), font, Brushes.Black, rect, sf);

                rect.Y += cellHeight;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(Resources.Content86, font, Brushes.Black, rect, sf);

                rect.Y += cellHeight;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(Resources.Content87, font, Brushes.Black, rect, sf);

                // After the labels, the cursor moves back up to the first row. It goes up three
                // rows for the four-row table and two for the three-row table, which works because
                // rect.Height equals cellHeight here.
                if (monitorOffset > 0)
                {
                    rect.Y += cellHeight;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(Resources.Content88, font, Brushes.Black, rect, sf);
                    rect.Y -= 3 * rect.Height;
                }
                else
                {
                    rect.Y -= 2 * rect.Height;
                }

                // The value columns start one column to the right of the labels.
                rect.X += cellWidth;
                for (int i = 0; i < gradeCount; i++)
                {
                    // Each column shows its grade's last record: the control load in the
                    // configured display format, then the DownTotalAverage and UpTotalAverage
                    // values with two decimals.
                    int count = recordList[i].Count ;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].ControlLoad.ToString(
                        Controller.SystemConfig.SysControlLoadDisplayFormat), font, Brushes.Black, rect, sf);
                    rect.Y += cellHeight;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].DownTotalAverage.ToString("F2"), font,
                       Brushes.Black, rect, sf);
                    rect.Y += cellHeight;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].UpTotalAverage.ToString("F2"), font,
                       Brushes.Black, rect, sf);
                    // The monitor value is drawn only when the monitor row exists. Either way, the
                    // cursor climbs back to the top row so every grade column starts at the same
                    // Y.
                    if (monitorOffset > 0)
                    {
                        rect.Y += cellHeight;
                        graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                        graph.DrawString(recordList[i][count - 1].MonitorTotalAverage.ToString("F2"), font,
                           Brushes.Black, rect, sf);
                        rect.Y -= 3 * rect.Height;
                    }
                    else
                    {
                        rect.Y -= 2 * rect.Height;
                    }
                    rect.X += cellWidth;
                }

                // cellHeight is restored to its normal size so that 3 * cellHeight spans the table
                // in both cases: three normal rows, or four rows at 0.75 each. rect.Y is still at
                // the table's top when this runs.
                if (monitorOffset > 0)
                {
                    cellHeight /= 0.75f;
                }
                rect.Y += 3 * cellHeight;
                // The curves fill all remaining height down to 297 minus the bottom margin. When
                // the list holds zero or more than three curves, none of these branches runs and
                // no curve is drawn.
                if (_curveList.Count == 1)
                {
                    float curveHeight = (297f - Margin.Bottom - rect.Y);
                    rect = new RectangleF(Margin.Left, rect.Y, width, curveHeight);
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    // ExportEmfMillimeter receives the box size and returns a file path. That file
                    // is loaded into a Bitmap and drawn scaled into the same box, inside the
                    // border drawn just before.
                    string path = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[0]);
                    graph.DrawImage(new Bitmap(path), rect.X, rect.Y, rect.Width, rect.Height);
                }
                else if (_curveList.Count == 2)
                {
                    // Two curves are stacked vertically, each taking the full width and half of
                    // the remaining height.
                    float curveHeight = (297f - Margin.Bottom - rect.Y) / 2;
                    rect = new RectangleF(Margin.Left, rect.Y, width, curveHeight);
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    string path = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[0]);
                    graph.DrawImage(new Bitmap(path), rect.X, rect.Y, rect.Width, rect.Height);

                    // The second box starts one curveHeight below the first.
                    rect = new RectangleF(Margin.Left, rect.Y + curveHeight, width, curveHeight);
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    string path2 = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[1]);
                    graph.DrawImage(new Bitmap(path2), rect.X, rect.Y, rect.Width, rect.Height);
                }
                else if (_curveList.Count == 3)
                {
                    // Three curves use a grid of half-width, half-height boxes: two side by side
                    // on top and the third under the first, so the lower-right quarter stays
                    // empty.
                    float curveHeight = (297f - Margin.Bottom - rect.Y) / 2;
                    rect = new RectangleF(Margin.Left, rect.Y, width / 2, curveHeight);
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    string path = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[0]);
                    graph.DrawImage(new Bitmap(path), rect.X, rect.Y, rect.Width, rect.Height);

                    // Moving X by the box width places the second curve to the right of the first.
                    rect.X += rect.Width;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    string path2 = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[1]);
                    graph.DrawImage(new Bitmap(path2), rect.X, rect.Y, rect.Width, rect.Height);

                    // X returns to the left margin and Y moves down one box height for the third
                    // curve.
                    rect.X = Margin.Left;
                    rect.Y += rect.Height;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    string path3 = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[2]);
                    graph.DrawImage(new Bitmap(path3), rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
            else
            {
                // This branch draws the same title, header and value table as the merged branch;
                // only the curve area at the bottom differs.
                string titile = string.Format(Resources.Content22, Titile.Text);
                PrintTitle(ref graph, titile);

                Font font = new Font("Times New Roman",
                    SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);
                Pen p = new Pen(Color.Black, 0.01f);
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                float width = 210f - Margin.Left - Margin.Right;
                float height = 297f - Margin.Top - Margin.Bottom;
                float y = Margin.Top + Titile.Height * CPLTGlobal.Factor;
                float singleHeight = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;

                sf.Alignment = StringAlignment.Far;
                sf.Alignment = StringAlignment.Center; //居中
                RectangleF rect = new RectangleF(Margin.Left, y, width, singleHeight);
                // Header rows use the same cell layouts as the merged branch: one empty box, a 1+5
                // split, a 1+2+1+2 split, or six single units.
                for (int i = 0; i < HeaderLayout.Rows.Count; i++)
                {
                    CHeaderRow row = HeaderLayout.Rows[i];
                    float fixedWidth = width / 6;
                    rect.X = Margin.Left;
                    rect.Width = fixedWidth;
                    switch (row.Cells.Count)
                    {
                        case 0:
                            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width * 6, rect.Height);
                            break;
                        case 1:
                            for (int j = 0; j < row.Cells.Count; j++)
                            {
                                if (row.Cells[j].CellName == "")
                                {
                                    continue;
                                }
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[j].CellName, font, Brushes.Black, rect, sf);
                                rect.X += fixedWidth;
                                rect.Width = fixedWidth * 5;
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[j].FieldValue, font, Brushes.Black, rect, sf);
                            }
                            break;
                        case 2:
                            for (int j = 0; j < 4; j++)
                            {
                                if (j % 2 == 0)
                                {
                                    rect.Width = fixedWidth;
                                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[j / 2].CellName, font, Brushes.Black, rect, sf);
                                    rect.X += fixedWidth;
                                }
                                else
                                {
                                    rect.Width = 2 * fixedWidth;
                                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(row.Cells[j / 2].FieldValue, font, Brushes.Black, rect, sf);
                                    rect.X += 2 * fixedWidth;
                                }
                            }
                            break;
                        case 3:
                            for (int j = 0; j < 6; j++)
                            {
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                string cellString = row.Cells[j / 2].CellName;
                                if (j % 2 != 0)
                                {
                                    cellString = row.Cells[j / 2].FieldValue;
                                }
                                graph.DrawString(cellString, font, Brushes.Black, rect, sf);
                                rect.X += fixedWidth;
                            }
                            break;
                    }
                    rect.Y = y += singleHeight;
                }
                CPLTTestInfo info = Controller.Data.CurTestInfo;
                List<List<CPLTRecord>> recordList;
                // The value table again reads the last record of each grade, so every grade list
                // must be non-empty.
                recordList = Controller.Data.GetRecordsByGrade(true);
                int gradeCount = recordList.Count;
                int monitorOffset = info.MonitorOffsetNum;
                float cellWidth = width / (gradeCount + 1);
                // Rows are 1.7 times the scaled signature height, reduced to 0.75 of that when the
                // monitor row is present.
                float cellHeight = SignatureTop.Height * 1.7f * CPLTGlobal.Factor;
                if (monitorOffset > 0)
                {
                    cellHeight *= 0.75f;//监视位移行高度缩小为正常行高的0.75倍
                }
                rect = new RectangleF(Margin.Left, rect.Y, cellWidth, cellHeight);
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content82, info.UnitName), font, Brushes.Black, rect, sf);

                rect.Y += cellHeight;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(Resources.Content86, font, Brushes.Black, rect, sf);

                rect.Y += cellHeight;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(Resources.Content87, font, Brushes.Black, rect, sf);

                if (monitorOffset > 0)
                {
                    rect.Y += cellHeight;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(Resources.Content88, font, Brushes.Black, rect, sf);
                    rect.Y -= 3 * rect.Height;
                }
                else
                {
                    rect.Y -= 2 * rect.Height;
                }

                rect.X += cellWidth;
                // Each grade fills one column, ending back at the table's top row before the
                // cursor moves right.
                for (int i = 0; i < gradeCount; i++)
                {
                    int count = recordList[i].Count;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].ControlLoad.ToString(
                        Controller.SystemConfig.SysControlLoadDisplayFormat), font, Brushes.Black, rect, sf);
                    rect.Y += cellHeight;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].DownTotalAverage.ToString("F2"), font,
                       Brushes.Black, rect, sf);
                    rect.Y += cellHeight;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].UpTotalAverage.ToString("F2"), font,
                       Brushes.Black, rect, sf);
                    if (monitorOffset > 0)
                    {
                        rect.Y += cellHeight;
                        graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                        graph.DrawString(recordList[i][count - 1].MonitorTotalAverage.ToString("F2"), font,
                           Brushes.Black, rect, sf);
                        rect.Y -= 3 * rect.Height;
                    }
                    else
                    {
                        rect.Y -= 2 * rect.Height;
                    }
                    rect.X += cellWidth;
                }

                // Restoring cellHeight makes 3 * cellHeight equal to the table height whether or
                // not the monitor row was drawn.
                if (monitorOffset > 0)
                {
                    cellHeight /= 0.75f;
                }
                rect.Y += 3 * cellHeight;
                // The single curve takes the full width and all the height left above the bottom
                // margin.
                float curveHeight = (297f - Margin.Bottom - rect.Y);/*单条曲线图的尺寸*/
                rect = new RectangleF(Margin.Left, rect.Y, width, curveHeight);
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                // _curPageIndex selects which curve from _curveList this page shows, so it must be
                // a valid index into that list.
                string curvepath = Controller.ExportEmfMillimeter(rect.Width, rect.Height, _curveList[_curPageIndex]);
                graph.DrawImage(new Bitmap(curvepath), rect.X, rect.Y, rect.Width, rect.Height);
            }
        }


        /// <summary>
        /// 打印汇总
        /// </summary>
        /// <param name="graph"></param>
        private void printTableSummary_Balance(ref Graphics graph)
        {
            // The summary page formats the title with Content28 instead of the curve page's
            // Content22.
            string titile = string.Format(Resources.Content28, Titile.Text);
            PrintTitle(ref graph, titile);

            Font font = new Font("Times New Roman",
                SignatureTop.FontSize * CPLTGlobal.Factor, FontStyle.Regular, GraphicsUnit.World);
            Pen p = new Pen(Color.Black, 0.01f);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;

            float width = 210f - Margin.Left - Margin.Right;
            float height = 297f - Margin.Top - Margin.Bottom;
            float y = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            float singleHeight = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;

            sf.Alignment = StringAlignment.Far;
            sf.Alignment = StringAlignment.Center; //居中
            RectangleF rect = new RectangleF(Margin.Left, y, width, singleHeight);
            // Only the first two header rows are printed here, so HeaderLayout must contain at
            // least two rows. Their cell layouts match those on the curve page.
            for (int i = 0; i < 2; i++)
            {
                CHeaderRow row = HeaderLayout.Rows[i];
                float fixedWidth = width / 6;
                rect.X = Margin.Left;
                rect.Width = fixedWidth;
                switch (row.Cells.Count)
                {
                    case 0:
                        graph.DrawRectangle(p, rect.X, rect.Y, rect.Width * 6, rect.Height);
                        break;
                    case 1:
                        for (int j = 0; j < row.Cells.Count; j++)
                        {
                            if (row.Cells[j].CellName == "")
                            {
                                continue;
                            }
                            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                            graph.DrawString(row.Cells[j].CellName, font, Brushes.Black, rect, sf);
                            rect.X += fixedWidth;
                            rect.Width = fixedWidth * 5;
                            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                            graph.DrawString(row.Cells[j].FieldValue, font, Brushes.Black, rect, sf);
                        }
                        break;
                    case 2:
                        for (int j = 0; j < 4; j++)
                        {
                            if (j % 2 == 0)
                            {
                                rect.Width = fixedWidth;
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[j / 2].CellName, font, Brushes.Black, rect, sf);
                                rect.X += fixedWidth;
                            }
                            else
                            {
                                rect.Width = 2 * fixedWidth;
                                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(row.Cells[j / 2].FieldValue, font, Brushes.Black, rect, sf);
                                rect.X += 2 * fixedWidth;
                            }
                        }
                        break;
                    case 3:
                        for (int j = 0; j < 6; j++)
                        {
                            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                            string cellString = row.Cells[j / 2].CellName;
                            if (j % 2 != 0)
                            {
                                cellString = row.Cells[j / 2].FieldValue;
                            }

                            graph.DrawString(cellString, font, Brushes.Black, rect, sf);
                            rect.X += fixedWidth;
                        }
                        break;
                }
                rect.Y = y += singleHeight;
            }

            CPLTTestInfo info = Controller.Data.CurTestInfo;
            List<List<CPLTRecord>> recordList;
            recordList = Controller.Data.GetRecordsByGrade(true);
            int gradeCount = recordList.Count;
            int monitorOffset = info.MonitorOffsetNum;
            // The table has two fixed columns plus three groups of two sub-columns, 8 columns in
            // all, or four groups (10 columns) with monitor data. A width of 170 gives columns of
            // 21.25 or 17.
            float cellWidth = width / 8;
            if (monitorOffset > 0)
            {
                cellWidth = width / 10;
            }

            // The first two columns, the Content29 heading and the control-load heading with the
            // unit name, are drawn two header rows high.
            rect = new RectangleF(Margin.Left, rect.Y, cellWidth, singleHeight * 2);
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content29, font, Brushes.Black, rect, sf);
            rect.X += cellWidth;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(string.Format(Resources.Content23, info.UnitName), font, Brushes.Black, rect, sf);
            rect.X += cellWidth;

            // Group headings are two columns wide and one row high, filling the upper half of the
            // two-row header. With a width of 170 and no monitor, each heading is 42.5 wide and
            // singleHeight tall.
            rect.Width *= 2;
            rect.Height /= 2;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content30, font, Brushes.Black, rect, sf);
            rect.X += rect.Width;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content32, font, Brushes.Black, rect, sf);
            rect.X += rect.Width;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content31, font, Brushes.Black, rect, sf);
            // A fourth group heading appears only with monitor data. The cursor then returns to
            // the first group's X: three group widths back with monitor data, two without.
            if (monitorOffset > 0)
            {
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(Resources.Content55, font, Brushes.Black, rect, sf);
                rect.X -= 3 * rect.Width;
            }
            else
            {
                rect.X -= 2 * rect.Width;
            }

            // For the second header row, the width halves back to one column, and each group gets
            // a Content51 and a Content52 sub-heading in that order.
            rect.Y += rect.Height;
            rect.Width /= 2;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content51, font, Brushes.Black, rect, sf);
            rect.X += rect.Width;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content52, font, Brushes.Black, rect, sf);
            rect.X += rect.Width;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content51, font, Brushes.Black, rect, sf);
            rect.X += rect.Width;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content52, font, Brushes.Black, rect, sf);
            rect.X += rect.Width;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content51, font, Brushes.Black, rect, sf);
            rect.X += rect.Width;
            graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Resources.Content52, font, Brushes.Black, rect, sf);

            if (monitorOffset > 0)
            {
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(Resources.Content51, font, Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(Resources.Content52, font, Brushes.Black, rect, sf);
            }
            // Each grade gets one row of singleHeight. X resets to the left margin and Y drops one
            // row, so the first grade lands just below the sub-headings.
            for (int i = 0; i < gradeCount; i++)
            {
                rect.X = Margin.Left;
                rect.Y += rect.Height;

                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                // The first column holds a one-based grade number, so index 0 prints as 1.
                graph.DrawString((i + 1).ToString(), font, Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                // The control load comes from the grade's first record, while every later column
                // uses the last record. Each grade list must therefore hold at least one record.
                graph.DrawString(recordList[i][0].ControlLoad.ToString(
                    Controller.SystemConfig.SysControlLoadDisplayFormat), font, Brushes.Black, rect, sf);

                int count = recordList[i].Count;
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                // Times print with no decimals and averages with two. The value columns line up by
                // position with the header groups: the two times, then the Down pair, then the Up
                // pair, then the Monitor pair when present.
                graph.DrawString(recordList[i][count - 1].GradeTime.ToString("F0"), font, Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(recordList[i][count - 1].TotalTime.ToString("F0"), font, Brushes.Black, rect, sf);

                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(recordList[i][count - 1].DownGradeAverage.ToString("F2"), font,
                    Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(recordList[i][count - 1].DownTotalAverage.ToString("F2"), font,
                   Brushes.Black, rect, sf);

                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(recordList[i][count - 1].UpGradeAverage.ToString("F2"), font,
                   Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(recordList[i][count - 1].UpTotalAverage.ToString("F2"), font,
                   Brushes.Black, rect, sf);
                // The monitor pair fills the ninth and tenth columns, which exist only when
                // cellWidth was set to one tenth of the width.
                if (monitorOffset > 0)
                {
                    rect.X += rect.Width;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].MonitorGradeAverage.ToString("F2"), font,
                       Brushes.Black, rect, sf);
                    rect.X += rect.Width;
                    graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                    graph.DrawString(recordList[i][count - 1].MonitorTotalAverage.ToString("F2"), font,
                       Brushes.Black, rect, sf);
                }
            }

            // When HaveUnLoad is set, two more rows follow the grade rows. Each row is split into
            // three cells of one third of the width, at the same singleHeight.
            if (HaveUnLoad)
            {
                float height0 = 0, height1 = 0, height2 = 0;
                rect.X = Margin.Left;
                rect.Y += rect.Height;
                rect.Width = width / 3;
                // GetSpringback fills three values for index 0, and each value is formatted into
                // its own resource string. The row for index 1 uses Content59 and Content60 for
                // its first two cells but the same Content39 format for its third.
                Controller.Data.GetSpringback(0, out height0, out height1, out height2);
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content57, height0), font, Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content58, height1), font, Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content39, height2), font, Brushes.Black, rect, sf);

                rect.X = Margin.Left;
                rect.Y += rect.Height;
                Controller.Data.GetSpringback(1, out height0, out height1, out height2);
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content59, height0), font, Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content60, height1), font, Brushes.Black, rect, sf);
                rect.X += rect.Width;
                graph.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                graph.DrawString(string.Format(Resources.Content39, height2), font, Brushes.Black, rect, sf);
            }
            // The font, pen and string format are released only after all drawing on this page has
            // finished, because every cell above uses them.
            font.Dispose();
            p.Dispose();
            sf.Dispose();
        }
    }
}
