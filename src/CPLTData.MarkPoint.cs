/*
 * Locates mark points on plotted test curves by linear interpolation between neighbouring drawn
 * points, and holds a static list of CPLTData instances. CalMarkPoint takes a mark whose load
 * (MarkType 1) or offset (any other MarkType) is known and walks the segments of the relevant
 * curve. On the first segment that brackets that value, it fills in the other quantity and the
 * screen position. The mark object is updated in place. When no segment is found, or the test type
 * is not one handled here, the caller's reference is set to null so the painter can skip the mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
namespace SelvaDex
{
    public partial class CPLTData
    {
        /// <summary>
        /// The curve index depends on how many curves are passed: with three curves the up curve is
        /// index 1 and the down curve index 2, otherwise up is 0 and down is 1. Only segments whose
        /// right end has Phase 0 are searched. The bracketing test multiplies the target's
        /// distances to both ends: a load of 150 against loads 100 and 200 gives 50 * -50, which is
        /// not positive, so the segment matches. An exact hit on an endpoint gives 0 and also
        /// matches.
        /// </summary>
        public void CalMarkPoint(List<CPLTDrawLine> curveList, ETestType testType, bool revese, ref CPLTMarkPoint markPoint)
        {
            // A null mark or an empty curve list returns with the reference untouched, unlike a
            // failed search, which nulls it.
            if (markPoint == null) return;
            if (curveList.Count <= 0) return;
            if (testType == ETestType.BALANCE_AXIS)
            {
                int curveIndex = curveList.Count == 3 ? 1 : 0;
                // Only the sign of the stored offsets follows revese and the entered magnitude is
                // kept: -2.5 with revese false becomes 2.5, and with revese true it stays -2.5.
                markPoint.UpMarkPoint.Offset = revese ? -Math.Abs(markPoint.UpMarkPoint.Offset) : Math.Abs(markPoint.UpMarkPoint.Offset);
                markPoint.DownMarkPoint.Offset = revese ? -Math.Abs(markPoint.DownMarkPoint.Offset) : Math.Abs(markPoint.DownMarkPoint.Offset);
                // index2 stays -1 until the loop meets the point where the curve first turns from
                // Phase 0 to Phase 1; from then on every further iteration also checks the segment
                // ending at that point.
                int index2 = -1;
                for (int i = 0; i < curveList[curveIndex].Points.Count - 1; i++)
                {
                    CPLTDrawPoint left = curveList[curveIndex].Points[i];
                    CPLTDrawPoint right = curveList[curveIndex].Points[i + 1];
                    if (right.Phase == 0) //第一段归零点
                    {
                        // Gaps from the target to both ends, for load and for offset, plus the
                        // segment's spans in load, offset and screen X/Y, feed the interpolation
                        // below.
                        float leftControlGap = markPoint.UpMarkPoint.Load - left.ControlLoad;
                        float rightControlGap = markPoint.UpMarkPoint.Load - right.ControlLoad;
                        float controlGap = right.ControlLoad - left.ControlLoad;
                        float leftOffsetGap = markPoint.UpMarkPoint.Offset - left.Offset;
                        float rightOffsetGap = markPoint.UpMarkPoint.Offset - right.Offset;
                        float offsetGap = right.Offset - left.Offset;
                        float deltaX = (right.X - left.X);
                        float deltaY = right.Y - left.Y;
                        if (markPoint.MarkType == 1)
                        {
                            if (leftControlGap * rightControlGap <= 0)
                            {
                                // The ratio (Load - left load) / load span scales every span. Load
                                // 150 on a segment from load 100 to 200 gives 0.5, so offsets 1.0
                                // to 3.0 yield 2.0 and X 10 to 30 yields 20. A zero load span sets
                                // the offset and the point to 0 instead of dividing.
                                markPoint.UpMarkPoint.Offset = controlGap != 0 ? ((markPoint.UpMarkPoint.Load - left.ControlLoad) / controlGap) * offsetGap + left.Offset : 0;
                                var markX = controlGap != 0 ? ((markPoint.UpMarkPoint.Load - left.ControlLoad) / controlGap) * deltaX + left.X : 0;
                                var markY = controlGap != 0 ? ((markPoint.UpMarkPoint.Load - left.ControlLoad) / controlGap) * deltaY + left.Y : 0;
                                markPoint.UpMarkPoint.Point = new PointF(markX, markY);
                                // break rather than return, so the down mark is still searched in
                                // the second loop.
                                break;
                            }
                        }
                        else
                        {
                            if (leftOffsetGap * rightOffsetGap <= 0)
                            {
                                // Offset-driven variant: the same ratio is taken on the offset
                                // span to recover the load and the screen point, with 0 used when
                                // the offset span is zero.
                                markPoint.UpMarkPoint.Load = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - left.Offset) / offsetGap) * controlGap + left.ControlLoad : 0;
                                var markX = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - left.Offset) / offsetGap) * deltaX + left.X : 0;
                                var markY = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - left.Offset) / offsetGap) * deltaY + left.Y : 0;
                                markPoint.UpMarkPoint.Point = new PointF(markX, markY);
                                break;
                            }
                        }
                    }
                    else if (right.Phase == 1 && left.Phase == 0 && i > 0)
                    {
                        index2 = i;
                    }
                    if (index2 != -1)
                    {
                        // left2 and right2 are the two points up to and including the last Phase 0
                        // point, so this segment stays fixed once index2 is set, whatever i
                        // becomes.
                        CPLTDrawPoint left2 = curveList[curveIndex].Points[index2 - 1];
                        CPLTDrawPoint right2 = curveList[curveIndex].Points[index2];
                        var leftControlGap = markPoint.UpMarkPoint.Load - left2.ControlLoad;
                        var rightControlGap = markPoint.UpMarkPoint.Load - right2.ControlLoad;
                        var controlGap = right2.ControlLoad - left2.ControlLoad;
                        var leftOffsetGap = markPoint.UpMarkPoint.Offset - left2.Offset;
                        var rightOffsetGap = markPoint.UpMarkPoint.Offset - right2.Offset;
                        var offsetGap = right2.Offset - left2.Offset;
                        var deltaX = (right2.X - left2.X);
                        var deltaY = right2.Y - left2.Y;
                        if (markPoint.MarkType == 1)
                        {
                            // With MarkType 1 the search stops as soon as the load lies outside
                            // that segment, and the up mark's point is not set by this loop.
                            if (leftControlGap * rightControlGap >= 0)
                            {
                                break; //第二段直线两端力值同号, 跳出循环
                            }
                        }
                        else
                        {
                            // When the offset lies outside this segment, load and point are
                            // extrapolated along it from right2, the Phase 0 end. With offsets 1.0
                            // to 3.0 and loads 100 to 200, a target offset of 4.0 gives (4 - 3) /
                            // 2 = 0.5 and a load of 250.
                            if (leftOffsetGap * rightOffsetGap >= 0)
                            {
                                markPoint.UpMarkPoint.Load = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - right2.Offset) / offsetGap) * controlGap + right2.ControlLoad : 0;
                                var markX = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - right2.Offset) / offsetGap) * deltaX + right2.X : 0;
                                var markY = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - right2.Offset) / offsetGap) * deltaY + right2.Y : 0;
                                markPoint.UpMarkPoint.Point = new PointF(markX, markY);
                                break;
                            }
                        }
                    }
                }
                // Down curve: index 2 with three curves, otherwise 1. This loop ends with return
                // on success, so falling out of it reaches the null assignment even when the up
                // mark was found.
                curveIndex = curveList.Count == 3 ? 2 : 1;
                for (int i = 0; i < curveList[curveIndex].Points.Count - 1; i++)
                {
                    CPLTDrawPoint left = curveList[curveIndex].Points[i];
                    CPLTDrawPoint right = curveList[curveIndex].Points[i + 1];
                    if (right.Phase == 0)
                    {
                        var leftControlGap = markPoint.DownMarkPoint.Load - left.ControlLoad;
                        var rightControlGap = markPoint.DownMarkPoint.Load - right.ControlLoad;
                        var controlGap = right.ControlLoad - left.ControlLoad;
                        var leftOffsetGap = markPoint.DownMarkPoint.Offset - left.Offset;
                        var rightOffsetGap = markPoint.DownMarkPoint.Offset - right.Offset;
                        var offsetGap = right.Offset - left.Offset;
                        var deltaX = (right.X - left.X);
                        var deltaY = right.Y - left.Y;
                        if (markPoint.MarkType == 1)
                        {
                            if (leftControlGap * rightControlGap <= 0)
                            {
                                // Unlike the up search, a zero load span leaves the stored offset
                                // unchanged, while the point still becomes (0, 0).
                                if (controlGap != 0)
                                    markPoint.DownMarkPoint.Offset = ((markPoint.DownMarkPoint.Load - left.ControlLoad) / controlGap) * offsetGap + left.Offset;
                                var markX = controlGap != 0 ? ((markPoint.DownMarkPoint.Load - left.ControlLoad) / controlGap) * deltaX + left.X : 0;
                                var markY = controlGap != 0 ? ((markPoint.DownMarkPoint.Load - left.ControlLoad) / controlGap) * deltaY + left.Y : 0;
                                markPoint.DownMarkPoint.Point = new PointF(markX, markY);
                                return;
                            }
                        }
                        else
                        {
                            if (leftOffsetGap * rightOffsetGap <= 0)
                            {
                                if (offsetGap != 0)
                                    markPoint.DownMarkPoint.Load = ((markPoint.DownMarkPoint.Offset - left.Offset) / offsetGap) * controlGap + left.ControlLoad;
                                var markX = offsetGap != 0 ? ((markPoint.DownMarkPoint.Offset - left.Offset) / offsetGap) * deltaX + left.X : 0;
                                var markY = offsetGap != 0 ? ((markPoint.DownMarkPoint.Offset - left.Offset) / offsetGap) * deltaY + left.Y : 0;
                                markPoint.DownMarkPoint.Point = new PointF(markX, markY);
                                return;
                            }
                        }
                    }
                }//end for
            }
            else if (testType == ETestType.UP_AXIS)
            {
                // Up-only search: the up mark's offset sign is normalised, then the first
                // bracketing Phase 0 segment sets the result and returns.
                int curveIndex = curveList.Count == 3 ? 1 : 0;
                markPoint.UpMarkPoint.Offset = revese ? -Math.Abs(markPoint.UpMarkPoint.Offset) : Math.Abs(markPoint.UpMarkPoint.Offset);
                for (int i = 0; i < curveList[curveIndex].Points.Count - 1; i++)
                {
                    CPLTDrawPoint left = curveList[curveIndex].Points[i];
                    CPLTDrawPoint right = curveList[curveIndex].Points[i + 1];
                    if (right.Phase == 0)
                    {
                        var leftControlGap = markPoint.UpMarkPoint.Load - left.ControlLoad;
                        var rightControlGap = markPoint.UpMarkPoint.Load - right.ControlLoad;
                        var controlGap = right.ControlLoad - left.ControlLoad;
                        var leftOffsetGap = markPoint.UpMarkPoint.Offset - left.Offset;
                        var rightOffsetGap = markPoint.UpMarkPoint.Offset - right.Offset;
                        var offsetGap = right.Offset - left.Offset;
                        var deltaX = (right.X - left.X);
                        var deltaY = right.Y - left.Y;
                        if (markPoint.MarkType == 1)
                        {
                            if (leftControlGap * rightControlGap <= 0)
                            {
                                markPoint.UpMarkPoint.Offset = ((markPoint.UpMarkPoint.Load - left.ControlLoad) / controlGap) * offsetGap + left.Offset;
                                var markX = ((markPoint.UpMarkPoint.Load - left.ControlLoad) / controlGap) * deltaX + left.X;
                                var markY = ((markPoint.UpMarkPoint.Load - left.ControlLoad) / controlGap) * deltaY + left.Y;
                                markPoint.UpMarkPoint.Point = new PointF(markX, markY);
                                return;
                            }
                        }
                        else
                        {
                            if (leftOffsetGap * rightOffsetGap <= 0)
                            {
                                // A zero offset span takes the left point's load and position as
                                // the result.
                                markPoint.UpMarkPoint.Load = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - left.Offset) / offsetGap) * controlGap + left.ControlLoad : left.ControlLoad;
                                var markX = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - left.Offset) / offsetGap) * deltaX + left.X : left.X;
                                var markY = offsetGap != 0 ? ((markPoint.UpMarkPoint.Offset - left.Offset) / offsetGap) * deltaY + left.Y : left.Y;
                                markPoint.UpMarkPoint.Point = new PointF(markX, markY);
                                return;
                            }
                        }
                    }
                }
            }
            else if (testType == ETestType.DOWN_AXIS || testType == ETestType.COMPOSITE_AXIS)
            {
                // Down and composite tests share the down-curve search, using the last of three
                // curves or the second of two.
                int curveIndex = curveList.Count == 3 ? 2 : 1;
                markPoint.DownMarkPoint.Offset = revese ? -Math.Abs(markPoint.DownMarkPoint.Offset) : Math.Abs(markPoint.DownMarkPoint.Offset);
                for (int i = 0; i < curveList[curveIndex].Points.Count - 1; i++)
                {
                    CPLTDrawPoint left = curveList[curveIndex].Points[i];
                    CPLTDrawPoint right = curveList[curveIndex].Points[i + 1];
                    if (right.Phase == 0)
                    {
                        var leftControlGap = markPoint.DownMarkPoint.Load - left.ControlLoad;
                        var rightControlGap = markPoint.DownMarkPoint.Load - right.ControlLoad;
                        var controlGap = right.ControlLoad - left.ControlLoad;
                        var leftOffsetGap = markPoint.DownMarkPoint.Offset - left.Offset;
                        var rightOffsetGap = markPoint.DownMarkPoint.Offset - right.Offset;
                        var offsetGap = right.Offset - left.Offset;
                        var deltaX = (right.X - left.X);
                        var deltaY = right.Y - left.Y;
                        if (markPoint.MarkType == 1)
                        {
                            if (leftControlGap * rightControlGap <= 0)
                            {
                                // Load-driven case: offset and point come from the load ratio, as
                                // in the up search.
                                markPoint.DownMarkPoint.Offset = ((markPoint.DownMarkPoint.Load - left.ControlLoad) / controlGap) * offsetGap + left.Offset;
                                var markX = ((markPoint.DownMarkPoint.Load - left.ControlLoad) / controlGap) * deltaX + left.X;
                                var markY = ((markPoint.DownMarkPoint.Load - left.ControlLoad) / controlGap) * deltaY + left.Y;
                                markPoint.DownMarkPoint.Point = new PointF(markX, markY);
                                return;
                            }
                        }
                        else
                        {
                            if (leftOffsetGap * rightOffsetGap <= 0)
                            {
                                // As in the up search, a zero offset span falls back to the left
                                // point's load and position.
                                markPoint.DownMarkPoint.Load = offsetGap != 0 ? ((markPoint.DownMarkPoint.Offset - left.Offset) / offsetGap) * controlGap + left.ControlLoad : left.ControlLoad;
                                var markX = offsetGap != 0 ? ((markPoint.DownMarkPoint.Offset - left.Offset) / offsetGap) * deltaX + left.X : left.X;
                                var markY = offsetGap != 0 ? ((markPoint.DownMarkPoint.Offset - left.Offset) / offsetGap) * deltaY + left.Y : left.Y;
                                markPoint.DownMarkPoint.Point = new PointF(markX, markY);
                                return;
                            }
                        }
                    }
                }
            }
            // Reached after any search that found no bracketing segment, or for a test type not
            // handled above; since markPoint is passed by ref, the caller's variable becomes null.
            markPoint = null;
        }

        /// <summary>
        /// Static, so a single list is shared by every CPLTData.
        /// </summary>
        public static List<CPLTData> lstCPLTDataInstance = new List<CPLTData>();

    }//end class
}
