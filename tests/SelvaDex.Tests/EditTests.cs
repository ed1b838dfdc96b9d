/*
 * Tests for the main form's data edits made through CPLTController: cell edits, paste, inserting
 * and deleting readings and grades, value scaling, reversing and shifting the curve, undo and
 * redo, interval tables, test time and plate area. Each test reloads a sample through Open, so no
 * edit carries into another test. The tests check the recomputed readings, times and averages
 * against values traced from that file. Loads reduces the data to one control load per grade, so
 * whole grade lists can be compared.
 */
using System;
using System.IO;
using System.Linq;
using SelvaDex;
using Xunit;

namespace SelvaDex.Tests
{
    /// <summary>
    /// 主窗体的数据编辑：默认设置下明细表列为 控载、间隔、采样荷载、表 1..n，行即 CurSampleData 的下标
    /// </summary>
    public class EditTests
    {
        static CPLTController Open(string name = "sample_down.PLT")
        {
            // Deleting the config file makes the controller start from default settings, which fix
            // the detail column layout the tests address by index.
            File.Delete(CPLTGlobal.ConfigPath);
            CPLTData data = new CPLTData();
            Assert.True(data.LoadFile(FilesTests.Sample(name)));
            return new CPLTController(data);
        }

        static float[] Loads(CPLTController c)
        {
            return c.Data.GetRecordsByGrade(false, null).Select(g => g.Last().ControlLoad).ToArray();
        }

        [Fact]
        public void CellEditChangesGradeLoadIntervalAndSampleLoad()
        {
            CPLTController c = Open();
            // Row 7 lies in the 1200 kN grade, and editing one reading's control load changes the
            // load of its grade, so the third grade becomes 1100.
            c.UpdateDataCellValue(1100, 0, 7);
            Assert.Equal(new float[] { 0, 800, 1100, 1600, 2000, 2400, 1600, 800, 0 }, Loads(c));
            // Reading 3 had a 15 min interval, so setting it to 20 moves it and every later
            // reading 5 min on, and the last total time goes from 420 to 425.
            c.UpdateDataCellValue(20, 1, 3);
            Assert.Equal("2024-04-18 09:06:15", c.Data.CurSampleData[3].Time);
            Assert.Equal("2024-04-18 15:45:05", c.Data.CurSampleData[36].Time);
            Assert.Equal(425f, c.Data.CurSampleData[36].TotalTime);
            c.UpdateDataCellValue(810, 2, 5);
            Assert.Equal(5.036f, c.Data.CurSampleData[5].Pressure, 3);   // 810 / 160.85

            // 8 路荷重传感器、不显示压力列：表 1 的格子改的是位移，不是荷重
            c.Data.CurTestInfo.sensorPressureType = (uint)EPressureType.D501;
            c.Data.CurTestInfo.sensorForceInfoStrs = Enumerable.Repeat(1, 8).ToList();
            c.Data.CurSampleData.ForEach(r => r.LoadVals = Enumerable.Repeat(0f, 8).ToList());
            c.UpdateDataCellValue(9.5f, 3, 24);
            Assert.Equal(9.5f, c.Data.CurSampleData[24].Offsets[c.Data.CurTestInfo.OffsetDataSeq[0]]);
        }

        [Fact]
        public void TimeCellEditSetsTheClockOfTheReading()
        {
            CPLTController c = Open();
            c.SystemConfig.SysDisplayTime = true;   // 时间列（第 1 列）只在显示时间时出现
            c.UpdateTimeDataCellValue("09:05:30", 1, 3);
            Assert.Equal("2024-04-18 09:05:30", c.Data.CurSampleData[3].Time);
        }

        [Fact]
        public void PasteFillsABlockOfGaugeCells()
        {
            CPLTController c = Open();
            // The two tab-separated lines fill rows 24 and 25 in gauge columns 1 and 2, while
            // gauges 3 and 4 keep their readings in the averages.
            c.RecordPaste(24, 3, "9.00\t8.45\n9.50\t8.25\n");   // 表格复制的行以 "\n" 分隔
            Assert.Equal(8.50f, c.Data.CurSampleData[24].DownTotalAverage, 2);   // (9.00 + 8.45 + 8.47 + 8.08) / 4
            Assert.Equal(8.60f, c.Data.CurSampleData[25].DownTotalAverage, 2);   // (9.50 + 8.25 + 8.52 + 8.13) / 4
            Assert.Equal(2.98f, c.Data.CurSampleData[25].DownGradeAverage, 2);   // 8.60 − 上级末次 5.62
        }

