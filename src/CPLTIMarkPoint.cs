/*
 * Plain data holders: a mark point pairs an upper and a lower mark, each with a position, offset
 * and load, and the parameter class groups conversion inputs. Only the two mark classes are
 * binary-serializable.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace SelvaDex
{
    [Serializable]
    public class CPLTMarkPoint
    {
        public CPLTMarkInfo UpMarkPoint = new CPLTMarkInfo();
        public CPLTMarkInfo DownMarkPoint = new CPLTMarkInfo();
        public string UnitName = "";
        public int MarkType = 1;
    }

    [Serializable]
    public class CPLTMarkInfo
    {
        public PointF Point = new PointF(-1000, -1000);
        public float Offset = 0;
        public float Load = 0;
    }

    /// <summary>
    /// Every field defaults to 1 except PileDensity.
    /// </summary>
    public class CPLTEquConvParam
    {
        public float Ep = 1;
        public float UpPileLength = 1;
        public float Omega = 1;
        public float PileDensity = (float) 2.4;
        public float UpLimitLoadval = 1;
        public float DownLimitLoadval = 1;
    }
}
