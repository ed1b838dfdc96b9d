/*
 * Fills an NPOI sheet with a test's result tables in one of two layouts and prints or previews the
 * report through a PrintDocument. Each layout method writes a grade summary table (one row per
 * group from GetRecordsByGrade(true)) and optional springback rows when HaveUnLoad is set. Five
 * rows further down it writes a detailed sample table whose width follows the sensor counts in
 * CurTestInfo, and every cell gets the one style passed in. PrintPreview builds fresh print
 * objects, wires PrintDocument_PrintPage and calls calPageCount before any page is drawn. The page
 * handler then walks _curPageIndex up to _pageCount across successive PrintPage events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Compression;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BSE.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Single-side layout: the summary table fills columns 0 to 5 and shows the Up or Down
        /// averages chosen by TestType. The sample table has 3 leading columns, one column per
        /// displacement sensor and 3 average columns. Only the top-left cell of each merged region
        /// is given a value, so each label is written at the first row and column of its region.
        /// </summary>
        private void insertContent_Down_NPOI(HSSFWorkbook hssfworkbook, ISheet sheet, ICellStyle style)
        {
            CPLTTestInfo data = Controller.Data.CurTestInfo;

            // Each inner list is one grade group and is read at index 0 and at Count - 1, so an
            // empty group throws ArgumentOutOfRangeException.
            List<List<CPLTRecord>> grades = Controller.Data.GetRecordsByGrade(true);

            // The title spans columns 0 to 5, the full width of the summary table below it.
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, 5));
            IRow irow = sheet.CreateRow(0);
            ICell cell = irow.CreateCell(0);
            cell.SetCellValue(Properties.Resources.Content78);
            cell.CellStyle = style;

            // The header takes rows 1 and 2. Columns 0 and 1 are merged vertically over both rows,
            // while the pairs 2-3 and 4-5 are merged across row 1 and get their two subheaders in
            // row 2.
            irow = sheet.CreateRow(1);
            sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
            cell = irow.CreateCell(0);
            cell.SetCellValue(Properties.Resources.Content29);
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
            cell = irow.CreateCell(1);
            cell.SetCellValue(string.Format(Properties.Resources.Content23, data.UnitName));
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 3));
            cell = irow.CreateCell(2);
            cell.SetCellValue(Properties.Resources.Content30);
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 5));
            cell = irow.CreateCell(4);
            // The same TestType test that picks the Up or Down fields further down picks this
            // header.
            cell.SetCellValue(TestType == ETestType.UP_AXIS ? Properties.Resources.Content48 : Properties.Resources.Content49);
            cell.CellStyle = style;

            irow = sheet.CreateRow(2);
            cell = irow.CreateCell(2);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(3);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;
            cell = irow.CreateCell(4);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(5);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;

            // Summary data starts right after the two header rows.
            int rowCount = 3;

            // 每一级加力时间、总时间，及一侧反复平均值
            for (int i = 0; i < grades.Count; i++)
            {
                // Example: the third group (i = 2) lands on sheet row 5 and is numbered "3" in
                // column 0.
                int row = i + rowCount;
                int count = grades[i].Count;
                irow = sheet.CreateRow(row);
                cell = irow.CreateCell(0);
                cell.SetCellValue((i + 1).ToString());
                cell.CellStyle = style;
                cell = irow.CreateCell(1);
                // Load is read from the group's first record. Times and averages are read from its
                // last record.
                cell.SetCellValue(grades[i][0].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                cell.CellStyle = style;
                cell = irow.CreateCell(2);
                cell.SetCellValue(grades[i][count - 1].GradeTime.ToString("F0"));
                cell.CellStyle = style;
                cell = irow.CreateCell(3);
                cell.SetCellValue(grades[i][count - 1].TotalTime.ToString("F0"));
                cell.CellStyle = style;
                // UP_AXIS reads the Up fields. Every other test type reads the Down fields.
                if (TestType == ETestType.UP_AXIS)
                {
                    cell = irow.CreateCell(4);
                    cell.SetCellValue(grades[i][count - 1].UpGradeAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(5);
                    cell.SetCellValue(grades[i][count - 1].UpTotalAverage.ToString("F2"));
                    cell.CellStyle = style;
                }
                else
                {
                    cell = irow.CreateCell(4);
                    cell.SetCellValue(grades[i][count - 1].DownGradeAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(5);
                    cell.SetCellValue(grades[i][count - 1].DownTotalAverage.ToString("F2"));
                    cell.CellStyle = style;
                }
            }
            // rowCount now points past the summary. Example: 4 groups give 3 + 4 = 7.
            rowCount += grades.Count;

            // The springback row is written at rowCount without advancing it. The later jump of 5
            // rows counts from the same point whether or not this row exists.
            if (HaveUnLoad)
            {
                float load = 0.0F;
                float offset = 0.0F;
                float rate = 0.0F;
                // GetSpringback gets selector 0 for UP_AXIS and 1 otherwise, and its three out
                // values fill the three merged pairs of this row.
                if (TestType == ETestType.UP_AXIS)
                    Controller.Data.GetSpringback(0, out load, out offset, out rate);
                else
                    Controller.Data.GetSpringback(1, out load, out offset, out rate);
                irow = sheet.CreateRow(rowCount);
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 0, 1));
                cell = irow.CreateCell(0);
                cell.SetCellValue(string.Format(Properties.Resources.Content79, (TestType == ETestType.UP_AXIS ? Properties.Resources.Content36 : Properties.Resources.Content37), load));
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 2, 3));
                cell = irow.CreateCell(2);
                cell.SetCellValue(string.Format(Properties.Resources.Content38, offset));
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 4, 5));
                cell = irow.CreateCell(4);
                cell.SetCellValue(string.Format(Properties.Resources.Content39, rate));
                cell.CellStyle = style;
            }

            List<CPLTRecord> postData = Controller.Data.CurSampleData;
            int postDataLength = Controller.Data.CurSampleData.Count;
            int offsetNum = data.OffsetNum;            // 一侧总的位移传感器数量
            int downOffsetNum = data.DownOffsetNum;    // 远离支座的位移传感器数量
            int upOffsetNum = data.UpOffsetNum;        // 靠近支座的位移传感器数量

            // Width of the sample table: load, interval and sample load, then offsetNum sensor
            // columns, then the single, grade and total average columns. Example: offsetNum = 4
            // gives 10 columns, indices 0 to 9.
            int cellcount = 3 + offsetNum + 3;

            // Leaves blank rows between the summary and the sample table. Example: rowCount 7 puts
            // this title on row 12.
            rowCount += 5;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 0, cellcount - 1));
            irow = sheet.CreateRow(rowCount);
            cell = irow.CreateCell(0);
            cell.SetCellValue(Properties.Resources.Content80);
            cell.CellStyle = style;

            rowCount += 1;
            irow = sheet.CreateRow(rowCount);
            // Columns 0 to 2 span both header rows because their labels need no second line.
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount + 1, 0, 0));
            cell = irow.CreateCell(0);
            cell.SetCellValue(string.Format(Properties.Resources.Content41, data.UnitName));
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount + 1, 1, 1));
            cell = irow.CreateCell(1);
            cell.SetCellValue(Properties.Resources.Content42);
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount + 1, 2, 2));
            cell = irow.CreateCell(2);
            cell.SetCellValue(string.Format(Properties.Resources.Content43, data.UnitName));
            cell.CellStyle = style;

            // With sensors on both sides, two headers split the sensor columns: 3 to 3+down-1,
            // then 3+down to 3+offsetNum-1. Example: down = 2 and offsetNum = 4 give columns 3-4
            // and 5-6. Otherwise one header covers every sensor column and TestType picks its
            // label.
            if (downOffsetNum != 0 && upOffsetNum != 0)
            {
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3, 3 + downOffsetNum - 1));
                cell = irow.CreateCell(3);
                cell.SetCellValue(Properties.Resources.Content32);
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3 + downOffsetNum, 3 + offsetNum - 1));
                cell = irow.CreateCell(3 + downOffsetNum);
                cell.SetCellValue(Properties.Resources.Content31);
                cell.CellStyle = style;
            }
            else
            {
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3, 3 + offsetNum - 1));
                cell = irow.CreateCell(3);
                cell.SetCellValue((TestType == ETestType.UP_AXIS ? Properties.Resources.Content31 : Properties.Resources.Content32));
                cell.CellStyle = style;
            }

            // The averages header spans the three columns after the sensors. Example: offsetNum =
            // 4 gives columns 7 to 9.
            int column = 3 + offsetNum;
            int column1 = 3 + offsetNum + 2;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, column, column1));
            cell = irow.CreateCell(3 + offsetNum);
            cell.SetCellValue((TestType == ETestType.UP_AXIS ? Properties.Resources.Content48 : Properties.Resources.Content49));
            cell.CellStyle = style;

            rowCount += 1;
            // The second header row holds one channel label per sensor column plus the three
            // average subheaders.
            irow = sheet.CreateRow(rowCount);

            // 输出位移传感器链接通道号
            for (int j = 0; j < downOffsetNum; j++)
            {
                // OffsetDataSeq maps display position j to a sensor index, and that sensor's id is
                // parsed and shown 1-based. Example: id "0" is shown as channel 1. A non-numeric
                // id makes int.Parse throw FormatException.
                int channel = int.Parse(data.OffsetSensorIds[data.OffsetDataSeq[j]]) + 1;

                cell = irow.CreateCell(3 + j);
                cell.SetCellValue(string.Format(Properties.Resources.Content47, channel));
                cell.CellStyle = style;
            }

            // Continues from downOffsetNum to offsetNum, so the two loops together label every
            // sensor column in display order.
            for (int j = downOffsetNum; j < offsetNum; j++)
            {
                int channel = int.Parse(data.OffsetSensorIds[data.OffsetDataSeq[j]]) + 1;

                cell = irow.CreateCell(3 + j);
                cell.SetCellValue(string.Format(Properties.Resources.Content47, channel));
                cell.CellStyle = style;
            }

            // These three subheaders sit at 3+offsetNum to 3+offsetNum+2, the same columns as
            // cellcount-3 to cellcount-1 used for the data.
            cell = irow.CreateCell(3 + offsetNum);
            cell.SetCellValue(Properties.Resources.Content50);
            cell.CellStyle = style;
            cell = irow.CreateCell(3 + offsetNum + 1);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(3 + offsetNum + 2);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;

            // Sample rows begin just below the two header rows.
            rowCount += 1;

            // 数据表格
            for (int i = 0; i < postDataLength; i++)
            {
                // One sheet row per sample record, in CurSampleData order.
                irow = sheet.CreateRow(rowCount + i);
                cell = irow.CreateCell(0);
                cell.SetCellValue(postData[i].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                cell.CellStyle = style;
                cell = irow.CreateCell(1);
                cell.SetCellValue(postData[i].Interval.ToString("F0"));
                cell.CellStyle = style;
                cell = irow.CreateCell(2);
                cell.SetCellValue(postData[i].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                cell.CellStyle = style;

                for (int j = 0; j < downOffsetNum; j++)
                {
                    cell = irow.CreateCell(3 + j);
                    // Offsets are read through the same OffsetDataSeq mapping as the channel
                    // labels, so each value sits under the label of its own sensor.
                    cell.SetCellValue(postData[i].Offsets[data.OffsetDataSeq[j]].ToString("F2"));
                    cell.CellStyle = style;
                }

                for (int j = downOffsetNum; j < offsetNum; j++)
                {
                    cell = irow.CreateCell(3 + j);
                    cell.SetCellValue(postData[i].Offsets[data.OffsetDataSeq[j]].ToString("F2"));
                    cell.CellStyle = style;
                }

                if (TestType == ETestType.UP_AXIS)
                {
                    // cellcount - 3 equals 3 + offsetNum, the first column after the sensors.
                    cell = irow.CreateCell(cellcount - 3);
                    cell.SetCellValue(postData[i].UpSingleAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(cellcount - 2);
                    cell.SetCellValue(postData[i].UpGradeAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(cellcount - 1);
                    cell.SetCellValue(postData[i].UpTotalAverage.ToString("F2"));
                    cell.CellStyle = style;
                }
                else
                {
                    cell = irow.CreateCell(cellcount - 3);
                    cell.SetCellValue(postData[i].DownSingleAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(cellcount - 2);
                    cell.SetCellValue(postData[i].DownGradeAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(cellcount - 1);
                    cell.SetCellValue(postData[i].DownTotalAverage.ToString("F2"));
                    cell.CellStyle = style;
                }
            }
        }

        /// <summary>
        /// Balanced layout: Down and Up averages side by side, plus two monitor columns when
        /// MonitorOffsetNum &gt; 0. The summary is 8 columns wide, or 10 with monitor columns. The
        /// sample table places the monitor sensors after the down and up sensors, inside offsetNum,
        /// and adds Down, Up and monitor average groups after them.
        /// </summary>
        private void insertContent_Balance_NPOI(ISheet sheet, ICellStyle style)
        {
            CPLTTestInfo data = Controller.Data.CurTestInfo;
            List<List<CPLTRecord>> grades = Controller.Data.GetRecordsByGrade(true);
            int monitorOffsetNum = data.MonitorOffsetNum;

            // The title width follows whether the monitor pair (columns 8 and 9) will exist.
            if (monitorOffsetNum > 0)
            {
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, 9));
            }
            else
            {
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, 7));
            }

            IRow irow = sheet.CreateRow(0);
            ICell cell = irow.CreateCell(0);
            cell.SetCellValue(Properties.Resources.Content78);
            cell.CellStyle = style;

            irow = sheet.CreateRow(1);
            sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
            cell = irow.CreateCell(0);
            cell.SetCellValue(Properties.Resources.Content29);
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
            cell = irow.CreateCell(1);
            cell.SetCellValue(string.Format(Properties.Resources.Content43, data.UnitName));
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 3));
            cell = irow.CreateCell(2);
            cell.SetCellValue(Properties.Resources.Content30);
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 5));
            cell = irow.CreateCell(4);
            cell.SetCellValue(Properties.Resources.Content49);
            cell.CellStyle = style;
            // Summary columns 4-5 carry the Down averages and columns 6-7 the Up averages,
            // matching the data loop below.
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 6, 7));
            cell = irow.CreateCell(6);
            cell.SetCellValue(Properties.Resources.Content48);
            cell.CellStyle = style;

            // The monitor pair gets a header only when monitor sensors exist, keeping it in step
            // with the title width and the data cells.
            if (monitorOffsetNum > 0)
            {
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 8, 9));
                cell = irow.CreateCell(8);
                cell.SetCellValue(Properties.Resources.Content61);
                cell.CellStyle = style;
            }

            irow = sheet.CreateRow(2);
            cell = irow.CreateCell(2);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(3);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;
            cell = irow.CreateCell(4);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(5);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;
            cell = irow.CreateCell(6);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(7);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;
            if (monitorOffsetNum > 0)
            {
                cell = irow.CreateCell(8);
                cell.SetCellValue(Properties.Resources.Content51);
                cell.CellStyle = style;
                cell = irow.CreateCell(9);
                cell.SetCellValue(Properties.Resources.Content52);
                cell.CellStyle = style;
            }

            int rowCount = 3;

            // 每一级加力时间、总时间，及一侧反复平均值
            for (int i = 0; i < grades.Count; i++)
            {
                int row = i + rowCount;
                int count = grades[i].Count;
                irow = sheet.CreateRow(row);
                cell = irow.CreateCell(0);
                cell.SetCellValue((i + 1).ToString());
                cell.CellStyle = style;
                cell = irow.CreateCell(1);
                cell.SetCellValue(grades[i][0].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                cell.CellStyle = style;
                cell = irow.CreateCell(2);
                cell.SetCellValue(grades[i][count - 1].GradeTime.ToString("F0"));
                cell.CellStyle = style;
                cell = irow.CreateCell(3);
                cell.SetCellValue(grades[i][count - 1].TotalTime.ToString("F0"));
                cell.CellStyle = style;
                cell = irow.CreateCell(4);
                cell.SetCellValue(grades[i][count - 1].DownGradeAverage.ToString("F2"));
                cell.CellStyle = style;
                cell = irow.CreateCell(5);
                cell.SetCellValue(grades[i][count - 1].DownTotalAverage.ToString("F2"));
                cell.CellStyle = style;
                cell = irow.CreateCell(6);
                cell.SetCellValue(grades[i][count - 1].UpGradeAverage.ToString("F2"));
                cell.CellStyle = style;
                cell = irow.CreateCell(7);
                cell.SetCellValue(grades[i][count - 1].UpTotalAverage.ToString("F2"));
                cell.CellStyle = style;
                // The monitor columns have grade and total averages only, with no single-reading
                // column.
                if (monitorOffsetNum > 0)
                {
                    cell = irow.CreateCell(8);
                    cell.SetCellValue(grades[i][count - 1].MonitorGradeAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(9);
                    cell.SetCellValue(grades[i][count - 1].MonitorTotalAverage.ToString("F2"));
                    cell.CellStyle = style;
                }
            }
            rowCount += grades.Count;

            // Two springback rows are written, the first with selector 1 and the second with
            // selector 0. Each row uses the merged spans 0-2, 3-5 and 6-7.
            if (HaveUnLoad)
            {
                float load = 0.0F;
                float offset = 0.0F;
                float rate = 0.0F;
                if (TestType == ETestType.UP_AXIS)
                    Controller.Data.GetSpringback(0, out load, out offset, out rate);
                else
                    Controller.Data.GetSpringback(1, out load, out offset, out rate);
                // This call sets the values written into the first springback row.
                Controller.Data.GetSpringback(1, out load, out offset, out rate);
                irow = sheet.CreateRow(rowCount);
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 0, 2));
                cell = irow.CreateCell(0);
                cell.SetCellValue(string.Format(Properties.Resources.Content59, load));
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3, 5));
                cell = irow.CreateCell(3);
                cell.SetCellValue(string.Format(Properties.Resources.Content60, offset));
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 6, 7));
                cell = irow.CreateCell(6);
                cell.SetCellValue(string.Format(Properties.Resources.Content39, rate));
                cell.CellStyle = style;
                // Moves to the second springback row. rowCount is not advanced after it, so the
                // gap of 5 below counts from that row.
                rowCount += 1;

                Controller.Data.GetSpringback(0, out load, out offset, out rate);
                irow = sheet.CreateRow(rowCount);
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 0, 2));
                cell = irow.CreateCell(0);
                cell.SetCellValue(string.Format(Properties.Resources.Content57, load));
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3, 5));
                cell = irow.CreateCell(3);
                cell.SetCellValue(string.Format(Properties.Resources.Content58, offset));
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 6, 7));
                cell = irow.CreateCell(6);
                cell.SetCellValue(string.Format(Properties.Resources.Content39, rate));
                cell.CellStyle = style;
            }

            List<CPLTRecord> postData = Controller.Data.CurSampleData;
            int postDataLength = Controller.Data.CurSampleData.Count;
            int offsetNum = data.OffsetNum;            // 一侧总的位移传感器数量

            // Width: 3 leading columns, offsetNum sensor columns, then 3 Down averages, 3 Up
            // averages and 2 monitor averages if any. Example: offsetNum = 5 with monitors gives 3
            // + 5 + 3 + 3 + 2 = 16 columns, indices 0 to 15.
            int cellcount = 3 + offsetNum + 3 + 3 + ((monitorOffsetNum > 0) ? 2 : 0);
            int downOffsetNum = data.DownOffsetNum;    // 远离支座的位移传感器数量
            int upOffsetNum = data.UpOffsetNum;        // 靠近支座的位移传感器数量

            rowCount += 5;
            // The title spans every column of the sample table, computed above.
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 0, cellcount - 1));
            irow = sheet.CreateRow(rowCount);
            cell = irow.CreateCell(0);
            cell.SetCellValue(Properties.Resources.Content80);
            cell.CellStyle = style;

            rowCount += 1;
            irow = sheet.CreateRow(rowCount);
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount + 1, 0, 0));
            cell = irow.CreateCell(0);
            cell.SetCellValue(string.Format(Properties.Resources.Content41, data.UnitName));
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount + 1, 1, 1));
            cell = irow.CreateCell(1);
            cell.SetCellValue(Properties.Resources.Content42);
            cell.CellStyle = style;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount + 1, 2, 2));
            cell = irow.CreateCell(2);
            cell.SetCellValue(string.Format(Properties.Resources.Content43, data.UnitName));
            cell.CellStyle = style;
            // Monitor sensors are the last offsetNum - down - up sensor columns. Example: down =
            // 2, up = 2, offsetNum = 5 puts the monitor header on column 7.
            if (monitorOffsetNum > 0)
            {
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, (3 + downOffsetNum + upOffsetNum), 3 + offsetNum - 1));
                cell = irow.CreateCell(3 + downOffsetNum + upOffsetNum);
                cell.SetCellValue(Properties.Resources.Content56);
                cell.CellStyle = style;
            }

            // Same split as the single-side layout, but the second span stops at 3+down+up-1 so
            // the monitor columns keep their own header.
            if (downOffsetNum != 0 && upOffsetNum != 0)
            {
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3, 3 + downOffsetNum - 1));
                cell = irow.CreateCell(3);
                cell.SetCellValue(Properties.Resources.Content46);
                cell.CellStyle = style;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3 + downOffsetNum, 3 + downOffsetNum + upOffsetNum - 1));
                cell = irow.CreateCell(3 + downOffsetNum);
                cell.SetCellValue(Properties.Resources.Content45);
                cell.CellStyle = style;
            }
            else
            {
                // Without both sides, one header covers all non-monitor sensor columns, ending at
                // 3+offsetNum-monitorOffsetNum-1.
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, 3, 3 + offsetNum - monitorOffsetNum - 1));
                cell = irow.CreateCell(3);
                cell.SetCellValue((TestType == ETestType.UP_AXIS ? Properties.Resources.Content45 : Properties.Resources.Content46));
                cell.CellStyle = style;
            }

            // Down averages header spans 3+offsetNum to 3+offsetNum+2. Example: offsetNum = 5
            // gives columns 8 to 10.
            int column = 3 + offsetNum;
            int column1 = 3 + offsetNum + 2;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, column, column1));
            cell = irow.CreateCell(3 + offsetNum);
            cell.SetCellValue(Properties.Resources.Content49);
            cell.CellStyle = style;

            // Up averages header follows on the next three columns. Example: offsetNum = 5 gives
            // columns 11 to 13.
            column = 3 + offsetNum + 3;
            column1 = 3 + offsetNum + 5;
            sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, column, column1));
            cell = irow.CreateCell(3 + offsetNum + 3);
            cell.SetCellValue(Properties.Resources.Content48);
            cell.CellStyle = style;

            if (monitorOffsetNum > 0)
            {
                // The monitor header spans 3+offsetNum+6 to 3+offsetNum+7. Example: offsetNum = 5
                // gives columns 14 to 15, the last two columns counted in cellcount.
                column = 3 + offsetNum + 3 + 3;
                column1 = 3 + offsetNum + 5 + 2;
                sheet.AddMergedRegion(new CellRangeAddress(rowCount, rowCount, column, column1));
                cell = irow.CreateCell(3 + offsetNum + 3 + 3);
                cell.SetCellValue(Properties.Resources.Content61);
                cell.CellStyle = style;
            }

            rowCount += 1;
            irow = sheet.CreateRow(rowCount);

            // 输出位移传感器链接通道号
            for (int j = 0; j < downOffsetNum; j++)
            {
                int channel = int.Parse(data.OffsetSensorIds[data.OffsetDataSeq[j]]) + 1;

                cell = irow.CreateCell(3 + j);
                cell.SetCellValue(string.Format(Properties.Resources.Content47, channel));
                cell.CellStyle = style;
            }

            for (int j = downOffsetNum; j < downOffsetNum + upOffsetNum; j++)
            {
                int channel = int.Parse(data.OffsetSensorIds[data.OffsetDataSeq[j]]) + 1;

                cell = irow.CreateCell(3 + j);
                cell.SetCellValue(string.Format(Properties.Resources.Content47, channel));
                cell.CellStyle = style;
            }

            for (int j = downOffsetNum + upOffsetNum; j < offsetNum; j++)
            {
                int channel = int.Parse(data.OffsetSensorIds[data.OffsetDataSeq[j]]) + 1;

                cell = irow.CreateCell(3 + j);
                cell.SetCellValue(string.Format(Properties.Resources.Content47, channel));
                cell.CellStyle = style;
            }

            cell = irow.CreateCell(3 + offsetNum);
            cell.SetCellValue(Properties.Resources.Content50);
            cell.CellStyle = style;
            cell = irow.CreateCell(3 + offsetNum + 1);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(3 + offsetNum + 2);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;

            // The Up subheaders repeat the Down set, three columns further right.
            cell = irow.CreateCell(3 + offsetNum + 3);
            cell.SetCellValue(Properties.Resources.Content50);
            cell.CellStyle = style;
            cell = irow.CreateCell(3 + offsetNum + 4);
            cell.SetCellValue(Properties.Resources.Content51);
            cell.CellStyle = style;
            cell = irow.CreateCell(3 + offsetNum + 5);
            cell.SetCellValue(Properties.Resources.Content52);
            cell.CellStyle = style;
            // The monitor group gets only grade and total subheaders, matching its two data
            // columns.
            if (monitorOffsetNum > 0)
            {
                cell = irow.CreateCell(3 + offsetNum + 6);
                cell.SetCellValue(Properties.Resources.Content51);
                cell.CellStyle = style;
                cell = irow.CreateCell(3 + offsetNum + 7);
                cell.SetCellValue(Properties.Resources.Content52);
                cell.CellStyle = style;
            }
            rowCount += 1;

            // 数据表格
            for (int i = 0; i < postDataLength; i++)
            {
                // One row per sample record. Columns follow the header order: leading values,
                // sensors, Down, Up, then monitor averages.
                irow = sheet.CreateRow(rowCount + i);
                cell = irow.CreateCell(0);
                cell.SetCellValue(postData[i].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                cell.CellStyle = style;
                cell = irow.CreateCell(1);
                cell.SetCellValue(postData[i].Interval.ToString("F0"));
                cell.CellStyle = style;
                cell = irow.CreateCell(2);
                cell.SetCellValue(postData[i].SampleLoad.ToString(Controller.SystemConfig.SysSampleDisplayFormat));
                cell.CellStyle = style;

                for (int j = 0; j < downOffsetNum; j++)
                {
                    cell = irow.CreateCell(3 + j);
                    cell.SetCellValue(postData[i].Offsets[data.OffsetDataSeq[j]].ToString("F2"));
                    cell.CellStyle = style;
                }

                for (int j = downOffsetNum; j < downOffsetNum + upOffsetNum; j++)
                {
                    cell = irow.CreateCell(3 + j);
                    cell.SetCellValue(postData[i].Offsets[data.OffsetDataSeq[j]].ToString("F2"));
                    cell.CellStyle = style;
                }

                for (int j = downOffsetNum + upOffsetNum; j < offsetNum; j++)
                {
                    cell = irow.CreateCell(3 + j);
                    cell.SetCellValue(postData[i].Offsets[data.OffsetDataSeq[j]].ToString("F2"));
                    cell.CellStyle = style;
                }

                // Down averages always precede Up averages, whatever TestType is.
                cell = irow.CreateCell(3 + offsetNum);
                cell.SetCellValue(postData[i].DownSingleAverage.ToString("F2"));
                cell.CellStyle = style;
                cell = irow.CreateCell(3 + offsetNum + 1);
                cell.SetCellValue(postData[i].DownGradeAverage.ToString("F2"));
                cell.CellStyle = style;
                cell = irow.CreateCell(3 + offsetNum + 2);
                cell.SetCellValue(postData[i].DownTotalAverage.ToString("F2"));
                cell.CellStyle = style;

                cell = irow.CreateCell(3 + offsetNum + 3);
                cell.SetCellValue(postData[i].UpSingleAverage.ToString("F2"));
                cell.CellStyle = style;
                cell = irow.CreateCell(3 + offsetNum + 4);
                cell.SetCellValue(postData[i].UpGradeAverage.ToString("F2"));
                cell.CellStyle = style;
                cell = irow.CreateCell(3 + offsetNum + 5);
                cell.SetCellValue(postData[i].UpTotalAverage.ToString("F2"));
                cell.CellStyle = style;
                // Written only when monitor sensors exist, filling the last two columns counted in
                // cellcount.
                if (monitorOffsetNum > 0)
                {
                    cell = irow.CreateCell(3 + offsetNum + 6);
                    cell.SetCellValue(postData[i].MonitorGradeAverage.ToString("F2"));
                    cell.CellStyle = style;
                    cell = irow.CreateCell(3 + offsetNum + 7);
                    cell.SetCellValue(postData[i].MonitorTotalAverage.ToString("F2"));
                    cell.CellStyle = style;
                }
            }
        }

        /// <summary>
        /// Each call creates a new PrintDocument and new dialogs, so handlers are never attached
        /// twice to the same objects. calPageCount runs before the dialog is shown so that
        /// _pageCount is set before the first PrintPage event. With print set, the document prints
        /// only when the print dialog returns OK. Otherwise the preview dialog renders the pages
        /// through the same PrintPage handler. Any exception is shown in an error message box with
        /// its message appended.
        /// </summary>
        public override void PrintPreview(bool print)
        {
            try
            {
                PrintDoc = new PrintDocument();
                PrintPrevDlg = new PrintPreviewDlg();
                PrintDlg = new PrintDialog();

                // PaperSize takes hundredths of an inch, so 827 by 1169 is 8.27 by 11.69 inches.
                // RawKind is then set so the size is reported as A4.
                PrintDoc.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("PaperA4", 827, 1169);
                PrintDoc.DefaultPageSettings.PaperSize.RawKind = (int)PaperKind.A4;
                PrintDoc.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
                PrintPrevDlg.Document = PrintDoc;
                // Double-click and mouse-wheel handlers on the preview control change its zoom.
                PrintPrevDlg.PrintPreviewControl.DoubleClick += new EventHandler(PrintPreview_Zoom);
                PrintPrevDlg.PrintPreviewControl.MouseWheel += new MouseEventHandler(PrintPreview_MouseWheel);
                calPageCount();
                if (print)  // true-直接打印(弹出打印对话Dlg), false-显示打印预览
                {
                    // AllowSomePages lets the user pick a page range, which
                    // PrintDocument_PrintPage reads back from PrinterSettings.
                    PrintDlg.AllowSomePages = true;
                    PrintDlg.ShowHelp = true;
                    PrintDlg.UseEXDialog = true;
                    PrintDlg.Document = PrintDoc;
                    DialogResult result = PrintDlg.ShowDialog();
                    if (result == DialogResult.OK) 
                    {
                        PrintDoc.Print(); 
                    } 
                }
                else
                {
                    PrintPrevDlg.WindowState = FormWindowState.Maximized;
                    // The preview opens maximized at 100% zoom.
                    PrintPrevDlg.PrintPreviewControl.Zoom = 1.0;
                    DialogResult result1 = PrintPrevDlg.ShowDialog();
                }
            }
            catch (System.Exception Exeption) 
            { 
                MessageBox.Show(Properties.Resources.Content81 + Exeption.Message, Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// Runs once per page. It sets up a millimetre coordinate system, draws the header, footer,
        /// page number and content, then decides whether another page follows. _curPageIndex
        /// carries the page position between events and is reset to 0 after the last page, so the
        /// next print or preview starts again from the first page.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // DpiX is read once here and used below for the preview scale.
            float dpi = g.DpiX;

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // SmoothingMode None keeps lines unantialiased, while text and images use the
            // high-quality modes set above.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            // Clears the page to white before anything is drawn.
            g.Clear(Color.White);
            // Millimetres through the world transform, fonts in world units: libgdiplus places text in the surface's
            // own unit (pixels on a preview page, points on a printer page), whatever the page unit. Mono's printer
            // hands the same Graphics to every page, so the transform is set anew.
            g.ResetTransform();
            // IsPreview is true when the pages are drawn for the preview dialog rather than sent
            // to a printer.
            bool preview = ((PrintDocument)sender).PrintController.IsPreview;
            g.PageUnit = preview ? GraphicsUnit.Pixel : GraphicsUnit.Point;
            // One millimetre becomes dpi / 25.4 device units. Example: a 96 dpi preview gives
            // about 3.78 pixels per mm, and a printer page gives 72 / 25.4, about 2.835 points per
            // mm.
            g.ScaleTransform((preview ? dpi : 72) / 25.4f, (preview ? g.DpiY : 72) / 25.4f);

            // 打印对话框选了页码范围时，从其第一页印到其最后一页
            PrinterSettings printer = ((PrintDocument)sender).PrinterSettings;
            bool somePages = printer.PrintRange == PrintRange.SomePages;
            // Skips ahead to the first requested page. Example: FromPage 3 sets the index to 2,
            // and an index already past it is left unchanged.
            if (somePages && _curPageIndex < printer.FromPage - 1) _curPageIndex = printer.FromPage - 1;

            // Every page gets the header, footer and page number before the content is drawn.
            PrintHeader(ref g);
            PrintFooter(ref g);
            PrintPageNum(ref g, _curPageIndex);
            printReportContent(ref g);

            _curPageIndex++;
            // The last page is min(ToPage, _pageCount) for a range and _pageCount otherwise.
            // Example: _pageCount 5 and range 2-3 print indices 1 and 2, then 3 >= 3 stops the
            // job.
            if (_curPageIndex >= (somePages ? Math.Min(printer.ToPage, _pageCount) : _pageCount))
            {
                e.HasMorePages = false;
                // Resetting the index lets the same PrintDocument be rendered again from page one,
                // for example when the preview redraws or the job is printed after a preview.
                _curPageIndex = 0;
            }
            else
            {
                e.HasMorePages = true;
            }
        }
    }

}