        [Fact]
        public void RecordEditInsertsAndDeletesReadings()
        {
            CPLTController c = Open();
            // RecordEdit takes 1 to insert a copy before the row, 2 to insert after it and 0 to
            // delete it. Here the copy adds a sixth reading to the 800 kN grade and its 15 min to
            // the total, taking it from 420 to 435.
            c.RecordEdit(1, 3);    // 第 3 条（间隔 15 min）的副本插在它前面
            Assert.Equal(38, c.Data.CurSampleData.Count);
            Assert.Equal(6, c.Data.GetRecordsByGrade(false, null)[1].Count);
            Assert.Equal(435f, c.Data.CurSampleData.Last().TotalTime);
            c.RecordEdit(2, 37);   // 最后一条之后
            Assert.Equal(450f, c.Data.CurSampleData.Last().TotalTime);
            // Deleting one reading brings the count from 39 back to 38 and the total time back to
            // 435.
            c.RecordEdit(0, 3);
            Assert.Equal(38, c.Data.CurSampleData.Count);
            Assert.Equal(435f, c.Data.CurSampleData.Last().TotalTime);
        }

        [Fact]
        public void GradeEditInsertsBeforeAfterAndDeletes()
        {
            CPLTController c = Open();
            // GradeEdit uses the same codes as RecordEdit. Row 32 opens the final 0 kN grade, and
            // after the insert both the new 400 kN grade and the 0 kN grade hold 5 readings.
            c.GradeEdit(1, 32);   // 最后一级（卸到 0）之前插一级：(800 + 0) / 2
            Assert.Equal(new float[] { 0, 800, 1200, 1600, 2000, 2400, 1600, 800, 400, 0 }, Loads(c));
            Assert.Equal(new[] { 5, 5 }, c.Data.GetRecordsByGrade(false, null).Skip(8).Select(g => g.Count));
            Assert.Equal(400.25f, c.Data.CurSampleData[36].SampleLoad, 2);   // (0 + 800.5) / 2

            c = Open();
            c.GradeEdit(2, 6);    // 1200 kN 级之后插一级：(1200 + 1600) / 2
            Assert.Equal(new float[] { 0, 800, 1200, 1400, 1600, 2000, 2400, 1600, 800, 0 }, Loads(c));
            Assert.Equal(1400.8f, c.Data.CurSampleData[11].SampleLoad, 2);   // (1198.2 + 1603.4) / 2
            // The inserted grade takes number 3, so the former 1600 kN grade, now holding row 16,
            // becomes grade 4.
            Assert.Equal(4, c.Data.CurSampleData[16].Grade);

            c = Open();
            // Deleting the 1200 kN grade removes its five readings, 37 to 32, and renumbers later
            // grades, so row 6 now belongs to grade 2 at 1600 kN.
            c.GradeEdit(0, 6);
            Assert.Equal(new float[] { 0, 800, 1600, 2000, 2400, 1600, 800, 0 }, Loads(c));
            Assert.Equal(32, c.Data.CurSampleData.Count);
            Assert.Equal(2, c.Data.CurSampleData[6].Grade);
        }

        [Fact]
        public void RecordValueEditAddsAndMultipliesFromARow()
        {
            CPLTController c = Open();
            // RecordValueEdit takes 0 to add or 1 to multiply, then the value, the column and the
            // first row to change; the last reading, at 0 load, ends at 10.
            c.RecordValueEdit(0, 10, 2, 21);   // 采样荷载列：第 21 条起加 10
            Assert.Equal(1999.2f, c.Data.CurSampleData[20].SampleLoad, 1);
            Assert.Equal(2411.9f, c.Data.CurSampleData[25].SampleLoad, 1);
            Assert.Equal(10f, c.Data.CurSampleData[36].SampleLoad, 1);
            // Row 24 keeps its gauge 2 reading of 7.89, while row 25's 7.96 doubles to 15.92.
            c.RecordValueEdit(1, 2, 4, 25);    // 表 2 列：第 25 条起乘 2
            Assert.Equal(7.89f, c.Data.CurSampleData[24].Offsets[1], 2);
            Assert.Equal(10.36f, c.Data.CurSampleData[25].DownTotalAverage, 2);   // (8.87 + 15.92 + 8.52 + 8.13) / 4
            Assert.Equal(6.66f, c.Data.CurSampleData[36].DownTotalAverage, 2);    // (5.71 + 10.24 + 5.48 + 5.21) / 4
        }

        [Fact]
        public void ReveseCurveFlipsSettlementsAndZeroReadings()
        {
            CPLTController c = Open();
            // Negates the settlements and zero readings and marks the test reversed, so the 2400
            // kN grade's last average of 8.37 becomes -8.37.
            c.ReveseCurve();
            Assert.Equal(-8.37f, c.Data.CurSampleData[25].DownTotalAverage, 2);
            Assert.Equal(-12.36f, c.Data.CurTestInfo.OriginGOffset[0], 2);
            Assert.True(c.Data.CurTestInfo.Reverse);
        }

