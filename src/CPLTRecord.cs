/*
 * Holds one serializable reading from a load test: phase, grade, cycle, interval, time, loads, oil
 * pressure, displacement readings and the averages derived from them. The copy constructor builds
 * an independent instance with new lists, so later changes to the copy's Offsets or LoadVals never
 * reach the source. Equals treats two records as equal when phase, grade, cycle, time and both
 * loads match.
 */
using System;
using System.Collections.Generic;
namespace SelvaDex
{
    [Serializable]
    public class CPLTRecord
    {
        /// <summary>
        /// 阶段(加; 卸)
        /// </summary>
        public int Phase;
        /// <summary>
        /// 级次
        /// </summary>
        public int Grade;
        /// <summary>
        /// 循环
        /// </summary>
        public int Circle;
        /// <summary>
        /// 记录间隔id
        /// </summary>
        public int Interval;
        /// <summary>
        /// 时间
        /// </summary>
        public string Time;
        /// <summary>
        /// 控制荷载
        /// </summary>
        public float ControlLoad;
        /// <summary>
        /// 天平荷载
        /// </summary>
        public float SampleLoad;
        /// <summary>
        /// 油压压力
        /// </summary>
        public float Pressure;
        /// <summary>
        /// 位移数据
        /// </summary>
        public List<float> Offsets;
        /// <summary>
        /// 上桩/下桩/复合值数据>LoadVals.Count==0:取最后一个offset/mean(offsetVals)
        /// </summary>
        public List<float> LoadVals;
        /// <summary>
        /// 下桩平均值
        /// </summary>
        public float DownTotalAverage;
        /// <summary>
        /// 上桩平均值
        /// </summary>
        public float UpTotalAverage;
        /// <summary>
        /// 复合平均值
        /// </summary>
        public float MonitorTotalAverage;
        public float GradeTime;
        public float TotalTime;

        public float DownSingleAverage;//下桩单组平均数
        public float DownGradeAverage;//当前级下桩均数
        public float UpSingleAverage;//上桩单组平均数
        public float UpGradeAverage;//当前级上桩均数
        public float MonitorSingleAverage;//监测单组平均数
        public float MonitorGradeAverage;//当前级监测均数

        /// <summary>
        /// Copies every field, rebuilding the two lists element by element so the new record never
        /// shares them with the source. copy and copy.Offsets must be non-null or a
        /// NullReferenceException is thrown, while a null copy.LoadVals just yields an empty list.
        /// </summary>
        public CPLTRecord(CPLTRecord copy)
        {
            this.Phase = copy.Phase;
            this.Grade = copy.Grade;
            this.Circle = copy.Circle;
            this.Interval = copy.Interval;
            this.Time = copy.Time;
            this.ControlLoad = copy.ControlLoad;
            this.SampleLoad = copy.SampleLoad;
            this.Pressure = copy.Pressure;
            this.Offsets = new List<float>();
            for (int i = 0; i < copy.Offsets.Count; ++i)
            {
                this.Offsets.Add(copy.Offsets[i]);
            }
            this.LoadVals = new List<float>();
            if (copy.LoadVals != null)
            {
                for (int i = 0; i < copy.LoadVals.Count; ++i)
                {
                    this.LoadVals.Add(copy.LoadVals[i]);
                }

            }
            this.DownTotalAverage = copy.DownTotalAverage;
            this.UpTotalAverage = copy.UpTotalAverage;
            this.MonitorTotalAverage = copy.MonitorTotalAverage;
            this.GradeTime = copy.GradeTime;
            this.TotalTime = copy.TotalTime;
            this.DownSingleAverage = copy.DownSingleAverage;
            this.DownGradeAverage = copy.DownGradeAverage;
            this.UpSingleAverage = copy.UpSingleAverage;
            this.UpGradeAverage = copy.UpGradeAverage;
            this.MonitorSingleAverage = copy.MonitorSingleAverage;
            this.MonitorGradeAverage = copy.MonitorGradeAverage;
        }

        /// <summary>
        /// Only Offsets is created here; LoadVals stays null, which the copy constructor tolerates
        /// by producing an empty list.
        /// </summary>
        public CPLTRecord()
        {
            this.Offsets = new List<float>();
        }


        /// <summary>
        /// Equality ignores Interval, Pressure, both lists, GradeTime, TotalTime and every average.
        /// Floats are compared exactly, so 10.0f and 10.000001f are unequal; Time uses ordinal
        /// string equality, and two null times compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            CPLTRecord copy = obj as CPLTRecord;
            if (copy == null)
                return false;
            bool phase = (this.Phase == copy.Phase);
            bool grade = (this.Grade == copy.Grade);
            bool conLoad = (this.ControlLoad == copy.ControlLoad);
            bool sampLoad = (this.SampleLoad == copy.SampleLoad);
            bool time = (this.Time == copy.Time);
            bool circle = (this.Circle == copy.Circle);
            if (phase && grade && conLoad && sampLoad && time && circle)
                return true;
            return false;
        }




    }//end class
}
