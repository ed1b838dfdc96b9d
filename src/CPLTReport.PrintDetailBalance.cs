/*
 * Draws the detail data table of a report page onto a Graphics surface, either in portrait on a
 * 210 by 297 area or in landscape through a rotated transform. Each method reads the current test
 * info and sample data from Controller.Data and prints the title. It then draws a two-row header
 * from HeaderLayout and a two-level column header whose width is split evenly over a column count
 * derived from the sensor counts. Next it draws the slice of sample rows that belongs to the
 * current page, chosen from _pageCount, _curPageIndex and the rows-per-page setting. Finally it
 * redraws the first column so that consecutive rows with equal ControlLoad share one tall cell,
 * and the landscape variant adds optional force-sensor columns.
 */
using System.Collections.Generic;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {

        /// <summary>
        /// Draws one portrait page of the detail table, in page units where the drawable area is
        /// 210 wide and 297 high less Margin. Which rows of CurSampleData appear depends on
        /// _curPageIndex and _pageCount, so both must already describe the page being rendered;
        /// this method reads them and never changes them. graph is only drawn on and never
        /// reassigned.
        /// </summary>
        private void printTableDetail_Balance(ref System.Drawing.Graphics graph)
        {
            var curTestinfo = Controller.Data.CurTestInfo;
            var curSampleData = Controller.Data.CurSampleData;
            var size = Controller.Data.CurSampleData.Count;
            // offsetNum drives both the column budget and the per-sensor label loop, while the
            // per-row offset loops use the down, up and monitor counts instead.
            var offsetNum = curTestinfo.OffsetNum;

            // The title goes through the Content40 format resource and is drawn by PrintTitle
            // before any cell, so the table begins below it at top.
            string reportTitle = string.Format(SelvaDex.Properties.Resources.Content40, (Titile.Text));
            PrintTitle(ref graph, reportTitle);

            // The size is scaled by CPLTGlobal.Factor and given in GraphicsUnit.World, so text
            // follows the same page transform as the cell boxes.
            System.Drawing.Font fontToPrint = new System.Drawing.Font("Times New Roman", SignatureTop.FontSize * CPLTGlobal.Factor,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            System.Drawing.StringFormat strFormatToPrint = new System.Drawing.StringFormat();

            // One 0.01-wide pen, one font and one format serve every cell in this call and are
            // disposed at the end.
            System.Drawing.Pen blackPen_001 = new System.Drawing.Pen(System.Drawing.Color.Black, 0.01f);
            strFormatToPrint.LineAlignment = System.Drawing.StringAlignment.Center;
            // Subtracting the left and right margins from 210 gives the width that is split into
            // columns below.
            float viewWidth = 210 - Margin.Left - Margin.Right;
            float viewHeight = 297 - Margin.Top - Margin.Bottom;
            // top starts under the title area and is advanced by cellHeight after each header row,
            // so it always marks the next free row.
            float top = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            // Every row is 1.2 times the SignatureTop height scaled by Factor; cells spanning both
            // column header sub-rows use twice this height.
            float cellHeight = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;

            #region 表头
            // The second assignment wins, so all text is centered horizontally as well as
            // vertically through LineAlignment above.
            strFormatToPrint.Alignment = System.Drawing.StringAlignment.Far;
            strFormatToPrint.Alignment = System.Drawing.StringAlignment.Center;
            // drawTarget is one moving rectangle reused for every cell, with X, Y, Width and
            // Height changed in place, so the order of the steps below decides where each box
            // lands.
            System.Drawing.RectangleF drawTarget = new System.Drawing.RectangleF(Margin.Left, top, viewWidth, cellHeight);
            //表头两行
            for (int i = 0; i < 2; i++)
            {
                // Only rows 0 and 1 of HeaderLayout are read, so the layout must contain at least
                // two rows.
                CHeaderRow row = this.HeaderLayout.Rows[i];
                // The header width is cut into six equal units, and each branch below fills
                // exactly six units.
                float cellWidth = viewWidth / 6;
                drawTarget.X = Margin.Left;
                drawTarget.Width = cellWidth;
                // An empty row still gets one blank box over all six units, so the header keeps a
                // two-row frame.
                if (row.Cells.Count == 0)
                {
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width * 6, drawTarget.Height);
                }
                else if (row.Cells.Count == 1)
                {
                    // With one cell the row is a name box one unit wide followed by a value box
                    // five units wide, filling the row; a cell whose CellName is empty is skipped
                    // and leaves the row blank.
                    for (int j = 0; j < row.Cells.Count; j++)
                    {
                        //去标题
                        if (row.Cells[j].CellName == "")
                            continue;
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawString(row.Cells[j].CellName, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        drawTarget.X += cellWidth;
                        drawTarget.Width = cellWidth * 5;
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawString(row.Cells[j].FieldValue, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                    }
                }
                else if (row.Cells.Count == 2)
                {
                    // With two cells the four boxes go name, value, name, value at widths 1, 2, 1
                    // and 2 units; j / 2 picks the cell and j % 2 picks name or value. For
                    // example, j = 3 puts cell 1's FieldValue into a two-unit box.
                    for (int j = 0; j < 4; j++)
                    {
                        if (j % 2 == 0)
                        {
                            drawTarget.Width = cellWidth;
                            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawString(row.Cells[j / 2].CellName, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                            drawTarget.X += cellWidth;
                        }
                        else
                        {
                            drawTarget.Width = 2 * cellWidth;
                            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawString(row.Cells[j / 2].FieldValue, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                            drawTarget.X += 2 * cellWidth;
                        }
                    }
                }
                else if (row.Cells.Count == 3)
                {
                    // With three cells, six one-unit boxes alternate name and value; j = 4 shows
                    // cell 2's CellName and j = 5 its FieldValue. A row with more than three cells
                    // draws nothing, but still uses up one row height.
                    for (int j = 0; j < 6; j++)
                    {
                        //去标题
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        System.String drawString = row.Cells[j / 2].CellName;
                        if (j % 2 != 0)
                            drawString = row.Cells[j / 2].FieldValue;
                        graph.DrawString(drawString, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        drawTarget.X += cellWidth;
                    }
                }
                // Advances both the local top and the rectangle, so after the loop drawTarget.Y
                // sits just below the second header row.
                drawTarget.Y = top += cellHeight;
            }
            #endregion

            #region Downsensor,Upsensor,Monitor,2xSensor数量
            // These counts set how many columns each group title spans and how many offset cells
            // each data row draws per group.
            int downSensorNum = curTestinfo.DownOffsetNum;
            int upSensorNum = curTestinfo.UpOffsetNum;
            int monitorSensorNum = curTestinfo.MonitorOffsetNum;
            int totalSensorNum = offsetNum;
            // Column budget: three leading columns, one per sensor, three averages for each of two
            // groups, and two more when monitor sensors exist. For example, offsetNum 6 with no
            // monitor sensors gives 3 + 6 + 3 + 3 = 15 columns, each viewWidth / 15 wide.
            int colcount = 3 + // 控制力值,间隔,平均力值
                            totalSensorNum + // 各传感器位移平均值，包括中心位置
                            3 +
                            3 +
                            (monitorSensorNum > 0 ? 2 : 0);
            // DownSensor 总平均位移,下夹具,UpSenser,制器
            float cellWidthH = viewWidth / colcount;

            // The three leading columns are drawn at double height so they span both column header
            // sub-rows; Content83 and Content82 take UnitName as their format argument.
            drawTarget = new System.Drawing.RectangleF(Margin.Left, drawTarget.Y, cellWidthH, cellHeight * 2);
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content83, curTestinfo.UnitName), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += cellWidthH;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content84, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += cellWidthH;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content82, curTestinfo.UnitName), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            // Width is still cellWidthH here, so this steps past the third leading column.
            drawTarget.X += drawTarget.Width;
            drawTarget.Width = cellWidthH * downSensorNum;
            // Halving the height moves drawing into the upper sub-row, where each group title
            // spans as many columns as that group has sensors.
            drawTarget.Height /= 2;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content46, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            drawTarget.Width = cellWidthH * upSensorNum;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content45, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            if (monitorSensorNum > 0)
            {
                drawTarget.X += drawTarget.Width;
                drawTarget.Width = cellWidthH * monitorSensorNum;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content56, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                // Returns X to the first down-sensor column for the per-sensor labels. After the
                // monitor title X sits at the monitor group start, so the down and up widths are
                // subtracted; without monitors X sits at the up group start, so only the down
                // width is subtracted.
                drawTarget.X -= cellWidthH * (downSensorNum + upSensorNum);
            }
            else
            {
                drawTarget.X -= cellWidthH * downSensorNum;
            }
            // Drops into the lower sub-row, one column per sensor.
            drawTarget.Y += drawTarget.Height;
            drawTarget.Width = cellWidthH;
            for (int i = 0; i < offsetNum; i++)
            {
                // The label is the ID stored in OffsetSensorIds at position OffsetDataSeq[i],
                // parsed as an integer and increased by one; a stored "0" is labelled 1. int.Parse
                // throws on text that is not an integer.
                int sensorId = int.Parse(curTestinfo.OffsetSensorIds[curTestinfo.OffsetDataSeq[i]]) + 1;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content47, sensorId), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
            }
            // Back up to the upper sub-row; X now sits just after the last sensor column.
            drawTarget.Y -= drawTarget.Height;

            // Each average group title spans three columns.
            drawTarget.Width *= 3;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content49, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content48, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            if (monitorSensorNum > 0)
            {
                drawTarget.X += drawTarget.Width;
                drawTarget.Width = 2 * cellWidthH;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content61, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                // Returns X to the start of the first average group. After the two-column monitor
                // title X is at the monitor group start, which is 3 + 3 columns to the right;
                // without monitors X is at the second group and one three-wide step back is
                // enough.
                drawTarget.X -= 6 * cellWidthH;
            }
            else
            {
                drawTarget.X -= drawTarget.Width;
            }
            // Lower sub-row again, one column per average.
            drawTarget.Y += drawTarget.Height;
            drawTarget.Width = cellWidthH;
            //单传感器平均位移
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            // Each sub-label lines up with one per-row value: single, grade and total for the
            // first two groups, and only the last two under the monitor group.
            graph.DrawString(SelvaDex.Properties.Resources.Content50, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content51, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content52, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content50, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content51, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content52, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            if (monitorSensorNum > 0)
            {
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content51, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content52, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            }
            // mergeList receives each printed row's ControlLoad in print order, so the merge pass
            // can find runs of equal values.
            List<float> mergeList = new List<float>();
            #region 整张表内容
            int totalDownSensorNum = curTestinfo.DownOffsetNum;
            int totalUpSensorNum = curTestinfo.UpOffsetNum;
            //数据框
            // one page cal
            drawTarget = new System.Drawing.RectangleF(Margin.Left, drawTarget.Y + drawTarget.Height, drawTarget.Width, drawTarget.Height);
            // The data rectangle starts just under the column header, one column wide and one
            // cellHeight tall. totalpage is the row count divided by RowsOfPage, rounded up; for
            // example, 45 rows at 20 per page give 2 full pages plus a remainder, so 3.
            var totalpage = Controller.Data.CurSampleData.Count / RowsOfPage;
            if (Controller.Data.CurSampleData.Count % RowsOfPage != 0)
            {
                totalpage++;
            }
            //Page from 0
            var preheadpage = totalpage - (_pageCount - _curPageIndex);
            // Every page except the last ends after a full RowsOfPage block, and the last page
            // runs to the end of the data. In the same example, _curPageIndex 3 gives preheadpage
            // 2 and rows 40 to 44.
            var maxlength = _curPageIndex < _pageCount - 1 ? (preheadpage + 1) * RowsOfPage : curSampleData.Count;
            //导出等效换算时表格是两页打印，用ExportTableEquConv来判断前面还有几页数据
            if (ExportTableEquConv)
            {
                // With ExportTableEquConv one more page follows the table, so the offset shifts by
                // one and the last table page becomes _pageCount - 2. For example, _pageCount 5, 3
                // table pages and _curPageIndex 3 give preheadpage 2 and rows 40 to the end.
                preheadpage = totalpage - (_pageCount - 1 - _curPageIndex);
                maxlength = _curPageIndex < _pageCount - 2 ? (preheadpage + 1) * RowsOfPage : curSampleData.Count;
            }
            // preheadpage times the page size is the index of the first row on this page.
            for (int i = preheadpage * RowsOfPage; i < maxlength; i++)
            {
                // ControlLoad is drawn in every row here and later painted over wherever
                // consecutive rows share a value.
                mergeList.Add(curSampleData[i].ControlLoad);
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat),
                    fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                // Interval is printed with no decimals, and all offsets and averages with two.
                graph.DrawString(curSampleData[i].Interval.ToString("F0"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                // Down offsets use the first DownOffsetNum entries of OffsetDataSeq, up offsets
                // the next UpOffsetNum, and monitor offsets those after, matching the order of the
                // sensor labels in the header.
                for (int j = 0; j < totalDownSensorNum; j++)
                {
                    // 所有传感器信号偏移量
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].Offsets[curTestinfo.OffsetDataSeq[j]].ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                for (int j = 0; j < totalUpSensorNum; j++)
                {
                    // 所有上传感器信号偏移量
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].Offsets[curTestinfo.OffsetDataSeq[j + totalDownSensorNum]].ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                for (int j = 0; j < monitorSensorNum; j++)
                {
                    // 所有监控传感器信号偏移量
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].Offsets[curTestinfo.OffsetDataSeq[j + totalDownSensorNum + totalUpSensorNum]].ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                // The six averages follow in the same order as their sub-labels.
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].DownSingleAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].DownGradeAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].DownTotalAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].UpSingleAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].UpGradeAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].UpTotalAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                // Monitor averages are drawn only when colcount reserved two columns for them.
                if (monitorSensorNum > 0)
                {
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].MonitorGradeAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].MonitorTotalAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                // Returns to the left margin for the next row; after the loop drawTarget.Y lies
                // just below the last printed row, and the merge pass measures upward from there.
                drawTarget.X = Margin.Left;
                drawTarget.Y += drawTarget.Height;
            }
            // 合并单元格
            for (int i = mergeList.Count - 1; i >= 0; --i)
            {
                // The pass walks mergeList from the last row upward. For each run of equal
                // consecutive values ending at i, mergeIndex counts its rows, and the rectangle,
                // still one column wide at the left margin, is raised by that many rows. The run
                // is then painted white and redrawn as one box with the value centered.
                int mergeIndex = 1;
                drawTarget.Height = cellHeight;
                for (int j = i - 1; j >= 0; --j)
                {
                    // Rows join a run only when their float values are exactly equal.
                    if (mergeList[j] != mergeList[i])
                    {
                        // Example: loads 10, 10, 20, 20, 20. From i = 4 the run of three 20s stops
                        // at j = 1, so one three-row box covers rows 2 to 4.
                        drawTarget.Height *= mergeIndex;
                        drawTarget.Y -= drawTarget.Height;
                        graph.FillRectangle(System.Drawing.Brushes.White, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawString(mergeList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        // Setting i to j + 1 makes the outer --i land on j, the last row of the
                        // next run up, so each row is visited once.
                        i = j + 1;
                        break;
                    }
                    else
                    {
                        ++mergeIndex;
                        // A run reaching the first printed row has no differing value to stop on,
                        // so its box is drawn here. Continuing the example, i = 1 with j = 0 equal
                        // gives a two-row box over rows 0 and 1, and i then drops to 0, whose
                        // inner loop does not run. A lone top row keeps the cell drawn in the row
                        // loop.
                        if (j == 0)
                        {
                            drawTarget.Height *= mergeIndex;
                            drawTarget.Y -= drawTarget.Height;
                            graph.FillRectangle(System.Drawing.Brushes.White, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawString(mergeList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                            i = j + 1;
                            break;
                        }
                    }
                }
            }
            #endregion
            #endregion
            // Releases the GDI objects created at the start of this call.
            fontToPrint.Dispose();
            strFormatToPrint.Dispose();
            blackPen_001.Dispose();
        }

        /// <summary>
        /// Landscape counterpart of printTableDetail_Balance, with the same header, column header,
        /// paging and merge logic on a 297-wide, 210-high area. It uses RowsOfHorizontalPage for
        /// paging and can add force-sensor columns after the three leading ones.
        /// </summary>
        private void printTableDetail_Balance_rotate(ref System.Drawing.Graphics graph)
        {
            // Both transforms are prepended, so a point (x, y) drawn afterwards lands at (y, 297 -
            // x) on the page, and the 297-long side becomes the drawing's x axis; they stay on
            // graph for every call that follows.
            graph.TranslateTransform(0, 297);
            graph.RotateTransform(-90);

            var curTestinfo = Controller.Data.CurTestInfo;
            var curSampleData = Controller.Data.CurSampleData;
            var size = Controller.Data.CurSampleData.Count;
            var offsetNum = curTestinfo.OffsetNum;

            string reportTitle = string.Format(SelvaDex.Properties.Resources.Content40, (Titile.Text));
            // PrintHorizontalTitle draws the title in the rotated frame in place of PrintTitle.
            PrintHorizontalTitle(ref graph, reportTitle);

            System.Drawing.Font fontToPrint = new System.Drawing.Font("Times New Roman", SignatureTop.FontSize * CPLTGlobal.Factor,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            System.Drawing.StringFormat strFormatToPrint = new System.Drawing.StringFormat();

            System.Drawing.Pen blackPen_001 = new System.Drawing.Pen(System.Drawing.Color.Black, 0.01f);
            strFormatToPrint.LineAlignment = System.Drawing.StringAlignment.Center;
            //横向绘图
            float viewWidth = 297 - Margin.Left - Margin.Right;
            // Width and height are swapped against the portrait method to match the rotated frame.
            float viewHeight = 210 - Margin.Top - Margin.Bottom;
            float top = Margin.Top + Titile.Height * CPLTGlobal.Factor;
            float cellHeight = SignatureTop.Height * 1.2f * CPLTGlobal.Factor;

            #region 表头
            strFormatToPrint.Alignment = System.Drawing.StringAlignment.Far;
            strFormatToPrint.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.RectangleF drawTarget = new System.Drawing.RectangleF(Margin.Left, top, viewWidth, cellHeight);
            //表头两行
            for (int i = 0; i < 2; i++)
            {
                CHeaderRow row = this.HeaderLayout.Rows[i];
                float cellWidth = viewWidth / 6;
                drawTarget.X = Margin.Left;
                drawTarget.Width = cellWidth;
                if (row.Cells.Count == 0)
                {
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width * 6, drawTarget.Height);
                }
                else if (row.Cells.Count == 1)
                {
                    for (int j = 0; j < row.Cells.Count; j++)
                    {
                        //去标题
                        if (row.Cells[j].CellName == "")
                            continue;
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawString(row.Cells[j].CellName, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        drawTarget.X += cellWidth;
                        drawTarget.Width = cellWidth * 5;
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawString(row.Cells[j].FieldValue, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                    }
                }
                else if (row.Cells.Count == 2)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (j % 2 == 0)
                        {
                            drawTarget.Width = cellWidth;
                            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawString(row.Cells[j / 2].CellName, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                            drawTarget.X += cellWidth;
                        }
                        else
                        {
                            drawTarget.Width = 2 * cellWidth;
                            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawString(row.Cells[j / 2].FieldValue, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                            drawTarget.X += 2 * cellWidth;
                        }
                    }
                }
                else if (row.Cells.Count == 3)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        //去标题
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        System.String drawString = row.Cells[j / 2].CellName;
                        if (j % 2 != 0)
                            drawString = row.Cells[j / 2].FieldValue;
                        graph.DrawString(drawString, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        drawTarget.X += cellWidth;
                    }
                }
                drawTarget.Y = top += cellHeight;
            }
            #endregion

            #region Downsensor,Upsensor,Monitor,2xSensor数量
            int downSensorNum = curTestinfo.DownOffsetNum;
            int upSensorNum = curTestinfo.UpOffsetNum;
            int monitorSensorNum = curTestinfo.MonitorOffsetNum;
            int totalSensorNum = offsetNum;
            // forceSensors is read at indices 0 to 7, and a value of 1 enables that force column.
            var forceSensors = curTestinfo.sensorForceInfoStrs;
            int sensorCount = 0;
            // With SysDisplayPressure off, sensorCount stays 0, so no force columns are budgeted,
            // labelled or printed.
            if (Controller.SystemConfig.SysDisplayPressure)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (forceSensors[i] == 1)
                        sensorCount++;
                }
            }
            // Example: offsetNum 6, two force sensors enabled and no monitor sensors give 3 + 6 +
            // 2 + 3 + 3 = 17 columns.
            int colcount = 3 + // 控制力值,间隔,平均力值
                            totalSensorNum + // 各传感器位移平均值，包括中心位置
                            sensorCount + // 力值传感器
                            3 +
                            3 +
                            (monitorSensorNum > 0 ? 2 : 0);
            // DownSensor 总平均位移,下夹具,UpSenser,制器
            float cellWidthH = viewWidth / colcount;
            drawTarget = new System.Drawing.RectangleF(Margin.Left, drawTarget.Y, cellWidthH, cellHeight * 2);
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content83, curTestinfo.UnitName), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += cellWidthH;

            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content84, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += cellWidthH;

            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content82, curTestinfo.UnitName), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);

            // Height is halved before X steps forward; Width is still cellWidthH, so the step
            // covers one column.
            drawTarget.Height /= 2;
            drawTarget.X += drawTarget.Width;
            // The force group title spans sensorCount columns in the upper sub-row, with one label
            // per enabled sensor below, numbered by its index plus one.
            if (Controller.SystemConfig.SysDisplayPressure)
            {
                drawTarget.Width = cellWidthH * sensorCount;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content169, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.Y += drawTarget.Height;
                drawTarget.Width = cellWidthH;
                for (int i = 0; i < 8; i++)
                {
                    if (forceSensors[i] == 1)
                    {
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content170, i + 1), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        drawTarget.X += drawTarget.Width;
                    }
                }
                // Y returns to the upper sub-row, and X is now just past the force columns, where
                // the down group starts.
                drawTarget.Y -= drawTarget.Height;
            }

            // From here the layout matches the portrait method; the backward X steps only cover
            // sensor and average columns, so the force columns to the left are never revisited.
            drawTarget.Width = cellWidthH * downSensorNum;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content46, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            drawTarget.Width = cellWidthH * upSensorNum;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content45, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            if (monitorSensorNum > 0)
            {
                drawTarget.X += drawTarget.Width;
                drawTarget.Width = cellWidthH * monitorSensorNum;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content56, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                // Subtracting the down and up widths, or only the down width without monitors,
                // returns X to the first down-sensor column.
                drawTarget.X -= cellWidthH * (downSensorNum + upSensorNum);
            }
            else
            {
                drawTarget.X -= cellWidthH * downSensorNum;
            }
            drawTarget.Y += drawTarget.Height;
            drawTarget.Width = cellWidthH;
            for (int i = 0; i < offsetNum; i++)
            {
                // Labels use the stored sensor ID plus one, read through OffsetDataSeq so that
                // they match the data column order.
                int sensorId = int.Parse(curTestinfo.OffsetSensorIds[curTestinfo.OffsetDataSeq[i]]) + 1;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(string.Format(SelvaDex.Properties.Resources.Content47, sensorId), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
            }
            drawTarget.Y -= drawTarget.Height;

            drawTarget.Width *= 3;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content49, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content48, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            if (monitorSensorNum > 0)
            {
                drawTarget.X += drawTarget.Width;
                drawTarget.Width = 2 * cellWidthH;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content61, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                // Returns X to the first average group, as in the portrait method.
                drawTarget.X -= 6 * cellWidthH;
            }
            else
            {
                drawTarget.X -= drawTarget.Width;
            }
            drawTarget.Y += drawTarget.Height;
            drawTarget.Width = cellWidthH;
            //单传感器平均位移
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content50, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content51, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content52, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content50, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content51, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            drawTarget.X += drawTarget.Width;
            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
            graph.DrawString(SelvaDex.Properties.Resources.Content52, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            if (monitorSensorNum > 0)
            {
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content51, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(SelvaDex.Properties.Resources.Content52, fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
            }
            //考虑加载控制力和位移表格分开打印时，两个表格的加载控制力不同，需要使用不同的List
            List<float> mergeList = new List<float>();
            #region 整张表内容
            int totalDownSensorNum = curTestinfo.DownOffsetNum;
            int totalUpSensorNum = curTestinfo.UpOffsetNum;
            //数据框
            // one page cal
            drawTarget = new System.Drawing.RectangleF(Margin.Left, drawTarget.Y + drawTarget.Height, drawTarget.Width, drawTarget.Height);
            // Page count is the row count over RowsOfHorizontalPage, rounded up.
            var totalpage = Controller.Data.CurSampleData.Count / RowsOfHorizontalPage;
            if (Controller.Data.CurSampleData.Count % RowsOfHorizontalPage != 0)
            {
                totalpage++;
            }
            // Same offset rule as the portrait method: this page's index among the last totalpage
            // pages of the report.
            var preheadpage = totalpage - (_pageCount - _curPageIndex);
            var maxlength = _curPageIndex < _pageCount - 1 ? (preheadpage + 1) * RowsOfHorizontalPage : curSampleData.Count;
            //导出等效换算时表格是两页打印，用ExportTableEquConv来判断前面还有几页数据
            if (ExportTableEquConv)
            {
                // ExportTableEquConv reserves one trailing page, which shifts the offset by one
                // and makes _pageCount - 2 the last table page.
                preheadpage = totalpage - (_pageCount - 1 - _curPageIndex);
                maxlength = _curPageIndex < _pageCount - 2 ? (preheadpage + 1) * RowsOfHorizontalPage : curSampleData.Count;
            }
            // Rows from this page's first index up to maxlength are drawn; the last table page
            // takes the remainder.
            for (int i = preheadpage * RowsOfHorizontalPage; i < maxlength; i++)
            {
                //合并相同的加载控制力的数据
                //记录下来后面合并加载控制力相同的单元格
                mergeList.Add(curSampleData[i].ControlLoad);
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat),
                    fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].Interval.ToString("F0"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                // Force values come from LoadVals at the same indices that were counted for the
                // header, so disabled sensors leave no gap between columns.
                if (Controller.SystemConfig.SysDisplayPressure)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (forceSensors[j] == 1)
                        {
                            drawTarget.X += drawTarget.Width;
                            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawString(curSampleData[i].LoadVals[j].ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        }
                    }
                }
                // Offsets follow OffsetDataSeq in the order down, up, monitor, as in the header
                // labels.
                for (int j = 0; j < totalDownSensorNum; j++)
                {
                    // 所有传感器信号偏移量
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].Offsets[curTestinfo.OffsetDataSeq[j]].ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                for (int j = 0; j < totalUpSensorNum; j++)
                {
                    // 所有上传感器信号偏移量
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].Offsets[curTestinfo.OffsetDataSeq[j + totalDownSensorNum]].ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                for (int j = 0; j < monitorSensorNum; j++)
                {
                    // 所有监控传感器信号偏移量
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].Offsets[curTestinfo.OffsetDataSeq[j + totalDownSensorNum + totalUpSensorNum]].ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].DownSingleAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].DownGradeAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].DownTotalAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].UpSingleAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].UpGradeAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                drawTarget.X += drawTarget.Width;
                graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                graph.DrawString(curSampleData[i].UpTotalAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                if (monitorSensorNum > 0)
                {
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].MonitorGradeAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                    drawTarget.X += drawTarget.Width;
                    graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                    graph.DrawString(curSampleData[i].MonitorTotalAverage.ToString("F2"), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                }
                // Back to the left margin for the next row; the merge pass starts from the final
                // Y.
                drawTarget.X = Margin.Left;
                drawTarget.Y += drawTarget.Height;
            }

            // 合并单元格
            for (int i = mergeList.Count - 1; i >= 0; --i)
            {
                // Same upward run merge as the portrait method; it redraws only the first column,
                // so force and sensor columns are untouched.
                int mergeIndex = 1;
                drawTarget.Height = cellHeight;
                for (int j = i - 1; j >= 0; --j)
                {
                    // Exact float equality defines a run of equal ControlLoad values.
                    if (mergeList[j] != mergeList[i])
                    {
                        drawTarget.Height *= mergeIndex;
                        drawTarget.Y -= drawTarget.Height;
                        graph.FillRectangle(System.Drawing.Brushes.White, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                        graph.DrawString(mergeList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                        i = j + 1;
                        break;
                    }
                    else
                    {
                        ++mergeIndex;
                        // A run reaching the first printed row is closed here, since no differing
                        // value exists above it.
                        if (j == 0)
                        {
                            drawTarget.Height *= mergeIndex;
                            drawTarget.Y -= drawTarget.Height;
                            graph.FillRectangle(System.Drawing.Brushes.White, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawRectangle(blackPen_001, drawTarget.X, drawTarget.Y, drawTarget.Width, drawTarget.Height);
                            graph.DrawString(mergeList[i].ToString(Controller.SystemConfig.SysControlLoadDisplayFormat), fontToPrint, System.Drawing.Brushes.Black, drawTarget, strFormatToPrint);
                            i = j + 1;
                            break;
                        }
                    }
                }
            }
            #endregion
            #endregion
            // Releases the font, format and pen created for this call.
            fontToPrint.Dispose();
            strFormatToPrint.Dispose();
            blackPen_001.Dispose();
        }
    }
}
