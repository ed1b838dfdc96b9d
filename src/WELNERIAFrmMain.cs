/*
 * Main window of a load-test viewer. It opens PLT/PLM files into a new CPLTController, builds the
 * column layout of the summary, detail and equivalent-conversion grids from the test's gauge
 * counts and display settings, and fills them from per-grade records. Cell, record and grade edits
 * go to the controller, whose events (wired in openFile) call refreshAll; refreshAll rebuilds the
 * grid layouts when asked and then refills tables and curves. The summary grid has a parallel
 * DataTable that keeps user edits; once SummaryDataModified is set, refreshes show the saved rows
 * instead of recomputed averages until another file is opened. Detail rows can leave out zero-hour
 * records, so several handlers map between displayed rows and CurSampleData indexes with IndexOf.
 * The form also keeps a recent-files list and handles settings dialogs, reports, cloud sharing,
 * update checks and switching the interface language at run time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class WELNERIAFrmMain : Form
    {
        #region crit
        /// <summary>
        /// Rebuilds the dgvSummary columns: sequence, grade load, two elapsed-time columns under
        /// one span header, then a current-grade/total pair for each offset group (down, up,
        /// monitor) whose count is above zero. refreshTableSummaryData finds these columns by name
        /// and by index, so its positions follow this order; with down and up groups both present,
        /// the up pair lands at indexes 6 and 7.
        /// </summary>
        public void InitTableSummaryFormat()
        {
            TextUtil.WriteLog("debug.log", "WELNERIAFrmMain::InitTableSummaryFormat()...");

            // Columns and span information are cleared together, so each call, for example after a
            // language switch or a settings change, starts from an empty layout.
            dgvSummary.Columns.Clear();
            dgvSummary.ClearSpanInfo();
            lstTableSummaryHeaderText = new List<string>();

            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.Name = "ColSeq";
            column.HeaderText = Resources.Content29;
            column.DefaultCellStyle.BackColor = SystemColors.Control;
            column.Width = 80;
            dgvSummary.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "ColCtrlLoad";
            string formatCtrlLoad = Resources.Content161;     //"分级荷载 (kN)"
            // A non-zero OffsetNum switches the load header to a format resource filled with the
            // test's own unit name instead of the fixed kN text.
            if (_controller.Data.CurTestInfo.OffsetNum > 0)
            {
                formatCtrlLoad = string.Format(Resources.Content82, _controller.Data.CurTestInfo.UnitName);
            }
            column.HeaderText = formatCtrlLoad;
            column.Width = 120;
            dgvSummary.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "ColTimeCurGrade";
            column.HeaderText = Resources.Content51;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvSummary.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "ColTimeTotal";
            column.HeaderText = Resources.Content52;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvSummary.Columns.Add(column);

            // The span starts at column 2 and covers the two time columns just added, so it has to
            // come after they are inserted.
            dgvSummary.AddSpanHeader(2, 2, Resources.Content30);   //历时

            //downoffset
            if (_controller.Data.CurTestInfo.DownOffsetNum > 0)
            {
                column = new DataGridViewTextBoxColumn();
                column.Name = "ColDownOffsetCurGrade";
                column.HeaderText = Resources.Content51;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvSummary.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = "ColDownOffsetTotal";
                column.HeaderText = Resources.Content52;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvSummary.Columns.Add(column);

                // Columns.Count - 2 is the index of the first column of the pair just added, so
                // the group header covers exactly this pair wherever the earlier optional groups
                // have placed it.
                dgvSummary.AddSpanHeader(dgvSummary.Columns.Count - 2, 2, Resources.Content49);   //下沉平均值
            }

            //upoffset
            if (_controller.Data.CurTestInfo.UpOffsetNum > 0)
            {
                column = new DataGridViewTextBoxColumn();
                column.Name = "ColUpOffsetCurGrade";
                column.HeaderText = Resources.Content51;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvSummary.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = "ColUpOffsetTotal";
                column.HeaderText = Resources.Content52;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvSummary.Columns.Add(column);

                dgvSummary.AddSpanHeader(dgvSummary.Columns.Count - 2, 2, Resources.Content48);    //回弹平均值
            }

            //monioffset
            if (_controller.Data.CurTestInfo.MonitorOffsetNum > 0)
            {
                column = new DataGridViewTextBoxColumn();
                column.Name = "ColMoniOffsetCurGrade";
                column.HeaderText = Resources.Content51;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvSummary.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = "ColMoniOffsetTotal";
                column.HeaderText = Resources.Content52;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvSummary.Columns.Add(column);

                dgvSummary.AddSpanHeader(dgvSummary.Columns.Count - 2, 2, Resources.Content61);    //i号百分表平均值
            }

            // The cast holds because every column added above is a DataGridViewTextBoxColumn.
            // Sorting is turned off so row order stays equal to grade order, which CellEndEdit and
            // the summary click handler rely on when they use RowIndex as a grade position.
            foreach (DataGridViewTextBoxColumn col in dgvSummary.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            // A fixed 50-pixel header row, the same height given to dgvDetail and dgvEco.
            dgvSummary.ColumnHeadersHeight = 50;
        }

        /// <summary>
        /// Rebuilds the dgvDetail columns in this order: load, optional time, interval, sample
        /// load, optional pressure columns, one column per gauge grouped as down, up and monitor,
        /// then a time/grade/total triple for each group present. refreshTableDetailData adds rows
        /// positionally from an object array, so it must push values in the same order and under
        /// the same settings checks. txtInput_KeyPress reads the name "ColTime" and recordValueEdit
        /// reads the sample-load and gauge column names.
        /// </summary>
        public void InitTableDetailFormat()
        {
            TextUtil.WriteLog("debug.log", "WELNERIAFrmMain::InitTableDetailFormat()...");

            // The overlay editor is hidden first because its Tag holds a column/row position from
            // the layout that is about to be replaced.
            txtInput.Visible = false;
            dgvDetail.Columns.Clear();
            dgvDetail.MergeColumnNames.Clear();
            dgvDetail.ClearSpanInfo();

            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.Name = "ColCtrlLoad";
            // The "\r\n" puts the unit on a second header line.
            string formatCtrlLoad = Resources.Content162 + "\r\n(kN)";
            if (_controller.Data.CurTestInfo.OffsetNum > 0)
            {
                formatCtrlLoad = Resources.Content162 + string.Format("\r\n({0})", _controller.Data.CurTestInfo.UnitName);
            }
            column.HeaderText = formatCtrlLoad;  //分级荷载
            column.DefaultCellStyle.BackColor = SystemColors.Control;
            column.Width = 80;
            dgvDetail.Columns.Add(column);

            {
                // When SysDisplayTime is off there is no ColTime column and every later column
                // moves one place left; refreshTableDetailData skips the time value under the same
                // setting.
                if (_controller.SystemConfig.SysDisplayTime)
                {
                    column = new DataGridViewTextBoxColumn();
                    column.Name = "ColTime";
                    column.HeaderText = Resources.Content85; //时间
                    column.Width = 80;
                    dgvDetail.Columns.Add(column);
                }

                column = new DataGridViewTextBoxColumn();
                column.Name = "ColInterval";
                column.HeaderText = Resources.Content163 + "\r\n(min)"; //历时

                column.Width = 80;
                dgvDetail.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = "ColSampleLoad";
                string formatSampleLoad = Resources.Content164 + "\r\n（kN）";        //采样荷载
                if (_controller.Data.CurTestInfo.OffsetNum > 0)
                {
                    formatSampleLoad = Resources.Content164 + string.Format("\r\n({0})", _controller.Data.CurTestInfo.UnitName);
                }
                column.HeaderText = formatSampleLoad;

                column.Width = 80;
                dgvDetail.Columns.Add(column);

                if (_controller.SystemConfig.SysDisplayPressure)
                {
                    // sensorPressureType 2 replaces the single MPa pressure column with one column
                    // per enabled front sensor; any other type keeps the single column.
                    if (_controller.Data.CurTestInfo.sensorPressureType != 2)     //前端压力值
                    {
                        column = new DataGridViewTextBoxColumn();
                        column.Name = "ColPressure";
                        column.HeaderText = Resources.Content165 + "\r\n(MPa)";   //压力
                        column.Width = 80;
                        dgvDetail.Columns.Add(column);
                    }
                    else if (_controller.Data.CurTestInfo.sensorPressureType == 2)  //使能前端的传感器
                    {
                        int iSensorCount = 0;
                        // Scans eight sensor slots; slot i gets column ColWPressure{i} with header
                        // number i+1. For flags [1,0,1,0,0,0,0,0] this adds ColWPressure0 and
                        // ColWPressure2, labelled 1 and 3, and the span header then covers those
                        // two columns.
                        for (int i = 0; i < 8; i++)
                        {
                            //如果前端压力传感器启用，则显示列
                            if (_controller.Data.CurTestInfo.sensorForceInfoStrs[i] == 1)
                            {
                                iSensorCount++;
                                column = new DataGridViewTextBoxColumn();
                                column.Name = string.Format("ColWPressure{0}", i);
                                formatCtrlLoad = string.Format(Resources.Content170, i + 1);
                                column.HeaderText = formatCtrlLoad;
                                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                dgvDetail.Columns.Add(column);
                            }
                        }
                        // The iSensorCount sensor columns were appended last, so Columns.Count -
                        // iSensorCount is the first of them.
                        dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - iSensorCount, iSensorCount, Resources.Content169);   //"前端压力 p1"
                    }
                }
            }

            //add column by offset type
            int nDownOffsetNum, nUpOffsetNum, nMonitorOffsetNum;
            nDownOffsetNum = _controller.Data.CurTestInfo.DownOffsetNum;
            nUpOffsetNum = _controller.Data.CurTestInfo.UpOffsetNum;
            nMonitorOffsetNum = _controller.Data.CurTestInfo.MonitorOffsetNum;

            // Column names count gauges within each group (ColDownOffset0, ColUpOffset0, …), while
            // the header labels number the gauges across all groups.
            if (nDownOffsetNum > 0)
            {
                for (int i = 0; i < nDownOffsetNum; i++)
                {
                    column = new DataGridViewTextBoxColumn();
                    column.Name = string.Format("ColDownOffset{0}", i);
                    // With OffsetNum 0 the labels run on from 1; the up and monitor loops below
                    // start after nDownOffsetNum and after nDownOffsetNum + nUpOffsetNum.
                    if (_controller.Data.CurTestInfo.OffsetNum == 0)
                    {
                        formatCtrlLoad = string.Format(Resources.Content47, i + 1);       //百分表
                    }
                    else
                    {
                        //使用推杆固定表的序列索引来定位自定义的标签序号
                        //如：设置了3，5，6为下表，则对应的值为2，4，5；
                        //通过下面的转换后，这三为显示百分表值为3，5，6
                        formatCtrlLoad = string.Format(Resources.Content47, int.Parse(_controller.Data.CurTestInfo.OffsetSensorIds[
                            _controller.Data.CurTestInfo.OffsetDataSeq[i]]) + 1);       //百分表
                    }
                    column.HeaderText = formatCtrlLoad;
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvDetail.Columns.Add(column);
                }
                dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - nDownOffsetNum, nDownOffsetNum, Resources.Content46);      //下沉值
            }

            if (nUpOffsetNum > 0)
            {
                for (int i = 0; i < nUpOffsetNum; i++)
                {
                    column = new DataGridViewTextBoxColumn();
                    column.Name = string.Format("ColUpOffset{0}", i);
                    if (_controller.Data.CurTestInfo.OffsetNum == 0)
                    {
                        // Example: with 2 down gauges, the first up gauge is labelled 3.
                        formatCtrlLoad = string.Format(Resources.Content47, i + nDownOffsetNum + 1);       //百分表
                    }
                    else
                    {
                        // OffsetDataSeq is read straight through the groups in the order down, up,
                        // monitor, so the up group starts at position nDownOffsetNum;
                        // refreshTableDetailData reads the gauge values through the same sequence.
                        formatCtrlLoad = string.Format(Resources.Content47, int.Parse(_controller.Data.CurTestInfo.OffsetSensorIds[
                            _controller.Data.CurTestInfo.OffsetDataSeq[i + nDownOffsetNum]]) + 1);       //百分表
                    }
                    column.HeaderText = formatCtrlLoad;
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvDetail.Columns.Add(column);
                }
                dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - nUpOffsetNum, nUpOffsetNum, Resources.Content45);      //回弹值
            }

            if (nMonitorOffsetNum > 0)
            {
                for (int i = 0; i < nMonitorOffsetNum; i++)
                {
                    column = new DataGridViewTextBoxColumn();
                    column.Name = string.Format("ColMoniOffset{0}", i);
                    if (_controller.Data.CurTestInfo.OffsetNum == 0)
                    {
                        // Monitor labels continue after both earlier groups; with 2 down and 1 up
                        // gauge, the first monitor gauge is labelled 4.
                        formatCtrlLoad = string.Format(Resources.Content47, i + nDownOffsetNum + nUpOffsetNum + 1);       //百分表
                    }
                    else
                    {
                        formatCtrlLoad = string.Format(Resources.Content47, int.Parse(_controller.Data.CurTestInfo.OffsetSensorIds[
                           _controller.Data.CurTestInfo.OffsetDataSeq[i + nDownOffsetNum + nUpOffsetNum]]) + 1);       //百分表
                    }

                    column.HeaderText = formatCtrlLoad;
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvDetail.Columns.Add(column);
                }
                dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - nMonitorOffsetNum, nMonitorOffsetNum, Resources.Content56);      //监测值
            }

            // The average triples come after all gauge columns, in the same down, up, monitor
            // order, and each gets its own three-column span header.
            if (nDownOffsetNum > 0)
            {
                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColDownOffsetCurTime");
                column.HeaderText = string.Format(Resources.Content50);     //时间
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColDownOffsetCurGrade");
                column.HeaderText = string.Format(Resources.Content51);       //本级历时
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColDownOffsetTotal");
                column.HeaderText = string.Format(Resources.Content52);      //总历时
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - 3, 3, Resources.Content49);      //下沉平均沉降
            }

            if (nUpOffsetNum > 0)
            {
                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColUpOffsetCurTime");
                column.HeaderText = string.Format(Resources.Content50);     //时间
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColUpOffsetCurGrade");
                column.HeaderText = string.Format(Resources.Content51);       //本级历时
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColUpOffsetTotal");
                column.HeaderText = string.Format(Resources.Content52);      //总历时
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);


                dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - 3, 3, Resources.Content48);      //回弹平均沉降
            }

            if (nMonitorOffsetNum > 0)
            {
                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColMoniOffsetCurTime");
                column.HeaderText = string.Format(Resources.Content50);     //时间
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColMoniOffsetCurGrade");
                column.HeaderText = string.Format(Resources.Content51);       //本级历时
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.Name = string.Format("ColMoniOffsetTotal");
                column.HeaderText = string.Format(Resources.Content52);      //总历时
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDetail.Columns.Add(column);

                dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - 3, 3, Resources.Content61);      //监测平均值
            }

            // All columns here are text box columns as well. The 40-pixel minimum stops the Fill
            // columns from shrinking below that width when many gauges share the grid.
            foreach (DataGridViewTextBoxColumn col in dgvDetail.Columns)
            {
                col.MinimumWidth = 40;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            dgvDetail.ColumnHeadersHeight = 50;
            // The load column is registered in the grid's MergeColumnNames list, which was cleared
            // at the top, so after each rebuild the list holds only this name.
            dgvDetail.MergeColumnNames.Add("ColCtrlLoad");
        }

        /// <summary>
        /// Builds the three-column layout of the equivalent-conversion grid: sequence, grade load
        /// and a displacement column. refreshTableEcoData fills its rows in this order.
        /// </summary>
        public void InitTableEcoFormat()
        {
            TextUtil.WriteLog("debug.log", "WELNERIAFrmMain::InitTableEcoFormat()...");
            dgvEco.Columns.Clear();

            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.Name = "ColSeq";
            column.HeaderText = Resources.Content29;
            column.DefaultCellStyle.BackColor = SystemColors.Control;
            column.Width = 80;
            dgvEco.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "ColCtrlLoad";
            string formatCtrlLoad = Resources.Content161;     //"分级荷载 (kN)"
            // As in the summary grid, the header carries the test's unit name when OffsetNum is
            // above zero.
            if (_controller.Data.CurTestInfo.OffsetNum > 0)
            {
                formatCtrlLoad = string.Format(Resources.Content82, _controller.Data.CurTestInfo.UnitName);
            }
            column.HeaderText = formatCtrlLoad;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvEco.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "ColMoniOffsetTotal";
            string formatMoniLoad = Resources.Content61;     //"平均位移(mm)"
            if (_controller.Data.CurTestInfo.OffsetNum > 0)
            {
                formatMoniLoad = string.Format(Resources.Content61, _controller.Data.CurTestInfo.UnitName);
            }
            column.HeaderText = formatMoniLoad;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvEco.Columns.Add(column);

            foreach (DataGridViewTextBoxColumn col in dgvEco.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            dgvEco.ColumnHeadersHeight = 50;
        }

        /// <summary>
        /// Fills dgvSummary with one row per grade, taken from the last record of each grade, and
        /// keeps SummaryDataSourceTable in step with it. While SummaryDataModified is false, the
        /// table is rebuilt from the records on every call. Once a cell edit has set the flag,
        /// later calls reuse the saved rows and only append rows for grades beyond those already
        /// saved, so user edits survive refreshes until openFile resets both fields.
        /// </summary>
        void refreshTableSummaryData()
        {
            TextUtil.WriteLog("debug.log",
                        "WELNERIAFrmMain::refreshTableSummaryData()");
            // Without a controller or any sample data, the method returns before clearing, so
            // existing rows stay in place.
            if (_controller == null || _controller.Data.CurSampleData.Count == 0) return;
            dgvSummary.Rows.Clear();

            int nDownOffsetNum, nUpOffsetNum, nMonitorOffsetNum;
            nDownOffsetNum = _controller.Data.CurTestInfo.DownOffsetNum;
            nUpOffsetNum = _controller.Data.CurTestInfo.UpOffsetNum;
            nMonitorOffsetNum = _controller.Data.CurTestInfo.MonitorOffsetNum;
            // 保存的表与汇总表逐列对应：回弹、监测平均值存在其本级列及下一列
            int nUpCol = dgvSummary.Columns["ColUpOffsetCurGrade"]?.Index ?? -1;
            // Example: with down and up groups present, ColUpOffsetCurGrade is at index 6; without
            // the down group it is at 4. An index stays -1 when its group is absent, but it is
            // only used under the matching count check, and InitTableSummaryFormat adds the column
            // under that same condition.
            int nMoniCol = dgvSummary.Columns["ColMoniOffsetCurGrade"]?.Index ?? -1;

            NorriRa.WriteLine("WELNERIAFrmMain.refreshTableSummaryData() _controller.Data [{0}]",
                NorriRa.GetMemoryAddress(_controller.Data));
            if (data4RefreshTableSummaryData != null)
            {
                NorriRa.WriteLine("WELNERIAFrmMain.refreshTableSummaryData() Object.ReferenceEquals [{0}]",
                    Object.ReferenceEquals(data4RefreshTableSummaryData, _controller.Data));
            }
            // Keeps the data object used for this refresh; the log line above compares the
            // previous one with the current _controller.Data by reference.
            data4RefreshTableSummaryData = _controller.Data;
            lstRecordCount = new List<int>();
            // A fresh lstRecordCount is handed in on each refresh; dgvDetail_CellClick later adds
            // up its entries as per-grade record counts to find where a grade starts.
            var recordsGrade = _controller.Data.GetRecordsByGrade(false, lstRecordCount);

            // The saved table is thrown away and rebuilt whenever it is missing or holds no user
            // edits.
            if (SummaryDataSourceTable == null || SummaryDataModified == false)
            {
                SummaryDataSourceTable = new DataTable();
                DataColumn column1 = new DataColumn("col1");
                DataColumn column2 = new DataColumn("col2");
                DataColumn column3 = new DataColumn("col3");
                DataColumn column4 = new DataColumn("col4");
                DataColumn column5 = new DataColumn("col5");
                DataColumn column6 = new DataColumn("col6");
                SummaryDataSourceTable.Columns.Add(column1);
                SummaryDataSourceTable.Columns.Add(column2);
                SummaryDataSourceTable.Columns.Add(column3);
                SummaryDataSourceTable.Columns.Add(column4);
                SummaryDataSourceTable.Columns.Add(column5);
                SummaryDataSourceTable.Columns.Add(column6);
                // One more table column is added for each grid column past the sixth, so table
                // column c lines up with grid column c; a grid with 10 columns gives a table with
                // col1 to col10.
                for (int c = 6; c < dgvSummary.Columns.Count; c++) SummaryDataSourceTable.Columns.Add("col" + (c + 1));

                int count = recordsGrade.Count;
                // The configured format is wrapped into a composite placeholder, so a setting S
                // becomes "{0:S}"; the display format below is built the same way.
                string ctrlLoadFormat = "{0:" + _controller.SystemConfig.SysControlLoadDisplayFormat + "}";
                for (int i = 0; i < count; i++)
                {
                    int sampleCount = recordsGrade[i].Count;
                    // Each grade is shown through its last record, whose grade and total averages
                    // are the displayed figures; each grade list is indexed as if it holds at
                    // least one record.
                    CPLTRecord lastGradeRecord = recordsGrade[i][sampleCount - 1];
                    DataRow newRow = SummaryDataSourceTable.NewRow();
                    newRow[0] = i + 1;
                    // The saved table keeps the load formatted with F0, while the grid cell below
                    // uses the configured load format.
                    newRow[1] = string.Format("{0:F0}", lastGradeRecord.ControlLoad);   //分级荷载

                    newRow[2] = lastGradeRecord.GradeTime; //历时
                    newRow[3] = lastGradeRecord.TotalTime;

                    dgvSummary.Rows.Add();
                    dgvSummary[0, i].Value = i + 1;
                    dgvSummary[1, i].Value = string.Format(ctrlLoadFormat, lastGradeRecord.ControlLoad);
                    dgvSummary[2, i].Value = lastGradeRecord.GradeTime; //历时
                    dgvSummary[3, i].Value = lastGradeRecord.TotalTime;

                    string displayFormat = "{0:" + _controller.SystemConfig.SysDisplayFormat + "}";

                    if (nDownOffsetNum > 0)
                    {
                        dgvSummary["ColDownOffsetCurGrade", i].Value = string.Format(displayFormat, lastGradeRecord.DownGradeAverage);
                        dgvSummary["ColDownOffsetTotal", i].Value = string.Format(displayFormat, lastGradeRecord.DownTotalAverage);

                        // Down averages always go to table columns 4 and 5 because the down pair,
                        // when present, is the first optional group after the four fixed columns.
                        newRow[4] = string.Format(displayFormat, lastGradeRecord.DownGradeAverage);
                        newRow[5] = string.Format(displayFormat, lastGradeRecord.DownTotalAverage);
                    }

                    if (nUpOffsetNum > 0)
                    {
                        dgvSummary["ColUpOffsetCurGrade", i].Value = string.Format(displayFormat, lastGradeRecord.UpGradeAverage);
                        dgvSummary["ColUpOffsetTotal", i].Value = string.Format(displayFormat, lastGradeRecord.UpTotalAverage);

                        // Up and monitor pairs use the grid indexes found above, so table and grid
                        // columns stay aligned.
                        newRow[nUpCol] = string.Format(displayFormat, lastGradeRecord.UpGradeAverage);
                        newRow[nUpCol + 1] = string.Format(displayFormat, lastGradeRecord.UpTotalAverage);
                    }

                    if (nMonitorOffsetNum > 0)
                    {
                        dgvSummary["ColMoniOffsetCurGrade", i].Value = string.Format(displayFormat, lastGradeRecord.MonitorGradeAverage);
                        dgvSummary["ColMoniOffsetTotal", i].Value = string.Format(displayFormat, lastGradeRecord.MonitorTotalAverage);

                        newRow[nMoniCol] = string.Format(displayFormat, lastGradeRecord.MonitorGradeAverage);
                        newRow[nMoniCol + 1] = string.Format(displayFormat, lastGradeRecord.MonitorTotalAverage);
                    }

                    SummaryDataSourceTable.Rows.Add(newRow);
                }
            }
            else
            {
                //使用已保存的内容
                int count = recordsGrade.Count;
                string savedDisplayFormat = "{0:" + _controller.SystemConfig.SysDisplayFormat + "}";
                // Starts at the saved row count, so only grades added since the table was saved
                // get rows computed from records; existing saved rows, including edited ones, are
                // kept. Example: 5 saved rows and 6 grades add one row, for grade 6.
                for (int i = SummaryDataSourceTable.Rows.Count; i < count; i++)
                {
                    CPLTRecord lastGradeRecord = recordsGrade[i][recordsGrade[i].Count - 1];
                    DataRow newRow = SummaryDataSourceTable.NewRow();
                    newRow[0] = i + 1;
                    newRow[1] = string.Format("{0:F0}", lastGradeRecord.ControlLoad);   //分级荷载
                    newRow[2] = lastGradeRecord.GradeTime; //历时
                    newRow[3] = lastGradeRecord.TotalTime;
                    if (nDownOffsetNum > 0)
                    {
                        newRow[4] = string.Format(savedDisplayFormat, lastGradeRecord.DownGradeAverage);
                        newRow[5] = string.Format(savedDisplayFormat, lastGradeRecord.DownTotalAverage);
                    }
                    if (nUpOffsetNum > 0)
                    {
                        newRow[nUpCol] = string.Format(savedDisplayFormat, lastGradeRecord.UpGradeAverage);
                        newRow[nUpCol + 1] = string.Format(savedDisplayFormat, lastGradeRecord.UpTotalAverage);
                    }
                    if (nMonitorOffsetNum > 0)
                    {
                        newRow[nMoniCol] = string.Format(savedDisplayFormat, lastGradeRecord.MonitorGradeAverage);
                        newRow[nMoniCol + 1] = string.Format(savedDisplayFormat, lastGradeRecord.MonitorTotalAverage);
                    }
                    SummaryDataSourceTable.Rows.Add(newRow);
                }
                // The grid is then filled entirely from the table for the first count rows; saved
                // rows beyond the current grade count are not shown.
                for (int i = 0; i < count; i++)
                {
                    DataRow row = SummaryDataSourceTable.Rows[i];

                    dgvSummary.Rows.Add();
                    dgvSummary[0, i].Value = row[0];
                    dgvSummary[1, i].Value = row[1];
                    dgvSummary[2, i].Value = row[2]; //历时
                    dgvSummary[3, i].Value = row[3];

                    if (nDownOffsetNum > 0)
                    {
                        dgvSummary["ColDownOffsetCurGrade", i].Value = row[4];
                        dgvSummary["ColDownOffsetTotal", i].Value = row[5];
                    }

                    if (nUpOffsetNum > 0)
                    {
                        dgvSummary["ColUpOffsetCurGrade", i].Value = row[nUpCol];
                        dgvSummary["ColUpOffsetTotal", i].Value = row[nUpCol + 1];
                    }

                    if (nMonitorOffsetNum > 0)
                    {
                        dgvSummary["ColMoniOffsetCurGrade", i].Value = row[nMoniCol];
                        dgvSummary["ColMoniOffsetTotal", i].Value = row[nMoniCol + 1];
                    }
                }
            }
        }

        /// <summary>
        /// Handles an edited summary cell. It writes the new text into the matching
        /// SummaryDataSourceTable row, logs the change through the controller, and for columns 4
        /// and 5 carries the difference down the total column. SummaryDataModified is then set, so
        /// the next refresh shows the saved table rather than recomputing from records.
        /// </summary>
        private void dgvSummary_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            NorriRa.WriteLine("dgvSummary_CellEndEdit({0},{1})  {2}", 
                e.ColumnIndex, e.RowIndex, dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString());

            // The table row and column share the grid's indexes, which holds because
            // refreshTableSummaryData keeps the two aligned.
            DataRow row = SummaryDataSourceTable.Rows[e.RowIndex];
            string strColTitle = dgvSummary.Columns[e.ColumnIndex].HeaderText;
            string strTitle = "";
            // strTitle adds a group word to the log text for the time columns (2 and 3) and for
            // columns 4 and 5; other columns are logged with their header text alone.
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
            {
                strTitle = "历时";
            }
            else if (e.ColumnIndex == 4 || e.ColumnIndex == 5)
            {
                strTitle = "平均沉降";
            }
            try
            {
                // Difference between the new and the old value. Both must parse as float;
                // otherwise the catch shows the error before the log is written or the table row
                // is touched. Example: 1.20 changed to 1.50 gives 0.30.
                float nSum = float.Parse(dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString()) -
                    float.Parse(row[e.ColumnIndex].ToString());
                string strLog = string.Format ("汇总表中第{0}条记录中的\"{1}{2}\",由\"{3}\"修改为\"{4}\"",
                    e.RowIndex + 1, strColTitle, strTitle, row[e.ColumnIndex],
                    dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString());
                NorriRa.WriteLine(strLog);
                _controller.Data.AddLog(strLog);
                row[e.ColumnIndex] = dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString();

                // Editing the grade value in column 4 shifts the total in column 5 of this row and
                // every later row by the same difference. With a difference of 0.30 and totals 2.0
                // and 3.1 from this row on, they become 2.3 and 3.4.
                if (e.ColumnIndex == 4)
                {
                    for (int i = e.RowIndex; i < SummaryDataSourceTable.Rows.Count; i++)
                    {
                        SummaryDataSourceTable.Rows[i][e.ColumnIndex + 1] = 
                            float.Parse(SummaryDataSourceTable.Rows[i][e.ColumnIndex + 1].ToString()) + nSum;
                    }
                }
                else if (e.ColumnIndex == 5)
                {
                    // An edit of the total itself has already been written to this row, so only
                    // the later rows are shifted.
                    for (int i = e.RowIndex + 1; i < SummaryDataSourceTable.Rows.Count; i++)
                    {
                        SummaryDataSourceTable.Rows[i][e.ColumnIndex] = 
                            float.Parse(SummaryDataSourceTable.Rows[i][e.ColumnIndex].ToString()) + nSum;
                    }
                }
                SummaryDataModified = true;

                if (e.ColumnIndex == 4 || e.ColumnIndex == 5)
                {
                    // The rebuild is queued with BeginInvoke, so the grid's rows are cleared after
                    // this end-edit event has returned rather than from inside it. Because
                    // SummaryDataModified is now true, the refresh reads the shifted totals from
                    // the saved table.
                    BeginInvoke((MethodInvoker)refreshTableSummaryData);
                }
            }
            catch (Exception err)
            {
                // Any failure, including input that does not parse, is reported in an error box;
                // the grid cell keeps the typed text while the table keeps the old value.
                System.Windows.Forms.MessageBox.Show(err.Message, Resources.Content148,
    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 窗体

        /// <summary>
        /// Controller for the open file. It is null until openFile succeeds and is replaced by a
        /// new instance for each file opened, so the event subscriptions are made again on every
        /// instance; handlers check it before use.
        /// </summary>
        private CPLTController _controller;

        private List<string> lstTableSummaryHeaderText;

        /// <summary>
        /// Per-grade record counts filled during refreshTableSummaryData; it is null before the
        /// first refresh, which dgvDetail_CellClick checks.
        /// </summary>
        private List<int> lstRecordCount;

        /// <summary>
        /// Window title without a file name, taken from the designer or from the language
        /// resources; openFile and setLanguage append the file name to it.
        /// </summary>
        private string _title;

        public WELNERIAFrmMain()
        {
            InitializeComponent();
            // Captures the design-time title before any file name is added to Text.
            _title = Text;
        }

        private void WELNERIAFrmMain_Load(object sender, EventArgs e)
        {
            // Only the two-letter code "en" counts as English; any other UI culture checks the
            // Chinese item.
            bool english = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en";
            tsmIEnglish.Checked = english;
            tsmIChinese.Checked = !english;
            fillRecentFiles();
            // Data commands start disabled; openFile enables them once a file has loaded.
            enableDataCommands(false);
        }

        private void WELNERIAFrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Persists user settings, such as the LangType value written by setLanguage, whenever
            // the window closes.
            Settings.Default.Save();
        }

        private void menuIExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 未打开数据文件时禁用依赖数据的命令
        /// </summary>
        private void enableDataCommands(bool enable)
        {
            // The array lists the menu and toolbar items that need an open file; a new
            // data-dependent command has to be added here to follow the open/closed state.
            foreach (ToolStripItem item in new ToolStripItem[] { menuISave, menuISaveAs, menuIExport, menuIPageSetup, menuIPrintPreview,
                menuIPrint, 编辑EToolStripMenuItem, menuIDisplayConfig, menuIAnalyseConfig, menuIJackConfig, menuIEquConv,
                toolSSave, toolSaveAs, toolSPrintPageConfig, toolSPrintPrew, toolSPrint, toolSExportWord, toolSExportExcel, toolSInsRecord,
                toolSDelRecord, toolSInsGrade, toolSDelGrade, toolSReverse, toolSMove, toolSAddAfter, toolSMulAfter, toolSUndo, toolSRedo,
                toolSRecoveryToOrg })
            {
                item.Enabled = enable;
            }
            btnUpdateTestParam.Enabled = enable;
        }

        #endregion

        #region 打开与保存

        private void menuIOpenFile_Click(object sender, EventArgs e)
        {
            // The filter accepts both extensions in upper and lower case; the chosen path goes to
            // openFile.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "PLT/PLM (*.PLT;*.PLM)|*.PLT;*.PLM;*.plt;*.plm";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                openFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Loads a file into a fresh CPLTData and swaps in a new controller. If LoadFile returns
        /// false, the method returns at once and the previous file stays open. Otherwise saved
        /// summary edits are dropped, controller events are wired to refreshAll, the curves are
        /// bound, all grids are rebuilt with formats and the data commands are enabled.
        /// </summary>
        private void openFile(string fileName)
        {
            CPLTData data = new CPLTData();
            if (!data.LoadFile(fileName)) return;

            _controller = new CPLTController(data);
            // Seeds the conversion parameters from the file's test info, so WELNERIAFrmEquConv
            // starts from the stored values.
            _controller.EquConvParam.Ep = data.CurTestInfo.Ep;
            _controller.EquConvParam.UpPileLength = data.CurTestInfo.UpPileLength;
            _controller.EquConvParam.Omega = data.CurTestInfo.Omega;
            _controller.EquConvParam.PileDensity = data.CurTestInfo.PileDensity;
            // Clearing both makes the next summary refresh rebuild from the new file's records
            // instead of showing edits made to the previous file.
            SummaryDataModified = false;
            SummaryDataSourceTable = null;

            // Undo, redo and recovery refresh with the grid formats rebuilt (true); the other edit
            // events below only refill data in the current layout (false).
            _controller.UndoEvent += (s, a) => refreshAll(true);
            _controller.RedoEvent += (s, a) => refreshAll(true);
            _controller.RecoveryToOrgEvent += (s, a) => refreshAll(true);
            _controller.PanelAreaChangedEvent += (s, a) => refreshAll(false);
            _controller.RecordEditEvent += (s, a) => refreshAll(false);
            _controller.GradeEditEvent += (s, a) => refreshAll(false);
            _controller.RecordValueEditEvent += (s, a) => refreshAll(false);
            _controller.DataCellChangedEvent += (s, a) => refreshAll(false);
            _controller.ReveseCurveEvent += (s, a) => refreshAll(false);
            _controller.MoveCurveEvent += (s, a) => refreshAll(false);
            // Grade changes get their own handler, which refreshes and then selects the affected
            // row.
            _controller.DataGradeChangedEvent += DataGradeChanged;

            // Curves are bound to the new controller before refreshAll, which calls their Refresh.
            initCurves();
            refreshAll(true);
            enableDataCommands(true);
            bool balance = _controller.Data.GetTestType() == ETestType.BALANCE_AXIS;
            // Equivalent-curve and conversion menus only apply to balance-axis tests.
            // enableDataCommands(true) above enabled menuIEquConv in every case, so this line has
            // to come after it.
            menuICurveEcoQs.Enabled = menuIEquConv.Enabled = balance;
            Text = string.Format("{0} - {1}", _title, fileName);
            addRecentFile(fileName);
        }

        private void menuISave_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            _controller.SavePLMFile();
        }

        private void menuISaveAs_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "PLM (*.PLM)|*.PLM";
            // Proposes the current file's base name with a .PLM extension, so a .PLT source is
            // offered as a PLM save.
            dlg.FileName = System.IO.Path.GetFileNameWithoutExtension(_controller.Data.FileName) + ".PLM";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _controller.SaveAsPLMFile(dlg.FileName);
                addRecentFile(dlg.FileName);
            }
        }

        private void menuICreate_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region 最近文件

        /// <summary>
        /// Reads the recent-file list, trimming each line and dropping blank lines, paths that no
        /// longer exist and duplicates, so the menu lists only existing files in the order they
        /// were stored. A missing list file gives an empty result.
        /// </summary>
        private static List<string> readRecentFiles()
        {
            List<string> files = new List<string>();
            if (System.IO.File.Exists(CPLTGlobal.RecentFilePath))
            {
                foreach (string line in System.IO.File.ReadAllLines(CPLTGlobal.RecentFilePath))
                {
                    if (line.Trim().Length > 0 && System.IO.File.Exists(line.Trim()) && !files.Contains(line.Trim()))
                        files.Add(line.Trim());
                }
            }
            return files;
        }

        private void addRecentFile(string fileName)
        {
            List<string> files = readRecentFiles();
            // The full path lets the same file reached through different relative paths match the
            // stored entry, so Remove finds it before it is moved to the front.
            fileName = System.IO.Path.GetFullPath(fileName);
            files.Remove(fileName);
            files.Insert(0, fileName);
            try
            {
                // Keeps at most ten entries, newest first. Write failures are swallowed, and the
                // menu is still rebuilt from whatever the file holds.
                System.IO.File.WriteAllLines(CPLTGlobal.RecentFilePath, files.GetRange(0, Math.Min(files.Count, 10)).ToArray());
            }
            catch (Exception)
            {
            }
            fillRecentFiles();
        }

        private void fillRecentFiles()
        {
            menuIRecentFiles.DropDownItems.Clear();
            foreach (string file in readRecentFiles())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(file);
                // Each item reopens the file named by its own text, which is the full path stored
                // by addRecentFile.
                item.Click += (s, a) => openFile(((ToolStripMenuItem)s).Text);
                menuIRecentFiles.DropDownItems.Add(item);
            }
        }

        private void menuIRecentFiles_Click(object sender, EventArgs e)
        {
            // Rebuilt on each click, so files deleted since start-up drop out before the drop-down
            // shows.
            fillRecentFiles();
            menuIRecentFiles.ShowDropDown();
        }

        #endregion

        #region 表格与曲线刷新

        /// <summary>
        /// 重新生成表格、测试参数面板与曲线；formats 为 true 时先重建表格格式（测点数可能改变）
        /// </summary>
        private void refreshAll(bool formats)
        {
            // Formats are rebuilt before the data refreshes because those refreshes address grid
            // columns by name and position.
            if (formats)
            {
                InitTableSummaryFormat();
                InitTableDetailFormat();
                InitTableEcoFormat();
                // fillTestParam runs only when formats are rebuilt, so ordinary edits do not
                // overwrite what the user has typed in the parameter panel.
                fillTestParam();
            }
            refreshTableSummaryData();
            refreshTableDetailData();
            // The eco table and curve are refreshed only while their tabs are showing; the
            // tab-change handlers refresh them when they are selected, so hidden eco views do not
            // run EquConv on every edit.
            if (tabDataTables.SelectedTab == tabPageEco) refreshTableEcoData();
            welneriaCurveQs.Refresh();
            welneriaCurvelgQ.Refresh();
            welneriaCurvelgt.Refresh();
            if (tabCurves.SelectedTab == tabPageEcoQs) refreshEcoCurve();
        }

        /// <summary>
        /// The three main curves share the controller; the eco curve is bound separately in
        /// refreshEcoCurve to converted data.
        /// </summary>
        private void initCurves()
        {
            welneriaCurveQs.Initialzie(_controller, ECurveType.Qs_CURVE);
            welneriaCurvelgQ.Initialzie(_controller, ECurveType.slgQ_CURVE);
            welneriaCurvelgt.Initialzie(_controller, ECurveType.slgt_CURVE);
        }

        /// <summary>
        /// Rebuilds every detail row from the displayed record list. Values are appended in exactly
        /// the column order built by InitTableDetailFormat, under the same settings checks, so the
        /// object array fills the columns by position.
        /// </summary>
        void refreshTableDetailData()
        {
            if (_controller == null) return;
            txtInput.Visible = false;
            dgvDetail.Rows.Clear();
            CPLTTestInfo info = _controller.Data.CurTestInfo;
            CPLTSystemConfig config = _controller.SystemConfig;
            string ctrlLoadFormat = "{0:" + config.SysControlLoadDisplayFormat + "}";
            string sampleFormat = "{0:" + config.SysSampleDisplayFormat + "}";
            string displayFormat = "{0:" + config.SysDisplayFormat + "}";
            // With SysShowTheZeroHourData off, this list may leave records out, so grid rows are
            // not CurSampleData indexes; selectedRecordIndex, DataGradeChanged and the summary
            // click handler map between them with IndexOf.
            List<CPLTRecord> records = _controller.Data.GetCurSampleData(config.SysShowTheZeroHourData);
            foreach (CPLTRecord record in records)
            {
                List<object> values = new List<object>();
                values.Add(string.Format(ctrlLoadFormat, record.ControlLoad));
                // The record's time is converted to a DateTime and shown to the minute or to the
                // second, depending on SysDisplayTimeShowMinute.
                if (config.SysDisplayTime)
                    values.Add(Convert.ToDateTime(record.Time).ToString(config.SysDisplayTimeShowMinute ? "HH:mm" : "HH:mm:ss"));
                values.Add(record.Interval);
                values.Add(string.Format(sampleFormat, record.SampleLoad));
                if (config.SysDisplayPressure)
                {
                    // Pressure values follow the same branch as the header: one value, or one
                    // value per enabled sensor slot read from LoadVals at that slot.
                    if (info.sensorPressureType != 2)
                        values.Add(string.Format(displayFormat, record.Pressure));
                    else
                        for (int i = 0; i < 8; i++)
                            if (info.sensorForceInfoStrs[i] == 1)
                                values.Add(string.Format(displayFormat, record.LoadVals[i]));
                }
                for (int i = 0; i < info.DownOffsetNum + info.UpOffsetNum + info.MonitorOffsetNum; i++)
                {
                    // OffsetDataSeq maps each gauge column position to a slot in the record's raw
                    // Offsets array, the same sequence used for the labels. Example: with
                    // OffsetDataSeq [1,0,3], the first three gauge columns show Offsets[1],
                    // Offsets[0] and Offsets[3].
                    values.Add(string.Format(displayFormat, record.Offsets[info.OffsetDataSeq[i]]));
                }
                if (info.DownOffsetNum > 0)
                {
                    values.Add(string.Format(displayFormat, record.DownSingleAverage));
                    values.Add(string.Format(displayFormat, record.DownGradeAverage));
                    values.Add(string.Format(displayFormat, record.DownTotalAverage));
                }
                if (info.UpOffsetNum > 0)
                {
                    values.Add(string.Format(displayFormat, record.UpSingleAverage));
                    values.Add(string.Format(displayFormat, record.UpGradeAverage));
                    values.Add(string.Format(displayFormat, record.UpTotalAverage));
                }
                if (info.MonitorOffsetNum > 0)
                {
                    values.Add(string.Format(displayFormat, record.MonitorSingleAverage));
                    values.Add(string.Format(displayFormat, record.MonitorGradeAverage));
                    values.Add(string.Format(displayFormat, record.MonitorTotalAverage));
                }
                dgvDetail.Rows.Add(values.ToArray());
            }
        }

        /// <summary>
        /// Fills the eco grid from the equivalent-converted data, with one row per grade taken from
        /// that grade's last record: sequence, load and down total average. For tests that are not
        /// balance-axis it returns before clearing.
        /// </summary>
        void refreshTableEcoData()
        {
            if (_controller == null || _controller.Data.GetTestType() != ETestType.BALANCE_AXIS) return;
            dgvEco.Rows.Clear();
            welneriaCurveQs.UpdateCurveList();   // EquConv 按当前数据的 Q-s 曲线插值，Q-s 页未显示时也要更新
            // The converted data is kept in data4RefreshTableEcoData, and a new EcoDataSourceTable
            // receives the same row arrays that are added to the grid.
            data4RefreshTableEcoData = _controller.EquConv();
            EcoDataSourceTable = new DataTable();
            EcoDataSourceTable.Columns.Add("col1");
            EcoDataSourceTable.Columns.Add("col2");
            EcoDataSourceTable.Columns.Add("col3");
            string ctrlLoadFormat = "{0:" + _controller.SystemConfig.SysControlLoadDisplayFormat + "}";
            string displayFormat = "{0:" + _controller.SystemConfig.SysDisplayFormat + "}";
            // No count list is passed, since no click handler navigates from eco rows to records.
            List<List<CPLTRecord>> grades = data4RefreshTableEcoData.GetRecordsByGrade(true, null);
            for (int i = 0; i < grades.Count; i++)
            {
                CPLTRecord last = grades[i][grades[i].Count - 1];
                object[] row = { i + 1, string.Format(ctrlLoadFormat, last.ControlLoad), string.Format(displayFormat, last.DownTotalAverage) };
                EcoDataSourceTable.Rows.Add(row);
                dgvEco.Rows.Add(row);
            }
        }

        /// <summary>
        /// 等效 Q-s 曲线的数据；坐标轴按钮在该页显示时调整它的坐标轴。非自平衡试验时为 null，曲线隐藏
        /// </summary>
        private CPLTData _ecoData;

        /// <summary>
        /// Rebuilds the equivalent Q-s curve. _ecoData is cleared first, so for a test that is not
        /// balance-axis the curve is hidden and changeAxis falls back to the main data.
        /// </summary>
        void refreshEcoCurve()
        {
            if (_controller == null) return;
            _ecoData = null;
            bool balance = _controller.Data.GetTestType() == ETestType.BALANCE_AXIS;
            welneriaCurveEcoQs.Visible = balance;
            if (!balance) return;
            welneriaCurveQs.UpdateCurveList();
            // 与导出等效曲线（CPLTData.ExportEmfPound）相同：换算数据按自平衡试验绘制
            _ecoData = _controller.EquConv();
            // The test id is set on the object returned by EquConv before the curve is bound to
            // it.
            _ecoData.CurTestInfo.TestId = (int)ETestId.BalanceLoad;
            welneriaCurveEcoQs.Initialzie(_ecoData, _controller, ECurveType.EcoQs_CURVE);
        }

        /// <summary>
        /// After refreshing, selects and scrolls to the row named in the event args. When the eco
        /// curve tab shows, the row is used directly in dgvEco; otherwise e.row is taken as a
        /// CurSampleData index and mapped to its displayed detail row. Example: if only the first
        /// record is hidden, index 5 appears as row 4, and a hidden record maps to -1 and nothing
        /// is selected.
        /// </summary>
        private void DataGradeChanged(object sender, CPLTController.DataGradeChangedEventArgs e)
        {
            refreshAll(false);
            DataGridView dgv = tabCurves.SelectedTab == tabPageEcoQs ? (DataGridView)dgvEco : dgvDetail;
            int row = e.row;
            if (dgv == dgvDetail)
            {
                List<CPLTRecord> records = _controller.Data.GetCurSampleData(_controller.SystemConfig.SysShowTheZeroHourData);
                row = e.row < _controller.Data.CurSampleData.Count ? records.IndexOf(_controller.Data.CurSampleData[e.row]) : -1;
            }
            // Stops both on a failed mapping and on a row beyond the grid, for example after a
            // delete has shortened it.
            if (row < 0 || row >= dgv.Rows.Count) return;
            dgv.ClearSelection();
            dgv.Rows[row].Selected = true;
            dgv.FirstDisplayedScrollingRowIndex = row;
        }

        private void tabDataTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The overlay editor is hidden on any tab change, since its position belongs to the
            // detail grid.
            txtInput.Visible = false;
            if (tabDataTables.SelectedTab == tabPageEco) refreshTableEcoData();
        }

        private void tabCurves_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabCurves.SelectedTab == tabPageEcoQs) refreshEcoCurve();
        }

        private void menuICurveQs_Click(object sender, EventArgs e)
        {
            tabCurves.SelectedTab = tabPageQs;
        }

        private void menuICurveslgQ_Click(object sender, EventArgs e)
        {
            tabCurves.SelectedTab = tabPageslgQ;
        }

        private void menuICurveslgt_Click(object sender, EventArgs e)
        {
            tabCurves.SelectedTab = tabPageslgt;
        }

        private void menuICurveEcoQs_Click(object sender, EventArgs e)
        {
            tabCurves.SelectedTab = tabPageEcoQs;
        }

        /// <summary>
        /// Steps the maximum of the load axis (load true) or of the displacement axis up or down on
        /// the data behind the visible curve. On the eco tab, when converted data exists, only that
        /// curve changes; otherwise the main data changes and the three main curves redraw.
        /// </summary>
        private void changeAxis(bool load, bool add)
        {
            if (_controller == null) return;
            bool eco = tabCurves.SelectedTab == tabPageEcoQs && _ecoData != null;
            CPLTData data = eco ? _ecoData : _controller.Data;
            if (load)
                data.UpdateMaxControlLoad(add);
            else
                data.UpdateMaxOffset(add);
            if (eco)
            {
                welneriaCurveEcoQs.Refresh();
                return;
            }
            welneriaCurveQs.Refresh();
            welneriaCurvelgQ.Refresh();
            welneriaCurvelgt.Refresh();
        }

        private void btnMaxQDecrease_Click(object sender, EventArgs e)
        {
            changeAxis(true, false);
        }

        private void btnMaxQIncrease_Click(object sender, EventArgs e)
        {
            changeAxis(true, true);
        }

        private void btnMaxSDecrease_Click(object sender, EventArgs e)
        {
            changeAxis(false, false);
        }

        private void btnMaxSIncrease_Click(object sender, EventArgs e)
        {
            changeAxis(false, true);
        }

        /// <summary>
        /// 汇总表点击某级时，明细表跳到该级第一条记录
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            txtInput.Visible = false;
            // Acts only when sender is dgvSummary, so clicks raised by the detail grid just hide
            // the editor. The clicked row is a grade index, checked against the counts saved by
            // the last summary refresh.
            if (sender != dgvSummary || e.RowIndex < 0 || lstRecordCount == null || e.RowIndex >= lstRecordCount.Count) return;
            int first = 0;
            // Adding up the earlier grades' counts gives the grade's first CurSampleData index;
            // counts [3,5,4] and a click on row 2 give 8.
            for (int i = 0; i < e.RowIndex; i++) first += lstRecordCount[i];
            // lstRecordCount 计所有记录，明细表可能隐藏了零分钟记录：在显示的列表中找该级第一条
            List<CPLTRecord> records = _controller.Data.GetCurSampleData(_controller.SystemConfig.SysShowTheZeroHourData);
            // Finds the first displayed record at or after that index; with only the first record
            // hidden, index 8 shows as row 7. FindIndex returns -1 when nothing matches, which the
            // next check catches.
            first = records.FindIndex(r => _controller.Data.CurSampleData.IndexOf(r) >= first);
            if (first < 0 || first >= dgvDetail.Rows.Count) return;
            tabDataTables.SelectedTab = tabPageDetail;
            dgvDetail.ClearSelection();
            // Setting CurrentCell also points selectedRecordIndex, and so the record and grade
            // edit commands, at this record.
            dgvDetail.CurrentCell = dgvDetail[0, first];
            dgvDetail.Rows[first].Selected = true;
            dgvDetail.FirstDisplayedScrollingRowIndex = first;
        }

        #endregion

        #region 测试参数面板

        /// <summary>
        /// Copies test info into the parameter panel. Stored indexes outside a combo's item range
        /// become -1, so the combo is left unselected instead of throwing.
        /// </summary>
        private void fillTestParam()
        {
            CPLTTestInfo info = _controller.Data.CurTestInfo;
            txtPrjName.Text = info.PrjName;
            txtTestTime.Text = info.TestTime;
            cmbTestType.SelectedIndex = info.TestId >= 0 && info.TestId < cmbTestType.Items.Count ? info.TestId : -1;
            cmbTestStandard.Text = info.StandardName;
            cmbPanelType.SelectedIndex = info.PanelType >= 0 && info.PanelType < cmbPanelType.Items.Count ? info.PanelType : -1;
            txtPanelArea.Text = info.PanelArea.ToString();
            txtPileNo.Text = info.PileNo;
            txtPileLen.Text = info.PileLen.ToString();
            txtPileDiam.Text = info.PileDiam.ToString();
            txtDesignLoad.Text = info.DesignLoad.ToString();
            lblUnitName.Text = info.UnitName;
            tbDeviceOem.Text = info.DeviceOem;
            tbUserUnit.Text = info.UserUnit;
            tbUserName.Text = info.UserName;
            tbStandard.Text = info.Standard;
            tbPressureId.Text = info.PressureId;
            tbDeviceRatio.Text = info.DeviceRatio;
            tbJackRatio.Text = info.JackRatio;
            tbDevicdType.Text = info.DevicdType;
            tbOffsetId.Text = info.OffsetId;
        }

        /// <summary>
        /// Writes the panel back into CurTestInfo. The three numeric fields are parsed first and
        /// nothing is written if any of them fails. Ids backed by a combo change only when an item
        /// is selected, while StandardName takes the combo text in every case. Curves are rebound
        /// and all formats rebuilt afterwards.
        /// </summary>
        private void btnUpdateTestParam_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            float pileLen, pileDiam, designLoad;
            if (!float.TryParse(txtPileLen.Text, out pileLen) || !float.TryParse(txtPileDiam.Text, out pileDiam)
                || !float.TryParse(txtDesignLoad.Text, out designLoad))
            {
                MessageBox.Show(Resources.Content7, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            CPLTTestInfo info = _controller.Data.CurTestInfo;
            info.PrjName = txtPrjName.Text;
            if (cmbTestType.SelectedIndex >= 0)
            {
                info.TestId = cmbTestType.SelectedIndex;
                info.TestName = cmbTestType.Text;
            }
            info.StandardName = cmbTestStandard.Text;
            if (cmbTestStandard.SelectedIndex >= 0) info.StandardId = cmbTestStandard.SelectedIndex;
            if (cmbPanelType.SelectedIndex >= 0)
            {
                info.PanelType = cmbPanelType.SelectedIndex;
                info.PanelName = cmbPanelType.Text;
            }
            info.PileNo = txtPileNo.Text;
            info.PileLen = pileLen;
            info.PileDiam = pileDiam;
            info.DesignLoad = designLoad;
            info.DeviceOem = tbDeviceOem.Text;
            info.UserUnit = tbUserUnit.Text;
            info.UserName = tbUserName.Text;
            info.Standard = tbStandard.Text;
            info.PressureId = tbPressureId.Text;
            info.DeviceRatio = tbDeviceRatio.Text;
            info.JackRatio = tbJackRatio.Text;
            info.DevicdType = tbDevicdType.Text;
            info.OffsetId = tbOffsetId.Text;
            initCurves();
            refreshAll(true);
        }

        private void btnNextTab_Click(object sender, EventArgs e)
        {
            // Toggles the test-info group, then gives the additional-info group the opposite
            // state, so the two swap on each click.
            grpTestInfo.Visible = !grpTestInfo.Visible;
            grpAditionInfo.Visible = !grpTestInfo.Visible;
        }

        /// <summary>
        /// Commits the test time on Enter; other keys type normally. Text that DateTime.TryParse
        /// rejects is replaced by the stored value, while accepted text is normalised to
        /// "yyyy-MM-dd HH:mm:ss" before SetTestTime and a full rebuild.
        /// </summary>
        private void txtTestTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Enter || _controller == null) return;
            e.Handled = true;
            DateTime time;
            if (!DateTime.TryParse(txtTestTime.Text, out time))
            {
                txtTestTime.Text = _controller.Data.CurTestInfo.TestTime;
                return;
            }
            _controller.Data.SetTestTime(time.ToString("yyyy-MM-dd HH:mm:ss"));
            refreshAll(true);
        }

        /// <summary>
        /// While typing, only digits, '.' and Backspace get through. Enter applies the area through
        /// PanelAreaChanged when it parses and does nothing otherwise; with no file open, Enter
        /// falls to the filter branch and is swallowed.
        /// </summary>
        private void txtPanelArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter && _controller != null)
            {
                e.Handled = true;
                float area;
                if (float.TryParse(txtPanelArea.Text, out area))
                    _controller.PanelAreaChanged(area);
            }
            else if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        #endregion

        #region 尚无功能的菜单

        private void 访问岩联官网ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void statusStrip1_DoubleClick(object sender, EventArgs e)
        {
        }

        #endregion

        #region 数据编辑

        /// <summary>
        /// 明细表当前行对应的 CurSampleData 下标；没有选中行时为 -1
        /// </summary>
        private int selectedRecordIndex()
        {
            if (_controller == null || dgvDetail.CurrentCell == null) return -1;
            List<CPLTRecord> records = _controller.Data.GetCurSampleData(_controller.SystemConfig.SysShowTheZeroHourData);
            int row = dgvDetail.CurrentCell.RowIndex;
            // Maps the grid row through the displayed list back to CurSampleData; with only the
            // first record hidden, grid row 0 gives index 1. A row past the displayed list gives
            // -1.
            return row < records.Count ? _controller.Data.CurSampleData.IndexOf(records[row]) : -1;
        }

        /// <summary>
        /// Places txtInput over the cell as an in-place editor and stores the cell in Tag as a
        /// Point (X column, Y row), which txtInput_KeyPress reads on commit. The caret goes to the
        /// end so typing continues after the starting text.
        /// </summary>
        private void showInput(int col, int row, string text)
        {
            if (_controller == null || col < 0 || row < 0) return;
            Rectangle rect = dgvDetail.GetCellDisplayRectangle(col, row, false);
            txtInput.Bounds = rect;
            txtInput.Tag = new Point(col, row);
            txtInput.Text = text;
            txtInput.Visible = true;
            txtInput.BringToFront();
            txtInput.Focus();
            txtInput.SelectionStart = txtInput.Text.Length;
        }

        private void dgvDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Double-click opens the editor with the cell's current text; clicks on headers
            // (negative indexes) are ignored.
            showInput(e.ColumnIndex, e.RowIndex, Convert.ToString(dgvDetail[e.ColumnIndex, e.RowIndex].Value));
        }

        private void dgvDetail_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 3 and 22 are the control characters produced by Ctrl+C and Ctrl+V; they are
            // routed to the copy and paste commands.
            if (e.KeyChar == 3)
            {
                menuICopy_Click(sender, e);
            }
            else if (e.KeyChar == 22)
            {
                menuIPaste_Click(sender, e);
            }
            else if (!char.IsControl(e.KeyChar) && dgvDetail.CurrentCell != null)
            {
                // Any other printable key starts editing with that character as the whole initial
                // text, so typing replaces the cell value rather than extending it.
                showInput(dgvDetail.CurrentCell.ColumnIndex, dgvDetail.CurrentCell.RowIndex, e.KeyChar.ToString());
            }
            // Handled is set in every case, so the grid itself never processes the key.
            e.Handled = true;
        }

        /// <summary>
        /// Esc cancels. Enter hides the editor and sends the value to the controller: time cells go
        /// through UpdateTimeDataCellValue after parsing, and all other cells go as pasted text
        /// through RecordPaste at the stored row and column. Other keys type normally.
        /// </summary>
        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                txtInput.Visible = false;
                e.Handled = true;
                return;
            }
            if (e.KeyChar != (char)Keys.Enter) return;
            e.Handled = true;
            Point cell = (Point)txtInput.Tag;
            txtInput.Visible = false;
            if (dgvDetail.Columns[cell.X].Name == "ColTime")
            {
                DateTime time;
                if (!DateTime.TryParse(txtInput.Text, out time))
                {
                    MessageBox.Show(Resources.Content7, txtInput.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The time is written back in the same minute or second format the grid displays.
                _controller.UpdateTimeDataCellValue(time.ToString(_controller.SystemConfig.SysDisplayTimeShowMinute ? "HH:mm" : "HH:mm:ss"), cell.X, cell.Y);
            }
            else
            {
                _controller.RecordPaste(cell.Y, cell.X, txtInput.Text);
            }
            // The row is clamped to the last row because the commit may have refreshed the grid
            // with fewer rows; focus then returns to the grid for keyboard navigation.
            dgvDetail.CurrentCell = dgvDetail[cell.X, Math.Min(cell.Y, dgvDetail.Rows.Count - 1)];
            dgvDetail.Focus();
        }

        private void dgvDetail_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling would leave the overlay over the wrong cell, so it is hidden.
            txtInput.Visible = false;
        }

        private void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            txtInput.Visible = false;
        }

        private void menuICopy_Click(object sender, EventArgs e)
        {
            // With a text box active, such as the overlay editor or a panel field, copy acts on
            // its text; otherwise the selected detail cells go to the clipboard without header
            // text.
            if (ActiveControl is TextBox)
            {
                ((TextBox)ActiveControl).Copy();
            }
            else if (dgvDetail.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                dgvDetail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                Clipboard.SetDataObject(dgvDetail.GetClipboardContent());
            }
        }

        private void menuIPaste_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox)
            {
                ((TextBox)ActiveControl).Paste();
                return;
            }
            if (_controller == null || dgvDetail.CurrentCell == null || !Clipboard.ContainsText()) return;
            // Pastes clipboard text into the records starting at the current detail cell;
            // RecordPaste receives the grid row and column as they are.
            _controller.RecordPaste(dgvDetail.CurrentCell.RowIndex, dgvDetail.CurrentCell.ColumnIndex, Clipboard.GetText());
        }

        /// <summary>
        /// Type codes used by the menu handlers below: 1 inserts before, 2 inserts after, 0
        /// deletes. The controller gets the CurSampleData index, not the grid row, and nothing
        /// happens when no record is selected.
        /// </summary>
        private void recordEdit(int type)
        {
            int index = selectedRecordIndex();
            if (index >= 0) _controller.RecordEdit(type, index);
        }

        private void menuIInsRecordFront_Click(object sender, EventArgs e)
        {
            recordEdit(1);
        }

        private void menuIInsRecordAfter_Click(object sender, EventArgs e)
        {
            recordEdit(2);
        }

        private void menuIDelRecord_Click(object sender, EventArgs e)
        {
            recordEdit(0);
        }

        /// <summary>
        /// Uses the same type codes as recordEdit.
        /// </summary>
        private void gradeEdit(int type)
        {
            int index = selectedRecordIndex();
            // 起始记录（第 0 条）之前没有级，不能在它前面插入一级
            if (index >= 0 && (type != 1 || index > 0)) _controller.GradeEdit(type, index);
        }

        private void menuIInsGrade_Click(object sender, EventArgs e)
        {
            gradeEdit(1);
        }

        private void menuIInsGradeAfter_Click(object sender, EventArgs e)
        {
            gradeEdit(2);
        }

        private void menuIDelGrade_Click(object sender, EventArgs e)
        {
            gradeEdit(0);
        }

        /// <summary>
        /// 对采样荷载列或位移列，从当前行起加上（type 0）或乘以（type 1）输入的数
        /// </summary>
        private void recordValueEdit(int type, string title)
        {
            int index = selectedRecordIndex();
            if (index < 0) return;
            string colName = dgvDetail.Columns[dgvDetail.CurrentCell.ColumnIndex].Name;
            // Accepts ColSampleLoad and per-gauge columns such as ColDownOffset0 or
            // ColMoniOffset12; average columns such as ColDownOffsetCurGrade fail the
            // trailing-digit match, so the dialog does not open for them.
            if (colName != "ColSampleLoad" && !System.Text.RegularExpressions.Regex.IsMatch(colName, @"^Col(Down|Up|Moni)Offset\d+$")) return;
            YLFrmInputDisplacement frm = new YLFrmInputDisplacement();
            frm.Text = title;
            if (frm.ShowDialog() != DialogResult.OK) return;
            // A cancelled dialog changes nothing; on OK the controller receives the entered value,
            // the grid column index and the record index.
            _controller.RecordValueEdit(type, frm.Displacement, dgvDetail.CurrentCell.ColumnIndex, index);
        }

        private void menuIAddAfter_Click(object sender, EventArgs e)
        {
            recordValueEdit(0, menuIAddAfter.Text);
        }

        private void menuIMulAfter_Click(object sender, EventArgs e)
        {
            recordValueEdit(1, menuIMulAfter.Text);
        }

        private void menuICurveReverse_Click(object sender, EventArgs e)
        {
            // Reverse, recovery, undo and redo only call the controller; refreshing is left to the
            // controller events subscribed in openFile.
            if (_controller != null) _controller.ReveseCurve();
        }

        private void menuICurveMove_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            YLFrmInputDisplacement frm = new YLFrmInputDisplacement();
            frm.Text = menuICurveMove.Text;
            if (frm.ShowDialog() == DialogResult.OK) _controller.MoveCurve(frm.Displacement);
        }

        private void menuIrecoveryToOrg_Click(object sender, EventArgs e)
        {
            if (_controller != null) _controller.RecoveryToOrg();
        }

        private void menuIUndo_Click(object sender, EventArgs e)
        {
            if (_controller != null) _controller.Undo();
        }

        private void menuIRedo_Click(object sender, EventArgs e)
        {
            if (_controller != null) _controller.Redo();
        }

        #endregion

        private void tMenuModifySamplingIntervalTime_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            // The dialog's load and unload intervals reach the controller only when it closes with
            // OK.
            PribeRo.WELNERIAFrmModifySamplingIntervalTime frm = new PribeRo.WELNERIAFrmModifySamplingIntervalTime();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _controller.SetSamplingInterval(frm.GetLoadSamplingIntervalTime(), frm.GetUnLoadSamplingIntervalTime());
            }
        }

        #region 设置

        private void menuIAnalyseConfig_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            // The dialog receives the data by reference; on OK everything is rebuilt with formats.
            WELNERIAFrmAnalyseConfig frm = new WELNERIAFrmAnalyseConfig(ref _controller.Data);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                refreshAll(true);
            }
        }

        private void menuIDisplayConfig_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            WELNERIAFrmDisplayConfig frm = new WELNERIAFrmDisplayConfig(_controller.SystemConfig);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK the changed system config is saved through CSystemSerialize before the
                // rebuild; display options decide which detail columns exist, such as time and
                // pressure.
                CSystemSerialize.SaveSystemConfig(_controller.SystemConfig);
                refreshAll(true);
            }
        }

        private void menuIJackConfig_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            // The dialog starts from the file's stored jack factors; after OK only the data is
            // refreshed and the current layout is kept.
            WELNERIAFrmJackConfig frm = new WELNERIAFrmJackConfig(_controller.Data.CurTestInfo.JackK, _controller.Data.CurTestInfo.JackB);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _controller.SetJackFactor(frm.JackK, frm.JackB);
                refreshAll(false);
            }
        }

        private void menuIEquConv_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            // The dialog edits the shared EquConvParam; on OK only the eco table and curve are
            // rebuilt, and each checks the test type itself.
            WELNERIAFrmEquConv frm = new WELNERIAFrmEquConv(_controller.EquConvParam);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                refreshTableEcoData();
                refreshEcoCurve();
            }
        }

        #endregion

        #region 报告

        private void menuIExport2Word_Click(object sender, EventArgs e)
        {
            // Each report command builds a new layout form around the controller; only the
            // page-setup command shows it as a dialog.
            if (_controller != null) new WELNERIAFrmReportLayout(_controller).ExportWord1();
        }

        private void menuIExport2Word2_Click(object sender, EventArgs e)
        {
            if (_controller != null) new WELNERIAFrmReportLayout(_controller).ExportWord2();
        }

        private void menuIExport2Word3_Click(object sender, EventArgs e)
        {
            if (_controller != null) new WELNERIAFrmReportLayout(_controller).ExportWord3();
        }

        private void menuIExport2Excel_Click(object sender, EventArgs e)
        {
            if (_controller != null) new WELNERIAFrmReportLayout(_controller).ExportExcel();
        }

        private void menuIPageSetup_Click(object sender, EventArgs e)
        {
            if (_controller != null) new WELNERIAFrmReportLayout(_controller).ShowDialog();
        }

        private void menuIPrintPreview_Click(object sender, EventArgs e)
        {
            // Preview and print share PrintPreview and differ only in the flag passed.
            if (_controller != null) new WELNERIAFrmReportLayout(_controller).PrintPreview(false);
        }

        private void menuIPrint_Click(object sender, EventArgs e)
        {
            if (_controller != null) new WELNERIAFrmReportLayout(_controller).PrintPreview(true);
        }

        #endregion

        #region 云与更新

        /// <summary>
        /// Uses the open file's config when there is one and otherwise reads the stored system
        /// config, so the cloud dialog also works with no file open.
        /// </summary>
        private void tsmiOpenCloud_Click(object sender, EventArgs e)
        {
            CPLTSystemConfig config;
            if (_controller != null)
                config = _controller.SystemConfig;
            else
                CSystemSerialize.ReadSystemConfig(out config);
            new WELNERIAFrmCloud(ref config).ShowDialog();
        }

        /// <summary>
        /// On OK, opens the file saved by the share dialog through the usual openFile path.
        /// </summary>
        private void tsbtnDownload_Click(object sender, EventArgs e)
        {
            YLFrmCloudShare frm = new YLFrmCloudShare();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                openFile(frm.SaveFileName);
            }
        }

        private void tsmiShareFile_Click(object sender, EventArgs e)
        {
            // Shares only after SavePLMFile returns true, and passes the file name with a .PLM
            // extension.
            if (_controller == null || !_controller.SavePLMFile()) return;
            new YLFrmCloudShare(System.IO.Path.ChangeExtension(_controller.Data.FileName, ".PLM")).ShowDialog();
        }

        /// <summary>
        /// In silent mode, errors and an up-to-date result show nothing, but a newer version is
        /// still offered in an OK/Cancel box. On OK the user picks a path and the file is
        /// downloaded there.
        /// </summary>
        private void checkUpdate(bool silent)
        {
            string err;
            SoftVersion version = ServiceAPI.GetNewestVersion(out err);
            if (version == null)
            {
                if (!silent) MessageBox.Show(err, plainCaption(tsmVersionUpdate), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A true result from Global.VersionComparison for the running and newest versions ends
            // here without offering a download.
            if (Global.VersionComparison(Application.ProductVersion, version.Version))
            {
                if (!silent) MessageBox.Show(Application.ProductVersion, plainCaption(tsmVersionUpdate), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(version.Version + "\r\n" + version.UpdateDesc, plainCaption(tsmVersionUpdate), MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK) return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = System.IO.Path.GetFileName(version.FilePath);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ServiceAPI.DownloadFile(version.FilePath, dlg.FileName);
            }
        }

        private void tsmVersionUpdate_Click(object sender, EventArgs e)
        {
            checkUpdate(false);
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before checking, so the silent check runs once rather than on
            // every tick.
            timerUpdate.Stop();
            checkUpdate(true);
        }

        #endregion

        #region 帮助与语言

        private void CALTAVELToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about box uses the cleaned menu text as its caption.
            MessageBox.Show(string.Format("{0}\r\n{1}", Application.ProductName, Application.ProductVersion), plainCaption(CALTAVELToolStripMenuItem));
        }

        /// <summary>
        /// 菜单文字去掉助记符“(&A)”“&”与末尾的“...”，作消息框标题
        /// </summary>
        private static string plainCaption(ToolStripItem item)
        {
            // Removes a bracketed mnemonic such as "(&U)", any other "&", and a trailing run of
            // dots; "&Open..." becomes "Open".
            return System.Text.RegularExpressions.Regex.Replace(item.Text, @"\(&\w\)|&|\.+$", "").Trim();
        }

        private void tsmIChinese_Click_1(object sender, EventArgs e)
        {
            setLanguage("zh-CN");
        }

        private void tsmIEnglish_Click(object sender, EventArgs e)
        {
            setLanguage("en");
        }

        #endregion

        /// <summary>
        /// 保存界面语言，并把窗体资源、表头与曲线标题按新语言重新应用
        /// </summary>
        private void setLanguage(string culture)
        {
            // The choice is saved to settings at once, then the UI culture of the current thread
            // is switched so that resource lookups below use it.
            Settings.Default.LangType = culture;
            Settings.Default.Save();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
            tsmIChinese.Checked = culture != "en";
            tsmIEnglish.Checked = culture == "en";

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmMain));
            // Walks the form's private instance fields, takes those holding controls, menu items
            // or grid columns, and re-reads only Text, ToolTipText and HeaderText under the keys
            // "field.Property" from the form's resources. Keys or properties that are missing are
            // skipped.
            foreach (System.Reflection.FieldInfo field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                object value = field.GetValue(this);
                if (!(value is Control || value is ToolStripItem || value is DataGridViewColumn)) continue;
                // 只换文字：再应用设计时的大小与位置会移动已排好的控件
                foreach (string property in new string[] { "Text", "ToolTipText", "HeaderText" })
                {
                    string text = resources.GetString(field.Name + "." + property);
                    System.Reflection.PropertyInfo info = value.GetType().GetProperty(property, typeof(string));
                    if (text != null && info != null) info.SetValue(value, text, null);
                }
            }
            // Combo items are reloaded from the keys Name.Items, Name.Items1, Name.Items2 and so
            // on, and the previous selection index is put back afterwards.
            foreach (ComboBox combo in new ComboBox[] { cmbTestType, cmbTestStandard, cmbPanelType })
            {
                int index = combo.SelectedIndex;
                for (int i = 0; i < combo.Items.Count; i++)
                    combo.Items[i] = resources.GetString(combo.Name + ".Items" + (i == 0 ? "" : i.ToString()));
                combo.SelectedIndex = index;
            }
            // The title is reloaded, and the open file name is appended again when there is one.
            _title = resources.GetString("$this.Text");
            Text = _controller == null ? _title : string.Format("{0} - {1}", _title, _controller.Data.FileName);
            foreach (WELNERIACurve curve in new WELNERIACurve[] { welneriaCurveQs, welneriaCurvelgQ, welneriaCurvelgt, welneriaCurveEcoQs })
                curve.ApplyResources();
            // Grid headers come from Resources strings looked up under the new culture, so with a
            // file open the curves are rebound and all formats rebuilt to show them.
            if (_controller == null) return;
            initCurves();
            refreshAll(true);
        }
    }
}
