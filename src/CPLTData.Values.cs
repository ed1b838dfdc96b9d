/*
 * Applies user edits to the current test records and derives display values from them. Cell edits
 * from a data grid and point edits from a chart change the CPLTRecord objects in CurSampleData or
 * fields of CurTestInfo. Every edit then calls CalEveryRecord to recompute the records and AddLog
 * to append a log entry. GetRecordsByGrade splits CurSampleData into runs of equal Grade, and most
 * of the other methods work on those runs. The scale helpers keep MaxLoad and MaxOffset from
 * dropping below what the data needs, and GetCurveNames and GetTestType map TestId to an axis type
 * and chart labels. CopyToOrg snapshots the current data into the Org copies through Clone, and
 * RecoveryToOrg restores that snapshot.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace SelvaDex
{
    public partial class CPLTData
    {
        /// <summary>
        /// Applies a numeric grid edit to one record. rowIndex refers to the list returned by
        /// GetCurSampleData, which depends on SysShowTheZeroHourData, so the row is first turned
        /// into a CurSampleData index with IndexOf. colIndex is then matched against a column
        /// layout that changes with the time and pressure columns' visibility.
        /// </summary>
        public void UpdateDataCellValue(float val, bool showTime, bool showPressure, int colIndex, int rowIndex)
        {
            /////////////////////////////////////////////////////////////////////////
            // Set DataTable to cur_SampleData.
            List<CPLTRecord> tabCellData = GetCurSampleData(CPLTController.lstCPLTControllerInstance.Last().SystemConfig.SysShowTheZeroHourData);

            // A grid row past the end of the view list is ignored, with no recalculation and no
            // log entry.
            if (rowIndex >= tabCellData.Count())
            {
                return;
            }

            // Get the way row in tabCellData.
            CPLTRecord tabRecord = tabCellData[rowIndex];

            // Get the way row in curTestData.
            rowIndex = CurSampleData.IndexOf(tabRecord);

            // Default layout with both optional columns shown: 0 control load, 2 interval, 3
            // sample load, pressure columns from 4, then the meter columns. With three enabled
            // D501 sensors, the pressure columns are 4 to 6 and the meters start at 7.
            int timeBeginIndex = 2;
            int ctrlLoadBeginIndex = 3;
            int pressureBeginIndex = 4;
            int ForceSensorCount = 0;
            // A non-D501 setup has a single pressure column. For D501 there is one column for each
            // of the eight sensorForceInfoStrs flags that equals 1.
            if(CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
            {
                ForceSensorCount = 1;
            }
            else if(CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
            {
                for(int i = 0;i < 8;i++)
                {
                    if(CurTestInfo.sensorForceInfoStrs[i] == 1)
                        ForceSensorCount++;
                }
            }
            int offsetBeginIndex = 4 + ForceSensorCount;
            // A hidden time column moves every later column left by one. In the three-sensor
            // example the interval column becomes 1, the pressure columns 3 to 5 and the meters 6.
            if (!showTime)
            {
                timeBeginIndex--;
                ctrlLoadBeginIndex--;
                pressureBeginIndex--;
                offsetBeginIndex--;
            }
            // With pressure hidden, -1 disables the pressure branch and the meter columns move
            // left by the sensor count. The three-sensor example with both columns hidden puts the
            // meters at 3.
            if (!showPressure)
            {
                pressureBeginIndex = -1;
                offsetBeginIndex -= ForceSensorCount;
            }

            // Get the number of meter(s) which are using.
            int offsetCount = CurTestInfo.OffsetNum;

            // Store the old value.
            CPLTRecord oldRecord = new CPLTRecord(CurSampleData[rowIndex]);
            float oldVal = 0;
            string logStr = "";
            // Column 0 edits the control load of a whole run of records, not only one row.
            if (colIndex == 0)
            {
                oldVal = oldRecord.ControlLoad;

                // An edit rejected by isInputControlLoadLegal returns before anything is changed,
                // recalculated or logged.
                if (!isInputControlLoadLegal((int)val, rowIndex))
                {
                    return;
                }

                // DataGridView logic, When we modify a point of a grade, the same point of the same grade will also be modified.

                // Up Branch
                for (int i = rowIndex; i < CurSampleData.Count; i++)
                {
                    // Walks forward from the edited row while Phase matches and the load still
                    // equals the old value. The edited row always matches itself, so at least that
                    // row changes.
                    if (CurSampleData[i].Phase == oldRecord.Phase && CurSampleData[i].ControlLoad == oldVal)
                    {
                        // oldRecord now refers to the list element itself, so the change is made
                        // in place. This is why the final write-back is skipped for column 0.
                        oldRecord = CurSampleData[i];
                        oldRecord.ControlLoad = val;
                        CurSampleData[i] = oldRecord;
                    }
                    else
                    {
                        break;
                    }
                }

                // Down Branch.
                for (int i = rowIndex - 1; i >= 0; i--)
                {
                    // Walks backward from the row above the edited one under the same rule. It
                    // compares Phase with the last record touched, which has the same Phase as the
                    // edited row.
                    if (CurSampleData[i].Phase == oldRecord.Phase && CurSampleData[i].ControlLoad == oldVal)
                    {
                        oldRecord = CurSampleData[i];
                        oldRecord.ControlLoad = val;
                        CurSampleData[i] = oldRecord;
                    }
                    else
                    {
                        break;
                    }
                }

                // The grade in the log comes from the last record the loops touched.
                logStr = string.Format("第{0}级控载从{1}改为{2}", oldRecord.Grade, oldVal, val);
            }
            else if (colIndex == timeBeginIndex)
            {
                // Interval column. The new interval also moves the timestamp of this record and of
                // every later record.
                oldVal = oldRecord.Interval;
                oldRecord.Interval = (int)val;
                CurSampleData[rowIndex] = oldRecord;

                logStr = string.Format("{0}记录{1}的采样间隔从{2:F0}改为{3:F0}", oldRecord.Time, rowIndex + 1, oldVal, val);

                // modify all samplong time.
                for (int i = CurSampleData.Count, j = rowIndex; j < i; j++)
                {
                    // Each Time string must parse as a DateTime, or Parse throws. Raising the
                    // interval from 5 to 10 adds 5 minutes to this record and all records after
                    // it.
                    DateTime dt = DateTime.Parse(CurSampleData[j].Time);
                    dt = dt.AddMinutes(val - oldVal);
                    CurSampleData[j].Time = dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            // Sample Force.
            else if (colIndex == ctrlLoadBeginIndex)
            {
                // The sample load drives the pressure through the jack calibration, pressure =
                // (load - JackB) / JackK. For non-kN units the load is first multiplied by
                // PanelArea.
                oldVal = oldRecord.SampleLoad;
                oldRecord.SampleLoad = val;
                if (CurTestInfo.UnitId == EUnitType.kN)
                {
                    oldRecord.Pressure = (oldRecord.SampleLoad - CurTestInfo.JackB) / CurTestInfo.JackK;
                }
                else
                {
                    oldRecord.Pressure = (oldRecord.SampleLoad * CurTestInfo.PanelArea - CurTestInfo.JackB) / CurTestInfo.JackK;
                }
                logStr = string.Format("{0}记录{1}的采样载荷从{2:F2}改为{3:F2}", oldRecord.Time, rowIndex + 1, oldVal, val);
            }
            else if (pressureBeginIndex >= 0 && colIndex >= pressureBeginIndex && colIndex < pressureBeginIndex + ForceSensorCount)
            {
                // Single pressure column: the edited pressure recomputes the load, the inverse of
                // the sample-load branch.
                if (CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
                {
                    oldVal = oldRecord.Pressure;
                    oldRecord.Pressure = val;
                    if (CurTestInfo.UnitId == EUnitType.kN)
                    {
                        // For example, JackK 2, JackB 1 and a pressure of 10 give a load of 21 kN.
                        oldRecord.SampleLoad = val * CurTestInfo.JackK + CurTestInfo.JackB;
                    }
                    else
                    {
                        oldRecord.SampleLoad = (val * CurTestInfo.JackK + CurTestInfo.JackB) / CurTestInfo.PanelArea;
                    }
                    logStr = string.Format("{0}记录{1}的采样油压从{2:F2}改为{3:F2}", oldRecord.Time, rowIndex + 1, oldVal, val);
                }

                else if(CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
                {
                    // Maps the column to the n-th enabled sensor. With flags 1,0,1,1 the second
                    // pressure column (offset 1) lands on LoadVals[2].
                    int forceIndex = 0;
                    for(int i = 0;i < 8;i++)
                    {
                        if(CurTestInfo.sensorForceInfoStrs[i] == 1)
                        {
                            if(forceIndex == colIndex - pressureBeginIndex)
                            {
                                oldVal = oldRecord.LoadVals[i];
                                oldRecord.LoadVals[i] = val;
                                logStr = string.Format("{0}记录{1}的采样荷重从{2:F2}改为{3:F2}", oldRecord.Time, rowIndex + 1,oldVal,val);
                            }
                            forceIndex++;
                        }
                    }


                }
            }
            else if (colIndex >= offsetBeginIndex && colIndex < offsetBeginIndex + offsetCount)
            {
                // OffsetDataSeq maps a meter column's position to an index in Offsets. The log
                // prints that index plus one as the meter number.
                oldVal = oldRecord.Offsets[CurTestInfo.OffsetDataSeq[colIndex - offsetBeginIndex]];
                oldRecord.Offsets[CurTestInfo.OffsetDataSeq[colIndex - offsetBeginIndex]] = val;
                logStr = string.Format("{0}记录{1}的表{2}位移值从{3:F2}改为{4:F2}", oldRecord.Time, rowIndex + 1, CurTestInfo.OffsetDataSeq[colIndex - offsetBeginIndex] + 1, oldVal, val);
            }

            // Stores the edited copy back for every column except 0, whose loops already wrote
            // their changes in place.
            if (colIndex > 0)
            {
                CurSampleData[rowIndex] = oldRecord;
            }

            // Recalculation and logging run even when no column matched, and in that case logStr
            // stays empty.
            CalEveryRecord();
            AddLog(logStr);
        }

        /// <summary>
        /// Applies a text edit of the time-of-day column. It uses the same grid-to-CurSampleData
        /// row mapping as UpdateDataCellValue, and the other column branches leave the record
        /// unchanged.
        /// </summary>
        public void UpdateTimeDataCellValue(string timStr, bool showTime, bool showPressure, int colIndex, int rowIndex)
        {
            /////////////////////////////////////////////////////////////////////////
            // Set DataTable to cur_SampleData.
            List<CPLTRecord> tabCellData = GetCurSampleData(CPLTController.lstCPLTControllerInstance.Last().SystemConfig.SysShowTheZeroHourData);

            if (rowIndex >= tabCellData.Count()) {
                return;
            }

            // Get the way row in tabCellData.
            CPLTRecord tabRecord = tabCellData[rowIndex];

            // Get the way row in curTestData.
            rowIndex = CurSampleData.IndexOf(tabRecord);

            // Here the time column is fixed at 1 and is only matched while showTime is true. The
            // other indices shift the same way as in UpdateDataCellValue.
            int timeBeginIndex = 1;
            int intervalBeginIndex = 2;
            int ctrlLoadBeginIndex = 3;
            int pressureBeginIndex = 4;
            int ForceSensorCount = 0;
            if(CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
            {
                ForceSensorCount = 1;
            }
            else if(CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
            {
                for(int i = 0;i < 8;i++)
                {
                    if(CurTestInfo.sensorForceInfoStrs[i] == 1)
                        ForceSensorCount++;
                }
            }
            int offsetBeginIndex = 4 + ForceSensorCount;

            if (!showTime) {
                intervalBeginIndex--;
                ctrlLoadBeginIndex--;
                pressureBeginIndex--;
                offsetBeginIndex--;
            }
            if (!showPressure) {
                pressureBeginIndex = -1;
                offsetBeginIndex -= ForceSensorCount;
            }

            // Get the number of meter(s) which are using.
            int offsetCount = CurTestInfo.OffsetNum;

            // Store the old value.
            CPLTRecord oldRecord = new CPLTRecord(CurSampleData[rowIndex]);
            float oldVal = 0;
            string timeOldStr = "";
            string logStr = "";
            if (colIndex == 0)
            {

            }
            // Time
            else if (showTime && colIndex == timeBeginIndex)
            {
                // The last 8 characters of Time are the HH:mm:ss part that gets replaced, and the
                // date before them is kept.
                string timeVal = oldRecord.Time.Substring(oldRecord.Time.Length - 8);
                string[] strSplit = timStr.Split(':');
                // Minute display expects "HH:mm" (two parts) and otherwise "HH:mm:ss" (three
                // parts). A wrong shape recalculates and returns without a log entry, so the grid
                // can refresh from unchanged data.
                if (CPLTController.lstCPLTControllerInstance.Last().SystemConfig.SysDisplayTimeShowMinute)
                {
                    // Array[] TimeFormat.
                    if (strSplit.Count() != 2)
                    {
                        CalEveryRecord();
                        return;
                    }
                }
                else
                {
                    // Array[] TimeFormat.
                    if (strSplit.Count() != 3)
                    {
                        CalEveryRecord();
                        return;
                    }
                }
                // Each part must parse as an integer. Any failure takes the same
                // recalculate-and-return path.
                int dateNum;
                for (int i = 0; i < strSplit.Count(); i++)
                {
                    bool bRslt = int.TryParse(strSplit[i], out dateNum);
                    if (bRslt == false)
                    {
                        CalEveryRecord();
                        return;
                    }
                }
                timeOldStr = oldRecord.Time;
                if (CPLTController.lstCPLTControllerInstance.Last().SystemConfig.SysDisplayTimeShowMinute)
                {
                    // In minute mode seconds are forced to zero, so "12:30" is stored as
                    // "12:30:00".
                    oldRecord.Time = timeOldStr.Substring(0, timeOldStr.Length - 8) + timStr.Trim(' ') + ":00";
                }
                else
                {
                    oldRecord.Time = timeOldStr.Substring(0, timeOldStr.Length - 8) + timStr.Trim(' ');
                }
                CurSampleData[rowIndex] = oldRecord;
                logStr = string.Format("{0}记录{1}的采样间隔从{2}改为{3}", oldRecord.Time, rowIndex + 1, timeOldStr, oldRecord.Time);
            }
            else if (colIndex == intervalBeginIndex)
            {

            }
            // Sample Force.
            else if (colIndex == ctrlLoadBeginIndex)
            {

            }
            else if (colIndex >= pressureBeginIndex && colIndex < pressureBeginIndex + ForceSensorCount)
            {
                if (CurTestInfo.sensorPressureType != (uint)EPressureType.D501)
                {

                }

                else if(CurTestInfo.sensorPressureType == (uint)EPressureType.D501)
                {

                }
            }
            else if (colIndex >= offsetBeginIndex && colIndex < offsetBeginIndex + offsetCount)
            {

            }

            // The edited copy is stored for any column above 0, including columns whose branch
            // changed nothing.
            if (colIndex > 0)
            {
                CurSampleData[rowIndex] = oldRecord;
            }

            CalEveryRecord();

            AddLog(logStr);

        }

        /// <summary>
        /// Shifts every record of one grade by dVal on the meters that belong to the point's test
        /// type. The grade is the one whose last record matches the clicked point's Circle, Grade,
        /// Phase and Time.
        /// </summary>
        public void UpdateGradeData(CPLTDrawPoint drawPoint, float dVal)
        {
            // Get the number of meter(s) which are using.
            int offsetCount = CurTestInfo.OffsetNum;
            int downOffsetCount = CurTestInfo.DownOffsetNum;
            int upOffsetCount = CurTestInfo.UpOffsetNum;

            // The groups hold the same record objects as CurSampleData, so changes to rcd land in
            // the current data directly.
            List<List<CPLTRecord>> calData = GetRecordsByGrade();

            for (int i = 0; i < calData.Count; i++)
            {
                int totalNum = calData[i].Count;
                // Only the last record of each grade is compared with the point.
                CPLTRecord record = calData[i][totalNum - 1];

                // find the right grade.
                if (record.Circle == drawPoint.Circle && record.Grade == drawPoint.Grade && record.Phase == drawPoint.Phase && record.Time == drawPoint.Time)
                {
                    // The log uses the grade's 1-based position in the grouping, and it is written
                    // before the records change.
                    string logStr = string.Format("{0} 第{1}级记录，偏移量增加{2}", record.Time, i + 1, dVal);
                    AddLog(logStr);

                    for (int j = 0; j < totalNum; j++)
                    {
                        CPLTRecord rcd = calData[i][j];
                        // Positions in OffsetDataSeq are treated as down meters first, then up
                        // meters, then the rest. UP_AXIS shifts only the up block.
                        if (drawPoint.TestType == ETestType.UP_AXIS)
                        {
                            for (int m = 0; m < upOffsetCount; m++)
                            {
                                rcd.Offsets[CurTestInfo.OffsetDataSeq[m + downOffsetCount]] += dVal;
                            }
                        }
                        else if (drawPoint.TestType == ETestType.DOWN_AXIS || drawPoint.TestType == ETestType.COMPOSITE_AXIS)
                        {
                            for (int m = 0; m < downOffsetCount; m++)
                            {
                                rcd.Offsets[CurTestInfo.OffsetDataSeq[m]] += dVal;
                            }
                        }
                        else if (drawPoint.TestType == ETestType.BALANCE_AXIS)
                        {
                            // For balance tests, a point below the axis subtracts dVal from the up
                            // meters and all remaining meters. Otherwise dVal is added to the down
                            // meters.
                            if (drawPoint.Y < 0)
                            {
                                for (int m = downOffsetCount; m < downOffsetCount + upOffsetCount; m++)
                                {
                                    rcd.Offsets[CurTestInfo.OffsetDataSeq[m]] -= dVal;
                                }
                                for (int m = downOffsetCount + upOffsetCount; m < offsetCount; m++)
                                {
                                    rcd.Offsets[CurTestInfo.OffsetDataSeq[m]] -= dVal;
                                }
                            }
                            else
                            {
                                for (int m = 0; m < downOffsetCount; m++)
                                {
                                    rcd.Offsets[CurTestInfo.OffsetDataSeq[m]] += dVal;
                                }
                            }
                        }
                    }

                    // Only the first matching grade is changed. Recalculation follows at once, and
                    // a point with no match changes nothing and logs nothing.
                    CalEveryRecord();
                    return;
                }
            }
        }

        /// <summary>
        /// Shifts a single record, rather than a whole grade, by dVal and then adds a small
        /// zero-sum jitter through RandomVal. Circle is not part of the match here.
        /// </summary>
        public void UpdateRecordData(CPLTDrawPoint drawPoint, float dVal)
        {
            int downOffsetCount = CurTestInfo.DownOffsetNum;
            int upOffsetCount = CurTestInfo.UpOffsetNum;
            int monOffsetCount = CurTestInfo.MonitorOffsetNum;

            List<List<CPLTRecord>> calData = GetRecordsByGrade();

            for (int i = 0; i < calData.Count; i++)
            {
                int totalNum = calData[i].Count;
                for (int j = 0; j < totalNum; j++)
                {
                    CPLTRecord record = calData[i][j];

                    // The first record whose Grade, Phase and Time equal the point's wins, and the
                    // log gives its grade and its 1-based position within that grade.
                    if (record.Grade == drawPoint.Grade && record.Phase == drawPoint.Phase && record.Time == drawPoint.Time)
                    {
                        string logStr = string.Format("{0} 第{1}级的第{2}条记录，偏移量增加{3}", record.Time, i + 1, j + 1, dVal);
                        AddLog(logStr);

                        CPLTRecord rcd = calData[i][j];
                        if (drawPoint.TestType == ETestType.UP_AXIS)
                        {
                            for (int m = 0; m < upOffsetCount; m++)
                            {
                                rcd.Offsets[CurTestInfo.OffsetDataSeq[m + downOffsetCount]] += dVal;
                            }
                            // The jitter count is the number of meters that were shifted.
                            RandomVal(upOffsetCount, ref rcd);
                        }
                        else if (drawPoint.TestType == ETestType.DOWN_AXIS || drawPoint.TestType == ETestType.COMPOSITE_AXIS)
                        {
                            for (int m = 0; m < downOffsetCount; m++)
                            {
                                rcd.Offsets[CurTestInfo.OffsetDataSeq[m]] += dVal;
                            }
                            RandomVal(downOffsetCount, ref rcd);
                        }
                        else if (drawPoint.TestType == ETestType.BALANCE_AXIS)
                        {
                            // Balance tests split by the point's side of the axis, as in
                            // UpdateGradeData. The monitor block is addressed explicitly after the
                            // down and up blocks.
                            if (drawPoint.Y < 0)
                            {
                                for (int m = 0; m < upOffsetCount; m++)
                                {
                                    rcd.Offsets[CurTestInfo.OffsetDataSeq[m + downOffsetCount]] -= dVal;
                                }
                                for (int m = 0; m < monOffsetCount; m++)
                                {
                                    rcd.Offsets[CurTestInfo.OffsetDataSeq[m + downOffsetCount + upOffsetCount]] -= dVal;
                                }
                                RandomVal(upOffsetCount, ref rcd);
                            }
                            else
                            {
                                for (int m = 0; m < downOffsetCount; m++)
                                {
                                    rcd.Offsets[CurTestInfo.OffsetDataSeq[m]] += dVal;
                                }
                                RandomVal(downOffsetCount, ref rcd);
                            }
                        }

                        // The first match ends the search after recalculation.
                        CalEveryRecord();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adds _num random values that sum to zero to the first _num meters in OffsetDataSeq. This
        /// varies the readings without moving their mean.
        /// </summary>
        public void RandomVal(int _num, ref CPLTRecord _record)
        {
            double averageRemain = 0f;

            bool repeat = true;
            List<double> values = new List<double>();
            Random rand = new System.Random();
            while (repeat)
            {
                // Draws _num - 1 values, each uniform in [-0.03, 0.03).
                for (int i = 0; i < _num - 1; ++i)
                {
                    double rad = (rand.NextDouble() * 0.06f - 0.03f);
                    values.Add(rad);
                    averageRemain += rad;
                }
                // If their sum reaches ±0.03, the final balancing value would fall out of that
                // range, so the draw starts over. For example, 0.02 and 0.005 sum to 0.025 and are
                // kept.
                if (averageRemain <= -0.03 || averageRemain >= 0.03)
                {
                    averageRemain = 0f;
                    values.Clear();
                }
                else
                {
                    // The last value cancels the sum, -0.025 in that example, so all values stay
                    // within ±0.03 and the total is zero.
                    values.Add(-averageRemain);
                    repeat = false;
                }
            }
            // _num of 0 or 1 leaves no change, since the only value produced is 0.
            for (int i = 0; i < _num; ++i)
            {
                _record.Offsets[CurTestInfo.OffsetDataSeq[i]] += (float)values[i];
            }
            values.Clear();
        }

        /// <summary>
        /// Mirrors the curve by negating every meter reading and the OriginGOffset values, and
        /// flips the Reverse flag. Calling it twice restores the data.
        /// </summary>
        public void ReveseCurve()
        {
            // Starts at 1, so the first record keeps its readings.
            for (int i = 1; i < CurSampleData.Count; i++)
            {
                CPLTRecord record = CurSampleData[i];
                for (int j = 0; j < record.Offsets.Count; j++)
                {
                    record.Offsets[j] *= -1;
                }
            }
            for (int i = 0; i < CurTestInfo.OriginGOffset.Count; i++)
            {
                CurTestInfo.OriginGOffset[i] *= (float)(-1);
            }
            CurTestInfo.Reverse = !CurTestInfo.Reverse;

            CalEveryRecord();
            AddLog("曲线反向操作");
        }

        /// <summary>
        /// Moves the curve by adding value to every active meter of each record after the first.
        /// Each record is replaced by a new CPLTRecord built from it.
        /// </summary>
        public void MoveCurve(float value)
        {
            int offsetCount = CurTestInfo.OffsetNum;

            CPLTRecord record;
            for (int i = 1; i < CurSampleData.Count; i++)
            {
                record = new CPLTRecord(CurSampleData[i]);
                for (int j = 0; j < offsetCount; j++)
                {
                    record.Offsets[CurTestInfo.OffsetDataSeq[j]] += value;
                }
                CurSampleData[i] = record;
            }
            // The display limit moves by the same amount so the curve keeps its place within the
            // axis.
            CurTestInfo.MaxOffset += value;
            CalEveryRecord();
            AddLog(string.Format("曲线平移了{0}mm", value));
        }

        /// <summary>
        /// Replaces the current test info and records with deep clones of the snapshot made by
        /// CopyToOrg. Later edits therefore cannot change the snapshot.
        /// </summary>
        public void RecoveryToOrg()
        {
            CurTestInfo = Clone<CPLTTestInfo>(OrgTestInfo);
            CurSampleData = Clone<List<CPLTRecord>>(OrgSampleData);

            // Called for its side effect: it sets MaxLoad only when the restored value is not
            // positive.
            GetMaxControlLoad();
            CalEveryRecord();
            // Runs after CalEveryRecord so the offset limit is taken from the recalculated
            // records, and it replaces any user-set MaxOffset.
            CurTestInfo.MaxOffset = GetMaxOffset(true);

            AddLog("恢复数据到原始");
        }

        /// <summary>
        /// Appends a log entry stamped with the local time.
        /// </summary>
        public void AddLog(string data)
        {
            CPLTLog log = new CPLTLog();
            // Seq is the entry's 0-based position, which stays consecutive as long as entries are
            // only added here.
            log.Seq = Logger.Count();
            log.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            log.Data = data;
            Logger.Add(log);
        }

        /// <summary>
        /// The highest control load, floored at twice DesignLoad, or at DesignLoad alone for a
        /// balance test. DesignLoad 1000 and a peak control load of 2400 give 2400.
        /// </summary>
        public float GetMaxControlLoad(bool realMax = false)
        {
            float maxVal = CurTestInfo.DesignLoad * 2;
            if (CurTestInfo.TestId == (int)ETestId.BalanceLoad)
            {
                maxVal = CurTestInfo.DesignLoad;
            }

            for (int i = 0; i < CurSampleData.Count; i++)
            {
                if (CurSampleData[i].ControlLoad > maxVal)
                {
                    maxVal = CurSampleData[i].ControlLoad;
                }
            }

            // MaxLoad is filled in only while unset or not positive, so a scale the user adjusted
            // is kept.
            if (CurTestInfo.MaxLoad <= 0)
            {
                CurTestInfo.MaxLoad = maxVal;
            }

            // realMax returns the computed value, and otherwise the stored display scale is
            // returned.
            if (realMax)
                return maxVal;
            return CurTestInfo.MaxLoad;
        }

        /// <summary>
        /// Derives the offset axis range from the per-record DownTotalAverage and UpTotalAverage.
        /// It also stores FirstMaxOffset, SecondMaxOffset and NegativeOffset, which UpdateMaxOffset
        /// uses as floors.
        /// </summary>
        public float GetMaxOffset(bool realMax = false)
        {
            double upTotalAverage = 0f;
            double downTotalAverage = 0f;

            double maxTotalAverage = 0f;
            double maxTotalAverage2 = 0f;

            double tmpVal = 0f;

            double negtiveTotalAverage = 0f;

            int totalRecord = CurSampleData.Count;

            float maxRslt = 1;
            float maxRslt2 = 1;

            // With fewer than two records it returns 1 and leaves the stored fields unchanged.
            if (totalRecord <= 1)
            {
                return maxRslt;
            }

            for (int i = 0; i < totalRecord; i++)
            {
                downTotalAverage = CurSampleData[i].DownTotalAverage;
                upTotalAverage = CurSampleData[i].UpTotalAverage;

                // The larger of each record's two averages is the candidate for the positive
                // maximum.
                downTotalAverage = downTotalAverage < upTotalAverage ? upTotalAverage : downTotalAverage;


                // Keeps the largest and second-largest candidates. Both start at 0, so negative
                // values never count.
                maxTotalAverage2 = maxTotalAverage2 < downTotalAverage ? downTotalAverage : maxTotalAverage2;
                if (maxTotalAverage2 > maxTotalAverage)
                {
                    tmpVal = maxTotalAverage;
                    maxTotalAverage = maxTotalAverage2;
                    maxTotalAverage2 = tmpVal;
                }

                // The smaller of the two averages feeds the most negative value, which also starts
                // at 0.
                downTotalAverage = CurSampleData[i].DownTotalAverage;
                upTotalAverage = CurSampleData[i].UpTotalAverage;
                downTotalAverage = downTotalAverage > upTotalAverage ? upTotalAverage : downTotalAverage;

                negtiveTotalAverage = negtiveTotalAverage > downTotalAverage ? downTotalAverage : negtiveTotalAverage;
            }


            // Limit = maximum + 0.5 + size of the negative dip. A maximum of 12.3, a second of 10
            // and a dip of -1.2 give 14.0, and 11.7 for the second.
            maxRslt = (float)maxTotalAverage + 0.5f - (float)(negtiveTotalAverage < 0 ? negtiveTotalAverage : 0);
            maxRslt2 = (float)maxTotalAverage2 + 0.5f - (float)(negtiveTotalAverage < 0 ? negtiveTotalAverage : 0);
            CurTestInfo.FirstMaxOffset = (float)maxTotalAverage;
            CurTestInfo.SecondMaxOffset = maxRslt2;
            // In that example FirstMaxOffset is 12.3, which has no margin, SecondMaxOffset 11.7
            // and NegativeOffset -1.7.
            CurTestInfo.NegativeOffset = (float)(negtiveTotalAverage < 0 ? negtiveTotalAverage - 0.5 : 0);
            // MaxOffset of -1 means no display limit is set, and then the computed one is used.
            if (realMax)
                return maxRslt;
            // return max level can used in display.
            return CurTestInfo.MaxOffset == -1 ? maxRslt : CurTestInfo.MaxOffset;
        }

        /// <summary>
        /// Returns twice the longest grade duration, as an x-axis limit in minutes, with a floor of
        /// 5. Later intervals of 5, 5, 10 and 10 in one grade give 30, so the result is 60.
        /// </summary>
        public int GetMaxXTime()
        {
            List<List<CPLTRecord>> calData = GetRecordsByGrade();

            int totalGrade = calData.Count;

            int rslt = 5;
            // With one grade or none, the floor 5 is returned without doubling.
            if (totalGrade <= 1)
            {
                return rslt;
            }

            for (int i = 1; i < totalGrade; i++)
            {
                int gradeRecordsCnt = calData[i].Count;
                int gradeTotalTime = 0;
                // The first grade and the first record of every grade are skipped, so only the
                // intervals after a grade's first record count.
                for (int j = 1; j < gradeRecordsCnt; j++)
                {
                    gradeTotalTime += calData[i][j].Interval;
                }
                if (gradeTotalTime > rslt)
                {
                    rslt = gradeTotalTime;
                }
            }

            return rslt * 2;
        }

        /// <summary>
        /// Splits CurSampleData into runs of consecutive records with equal Grade, keeping the list
        /// order. Two non-adjacent runs with the same Grade become separate groups.
        /// </summary>
        public List<List<CPLTRecord>> GetRecordsByGrade(bool removeFirst = false, List<int> lstRecordCount = null)
        {
            List<List<CPLTRecord>> calData = new List<List<CPLTRecord>>();

            for (int i = 0, totalRecord = CurSampleData.Count; i < totalRecord; i++)
            {
                CPLTRecord oneRecord = CurSampleData[i];
                List<CPLTRecord> oneGrade = new List<CPLTRecord>();
                oneGrade.Add(oneRecord);
                // Each record that joins the current group also advances i, so the outer loop
                // continues at the first record of the next grade.
                for (int j = i + 1; j < totalRecord; j++)
                {
                    CPLTRecord one = CurSampleData[j];
                    if (oneRecord.Grade == one.Grade)
                    {
                        oneGrade.Add(one);
                        ++i;
                    }
                    else
                    {
                        break;
                    }
                }
                calData.Add(oneGrade);
                // The caller's list gets each group's size, including the first group even when
                // removeFirst later drops it.
                if (lstRecordCount != null)
                {
                    lstRecordCount.Add(oneGrade.Count);
                }
            }
            // With removeFirst on empty data, RemoveAt(0) throws.
            if(removeFirst)
                calData.RemoveAt(0);
            return calData;
        }

        /// <summary>
        /// Sets the axis type and the chart title and axis labels for the current TestId and curve
        /// type. An unmatched TestId or curve type leaves DOWN_AXIS and single-space labels.
        /// </summary>
        public void GetCurveNames(ECurveType curveType, out ETestType testType, out string curveDesc, out string XDesc, out string YDesc)
        {
            NorriRa.WriteLine("CPLTData.GetCurveNames(ECurveType curveType, out ETestType testType, out string curveDesc, out string XDesc, out string YDesc)");
            TextUtil.WriteLog("debug.log", "CPLTData.GetCurveNames ...");
            testType = ETestType.DOWN_AXIS;
            YDesc = XDesc = curveDesc = " ";
            switch (CurTestInfo.TestId)
            {
                // TestId 0 is matched as a literal. It and BalanceLoad are the only cases that
                // label the EcoQs curve.
                case 0:
                    testType = ETestType.DOWN_AXIS;
                    if (curveType == ECurveType.Qs_CURVE)
                    {
                        curveDesc = Properties.Resources.Content1;
                        XDesc = string.Format("Q({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgQ_CURVE)
                    {
                        curveDesc = Properties.Resources.Content2;
                        XDesc = string.Format("lgQ({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgt_CURVE)
                    {
                        curveDesc = Properties.Resources.Content3;
                        XDesc = "lgt(min)";
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.EcoQs_CURVE)
                    {
                        curveDesc = Properties.Resources.String179;
                        XDesc = string.Format("Q({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    break;
                // Upward tests label load as U and displacement as δ.
                case (int)ETestId.UploadLoad:
                case (int)ETestId.UploadLoad2:
                    testType = ETestType.UP_AXIS;
                    if (curveType == ECurveType.Qs_CURVE)
                    {
                        curveDesc = Properties.Resources.Content11;
                        XDesc = string.Format("U({0})", CurTestInfo.UnitName);
                        YDesc = "δ(mm)";
                    }
                    else if (curveType == ECurveType.slgQ_CURVE)
                    {
                        curveDesc = Properties.Resources.Content12;
                        XDesc = string.Format("lgU({0})", CurTestInfo.UnitName);
                        YDesc = "δ(mm)";
                    }
                    else if (curveType == ECurveType.slgt_CURVE)
                    {
                        curveDesc = Properties.Resources.Content13;
                        XDesc = "lgt(min)";
                        YDesc = "δ(mm)";
                    }
                    break;
                case (int)ETestId.BalanceLoad:
                    testType = ETestType.BALANCE_AXIS;
                    if (curveType == ECurveType.Qs_CURVE)
                    {
                        curveDesc = Properties.Resources.Content1;
                        XDesc = string.Format("Q({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgQ_CURVE)
                    {
                        curveDesc = Properties.Resources.Content2;
                        XDesc = string.Format("lgQ({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgt_CURVE)
                    {
                        curveDesc = Properties.Resources.Content3;
                        XDesc = "lgt(min)";
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.EcoQs_CURVE)
                    {
                        curveDesc = Properties.Resources.String179;
                        XDesc = string.Format("Q({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    break;
                case (int)ETestId.Composite:
                case (int)ETestId.CompressiveComposite:
                case (int)ETestId.Uplift2:
                case (int)ETestId.PenetrateComposite:
                case (int)ETestId.CompressiveSquare:
                case (int)ETestId.Resistance8Lock:
                case (int)ETestId.UpliftResistance:
                case (int)ETestId.Steady:
                // TestId 13 is matched as a literal in addition to the named ids.
                case 13:
                    // These tests plot pressure in kPa instead of the test's load unit.
                    testType = ETestType.COMPOSITE_AXIS;
                    if (curveType == ECurveType.Qs_CURVE)
                    {
                        curveDesc = Properties.Resources.Content14;
                        XDesc = "p(kPa)";
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgQ_CURVE)
                    {
                        curveDesc = Properties.Resources.Content15;
                        XDesc = "lgp(kPa)";
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgt_CURVE)
                    {
                        curveDesc = Properties.Resources.Content3;
                        XDesc = "lgt(min)";
                        YDesc = "s(mm)";
                    }
                    break;
                // HorizontalThrust and AntiBroken keep testType at its DOWN_AXIS default here,
                // while GetTestType returns HORI_AXIS for HorizontalThrust.
                case (int)ETestId.HorizontalThrust:
                    if (curveType == ECurveType.Qs_CURVE)
                    {
                        curveDesc = Properties.Resources.Content1;
                        XDesc = string.Format("Q({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgQ_CURVE)
                    {
                        curveDesc = Properties.Resources.Content2;
                        XDesc = string.Format("lgQ({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgt_CURVE)
                    {
                        curveDesc = Properties.Resources.Content3;
                        XDesc = "lgt(min)";
                        YDesc = "s(mm)";
                    }
                    break;
                case (int)ETestId.AntiBroken:
                    if (curveType == ECurveType.Qs_CURVE)
                    {
                        curveDesc = Properties.Resources.Content1;
                        XDesc = string.Format("Q({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgQ_CURVE)
                    {
                        curveDesc = Properties.Resources.Content2;
                        XDesc = string.Format("lgQ({0})", CurTestInfo.UnitName);
                        YDesc = "s(mm)";
                    }
                    else if (curveType == ECurveType.slgt_CURVE)
                    {
                        curveDesc = Properties.Resources.Content3;
                        XDesc = "lgt(min)";
                        YDesc = "s(mm)";
                    }
                    break;
                case (int)ETestId.Offset2LocksCyclic:
                    testType = ETestType.UP_AXIS;
                    if (curveType == ECurveType.Qs_CURVE)
                    {
                        curveDesc = Properties.Resources.Content11;
                        XDesc = string.Format("U({0})", CurTestInfo.UnitName);
                        YDesc = "δ(mm)";
                    }
                    else if (curveType == ECurveType.slgQ_CURVE)
                    {
                        curveDesc = Properties.Resources.Content12;
                        XDesc = string.Format("lgU({0})", CurTestInfo.UnitName);
                        YDesc = "δ(mm)";
                    }
                    else if (curveType == ECurveType.slgt_CURVE)
                    {
                        curveDesc = Properties.Resources.Content13;
                        XDesc = "lgt(min)";
                        YDesc = "δ(mm)";
                    }
                    break;

            }
        }

        /// <summary>
        /// Maps TestId to the axis type used by the chart edits and GetSpringback.
        /// </summary>
        public ETestType GetTestType()
        {
            ETestType btype = ETestType.DOWN_AXIS;
            switch (CurTestInfo.TestId)
            {
                // Every id not listed below, including 0, maps to DOWN_AXIS.
                default:
                    btype = ETestType.DOWN_AXIS;
                    break;
                case (int)ETestId.UploadLoad:
                case (int)ETestId.UploadLoad2:
                case (int)ETestId.Offset2LocksCyclic:
                    btype = ETestType.UP_AXIS;
                    break;
                case (int)ETestId.BalanceLoad:
                    btype = ETestType.BALANCE_AXIS;
                    break;
                case (int)ETestId.Composite:
                case (int)ETestId.CompressiveComposite:
                case (int)ETestId.Uplift2:
                case (int)ETestId.PenetrateComposite:
                case (int)ETestId.CompressiveSquare:
                case (int)ETestId.Resistance8Lock:
                case (int)ETestId.UpliftResistance:
                case (int)ETestId.Steady:
                    btype = ETestType.COMPOSITE_AXIS;
                    break;
                case (int)ETestId.HorizontalThrust:
                    btype = ETestType.HORI_AXIS;
                    break;
            }
            return btype;
        }


        /// <summary>
        /// Computes rebound from the up averages (type 0) or the down averages (type 1). It needs
        /// at least one grade, because the final record is always read.
        /// </summary>
        public void GetSpringback(int type, out float maxDownOrUp, out float maxBack, out float factor)
        {
            float tmp;
            maxBack = 1;
            maxDownOrUp = 1;
            ETestType tp = GetTestType();
            List<List<CPLTRecord>> calData = GetRecordsByGrade();
            // A type other than 0 or 1 leaves both values at 1, which gives a factor of 100.
            if (type == 0)
            {
                for (int i = 1; i < calData.Count; i++)
                {
                    int gradeTotalCnt = calData[i].Count;
                    int gradeRActural = calData[i - 1].Count;
                    // The first grade, after the first, whose last record has Phase 1 marks the
                    // turn. The last record of the grade before it supplies the peak value.
                    if (calData[i][gradeTotalCnt - 1].Phase == 1)
                    {
                        maxDownOrUp = calData[i - 1][gradeRActural - 1].UpTotalAverage;
                        break;
                    }
                }
                // The tiny additions push exact halves upward before Math.Round, which by default
                // rounds halves to even.
                double convertMax = Math.Round((double)Convert.ToDecimal(maxDownOrUp) + 0.0000001, 2);
                double total = (double)Convert.ToDecimal(calData[calData.Count - 1][calData[calData.Count - 1].Count - 1].UpTotalAverage);
                double convertTotal = Math.Round(total + 0.000000000000001, 2);

                // The float/string round trips fix both values at two decimals before they are
                // subtracted.
                tmp = float.Parse(convertMax.ToString());
                convertMax = float.Parse(tmp.ToString("F2"));
                tmp = float.Parse(convertTotal.ToString());
                convertTotal = float.Parse(tmp.ToString("F2"));
                // Rebound = peak minus the final record's value. For example, a peak of 20.00 and
                // a final 15.50 give 4.50.
                maxBack = (float)(convertMax - convertTotal);
            }
            else if (type == 1)
            {
                for (int i = 1; i < calData.Count; i++)
                {
                    int gradeTotalCnt = calData[i].Count;
                    int gradeRActural = calData[i - 1].Count;
                    if (calData[i][gradeTotalCnt - 1].Phase == 1)
                    {
                        maxDownOrUp = calData[i - 1][gradeRActural - 1].DownTotalAverage;
                        break;
                    }
                }
                double convertMax = Math.Round((double)Convert.ToDecimal(maxDownOrUp) + 0.0000001, 2);
                double total = (double)Convert.ToDecimal(calData[calData.Count - 1][calData[calData.Count - 1].Count - 1].DownTotalAverage);
                double convertTotal = Math.Round(total + 0.000000000000001, 2);

                tmp = float.Parse(convertMax.ToString());
                convertMax = float.Parse(tmp.ToString("F2"));
                tmp = float.Parse(convertTotal.ToString());
                convertTotal = float.Parse(tmp.ToString("F2"));

                maxBack = (float)(convertMax - convertTotal);
            }
            maxBack = float.Parse(maxBack.ToString());
            maxBack = float.Parse(maxBack.ToString("F2"));
            maxDownOrUp = float.Parse(maxDownOrUp.ToString());
            maxDownOrUp = float.Parse(maxDownOrUp.ToString("F2"));
            // The factor is a percentage of the peak, 4.50 / 20.00 * 100 = 22.5 in the example. A
            // peak of zero divides by zero.
            factor = maxBack / maxDownOrUp * 100;
        }

        /// <summary>
        /// Steps the displayed offset limit by 1 mm. Stepping down is floored by what the data
        /// needs.
        /// </summary>
        public void UpdateMaxOffset(bool add)
        {

            if (add == true)
            {
                CurTestInfo.MaxOffset++;
            }
            else
            {
                CurTestInfo.MaxOffset--;
                // The result is unused, but the call refreshes FirstMaxOffset, SecondMaxOffset and
                // NegativeOffset for the check below.
                float tmp = GetMaxOffset(true);
                // && binds tighter than ||, so the floor applies when the limit is negative or
                // below both data floors.
                if (CurTestInfo.MaxOffset < 0
                    || CurTestInfo.MaxOffset <= CurTestInfo.SecondMaxOffset * 1.25f - CurTestInfo.NegativeOffset
                    && CurTestInfo.MaxOffset <= CurTestInfo.FirstMaxOffset - CurTestInfo.NegativeOffset)
                {
                    // The limit is set to the lower floor. With the GetMaxOffset example the
                    // floors are 14.0 and 16.325, so 14.5 stepped down to 13.5 becomes 14.0.
                    if (CurTestInfo.FirstMaxOffset < CurTestInfo.SecondMaxOffset * 1.25f)
                    {
                        CurTestInfo.MaxOffset = CurTestInfo.FirstMaxOffset - CurTestInfo.NegativeOffset;
                    }
                    else
                    {
                        CurTestInfo.MaxOffset = CurTestInfo.SecondMaxOffset * 1.25f - CurTestInfo.NegativeOffset;
                    }
                }
            }
        }

        /// <summary>
        /// Scales the load axis limit up or down by 5 percent.
        /// </summary>
        public void UpdateMaxControlLoad(bool add)
        {
            if (add == true)
            {
                CurTestInfo.MaxLoad = CurTestInfo.MaxLoad * 1.05f;
            }
            else
            {
                CurTestInfo.MaxLoad = CurTestInfo.MaxLoad * 0.95f;
                // Stepping down never goes below the real maximum load. 2400 stepped to 2280 is
                // reset to 2400.
                float tmp = GetMaxControlLoad(true);
                if (CurTestInfo.MaxLoad < 0 || CurTestInfo.MaxLoad <= tmp)
                {
                    CurTestInfo.MaxLoad = tmp;
                }
            }
        }

        /// <summary>
        /// Saves deep clones of the current state as the snapshot that RecoveryToOrg restores.
        /// </summary>
        public void CopyToOrg()
        {
            OrgTestInfo = Clone<CPLTTestInfo>(CurTestInfo);
            OrgSampleData = Clone<List<CPLTRecord>>(CurSampleData);
        }

        /// <summary>
        /// Appends without checking for duplicates.
        /// </summary>
        public void AddMarkPoint(CPLTMarkPoint mkPoint)
        {
            CurTestInfo.MarkPointList.Add(mkPoint);
        }

        public void AddEcoMarkPoint(CPLTMarkPoint mkPoint)
        {
            CurTestInfo.EcoMarkPointList.Add(mkPoint);
        }
        /// <summary>
        /// Deep-copies an object by serializing it with BinaryFormatter and reading it back. T and
        /// every object it references must be marked serializable, or Serialize throws.
        /// </summary>
        public static T Clone<T>(T RealObject)
        {
            NorriRa.WriteLine("Clone<{0}>",typeof(T).ToString());
            using (Stream objectStream = new MemoryStream())
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(objectStream, RealObject);
                // The stream is rewound so deserialization reads from the start of what was just
                // written.
                objectStream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(objectStream);
            }
        }
    }
}
