/*
 * Models a plotted curve as a typed list of points, each holding its X/Y position plus load,
 * phase, grade and time copied from its source record.
 */
using System.Collections.Generic;


namespace SelvaDex
{
    public class CPLTDrawLine
    {
        public ECurveType CurveType = ECurveType.Qs_CURVE;
        public List<CPLTDrawPoint> Points = new List<CPLTDrawPoint>();

        public string DescStr = "";

        public CPLTDrawLine(ECurveType type)
        {
            CurveType = type;
        }
    }

    public class CPLTDrawPoint
    {
        public float X = 0;
        public float Y = 0;
        public float ControlLoad = 0;
        public int Phase;
        public int Grade;
        public int Circle;
        public int TotalTime = 0;
        public float Offset = 0;
        public string Time = "";
        public ETestType TestType;

        /// <summary>
        /// record is read at once, so a null record throws NullReferenceException; Circle is not
        /// set here and stays 0.
        /// </summary>
        public CPLTDrawPoint(float x, float y, int totalTime, float offset, ETestType testType, CPLTRecord record)
        {
            X = x;
            Y = y;
            TotalTime = totalTime;
            Offset = offset;
            TestType = testType;
            ControlLoad = record.ControlLoad;
            Phase = record.Phase;
            Grade = record.Grade;
            Time = record.Time;

        }
    }
}