        [Fact]
        public void MoveCurveShiftsTheGaugesInUse()
        {
            CPLTController c = Open();
            CPLTTestInfo info = c.Data.CurTestInfo;
            info.OffsetDataSeq.RemoveAt(0);   // 分析设置去掉表 1（通道 0），如对话框所做
            info.DownOffsetNum = info.OffsetNum = 3;
            // Only gauges still listed in OffsetDataSeq are shifted by 1, so channel 0 keeps 8.87
            // and stays out of the average.
            c.MoveCurve(1);
            Assert.Equal(9.20f, c.Data.CurSampleData[25].DownTotalAverage, 2);   // (8.96 + 9.52 + 9.13) / 3
            Assert.Equal(8.87f, c.Data.CurSampleData[25].Offsets[0], 2);
            Assert.Equal(0f, c.Data.CurSampleData[0].DownTotalAverage);
            Assert.Equal(9.87f, info.MaxOffset, 2);
        }

        [Fact]
        public void UndoRedoAndRecoveryToOrgStepThroughEdits()
        {
            CPLTController c = Open();
            c.RecordEdit(0, 3);
            c.MoveCurve(1);
            Assert.Equal(6.38f, c.Data.CurSampleData.Last().DownTotalAverage, 2);
            // Undo steps back one edit at a time: first the 1 mm shift (6.38 to 5.38), then the
            // deletion (36 to 37 readings). Two Redo calls replay both, and RecoveryToOrg returns
            // to the data as loaded.
            c.Undo();
            Assert.Equal(5.38f, c.Data.CurSampleData.Last().DownTotalAverage, 2);
            Assert.Equal(36, c.Data.CurSampleData.Count);
            c.Undo();
            Assert.Equal(37, c.Data.CurSampleData.Count);
            c.Redo();
            c.Redo();
            Assert.Equal(36, c.Data.CurSampleData.Count);
            Assert.Equal(6.38f, c.Data.CurSampleData.Last().DownTotalAverage, 2);
            c.RecoveryToOrg();
            Assert.Equal(37, c.Data.CurSampleData.Count);
            Assert.Equal(5.38f, c.Data.CurSampleData.Last().DownTotalAverage, 2);
        }

        [Fact]
        public void SetSamplingIntervalAppliesTheTablePerGrade()
        {
            CPLTController c = Open();
            // The first table serves the loading grades and the second the unloading ones, one
            // interval per reading. The 1600 and 800 kN unloading grades take 0, 15, 15, which is
            // 30 min each.
            c.SetSamplingInterval(new[] { 5, 5, 10, 15, 15, 15, 30, 30 }, new[] { 0, 15, 15, 30 });
            var d = c.Data.CurSampleData;
            Assert.Equal(new[] { 0, 5, 5, 10, 15, 15 }, d.Take(6).Select(r => r.Interval));   // 起始记录保留其间隔
            Assert.Equal(50f, d[5].TotalTime);   // 第一级从试验开始计时
            Assert.Equal(new[] { 0, 15, 15, 30, 30 }, d.Skip(32).Select(r => r.Interval));
            Assert.Equal(400f, d.Last().TotalTime);   // 5 × 50 + 30 + 30 + 90
            // 另加卸载中间隔为 0 的读数的固定秒数 32+34+36，每条再加 1~3 s
            double s = (DateTime.Parse(d.Last().Time) - DateTime.Parse("2024-04-18 08:30:00")).TotalSeconds;
            Assert.InRange(s, 400 * 60 + 102 + 37, 400 * 60 + 102 + 111);
        }

        [Fact]
        public void SetTestTimeRecalculatesReadingTimes()
        {
            CPLTController c = Open();
            c.Data.SetTestTime("2024-05-01 09:00:00");
            Assert.Equal("2024-05-01 09:00:00", c.Data.CurTestInfo.TestTime);
            double s = (DateTime.Parse(c.Data.CurSampleData.Last().Time) - new DateTime(2024, 5, 1, 9, 0, 0)).TotalSeconds;
            Assert.InRange(s, 420 * 60 + 37, 420 * 60 + 111);   // 420 min，37 条各加 1~3 s
        }

        [Fact]
        public void PanelAreaChangedRecomputesPlatePressure()
        {
            CPLTController c = Open();
            c.Data.CurTestInfo.UnitId = EUnitType.kPa;   // 载荷板试验（kPa）的文件
            // PanelAreaChanged stores the new area and recomputes the pressures from the sample
            // loads.
            c.PanelAreaChanged(0.5f);
            Assert.Equal(0.5f, c.Data.CurTestInfo.PanelArea);
            Assert.Equal(7.466f, c.Data.CurSampleData[25].Pressure, 3);   // 2401.9 × 0.5 / 160.85
        }

        [Fact]
        public void MonitorGradeValueRestartsEachGrade()
        {
            CPLTData d = Open("sample_balance.PLT").Data;
            // 1500 kN 级末次：下沉 2.61 − 1.42，监测 (0.40 + 0.38) / 2 − (0.23 + 0.19) / 2
            Assert.Equal(1.19f, d.CurSampleData[12].DownGradeAverage, 2);
            Assert.Equal(0.18f, d.CurSampleData[12].MonitorGradeAverage, 2);
            // A full recalculation has to give the same 0.18, still measured from the end of the
            // previous grade.
            d.CalEveryRecord_Ex();
            Assert.Equal(0.18f, d.CurSampleData[12].MonitorGradeAverage, 2);
        }
    }
}
