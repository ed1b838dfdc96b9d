/*
 * Computes offset averages, per-record increments and elapsed times for the records in
 * CurSampleData, checks a proposed control load against neighbouring grades, rewrites record
 * timestamps, and renders Qs, slgQ, slgt and EcoQs curves to an image file in the temp directory.
 * CalEveryRecord or CalEveryRecord_Ex fill the average and time fields of each CPLTRecord, and
 * initCurveList later reads those fields to place points. An export first sizes a CPLTWaveLayout
 * through initSomeParams, then builds CPLTDrawLine lists with initCurveList from that layout's
 * ratios and heights, and finally moves the Graphics origin and passes everything to paintCurve.
 * The methods share CurSampleData and CurTestInfo, and exporting an EcoQs curve also overwrites
 * CurTestInfo.TestId.
 */
using BSE.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class CPLTData
    {
        /// <summary>
        /// 根据新画曲线需求添加均值和耗时计算处理
        /// </summary>
        public void CalEveryRecord_Ex()
        {
            // Runs two passes over CurSampleData. The first stores each record's raw down, up and
            // monitor averages. The second turns those averages into per-record increments and
            // per-grade running totals, and adds grade and total elapsed time. Unlike
            // CalEveryRecord, the stored total averages stay unrounded; two-decimal rounding is
            // applied only when the increments are taken in the second pass.
            int totalOffsetCount = CurTestInfo.OffsetNum;
            int downOffsetCount = CurTestInfo.DownOffsetNum;
            int upOffsetCount = CurTestInfo.UpOffsetNum;
            int monitorOffsetCount = CurTestInfo.MonitorOffsetNum;
            // The *LastRecordAverage values carry the previous record's rounded average across
            // grade boundaries. The *GradeSum values and GradeTimeSum are cleared whenever the
            // grade changes.
            float DownGradeSum = 0f;
            float DownLastRecordAverage = 0f;
            float UpGradeSum = 0f;
            float UpLastRecordAverage = 0f;
            float MonitorGradeSum = 0f;
            float MonitorLastRecordAverage = 0f;
            float GradeTimeSum = 0f;
            float TotalTimeSum = 0f;
            CPLTRecord record = null;
            int recordNum = CurSampleData.Count;

            //计算平均值
            for (int ii = 0; ii < recordNum; ii++)
            {
                record = CurSampleData[ii];
                float singleSum = 0;
                // A group with zero channels is skipped, so no division by zero occurs and that
                // average keeps whatever value the record already held.
                if (downOffsetCount > 0)
                {
                    // OffsetDataSeq maps channel order to positions in Offsets. Its first
                    // downOffsetCount entries are down channels, the next upOffsetCount are up
                    // channels, and the rest up to totalOffsetCount are monitor channels.
                    for (int ij = 0; ij < downOffsetCount; ij++)
                    {
                        singleSum += record.Offsets[CurTestInfo.OffsetDataSeq[ij]];

                    }
                    record.DownTotalAverage = singleSum / downOffsetCount;
                }

                singleSum = 0;
                if (upOffsetCount > 0)
                {
                    for (int ij = downOffsetCount; ij < downOffsetCount + upOffsetCount; ij++)
                    {
                        singleSum += record.Offsets[CurTestInfo.OffsetDataSeq[ij]];//这个是上杆的均值
                        // The average is reassigned on every iteration. After the last channel it
                        // equals the sum over all up channels divided by upOffsetCount.
                        record.UpTotalAverage = singleSum / upOffsetCount;
                    }
                }

                singleSum = 0;
                if (monitorOffsetCount > 0)
                {
                    for (int ij = downOffsetCount + upOffsetCount; ij < totalOffsetCount; ij++)
                    {
                        singleSum += record.Offsets[CurTestInfo.OffsetDataSeq[ij]];//这个是监测均值
                        record.MonitorTotalAverage = singleSum / monitorOffsetCount;
                    }
                }
            }
            // Assumes at least one record. recordnext starts as the first record and is replaced
            // by the following record on each step.
            record = CurSampleData[0];
            CPLTRecord recordnext = record;//下一条相邻的记录
            for (int ii = 0; ii < recordNum; ii++)
            {
                record = CurSampleData[ii];
                // Interval is added to both sums before they are stored, so a record's times
                // include its own interval. Example: grade 1 intervals 0, 5, 10 followed by grade
                // 2 intervals 0, 5 give GradeTime 0, 5, 15, 0, 5 and TotalTime 0, 5, 15, 15, 20.
                GradeTimeSum = GradeTimeSum + record.Interval;
                TotalTimeSum += record.Interval;
                record.GradeTime = GradeTimeSum;
                record.TotalTime = TotalTimeSum;

                #region 计算单个持荷均值
                float DeceParameter = 0;
                if (downOffsetCount > 0)
                {
                    // The increment is taken between averages rounded to two decimals. The
                    // previous average is not reset at a grade change, so the grade sum telescopes
                    // to the current average minus the last average of the previous grade.
                    // Example: averages 1.00 and 1.50 in grade 1, then 2.10 in grade 2, give
                    // single values 1.00, 0.50, 0.60 and grade values 1.00, 1.50, 0.60.
                    float ReallyDownAverage = float.Parse(record.DownTotalAverage.ToString("F2"));
                    //单个持荷均值=该持荷位置平均值-上一个持荷位置的平均值
                    DeceParameter = ReallyDownAverage - DownLastRecordAverage;
                    record.DownSingleAverage = DeceParameter;
                    //更新上一个记录的平均值
                    DownLastRecordAverage = ReallyDownAverage;
                    DownGradeSum = DownGradeSum + DeceParameter;
                    record.DownGradeAverage = DownGradeSum;
                }
                if (upOffsetCount > 0)
                {
                    float ReallyUpAverage = float.Parse(record.UpTotalAverage.ToString("F2"));//取2位小数
                    DeceParameter = ReallyUpAverage - UpLastRecordAverage;
                    record.UpSingleAverage = DeceParameter;
                    UpLastRecordAverage = ReallyUpAverage;
                    UpGradeSum = UpGradeSum + DeceParameter;
                    record.UpGradeAverage = UpGradeSum;
                }

                if (monitorOffsetCount > 0)
                {
                    // This branch reuses the local name ReallyUpAverage, but it reads and writes
                    // the monitor fields.
                    float ReallyUpAverage = float.Parse(record.MonitorTotalAverage.ToString("F2"));//取2位小数
                    DeceParameter = ReallyUpAverage - MonitorLastRecordAverage;
                    record.MonitorSingleAverage = DeceParameter;
                    MonitorLastRecordAverage = ReallyUpAverage;
                    MonitorGradeSum = MonitorGradeSum + DeceParameter;
                    record.MonitorGradeAverage = MonitorGradeSum;
                }
                #endregion

                // The reset runs after the current record is finished and before the next one
                // starts. The first record of a new grade therefore begins its grade time and
                // grade sums at zero, and the last record needs no look-ahead.
                if (ii + 1 < recordNum)
                {
                    recordnext = CurSampleData[ii + 1];
                    if (recordnext.Grade != record.Grade)
                    {
                        float iTemp = 0;
                        GradeTimeSum = iTemp;
                        DownGradeSum = iTemp;
                        UpGradeSum = iTemp;
                        MonitorGradeSum = iTemp;
                    }
                }
            }
        }


        /// <summary>
        /// 计算每次记录的位移平均值， 以及每次记录对于每次持荷的持荷时间及总的时间
        /// </summary>
        public void CalEveryRecord()
        {
            // Performs the same two passes as CalEveryRecord_Ex, with one difference. Each total
            // average is rounded to two decimals and written back before the increments are
            // computed, and a third decimal of 5 gets special handling.
            int totalOffsetCount = CurTestInfo.OffsetNum;
            int downOffsetCount = CurTestInfo.DownOffsetNum;
            int upOffsetCount = CurTestInfo.UpOffsetNum;
            int monitorOffsetCount = CurTestInfo.MonitorOffsetNum;
            float DownGradeSum = 0f;
            float DownLastRecordAverage = 0f;
            float UpGradeSum = 0f;
            float UpLastRecordAverage = 0f;
            float MonitorGradeSum = 0f;
            float MonitorLastRecordAverage = 0f;
            float GradeTimeSum = 0f;
            float TotalTimeSum = 0f;
            CPLTRecord record = null;
            int recordNum = CurSampleData.Count;

            //计算平均值
            for (int ii = 0; ii < recordNum; ii++)
            {
                record = CurSampleData[ii];
                float singleSum = 0;
                if (downOffsetCount > 0)
                {
                    for (int ij = 0; ij < downOffsetCount; ij++)
                    {
                        singleSum += record.Offsets[CurTestInfo.OffsetDataSeq[ij]];

                    }
                    record.DownTotalAverage = singleSum / downOffsetCount;
                    float ReallyDownAverage = float.Parse(record.DownTotalAverage.ToString("F4"));
                    // CompareIntegr is the third decimal digit and CompareMole the second, both
                    // read from the value rounded to four decimals. Example: 1.2350 becomes 12350,
                    // so (12350 % 100) / 10 = 5 and (12350 % 1000) / 100 = 3.
                    int CompareIntegr = ((int)(ReallyDownAverage * 10000) % 100) / 10;
                    int CompareMole = ((int)(ReallyDownAverage * 10000) % 1000) / 100;

                    // When the third decimal is 5, the value is moved by 0.001 before two-decimal
                    // formatting, so it rounds towards an even second decimal. Example: 1.2350 has
                    // an odd 3, becomes 1.2360 and rounds to 1.24; 1.2450 has an even 4, becomes
                    // 1.2440 and rounds to 1.24. The fourth decimal is ignored, so 1.2459 also
                    // ends at 1.24.
                    if (CompareIntegr == 5)
                    {
                        if (CompareMole % 2 == 1)
                        {
                            record.DownTotalAverage = float.Parse((record.DownTotalAverage + 0.001f).ToString("F2"));
                        }
                        else
                        {
                            record.DownTotalAverage = float.Parse((record.DownTotalAverage - 0.001f).ToString("F2"));
                        }
                    }
                    else
                    {
                        // This path takes plain two-decimal formatting. It covers any third
                        // decimal other than 5, and also every negative average, because its
                        // remainders are negative and so never equal 5.
                        record.DownTotalAverage = float.Parse((record.DownTotalAverage).ToString("F2"));
                    }
                }

                singleSum = 0;
                if (upOffsetCount > 0)
                {
                    for (int ij = downOffsetCount; ij < downOffsetCount + upOffsetCount; ij++)
                    {
                        singleSum += record.Offsets[CurTestInfo.OffsetDataSeq[ij]];//这个是上杆的均值
                        // Each iteration recomputes the average from singleSum and rounds it. The
                        // value left after the last channel is therefore the rounded mean of all
                        // up channels.
                        record.UpTotalAverage = singleSum / upOffsetCount;
                        float ReallyUpAverage = float.Parse(record.UpTotalAverage.ToString("F4"));
                        int CompareIntegr = ((int)(ReallyUpAverage * 10000) % 100) / 10;
                        int CompareMole = ((int)(ReallyUpAverage * 10000) % 1000) / 100;

                        if (CompareIntegr == 5)
                        {
                            if (CompareMole % 2 == 1)
                            {
                                record.UpTotalAverage = float.Parse((record.UpTotalAverage + 0.001f).ToString("F2"));
                            }
                            else
                            {
                                record.UpTotalAverage = float.Parse((record.UpTotalAverage - 0.001f).ToString("F2"));
                            }
                        }
                        else
                        {
                            record.UpTotalAverage = float.Parse((record.UpTotalAverage).ToString("F2"));
                        }

                    }
                }

                singleSum = 0;
                if (monitorOffsetCount > 0)
                {
                    for (int ij = downOffsetCount + upOffsetCount; ij < totalOffsetCount; ij++)
                    {
                        singleSum += record.Offsets[CurTestInfo.OffsetDataSeq[ij]];//这个是监测均值
                        // The same recompute-and-round pattern as the up branch: the value left
                        // after the last monitor channel is the rounded monitor mean.
                        record.MonitorTotalAverage = singleSum / monitorOffsetCount;
                        float ReallyMonitorAverage = float.Parse(record.MonitorTotalAverage.ToString("F4"));
                        int CompareIntegr = ((int)(ReallyMonitorAverage * 10000) % 100) / 10;
                        int CompareMole = ((int)(ReallyMonitorAverage * 10000) % 1000) / 100;

                        if (CompareIntegr == 5)
                        {
                            if (CompareMole % 2 == 1)
                            {
                                record.MonitorTotalAverage = float.Parse((record.MonitorTotalAverage + 0.001f).ToString("F2"));
                            }
                            else
                            {
                                record.MonitorTotalAverage = float.Parse((record.MonitorTotalAverage - 0.001f).ToString("F2"));
                            }
                        }
                        else
                        {
                            record.MonitorTotalAverage = float.Parse((record.MonitorTotalAverage).ToString("F2"));
                        }
                    }
                }
            }
            record = CurSampleData[0];
            CPLTRecord recordnext = record;//下一条相邻的记录
            // The second pass matches CalEveryRecord_Ex. Re-reading the averages through F2 leaves
            // the already rounded values unchanged.
            for (int ii = 0; ii < recordNum; ii++)
            {
                record = CurSampleData[ii];
                GradeTimeSum = GradeTimeSum + record.Interval;
                TotalTimeSum += record.Interval;
                record.GradeTime = GradeTimeSum;
                record.TotalTime = TotalTimeSum;

                #region 计算单个持荷均值
                float DeceParameter = 0;
                if (downOffsetCount > 0)
                {
                    float ReallyDownAverage = float.Parse(record.DownTotalAverage.ToString("F2"));
                    //单个持荷均值=该持荷位置平均值-上一个持荷位置的平均值
                    DeceParameter = ReallyDownAverage - DownLastRecordAverage;
                    record.DownSingleAverage = DeceParameter;
                    //更新上一个记录的平均值
                    DownLastRecordAverage = ReallyDownAverage;
                    DownGradeSum = DownGradeSum + DeceParameter;
                    record.DownGradeAverage = DownGradeSum;
                }
                if (upOffsetCount > 0)
                {
                    float ReallyUpAverage = float.Parse(record.UpTotalAverage.ToString("F2"));//取2位小数
                    DeceParameter = ReallyUpAverage - UpLastRecordAverage;
                    record.UpSingleAverage = DeceParameter;
                    UpLastRecordAverage = ReallyUpAverage;
                    UpGradeSum = UpGradeSum + DeceParameter;
                    record.UpGradeAverage = UpGradeSum;
                }

                if (monitorOffsetCount > 0)
                {
                    float ReallyUpAverage = float.Parse(record.MonitorTotalAverage.ToString("F2"));//取2位小数
                    DeceParameter = ReallyUpAverage - MonitorLastRecordAverage;
                    record.MonitorSingleAverage = DeceParameter;
                    MonitorLastRecordAverage = ReallyUpAverage;
                    MonitorGradeSum = MonitorGradeSum + DeceParameter;
                    record.MonitorGradeAverage = MonitorGradeSum;
                }
                #endregion
                if (ii + 1 < recordNum)
                {
                    recordnext = CurSampleData[ii + 1];
                    if (recordnext.Grade != record.Grade)
                    {
                        float iTemp = 0;
                        GradeTimeSum = iTemp;
                        DownGradeSum = iTemp;
                        UpGradeSum = iTemp;
                        MonitorGradeSum = iTemp;
                    }
                }
            }
        }

        /// <summary>
        /// 校验数据
        /// </summary>
        /// <param name="newControlLoad"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool isInputControlLoadLegal(int newControlLoad, int rowIndex)
        {
            // Checks a proposed control load for the row at rowIndex against the loads of its
            // neighbouring grades. When the load falls outside the allowed range, it shows a
            // warning built from Resources.Content16 and returns false. preMaxLoad is the load of
            // the nearest earlier record with a different grade, or 0 if there is none.
            // nextMaxLoad is the load of the nearest later record with a different grade and the
            // same phase; if none exists it keeps the sentinel 100000 for phase 0 or -100000 for
            // phase 1.
            bool driector = true;
            var mySample = CurSampleData;

            CPLTRecord myRecord = new CPLTRecord(mySample[rowIndex]);


            int curLoad = (int)myRecord.ControlLoad;
            int preMaxLoad = 0;
            int nextMaxLoad = 100000;
            if (myRecord.Phase == 1)
            {
                nextMaxLoad = -100000;

            }
            // The backward scan begins at rowIndex itself and compares grade only; phase is not
            // checked here.
            for (int ii = rowIndex; ii >= 0; ii--)
            {
                var tmpRecord = mySample[ii];
                if (tmpRecord.Grade != myRecord.Grade)
                {
                    preMaxLoad = (int)tmpRecord.ControlLoad;
                    break;
                }
            }
            // The forward scan requires both a different grade and the same phase, so grades of
            // the other phase are passed over.
            for (int ii = rowIndex; ii < mySample.Count; ii++)
            {
                var tmpRecord = mySample[ii];
                if (tmpRecord.Grade != myRecord.Grade && tmpRecord.Phase == myRecord.Phase)
                {
                    nextMaxLoad = (int)tmpRecord.ControlLoad;
                    break;
                }
            }
            string tip = "";
            // Phase 0 requires the load to rise across grades. Example: with 200 before and 400
            // after, loads 201 to 399 pass, while 200 and 400 fail. Any other phase value uses the
            // descending rules below.
            if (myRecord.Phase == 0)
            {
                if (!(newControlLoad > preMaxLoad && newControlLoad < nextMaxLoad))
                {
                    tip = string.Format(Resources.Content16, preMaxLoad, nextMaxLoad);
                    driector = false;
                }
            }
            else
            {
                // With no later grade of the same phase, the load must lie in [0, preMaxLoad).
                // Otherwise it must lie strictly between nextMaxLoad and preMaxLoad, and the
                // warning lists the lower bound first.
                if (nextMaxLoad == -100000)
                {
                    if (!(newControlLoad < preMaxLoad && newControlLoad >= 0))
                    {
                        tip = string.Format(Resources.Content16, 0, preMaxLoad);

                        driector = false;
                    }
                }
                else
                {
                    if (!(newControlLoad < preMaxLoad && newControlLoad > nextMaxLoad))
                    {
                        tip = string.Format(Resources.Content16, nextMaxLoad, preMaxLoad);

                        driector = false;
                    }
                }

            }


            if (!driector)
            {
                // The warning uses Resources.Content5 as its caption. The record is not changed
                // here either way.
                MessageBox.Show(tip, Resources.Content5, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return driector;
        }

        /// <summary>
        /// 获取emf临时文件保存目录名称
        /// </summary>
        /// <returns></returns>
        private string createEmfPath()
        {
            // Builds a file name in the user's temp directory. It tries 0.emf first and, while the
            // candidate exists, draws a random number from 0 to 999998 instead. No file is created
            // here; the caller writes to the returned path.
            string tempDir = Path.GetTempPath();
            DirectoryInfo dir = new DirectoryInfo(tempDir);
            string emfDir = dir.FullName;

            Random random = new Random();
            int rand = 0;
            while (File.Exists(Path.Combine(emfDir, rand + ".emf")))
            {
                rand = random.Next(0, 999999);
            }
            return Path.Combine(emfDir, rand + ".emf");
        }

        /// <summary>
        /// 重新更改递增后的记录的日期
        /// </summary>
        /// <param name="recordIndex">修改控制荷载或者是步序,记录的索引号</param>
        private void reCalculateRecordTime(int recordIndex)
        {
            // Rewrites the Time of every record from recordIndex to the end, chaining each
            // timestamp off the one before it. The chain starts from the previous record's Time,
            // or from CurTestInfo.TestTime when recordIndex is 0. Both strings are parsed with
            // DateTime.Parse.
            var mySample = CurSampleData;
            int recordNum = mySample.Count;
            DateTime CurrDate = DateTime.Parse(CurTestInfo.TestTime);
            if (recordIndex > 0)
            {
                CurrDate = DateTime.Parse(mySample[recordIndex - 1].Time);
            }
            DateTime DataTime = CurrDate;
            for (int i = recordIndex; i < recordNum; i++)
            {
                var record = mySample[i];
                // Each record gets a jitter of (GetRandomValue() % 3) + 1 seconds, which is 1 to 3
                // when that value is non-negative.
                int rand = (CPLTGlobal.GetRandomValue() % 3) + 1;
                int plusSecond = 0;//记录完成后添加加延时

                // Only records with a zero Interval receive the extra delay from the tables below.
                // The table is chosen by Phase (0 versus any other value) and the row by Grade;
                // grades outside the tables add nothing.
                if (record.Interval == 0)
                {
                    if (record.Phase == 0)
                    {
                        switch (record.Grade)
                        {
                            case 0:
                                plusSecond = 0;
                                break;
                            case 1:
                                plusSecond = 57;
                                break;
                            case 2:
                                plusSecond = 67;
                                break;
                            case 3:
                                plusSecond = 87;
                                break;
                            case 4:
                                plusSecond = 107;
                                break;
                            case 5:
                                plusSecond = 127;
                                break;
                            case 6:
                                plusSecond = 147;
                                break;
                            case 7:
                                plusSecond = 167;
                                break;
                            case 8:
                                plusSecond = 187;
                                break;
                            case 9:
                                plusSecond = 207;
                                break;
                            case 10:
                                plusSecond = 227;
                                break;
                            case 11:
                                plusSecond = 227;
                                break;
                            case 12:
                                plusSecond = 227;
                                break;
                            case 13:
                                plusSecond = 227;
                                break;
                            case 14:
                                plusSecond = 227;
                                break;
                            case 15:
                                plusSecond = 227;
                                break;
                            default:
                                plusSecond = 0;
                                break;
                        }
                    }
                    else
                    {
                        switch (record.Grade)
                        {
                            case 1:
                                plusSecond = 32;
                                break;
                            case 2:
                                plusSecond = 34;
                                break;
                            case 3:
                                plusSecond = 36;
                                break;
                            case 4:
                                plusSecond = 38;
                                break;
                            case 5:
                                plusSecond = 40;
                                break;
                            case 6:
                                plusSecond = 40;
                                break;
                            case 7:
                                plusSecond = 40;
                                break;
                            default:
                                plusSecond = 0;
                                break;
                        }
                    }

                }

                // Interval is counted in minutes here. Example: from 10:00:00, Interval 5 with
                // jitter 2 gives 10:05:02. A following record with Interval 0, Phase 0, Grade 3
                // and jitter 1 then adds 0 + 1 + 87 = 88 seconds, landing at 10:06:30.
                DataTime = DataTime.AddSeconds(record.Interval * 60 + rand);
                DataTime = DataTime.AddSeconds(plusSecond);
                // The fixed yyyy-MM-dd HH:mm:ss pattern is what a later call reads back through
                // DateTime.Parse for the record before recordIndex.
                record.Time = DataTime.ToString("yyyy-MM-dd HH:mm:ss");
                mySample[i] = record;
            }
        }

        /// <summary>
        ///  输出Emf格式的图形文件
        /// </summary>
        /// <param name="imageWidth">图片宽度 单位像素</param>
        /// <param name="imageHeight">图片高度 单位像素</param>
        /// <param name="curveType">导出类型</param> 
        /// <returns></returns>
        public string ExportEmfPound(float imageWidth, float imageHeight, ECurveType curveType, String SysControlLoadDisplayFormat, bool _equel = false)
        {
            // Renders the chosen curve on a 24-bit bitmap in pixel units, saves it as PNG under a
            // new temp path and returns that path. The _equel flag only changes the title and axis
            // names, and only for StandardId 4 or 23.
            NorriRa.WriteLine("CPLTData.ExportEmfPound");
            float maxY = 0;
            float imgWidth = 1f * imageWidth;
            float imgHeight = 1f * imageHeight;
            // The bitmap is the requested size times scaleFactor, while the layout is sized as
            // imgWidth times dpi times 3.7. Example: a width of 600 gives an 800-pixel bitmap and
            // a layout width of about 783.2, so the plot fits inside the bitmap.
            float scaleFactor = 1.3333334f;
            float dpi = 0.35277778f;
            float imgWidthRect = imgWidth * dpi * 3.7f;
            float imgHeightRect = imgHeight * dpi * 3.7f;
            ETestType _testType = ETestType.DOWN_AXIS;
            string _desc = Resources.Content1;
            string _xName = "Q(kN)";
            string _yName = "s(mm)";


            // For EcoQs curves, CurTestInfo.TestId is overwritten with BalanceLoad before the
            // names and layout are derived. It is not restored afterwards.
            if (curveType == ECurveType.EcoQs_CURVE)
            {
                CurTestInfo.TestId = (int)ETestId.BalanceLoad;
            }

            // GetCurveNames replaces the defaults set above for the test type, title and axis
            // names.
            GetCurveNames(curveType, out _testType, out _desc, out _xName, out _yName);

            if (_equel)
            {
                if (CurTestInfo.StandardId == 4 || CurTestInfo.StandardId == 23)
                {
                    _desc = Resources.Content14;
                    _xName = "P(kN)";
                    _yName = "s(mm)";
                }
            }
            CPLTWaveLayout layout = new CPLTWaveLayout(45f, 45f, 40f, 60f, 2.4f, 12f);
            // initSomeParams must run before initCurveList, because it fills the layout's area
            // size, heights and ratios that scale every point coordinate.
            initSomeParams(layout, _testType, curveType, imgWidthRect, imgHeightRect, out maxY);
            List<CPLTDrawLine> drawlineList = initCurveList(_testType, curveType, CurTestInfo.Reverse, layout, SysControlLoadDisplayFormat);



            string emfPath = createEmfPath();
            NorriRa.WriteLine("ExportImage CPLTData.ExportEmfPound emfPath ={0}", emfPath);
            Rectangle rect = new Rectangle(0, 0, (int)(imgWidth * scaleFactor / ZalvaRix.PrimaryScreen.ScaleX), (int)(imgHeight * scaleFactor / ZalvaRix.PrimaryScreen.ScaleY));

            Image img = new System.Drawing.Bitmap((int)(imgWidth * scaleFactor), (int)(imgHeight * scaleFactor), PixelFormat.Format24bppRgb);
            Graphics imgG = Graphics.FromImage(img);
            // Mono's libgdiplus records no EMF: the curve is drawn on the bitmap and saved as PNG under this path.
            Graphics g = imgG;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            g.PageUnit = GraphicsUnit.Pixel;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // The origin moves to where offset zero is drawn. For down, composite and EcoQs curves
            // that is the top of the plot. Other balance curves use the vertical middle, so up
            // values go above and down values below. Up curves use the bottom, and their negative
            // height makes offsets grow upwards.
            switch (_testType)
            {
                case ETestType.BALANCE_AXIS:
                    if (curveType == ECurveType.EcoQs_CURVE)
                    {
                        g.TranslateTransform(layout.MarginLeft, layout.MarginTop);
                    }
                    else
                    {
                        g.TranslateTransform(layout.MarginLeft, layout.MarginTop + layout.AreaHeight / 2);
                    }
                    break;
                case ETestType.UP_AXIS:
                    g.TranslateTransform(layout.MarginLeft, imgHeightRect - layout.MarginBottom);
                    break;
                case ETestType.DOWN_AXIS:
                case ETestType.COMPOSITE_AXIS:
                    g.TranslateTransform(layout.MarginLeft, layout.MarginTop);
                    break;
            }
            // paintCurve draws relative to the translated origin, using the same layout, lines and
            // maxY. The width and height passed are the layout sizes, not the bitmap size.
            paintCurve(ref g, imgWidthRect, imgHeightRect, drawlineList, layout, _testType, curveType, _desc, _xName, _yName, maxY, CurTestInfo.Reverse, SysControlLoadDisplayFormat);
            g.Save();
            g.Dispose();
            // The bitmap is saved after its Graphics is disposed, so all drawing is already in it.
            // The file keeps the .emf name even though it holds PNG data.
            img.Save(emfPath, ImageFormat.Png);
            img.Dispose();

            return emfPath;
        }

        /// <summary>
        /// 输出Emf格式的图形文件 毫米纸
        /// </summary>
        /// <param name="imageWidth">图片宽度 单位像素</param>
        /// <param name="imageHeight">图片高度 单位像素</param>
        /// <returns></returns>
        public string ExportEmfMillimeter(float imageWidth, float imageHeight
            , ECurveType curveType, String SysControlLoadDisplayFormat)
        {
            // Records the curve as an EMF metafile in millimetre page units. The layout margins
            // and the passed width and height are therefore taken as millimetres by the drawing
            // code.
            NorriRa.WriteLine("CPLTData.ExportEmfMillimeter");
            // libgdiplus records no EMF and misplaces text drawn in millimetres: Mono takes the pixel export (a PNG), sized in points.
            if (Type.GetType("Mono.Runtime") != null) return ExportEmfPound(imageWidth / CPLTGlobal.Factor, imageHeight / CPLTGlobal.Factor, curveType, SysControlLoadDisplayFormat);
            float maxY = 0;
            float scaleFactor = 1.3333334f;
            float imgWidth = imageWidth;
            float imgHeight = imageHeight;
            ETestType _testType = ETestType.DOWN_AXIS;
            string _desc = Resources.Content1;
            string _xName = "Q(kN)";
            string _yName = "s(mm)";

            if (curveType == ECurveType.EcoQs_CURVE)
            {
                CurTestInfo.TestId = (int)ETestId.BalanceLoad;
            }

            GetCurveNames(curveType, out _testType, out _desc, out _xName, out _yName);
            // Margins are smaller than in the pixel export because they are in millimetres.
            // initSomeParams uses imgWidth and imgHeight directly as the drawing size.
            CPLTWaveLayout layout = new CPLTWaveLayout(15f, 15f, 10f, 20, 0.6f, 2f);
            initSomeParams(layout, _testType, curveType, imgWidth, imgHeight, out maxY);


            List<CPLTDrawLine> drawlineList = initCurveList(_testType, curveType, CurTestInfo.Reverse, layout, SysControlLoadDisplayFormat);

            string emfPath = createEmfPath();
            NorriRa.WriteLine("ExportImage CPLTData.ExportEmfMillimeter emfPath ={0}", emfPath);

            // The bitmap only supplies a reference device context. The Metafile is created against
            // that HDC and written to emfPath, and all drawing goes to a Graphics opened on the
            // metafile.
            Image img = new System.Drawing.Bitmap((int)(imageWidth * scaleFactor), (int)(imageHeight * scaleFactor), PixelFormat.Format24bppRgb);
            Graphics imgG = Graphics.FromImage(img);
            Metafile bitMF = new Metafile(emfPath, imgG.GetHdc());


            Graphics g = Graphics.FromImage(bitMF);
            g.PageUnit = GraphicsUnit.Millimeter;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            switch (_testType)
            {
                case ETestType.BALANCE_AXIS:
                    if (curveType == ECurveType.EcoQs_CURVE)
                    {
                        g.TranslateTransform(layout.MarginLeft, layout.MarginTop);
                    }
                    else
                    {
                        g.TranslateTransform(layout.MarginLeft, layout.MarginTop + layout.AreaHeight / 2);
                    }
                    break;
                case ETestType.UP_AXIS:
                    // For up curves the origin is the page bottom minus the bottom margin,
                    // matching the negative UpHeight set by initSomeParams.
                    g.TranslateTransform(layout.MarginLeft, imgHeight - layout.MarginBottom);
                    break;
                case ETestType.DOWN_AXIS:
                case ETestType.COMPOSITE_AXIS:
                    g.TranslateTransform(layout.MarginLeft, layout.MarginTop);
                    break;
            }
            paintCurve(ref g, imgWidth, imgHeight, drawlineList, layout, _testType, curveType, _desc, _xName, _yName, maxY, CurTestInfo.Reverse, SysControlLoadDisplayFormat);
            // Disposal order matters. The metafile Graphics and the Metafile are disposed first so
            // the file is complete, and the HDC is released only after the metafile created
            // against it is gone.
            g.Save();
            g.Dispose();
            bitMF.Dispose();
            imgG.ReleaseHdc();
            imgG.Dispose();
            img.Dispose();

            return emfPath;
        }

        /// <summary>
        /// 初始化一些成员参数
        /// </summary>
        private void initSomeParams(CPLTWaveLayout layout, ETestType testType, ECurveType curveType, float width, float height, out float maxY)
        {
            // Derives the plot area as size minus margins. It sets the vertical split and scale
            // from CurTestInfo.MaxOffset and the horizontal scale from the curve type. A MaxOffset
            // of zero makes YRatio infinite or NaN through float division.
            maxY = 0;
            layout.AreaWidth = width - layout.MarginLeft - layout.MarginRight;
            layout.AreaHeight = height - layout.MarginTop - layout.MarginBottom;

            maxY = CurTestInfo.MaxOffset;
            switch (testType)
            {
                case ETestType.UP_AXIS:
                    // UpHeight is negative, so YRatio is negative and positive offsets map to
                    // upward distances from the bottom origin. Example: an area height of 400 and
                    // MaxOffset 20 give YRatio -20.
                    layout.UpHeight = -layout.AreaHeight;
                    layout.DownHeight = 0;
                    layout.YRatio = (layout.UpHeight) / maxY;
                    break;
                case ETestType.BALANCE_AXIS:
                    if (curveType == ECurveType.EcoQs_CURVE)
                    {
                        layout.UpHeight = 0;
                        layout.DownHeight = layout.AreaHeight;
                        layout.YRatio = (layout.DownHeight) / maxY;
                    }
                    else
                    {
                        // Non-EcoQs balance curves split the height in half and take the ratio
                        // over that half, so MaxOffset reaches either edge from the middle.
                        layout.UpHeight = -layout.AreaHeight / 2;
                        layout.DownHeight = layout.AreaHeight / 2;
                        layout.YRatio = (layout.DownHeight) / maxY;
                    }
                    break;
                case ETestType.DOWN_AXIS:
                case ETestType.COMPOSITE_AXIS:
                    layout.UpHeight = 0;
                    layout.DownHeight = layout.AreaHeight;
                    layout.YRatio = (layout.DownHeight) / maxY;
                    break;
            }

            // For curve types not listed below, maxX stays 1000 and XRatio keeps whatever value
            // the layout already held.
            float maxX = 1000f;
            switch (curveType)
            {
                case ECurveType.Qs_CURVE:
                    maxX = CurTestInfo.MaxLoad;
                    layout.XRatio = layout.AreaWidth / maxX;
                    break;
                case ECurveType.slgQ_CURVE:
                    // Log scale: XRatio = AreaWidth / log10(MaxLoad). Example: width 700 and
                    // MaxLoad 1000 give about 233.3 per decade, so a load of 100 lands at x ≈
                    // 466.7. MaxLoad must exceed 1 for a finite positive ratio.
                    maxX = CurTestInfo.MaxLoad;
                    layout.XRatio = (layout.AreaWidth) / (float)Math.Log10(maxX);
                    break;
                case ECurveType.slgt_CURVE:
                    // slgt curves scale by log10 of GetMaxXTime. initCurveList applies the same
                    // log mapping to cumulative minutes.
                    maxX = GetMaxXTime();
                    layout.XRatio = layout.AreaWidth / (float)Math.Log10(maxX);
                    break;
                case ECurveType.EcoQs_CURVE:
                    maxX = CurTestInfo.MaxLoad;
                    layout.XRatio = layout.AreaWidth / maxX;
                    break;
            }

        }

        private List<CPLTDrawLine> initCurveList(ETestType testType, ECurveType curveType, bool revese, CPLTWaveLayout layout, String SysControlLoadDisplayFormat)
        {
            // Turns grouped records into lines of points already scaled by the layout.
            // GetRecordsByGrade(false) supplies one list per grade, and each list is assumed
            // non-empty. Qs and EcoQs produce three lines in the order monitor, up, down; slgQ
            // produces up then down; slgt produces an up line and a down line per grade.
            List<CPLTDrawLine> ret = new List<CPLTDrawLine>();

            float x = 0f;
            float yBetween = 0f;
            float yDown = 0f;
            float yUp = 0f;

            var recordsByGrade = GetRecordsByGrade(false);
            int gradeNumber = recordsByGrade.Count;
            float tempRange = 0f;

            // tempRange is the full signed height used to shift points when revese is set. It is
            // DownHeight for down, composite and balance curves, and the negative UpHeight for up
            // curves.
            if (testType == ETestType.BALANCE_AXIS)
            { tempRange = layout.DownHeight; }

            if (testType == ETestType.UP_AXIS)
            { tempRange = layout.UpHeight; }

            if (testType == ETestType.DOWN_AXIS || testType == ETestType.COMPOSITE_AXIS)
            { tempRange = layout.DownHeight; }


            if (curveType == ECurveType.Qs_CURVE)
            {
                CPLTDrawLine lineBetween = new CPLTDrawLine(curveType);
                CPLTDrawLine lineUp = new CPLTDrawLine(curveType);
                CPLTDrawLine lineDown = new CPLTDrawLine(curveType);
                for (int gradeIndex = 0; gradeIndex < gradeNumber; gradeIndex++)
                {
                    int recordNumber = recordsByGrade[gradeIndex].Count;
                    //获得该级下最后一条记录
                    CPLTRecord lastRecord = recordsByGrade[gradeIndex][recordNumber - 1];


                    // Only the last record of each grade contributes a point, with x linear in its
                    // ControlLoad.
                    x = lastRecord.ControlLoad * layout.XRatio;


                    // An average is clamped to MaxOffset + NegativeOffset only when it is above
                    // 1.25 times SecondMaxOffset and also at least that limit. Example: with
                    // SecondMaxOffset 40, MaxOffset 60 and NegativeOffset 5, 70 becomes 65, while
                    // 62 stays 62 because it is below the limit. The point still receives the
                    // unclamped average as its value.
                    yBetween = (lastRecord.MonitorTotalAverage > CurTestInfo.SecondMaxOffset * 1.25f && lastRecord.MonitorTotalAverage >= CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset
                        ? CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset : lastRecord.MonitorTotalAverage) * layout.YRatio;

                    yUp = (lastRecord.UpTotalAverage > CurTestInfo.SecondMaxOffset * 1.25f && lastRecord.UpTotalAverage >= CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset
                        ? CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset : lastRecord.UpTotalAverage) * layout.YRatio;
                    yDown = (lastRecord.DownTotalAverage > CurTestInfo.SecondMaxOffset * 1.25f && lastRecord.DownTotalAverage >= CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset
                        ? CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset : lastRecord.DownTotalAverage) * layout.YRatio;

                    // On balance axes the up and monitor values are negated so they rise above the
                    // middle origin. Down values stay positive and fall below it.
                    yUp *= (testType == ETestType.BALANCE_AXIS ? -1 : 1);
                    yBetween *= (testType == ETestType.BALANCE_AXIS ? -1 : 1);

                    #region 区分正反打

                    // On non-balance axes, reverse shifts every point by tempRange. Balance axes
                    // ignore revese.
                    if (revese && testType != ETestType.BALANCE_AXIS)
                    {
                        yBetween += tempRange;
                        yUp += tempRange;
                        yDown += tempRange;
                    }

                    #endregion
                    CPLTDrawPoint pointBetween = new CPLTDrawPoint(x, yBetween, 0, lastRecord.MonitorTotalAverage, testType, lastRecord);
                    CPLTDrawPoint pointUp = new CPLTDrawPoint(x, yUp, 0, lastRecord.UpTotalAverage, testType, lastRecord);
                    CPLTDrawPoint pointDown = new CPLTDrawPoint(x, yDown, 0, lastRecord.DownTotalAverage, testType, lastRecord);

                    lineBetween.Points.Add(pointBetween);
                    lineUp.Points.Add(pointUp);
                    lineDown.Points.Add(pointDown);
                }

                ret.Add(lineBetween);
                ret.Add(lineUp);
                ret.Add(lineDown);
            }
            else if (curveType == ECurveType.slgQ_CURVE)
            {
                CPLTDrawLine lineUp = new CPLTDrawLine(curveType);
                CPLTDrawLine lineDown = new CPLTDrawLine(curveType);
                for (int gradeIndex = 0; gradeIndex < gradeNumber; gradeIndex++)
                {
                    int recordNumber = recordsByGrade[gradeIndex].Count;
                    //获得该级下最后一条记录
                    CPLTRecord lastRecord = recordsByGrade[gradeIndex][recordNumber - 1];

                    // A grade whose last record has Phase 1 is left out, so only grades ending in
                    // other phases appear on this curve.
                    if (lastRecord.Phase == 1)
                        continue;

                    // Loads of 1 or less map to x = 0 instead of a zero or negative logarithm.
                    x = (lastRecord.ControlLoad > 1 ? (float)Math.Log10(lastRecord.ControlLoad) : 0) * layout.XRatio;


                    // This clamp differs from the Qs clamp. It needs strict comparisons against
                    // both SecondMaxOffset and MaxOffset + NegativeOffset, and it replaces the
                    // value with MaxOffset alone.
                    yUp = (lastRecord.UpTotalAverage > CurTestInfo.SecondMaxOffset && lastRecord.UpTotalAverage > CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset
                        ? CurTestInfo.MaxOffset : lastRecord.UpTotalAverage) * layout.YRatio;
                    yDown = (lastRecord.DownTotalAverage > CurTestInfo.SecondMaxOffset && lastRecord.DownTotalAverage > CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset
                        ? CurTestInfo.MaxOffset : lastRecord.DownTotalAverage) * layout.YRatio;

                    // On balance axes only the up line is negated here; the down line keeps its
                    // sign.
                    yUp *= (testType == ETestType.BALANCE_AXIS ? -1 : 1);

                    #region 区分正反打

                    if (revese && testType != ETestType.BALANCE_AXIS)
                    {
                        yUp += tempRange;
                        yDown += tempRange;
                    }

                    #endregion

                    CPLTDrawPoint pointUp = new CPLTDrawPoint(x, yUp, 0, lastRecord.UpTotalAverage, testType, lastRecord);
                    CPLTDrawPoint pointDown = new CPLTDrawPoint(x, yDown, 0, lastRecord.DownTotalAverage, testType, lastRecord);

                    // Circle is carried over from the grade's last record onto both points.
                    pointUp.Circle = lastRecord.Circle;
                    pointDown.Circle = lastRecord.Circle;
                    lineUp.Points.Add(pointUp);
                    lineDown.Points.Add(pointDown);
                }

                ret.Add(lineUp);
                ret.Add(lineDown);
            }
            else if (curveType == ECurveType.slgt_CURVE)
            {
                //第0记录是试验开始时间，必须去掉
                for (int gradeIndex = 1; gradeIndex < gradeNumber; gradeIndex++)
                {
                    // A grade is skipped when its first record has Phase 1. Every other grade from
                    // index 1 on yields its own up line and down line.
                    if (recordsByGrade[gradeIndex][0].Phase == 1)
                        continue;

                    CPLTDrawLine lineUp = new CPLTDrawLine(curveType);
                    CPLTDrawLine lineDiv = new CPLTDrawLine(curveType);

                    int preMinutes = 0;
                    int recordNumber = recordsByGrade[gradeIndex].Count;

                    // A first record with Interval 0 counts as the grade's start time. It is
                    // dropped when the most recently added controller's SystemConfig has
                    // SysShowTheZeroHourData turned off; with no controller instance it is kept.
                    bool isStartTime = (recordsByGrade[gradeIndex][0].Interval == 0);
                    int startIndex = 0;
                    if (isStartTime)
                    {
                        if (CPLTController.lstCPLTControllerInstance.Count > 0)
                        {
                            if (!(CPLTController.lstCPLTControllerInstance.Last().SystemConfig.SysShowTheZeroHourData))
                            {
                                startIndex = 1;
                                isStartTime = false;
                            }
                        }

                    }
                    for (; startIndex < recordNumber; startIndex++)
                    {

                        CPLTRecord record = recordsByGrade[gradeIndex][startIndex];
                        // preMinutes accumulates Interval within the grade. A zero total is
                        // replaced by 1 so that log10 gives 0 at the left edge.
                        preMinutes += record.Interval;

                        preMinutes = (preMinutes == 0 ? 1 : preMinutes);

                        x = (float)Math.Log10(preMinutes) * layout.XRatio;

                        yUp = (record.UpTotalAverage > CurTestInfo.SecondMaxOffset && record.UpTotalAverage > CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset
                            ? CurTestInfo.MaxOffset : record.UpTotalAverage) * layout.YRatio;
                        yDown = (record.DownTotalAverage > CurTestInfo.SecondMaxOffset && record.DownTotalAverage > CurTestInfo.MaxOffset + CurTestInfo.NegativeOffset
                            ? CurTestInfo.MaxOffset : record.DownTotalAverage) * layout.YRatio;

                        yUp *= (testType == ETestType.BALANCE_AXIS ? -1 : 1);

                        #region 区分正反打

                        if (revese && testType != ETestType.BALANCE_AXIS)
                        {
                            yUp += tempRange;
                            yDown += tempRange;
                        }

                        #endregion
                        // The third argument is the minute label. When the zero record is shown,
                        // the 0-to-1 replacement has raised the running total by one, so 1 is
                        // subtracted. Example: intervals 0, 5, 10 plot at log10 of 1, 6 and 16
                        // with labels 0, 5 and 15. With the zero record hidden, the points plot at
                        // 5 and 15 and the labels equal those values.
                        CPLTDrawPoint pointUp = new CPLTDrawPoint(x, yUp, preMinutes - (isStartTime ? 1 : 0), record.UpTotalAverage, testType, record);
                        CPLTDrawPoint pointDiv = new CPLTDrawPoint(x, yDown, preMinutes - (isStartTime ? 1 : 0), record.DownTotalAverage, testType, record);

                        pointUp.Circle = record.Circle;
                        pointDiv.Circle = record.Circle;
                        lineUp.Points.Add(pointUp);
                        lineDiv.Points.Add(pointDiv);


                        //标注在最后
                        if (startIndex == recordNumber - 1)
                        {
                            // The last record's ControlLoad labels both lines of the grade,
                            // formatted by SysControlLoadDisplayFormat and followed by the unit
                            // name. Example: format F1, load 120 and unit kN give 120.0(kN).
                            string strFormat = "{0:" + SysControlLoadDisplayFormat + "}({1})";
                            lineUp.DescStr = String.Format(strFormat, record.ControlLoad, CurTestInfo.UnitName);
                            lineDiv.DescStr = String.Format(strFormat, record.ControlLoad, CurTestInfo.UnitName);
                        }

                    }

                    // Both lines are added even when they hold no points, which happens when a
                    // grade's only record is a hidden zero-time record.
                    ret.Add(lineUp);
                    ret.Add(lineDiv);
                }
            }
            else if (curveType == ECurveType.EcoQs_CURVE)
            {
                CPLTDrawLine lineBetween = new CPLTDrawLine(curveType);
                CPLTDrawLine lineUp = new CPLTDrawLine(curveType);
                CPLTDrawLine lineDown = new CPLTDrawLine(curveType);
                for (int gradeIndex = 0; gradeIndex < gradeNumber; gradeIndex++)
                {
                    int recordNumber = recordsByGrade[gradeIndex].Count;
                    //获得该级下最后一条记录
                    CPLTRecord lastRecord = recordsByGrade[gradeIndex][recordNumber - 1];


                    // EcoQs uses the raw averages with no clamping. Apart from that it follows the
                    // Qs branch: one point per grade from its last record, placed linearly by
                    // ControlLoad.
                    x = lastRecord.ControlLoad * layout.XRatio;
                    yBetween = lastRecord.MonitorTotalAverage * layout.YRatio;

                    yUp = lastRecord.UpTotalAverage * layout.YRatio;
                    yDown = lastRecord.DownTotalAverage * layout.YRatio;

                    // Negation on balance axes and the revese shift on other axes apply here
                    // exactly as in the Qs branch.
                    yUp *= (testType == ETestType.BALANCE_AXIS ? -1 : 1);
                    yBetween *= (testType == ETestType.BALANCE_AXIS ? -1 : 1);

                    #region 区分正反打

                    if (revese && testType != ETestType.BALANCE_AXIS)
                    {
                        yBetween += tempRange;
                        yUp += tempRange;
                        yDown += tempRange;
                    }

                    #endregion
                    CPLTDrawPoint pointBetween = new CPLTDrawPoint(x, yBetween, 0, lastRecord.MonitorTotalAverage, testType, lastRecord);
                    CPLTDrawPoint pointUp = new CPLTDrawPoint(x, yUp, 0, lastRecord.UpTotalAverage, testType, lastRecord);
                    CPLTDrawPoint pointDown = new CPLTDrawPoint(x, yDown, 0, lastRecord.DownTotalAverage, testType, lastRecord);

                    lineBetween.Points.Add(pointBetween);
                    lineUp.Points.Add(pointUp);
                    lineDown.Points.Add(pointDown);
                }

                ret.Add(lineBetween);
                ret.Add(lineUp);
                ret.Add(lineDown);
            }
            return ret;
        }
    }
}
