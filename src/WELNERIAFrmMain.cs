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
        public void InitTableSummaryFormat()
        {
            TextUtil.WriteLog("debug.log", "WELNERIAFrmMain::InitTableSummaryFormat()...");

            dgvSummary.Columns.Clear();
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

            foreach (DataGridViewTextBoxColumn col in dgvSummary.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            dgvSummary.ColumnHeadersHeight = 50;
        }

        public void InitTableDetailFormat()
        {
            TextUtil.WriteLog("debug.log", "WELNERIAFrmMain::InitTableDetailFormat()...");

            txtInput.Visible = false;
            dgvDetail.Columns.Clear();
            dgvDetail.MergeColumnNames.Clear();
            dgvDetail.ClearSpanInfo();

            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.Name = "ColCtrlLoad";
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
                        dgvDetail.AddSpanHeader(dgvDetail.Columns.Count - iSensorCount, iSensorCount, Resources.Content169);   //"前端压力 p1"
                    }
                }
            }

            //add column by offset type
            int nDownOffsetNum, nUpOffsetNum, nMonitorOffsetNum;
            nDownOffsetNum = _controller.Data.CurTestInfo.DownOffsetNum;
            nUpOffsetNum = _controller.Data.CurTestInfo.UpOffsetNum;
            nMonitorOffsetNum = _controller.Data.CurTestInfo.MonitorOffsetNum;

            if (nDownOffsetNum > 0)
            {
                for (int i = 0; i < nDownOffsetNum; i++)
                {
                    column = new DataGridViewTextBoxColumn();
                    column.Name = string.Format("ColDownOffset{0}", i);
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
                        formatCtrlLoad = string.Format(Resources.Content47, i + nDownOffsetNum + 1);       //百分表
                    }
                    else
                    {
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

            foreach (DataGridViewTextBoxColumn col in dgvDetail.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            dgvDetail.ColumnHeadersHeight = 50;
            dgvDetail.MergeColumnNames.Add("ColCtrlLoad");
        }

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
            if (_controller.Data.CurTestInfo.OffsetNum > 0)
            {
                formatCtrlLoad = string.Format(Resources.Content82, _controller.Data.CurTestInfo.UnitName);
            }
            column.HeaderText = formatCtrlLoad;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvEco.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "ColMoniOffsetTotal";
            string formatMoniLoad = Resources.Content161;     //"分级荷载 (kN)"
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

        void refreshTableSummaryData()
        {
            TextUtil.WriteLog("debug.log",
                        "WELNERIAFrmMain::refreshTableSummaryData()");
            if (_controller == null || _controller.Data.CurSampleData.Count == 0) return;
            dgvSummary.Rows.Clear();

            int nDownOffsetNum, nUpOffsetNum, nMonitorOffsetNum;
            nDownOffsetNum = _controller.Data.CurTestInfo.DownOffsetNum;
            nUpOffsetNum = _controller.Data.CurTestInfo.UpOffsetNum;
            nMonitorOffsetNum = _controller.Data.CurTestInfo.MonitorOffsetNum;

            NorriRa.WriteLine("WELNERIAFrmMain.refreshTableSummaryData() _controller.Data [{0}]",
                NorriRa.GetMemoryAddress(_controller.Data));
            if (data4RefreshTableSummaryData != null)
            {
                NorriRa.WriteLine("WELNERIAFrmMain.refreshTableSummaryData() Object.ReferenceEquals [{0}]",
                    Object.ReferenceEquals(data4RefreshTableSummaryData, _controller.Data));
            }
            data4RefreshTableSummaryData = _controller.Data;
            lstRecordCount = new List<int>();
            var recordsGrade = _controller.Data.GetRecordsByGrade(false, lstRecordCount);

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

                int count = recordsGrade.Count;
                string ctrlLoadFormat = "{0:" + _controller.SystemConfig.SysControlLoadDisplayFormat + "}";
                for (int i = 0; i < count; i++)
                {
                    int sampleCount = recordsGrade[i].Count;
                    CPLTRecord lastGradeRecord = recordsGrade[i][sampleCount - 1];
                    DataRow newRow = SummaryDataSourceTable.NewRow();
                    newRow[0] = i + 1;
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

                        newRow[4] = string.Format(displayFormat, lastGradeRecord.DownGradeAverage);
                        newRow[5] = string.Format(displayFormat, lastGradeRecord.DownTotalAverage);
                    }

                    if (nUpOffsetNum > 0)
                    {
                        dgvSummary["ColUpOffsetCurGrade", i].Value = string.Format(displayFormat, lastGradeRecord.UpGradeAverage);
                        dgvSummary["ColUpOffsetTotal", i].Value = string.Format(displayFormat, lastGradeRecord.UpTotalAverage);

                        newRow[4] = string.Format(displayFormat, lastGradeRecord.UpGradeAverage);
                        newRow[5] = string.Format(displayFormat, lastGradeRecord.UpTotalAverage);
                    }

                    if (nMonitorOffsetNum > 0)
                    {
                        dgvSummary["ColMoniOffsetCurGrade", i].Value = string.Format(displayFormat, lastGradeRecord.MonitorGradeAverage);
                        dgvSummary["ColMoniOffsetTotal", i].Value = string.Format(displayFormat, lastGradeRecord.MonitorTotalAverage);

                        newRow[4] = string.Format(displayFormat, lastGradeRecord.MonitorGradeAverage);
                        newRow[5] = string.Format(displayFormat, lastGradeRecord.MonitorTotalAverage);
                    }

                    SummaryDataSourceTable.Rows.Add(newRow);
                }
            }
            else
            {
                //使用已保存的内容
                int count = recordsGrade.Count;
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
                        dgvSummary["ColUpOffsetCurGrade", i].Value = row[4];
                        dgvSummary["ColUpOffsetTotal", i].Value = row[5];
                    }

                    if (nMonitorOffsetNum > 0)
                    {
                        dgvSummary["ColMoniOffsetCurGrade", i].Value = row[4];
                        dgvSummary["ColMoniOffsetTotal", i].Value = row[5];
                    }
                }
            }
        }

        private void dgvSummary_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            NorriRa.WriteLine("dgvSummary_CellEndEdit({0},{1})  {2}", 
                e.ColumnIndex, e.RowIndex, dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString());

            DataRow row = SummaryDataSourceTable.Rows[e.RowIndex];
            string strColTitle = dgvSummary.Columns[e.ColumnIndex].HeaderText;
            string strTitle = "";
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
            {
                strTitle = "历时";
            }
            else if (e.ColumnIndex == 4 || e.ColumnIndex == 5)
            {
                strTitle = "平均沉降";
            }
            string strLog = string.Format ("汇总表中第{0}条记录中的\"{1}{2}\",由\"{3}\"修改为\"{4}\"",
                e.RowIndex + 1, strColTitle, strTitle, row[e.ColumnIndex],
                dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString());
            NorriRa.WriteLine(strLog);
            _controller.Data.AddLog(strLog);


            try
            {
                float nSum = float.Parse(dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString()) -
                    float.Parse(row[e.ColumnIndex].ToString());
                row[e.ColumnIndex] = dgvSummary[e.ColumnIndex, e.RowIndex].Value.ToString();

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
                    for (int i = e.RowIndex + 1; i < SummaryDataSourceTable.Rows.Count; i++)
                    {
                        SummaryDataSourceTable.Rows[i][e.ColumnIndex] = 
                            float.Parse(SummaryDataSourceTable.Rows[i][e.ColumnIndex].ToString()) + nSum;
                    }
                }
                SummaryDataModified = true;

                if (e.ColumnIndex == 4 || e.ColumnIndex == 5)
                {
                    refreshTableSummaryData();
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, Resources.Content148,
    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
