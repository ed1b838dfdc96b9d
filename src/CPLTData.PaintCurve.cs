/*
 * Renders one test chart with GDI+: axis captions, a vertical scale of ten steps, a horizontal
 * ruler, the curve polylines with point markers, and annotated mark points. paintCurve reads sizes
 * from waveLayout and test settings from CurTestInfo. It computes one vertical shift, delta_y, and
 * adds it to the scale, the curves and the up/down marks so they move together. The vertical scale
 * is built in two passes: eleven ticks from the axis, then extra ticks filling the gap the shift
 * leaves. Mark points are re-located through CalMarkPoint on every paint before they are drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace SelvaDex
{
	public partial class CPLTData
	{
        /// <summary>
        /// Draws in the Graphics' current coordinates: y = 0 is the horizontal axis, scale ticks
        /// and labels sit at negative x inside MarginLeft, and the vertical axis runs from UpHeight
        /// to DownHeight. maxY is the value range covered by the ten vertical steps, and
        /// SysControlLoadDisplayFormat formats load labels. Brushes, pen, string format and font
        /// are disposed when the using block ends.
        /// </summary>
        private void paintCurve(ref Graphics grap, float width, float height,
            List<CPLTDrawLine> curveList, CPLTWaveLayout waveLayout, ETestType testType, ECurveType curveType,
            string curveDesc, string XDesc, string YDesc, float maxY, bool revese, string SysControlLoadDisplayFormat)
        {
            // Logs entry through NorriRa.WriteLine and to debug.log through TextUtil.WriteLog.
            NorriRa.WriteLine("CPLTData.paintCurve ...");
            TextUtil.WriteLog("debug.log", "CPLTData::paintCurve ...");
            int headerFontSize = 10;
            // The value returned here is what the vertical shift below is computed from; it
            // depends on the curves, test type, curve type and revese.
            float yMax = NorriRa.g_WELNERIACurveInstance.findYminFromCurveList(curveList, testType, curveType, revese);
            using (SolidBrush myBrush = new SolidBrush(Color.Black))
            using (SolidBrush myBrush_r = new SolidBrush(Color.Black))
            using (Pen myPen = new Pen(Color.Black, 0.01f))
            using (StringFormat strFormat = new StringFormat())
            using (Font font = new Font("Times New Roman", headerFontSize))
            {
                strFormat.LineAlignment = StringAlignment.Center;
                strFormat.Alignment = StringAlignment.Center;
                // delta is a small spacing used to keep captions clear of the axis ends; for
                // example, DownHeight * (100 + 3) / 100 puts the Y caption 3% past the lower edge.
                float delta = 3;

                #region 添加曲线图单位
                // The Y caption goes near the far end of the vertical axis, the X caption at the
                // right end of the horizontal axis, and the chart description is centred in the
                // bottom margin under DownHeight.
                switch (testType)
                {
                    case ETestType.BALANCE_AXIS:
                        if (curveType == ECurveType.EcoQs_CURVE)
                        {
                            grap.DrawString(YDesc, font, myBrush, 0, waveLayout.DownHeight * (100 + delta) / 100);
                            grap.DrawString(XDesc, font, myBrush, waveLayout.AreaWidth, 0);
                            grap.DrawString(curveDesc, font, myBrush, new RectangleF(0, waveLayout.DownHeight, waveLayout.AreaWidth, waveLayout.MarginBottom), strFormat);
                        }
                        else
                        {
                            grap.DrawString(YDesc, font, myBrush, 0, waveLayout.DownHeight + delta);
                            grap.DrawString(XDesc, font, myBrush, waveLayout.AreaWidth, 0);
                            grap.DrawString(curveDesc, font, myBrush, new RectangleF(0, waveLayout.DownHeight, waveLayout.AreaWidth, waveLayout.MarginBottom), strFormat);
                        }
                        break;
                    case ETestType.UP_AXIS:
                        // Up charts put the Y caption 6% past UpHeight and lift the X caption by
                        // delta.
                        grap.DrawString(YDesc, font, myBrush, 0, waveLayout.UpHeight * (100 + delta + delta) / 100);
                        grap.DrawString(XDesc, font, myBrush, waveLayout.AreaWidth, -delta);
                        grap.DrawString(curveDesc, font, myBrush, new RectangleF(0, waveLayout.DownHeight, waveLayout.AreaWidth, waveLayout.MarginBottom), strFormat);
                        break;
                    case ETestType.DOWN_AXIS:
                    case ETestType.COMPOSITE_AXIS:
                        grap.DrawString(YDesc, font, myBrush, 0, waveLayout.DownHeight * (100 + delta) / 100);
                        grap.DrawString(XDesc, font, myBrush, waveLayout.AreaWidth, 0);
                        grap.DrawString(curveDesc, font, myBrush, new RectangleF(0, waveLayout.DownHeight, waveLayout.AreaWidth, waveLayout.MarginBottom), strFormat);
                        break;
                }
                #endregion

                // Running positions of the next tick in the lower and upper halves, before the
                // shift is added.
                float curHeight = 0;
                float curHeight_r = 0;
                //纵坐标轴
                grap.DrawLine(myPen, 0, waveLayout.UpHeight, 0, waveLayout.DownHeight);

                // Label boxes sit left of the axis, MarginLeft wide, and are centred on a tick by
                // moving them up half a font size.
                RectangleF rectFL = new RectangleF(-waveLayout.MarginLeft, -headerFontSize / 2, waveLayout.MarginLeft, headerFontSize * 1.2f);
                RectangleF rectFL_r = new RectangleF(-waveLayout.MarginLeft, -headerFontSize / 2, waveLayout.MarginLeft, headerFontSize * 1.2f);
                float pointY = 0;
                // Ten intervals, so the loop below draws up to eleven ticks with i from 0 to 10.
                int YSaleNum = 10;
                bool flagSmallY = true;
                // The shift is the curve extreme negated plus 3: yMax -20 on a down chart gives
                // 23. Up charts without revese use the opposite sign in the product and flip it
                // again below, so yMax 20 gives 23 and then -23.
                float delta_y = (-yMax) * ((testType == ETestType.UP_AXIS && !revese) ? -1 : 1) + 3;
                // No shift when the extreme is under 0.5 in size, when the shift would exceed
                // 30000 in size, for balance charts, or for slgt curves.
                if ((Math.Abs(yMax) < 0.5 || Math.Abs(delta_y) > 30000 || testType == ETestType.BALANCE_AXIS) || curveType == ECurveType.slgt_CURVE) {
                    delta_y = 0;
                }
                if (testType == ETestType.UP_AXIS && !revese)
                {
                    delta_y *= -1;
                }
                // Each drawn tick's position and value are appended here. Element 0 later anchors
                // an extra tick at the axis, so that code relies on at least one tick having been
                // recorded.
                List<float> downHeightList = new List<float>();
                List<float> downYLoadList = new List<float>();

                // When the scale range maxY is below FirstMaxOffset - NegativeOffset, ticks near
                // the lower edge are labelled with FirstMaxOffset or "..." instead of their own
                // values.
                if (maxY < (CurTestInfo.FirstMaxOffset - CurTestInfo.NegativeOffset))
                {
                    flagSmallY = false;
                }

                for (int i = 0; i <= YSaleNum; i++)
                {
                    // Tick value: maxY 50 and i 3 give 15. With revese on a non-balance chart it
                    // becomes 15 - 50 = -35 and the negation then gives 35, so the tick at the
                    // axis reads 50 and the tenth tick reads 0.
                    pointY = maxY * i / YSaleNum;
                    if (revese && testType != ETestType.BALANCE_AXIS)
                    {
                        pointY = pointY - maxY;
                    }
                    if (revese)
                    {
                        pointY *= -1;
                    }
                    int YLabelFlag = 0;
                    if (Math.Abs(waveLayout.DownHeight) > 0.00001)
                    {
                        // In the lower half, up and balance charts draw every tick; other charts
                        // draw only ticks whose shifted position lies between 0 and DownHeight,
                        // with a tiny tolerance.
                        bool flag = (testType == ETestType.UP_AXIS);
                        flag = flag || (testType == ETestType.BALANCE_AXIS);
                        if ((curHeight + delta_y >= 0) && (curHeight + delta_y <= waveLayout.DownHeight + 0.00002))
                        {
                            flag = true;
                        }
                        // YLabelFlag records how close the tick is to the lower edge. With
                        // DownHeight 200, a gap under 2 gives 1, a gap from 2 up to 20 gives 3,
                        // and a gap from 20 up to 40 gives 2.
                        if ((waveLayout.DownHeight - (curHeight + delta_y)) < (waveLayout.DownHeight / YSaleNum / 10))
                        {
                            YLabelFlag = 1;
                        }
                        if ((waveLayout.DownHeight - (curHeight + delta_y)) >= (waveLayout.DownHeight / YSaleNum / 10) &&
                            (waveLayout.DownHeight - (curHeight + delta_y)) < (waveLayout.DownHeight / YSaleNum))
                        {
                            YLabelFlag = 3;
                        }
                        if ((waveLayout.DownHeight - (curHeight + delta_y)) >= (waveLayout.DownHeight / YSaleNum) &&
                            (waveLayout.DownHeight - (curHeight + delta_y)) < 2 * waveLayout.DownHeight / YSaleNum)
                        {
                            YLabelFlag = 2;
                        }

                        if (flag)
                        {
                            grap.DrawLine(myPen, 0, (curHeight + delta_y), -waveLayout.RuleWidth, (curHeight + delta_y));
                            downHeightList.Add((curHeight + delta_y));
                        }

                        // The label box follows the tick even when the tick is not drawn, but it
                        // is only used when flag is set.
                        rectFL.Y = curHeight + delta_y - (headerFontSize / 2);

                        if (flag)
                        {
                            string Ystr = pointY.ToString("F2");
                            if (!flagSmallY)
                            {
                                // Flag 2 hides the value behind "...", flag 1 replaces it with
                                // FirstMaxOffset, and flag 3 writes FirstMaxOffset at the lower
                                // edge itself and "..." at the tick.
                                if (YLabelFlag == 2)
                                {
                                    Ystr = "...";
                                }
                                else if (YLabelFlag == 1)
                                {
                                    Ystr = CurTestInfo.FirstMaxOffset.ToString("F2");
                                }
                                else if (YLabelFlag == 3)
                                {
                                    Ystr = CurTestInfo.FirstMaxOffset.ToString("F2");
                                    RectangleF rectoffset = new RectangleF(-waveLayout.MarginLeft, (waveLayout.DownHeight - (headerFontSize / 2)), waveLayout.MarginLeft, headerFontSize * 1.2f);
                                    grap.DrawString(Ystr, font, myBrush, rectoffset, strFormat);
                                    Ystr = "...";
                                }
                            }

                            grap.DrawString(Ystr, font, myBrush, rectFL, strFormat);
                            downYLoadList.Add(pointY);
                        }
                        // The next tick is maxY/10 units further, scaled by YRatio: maxY 50 and
                        // YRatio 4 give 20 per step and 200 for the full scale.
                        curHeight += maxY * waveLayout.YRatio / 10;
                    }
                    // Upper half: curHeight_r steps by a tenth of UpHeight, so after ten steps it
                    // reaches UpHeight whatever maxY is; the labels reuse the same pointY values
                    // as the lower half.
                    if (Math.Abs(waveLayout.UpHeight) > 0.00001) {
                        // Balance charts always draw here. Otherwise a tick is drawn when its
                        // shifted position is at least UpHeight, and when delta_y is positive it
                        // must also stay on the negative side of the axis.
                        bool flag_r = false;
                        flag_r = flag_r || (testType == ETestType.BALANCE_AXIS);
                        if (delta_y < 0.00001) {
                            if (curHeight_r + delta_y >= waveLayout.UpHeight) {
                                flag_r = true;
                            }
                        }
                        else if (delta_y > -0.00001) {
                            if (curHeight_r + delta_y >= waveLayout.UpHeight && curHeight_r + delta_y <= -1e-05) {
                                flag_r = true;
                            }
                        }

                        // YLabelFlag is recomputed against UpHeight with the comparisons inverted;
                        // when none of these branches applies, it keeps whatever value it already
                        // had in this iteration.
                        if ((waveLayout.UpHeight - (curHeight_r + delta_y)) > (waveLayout.UpHeight / YSaleNum / 10)) {
                            YLabelFlag = 1;
                        } else if ((waveLayout.UpHeight - (curHeight_r + delta_y)) <= (waveLayout.UpHeight / YSaleNum / 10) &&
                            (waveLayout.UpHeight - (curHeight_r + delta_y)) > (waveLayout.UpHeight / YSaleNum)) {
                            YLabelFlag = 3;
                        } else if ((waveLayout.UpHeight - (curHeight_r + delta_y)) <= (waveLayout.UpHeight / YSaleNum) &&
                            (waveLayout.UpHeight - (curHeight_r + delta_y)) > (2 * waveLayout.UpHeight / YSaleNum)) {
                            YLabelFlag = 2;
                        }

                        if (flag_r) {
                            grap.DrawLine(myPen, 0, (curHeight_r + delta_y), -waveLayout.RuleWidth, (curHeight_r + delta_y));
                            // Upper ticks go into the same lists as lower ones, so element 0 is
                            // whichever tick was drawn first.
                            downHeightList.Add((curHeight_r + delta_y));
                        }

                        rectFL_r.Y = curHeight_r + delta_y - (headerFontSize / 2);

                        if (flag_r) {
                            string YStr = pointY.ToString("F2");
                            if (!flagSmallY) {
                                if (YLabelFlag == 2) {
                                    YStr = "...";
                                } else if (YLabelFlag == 1) {
                                    YStr = CurTestInfo.FirstMaxOffset.ToString("F2");
                                } else if (YLabelFlag == 3) {
                                    YStr = CurTestInfo.FirstMaxOffset.ToString("F2");
                                    RectangleF rectoffset = new RectangleF(-waveLayout.MarginLeft, (waveLayout.UpHeight - (headerFontSize / 2)), waveLayout.MarginLeft, (headerFontSize + 2));
                                    grap.DrawString(YStr, font, myBrush, rectoffset, strFormat);
                                    YStr = "...";
                                }
                            }
                            grap.DrawString(YStr, font, myBrush, rectFL_r, strFormat);
                            downYLoadList.Add(pointY);
                        }
                        curHeight_r += waveLayout.UpHeight / YSaleNum;
                    }
                }

                // Second pass: a positive shift leaves a strip between the axis and the first
                // shifted tick, which is filled with further ticks; a negative shift is filled
                // past the far end instead.
                if (delta_y > 0.00001) {
                    if (Math.Abs(waveLayout.DownHeight) > 0.00001f) {
                        float drawCurHeight = delta_y;
                        float drawDown = 0;
                        // each_yAxis_yload is value per drawing unit, so each step changes the
                        // label by maxY/10. With maxY 50, YRatio 4 and delta_y 38, the step is 20
                        // and yload is 0.25. A tick at 18 reads -5.00, then the position -2 ends
                        // the loop with drawDown at -10.
                        float each_yAxis_rh = maxY * waveLayout.YRatio / 10;
                        float each_yAxis_yload = maxY / YSaleNum / each_yAxis_rh;
                        drawCurHeight = drawCurHeight - each_yAxis_rh;
                        drawDown = drawDown - each_yAxis_yload * each_yAxis_rh;
                        while (drawCurHeight >= 0) {
                            grap.DrawLine(myPen, 0, drawCurHeight, -waveLayout.RuleWidth, drawCurHeight);
                            RectangleF rectRest = new RectangleF(-waveLayout.MarginLeft, drawCurHeight - (headerFontSize / 2), waveLayout.MarginLeft, headerFontSize);
                            grap.DrawString(drawDown.ToString("F2"), font, myBrush, rectRest, strFormat);
                            drawDown -= each_yAxis_yload * each_yAxis_rh;
                            drawCurHeight -= each_yAxis_rh;
                        }

                        // A leftover within 3 units of the axis adds a tick at 0 with an
                        // interpolated label: in the example above, -10 + 0.25 * 2 = -9.50.
                        if (Math.Abs(drawCurHeight) < 3) {
                            float drawCurHeightTemp = 0;
                            float drawDownTemp = drawDown + each_yAxis_yload * (-drawCurHeight);
                            grap.DrawLine(myPen, 0, drawCurHeightTemp, -waveLayout.RuleWidth, drawCurHeightTemp);
                            RectangleF rectRest = new RectangleF(-waveLayout.MarginLeft, drawCurHeightTemp - (headerFontSize / 2), waveLayout.MarginLeft, headerFontSize);
                            grap.DrawString(drawDownTemp.ToString("F2"), font, myBrush, rectRest, strFormat);
                        }
                    } else if (Math.Abs(waveLayout.UpHeight) > 0.00001f) {
                        // Upper area only: ticks start one step past UpHeight + delta_y and
                        // continue while they stay between UpHeight and 0, with labels starting at
                        // -maxY/10 and falling by maxY/10 each step.
                        float drawCurHeight_r = delta_y;
                        float drawDown_r = 0;
                        float each_yAxis_rh = waveLayout.UpHeight / YSaleNum;
                        float each_yAxis_yload = -(maxY / YSaleNum) / each_yAxis_rh;
                        drawCurHeight_r = waveLayout.UpHeight + delta_y + each_yAxis_rh;
                        drawDown_r = drawDown_r + each_yAxis_yload * each_yAxis_rh;
                        while (drawCurHeight_r <= 0 && drawCurHeight_r > waveLayout.UpHeight) {
                            grap.DrawLine(myPen, 0, drawCurHeight_r, -waveLayout.RuleWidth, drawCurHeight_r);
                            RectangleF rectRest = new RectangleF(-waveLayout.MarginLeft, drawCurHeight_r - (headerFontSize / 2), waveLayout.MarginLeft, headerFontSize);
                            grap.DrawString(drawDown_r.ToString("F2"), font, myBrush, rectRest, strFormat);
                            drawDown_r += each_yAxis_yload * each_yAxis_rh;
                            drawCurHeight_r += each_yAxis_rh;
                        }
                    }
                } else if (delta_y < -0.00001) {
                    if (Math.Abs(waveLayout.DownHeight) > 0.00001f) {
                        // Negative shift on the lower area: ticks continue from one step past the
                        // last shifted tick until they pass DownHeight, with labels starting at
                        // -maxY/10 and falling by maxY/10 each step.
                        float drawCurHeight = waveLayout.DownHeight + delta_y;
                        float each_yAxis_rh = maxY * waveLayout.YRatio / 10;
                        float each_yAxis_yload = -(maxY / YSaleNum) / each_yAxis_rh;
                        float drawDown = 0;

                        float cur_height_temp;
                        // Inside this branch DownHeight is non-zero, so the loop bound is
                        // DownHeight.
                        if (Math.Abs(waveLayout.DownHeight) > 0.00001)
                        {
                            cur_height_temp = waveLayout.DownHeight;
                        }
                        else
                        {
                            cur_height_temp = waveLayout.UpHeight;
                        }

                        drawCurHeight = waveLayout.DownHeight + delta_y + each_yAxis_rh;
                        drawDown = drawDown + each_yAxis_yload * each_yAxis_rh;
                        while (drawCurHeight <= cur_height_temp) {
                            grap.DrawLine(myPen, 0, drawCurHeight, -waveLayout.RuleWidth, drawCurHeight);
                            RectangleF rectRest = new RectangleF(-waveLayout.MarginLeft, drawCurHeight - (headerFontSize / 2), waveLayout.MarginLeft, headerFontSize);
                            grap.DrawString(drawDown.ToString("F2"), font, myBrush, rectRest, strFormat);
                            drawDown += each_yAxis_yload * each_yAxis_rh;
                            drawCurHeight += each_yAxis_rh;
                        }

                        // If the first recorded tick lies more than 2.5 units from the axis, a
                        // tick is added at 0 with its value extrapolated from that tick. A value
                        // of 0 at height 3 with yload -0.25 gives -0.75.
                        float fListHeight_0 = downHeightList[0];
                        float fListDownLoad_0 = downYLoadList[0];
                        if (fListHeight_0 > 2.5) {
                            var drawHeight = 0f;
                            var drawDownTemp = fListDownLoad_0 + each_yAxis_yload * fListHeight_0;
                            grap.DrawLine(myPen, 0, drawHeight, -waveLayout.RuleWidth, drawHeight);
                            RectangleF rectRest = new RectangleF(-waveLayout.MarginLeft, drawHeight - (headerFontSize / 2), waveLayout.MarginLeft, headerFontSize);
                            grap.DrawString(drawDownTemp.ToString("F2"), font, myBrush, rectRest, strFormat);
                        }
                    } else if (Math.Abs(waveLayout.UpHeight) > 0.00001f) {
                        // Upper-area version of the negative shift. DownHeight is effectively zero
                        // here, so the bound falls to UpHeight; ticks step from delta_y while they
                        // stay between that bound and 0, and the zero tick is extrapolated with
                        // the opposite sign.
                        float drawCurHeight_r = delta_y;
                        float drawDown_r = 0;
                        float each_yAxis_rh = waveLayout.UpHeight / YSaleNum;
                        float each_yAxis_yload = maxY / YSaleNum / each_yAxis_rh;

                        float cur_height_temp;
                        if (Math.Abs(waveLayout.DownHeight) > 0.00001)
                        {
                            cur_height_temp = waveLayout.DownHeight;
                        }
                        else
                        {
                            cur_height_temp = waveLayout.UpHeight;
                        }

                        drawCurHeight_r = drawCurHeight_r - each_yAxis_rh;
                        drawDown_r = drawDown_r - each_yAxis_yload * each_yAxis_rh;
                        while (drawCurHeight_r <= 0 && drawCurHeight_r >= cur_height_temp) {
                            grap.DrawLine(myPen, 0, drawCurHeight_r, -waveLayout.RuleWidth, drawCurHeight_r);
                            RectangleF rectRest = new RectangleF(-waveLayout.MarginLeft, drawCurHeight_r - (headerFontSize / 2), waveLayout.MarginLeft, headerFontSize);
                            grap.DrawString(drawDown_r.ToString("F2"), font, myBrush, rectRest, strFormat);
                            drawDown_r -= each_yAxis_yload * each_yAxis_rh;
                            drawCurHeight_r -= each_yAxis_rh;
                        }

                        float fListHeight_0 = downHeightList[0];
                        float fListDownLoad_0 = downYLoadList[0];
                        if (fListHeight_0 > 2.5)
                        {
                            var drawHeight = 0f;
                            var drawDownTemp = fListDownLoad_0 - each_yAxis_yload * fListHeight_0;
                            grap.DrawLine(myPen, 0, drawHeight, -waveLayout.RuleWidth, drawHeight);
                            RectangleF rectRest = new RectangleF(-waveLayout.MarginLeft, drawHeight - (headerFontSize / 2), waveLayout.MarginLeft, headerFontSize);
                            grap.DrawString(drawDownTemp.ToString("F2"), font, myBrush, rectRest, strFormat);
                        }
                    }
                }

                //绘制水平标尺
                int lIndex, lShowIndex;

                // lIndex sets which side of the axis the ruler ticks and labels go: +1 for up
                // charts and -1 otherwise. lShowIndex picks the curve whose points feed the ruler:
                // 0 for up charts and 1 otherwise.
                lIndex = testType == ETestType.UP_AXIS ? 1 : -1;

                lShowIndex = testType == ETestType.UP_AXIS ? 0 : 1;

                grap.DrawLine(myPen, 0, 0, waveLayout.AreaWidth, 0);

                #region 绘制刻度线
                // slgt curves label the ruler with each point's TotalTime. The points come from
                // the curve with the most points (the first one on a tie), walked from the last
                // point back.
                if (curveType == ECurveType.slgt_CURVE) {
                    int cuIndex = 0;
                    int cuNum = 0;
                    for (var i = 0; i < curveList.Count; i++) {
                        if (curveList[i].Points.Count > cuNum) {
                            cuNum = curveList[i].Points.Count;
                            cuIndex = i;
                        }
                    }
                    // The box is reset first. A label is then drawn only when the point is at
                    // least 4/5 of a box width from the previous label's right edge, so labels do
                    // not pile up.
                    rectFL = new RectangleF(-waveLayout.MarginLeft, -headerFontSize / 2, waveLayout.MarginLeft, headerFontSize);
                    for (int i = curveList[cuIndex].Points.Count - 1; i >= 0; i--) {
                        CPLTDrawPoint tempPoint = curveList[cuIndex].Points[i];

                        //绘制水平线上的刻度，一般为负荷对应点
                        grap.DrawLine(myPen, tempPoint.X, 0, tempPoint.X, lIndex * waveLayout.RuleWidth);
                        if ((Math.Abs(tempPoint.X - (rectFL.X + rectFL.Width)) >= rectFL.Width * 4 / 5)) {
                            rectFL.X = tempPoint.X;
                            rectFL.X -= rectFL.Width / 2;
                            // Labels go below or above the axis depending on lIndex, moved by part
                            // of the font size.
                            rectFL.Y = lIndex > 0 ? lIndex * (waveLayout.RuleWidth - headerFontSize / 5) : lIndex * (waveLayout.RuleWidth + headerFontSize / 1.5f);
                            grap.DrawString(tempPoint.TotalTime.ToString("F0"), font, myBrush_r, rectFL, strFormat);
                        }
                    }
                } else if (curveType == ECurveType.slgQ_CURVE) {
                    // Logarithmic ruler: the largest load and its X set the scale, and a tick is
                    // drawn for each power of ten from the truncated exponent down to 0. With
                    // maxLoad 500, log10 is about 2.70 and the int cast gives 2, so ticks at
                    // X*2/2.70, X*1/2.70 and 0 read 100, 10 and 1.
                    float maxLoad = 0;
                    float maxLoadX = 0;
                    for (int i = 0; i < curveList[lShowIndex].Points.Count; i++) {
                        CPLTDrawPoint tempPoint = curveList[lShowIndex].Points[i];
                        if (tempPoint.ControlLoad > maxLoad) {
                            maxLoad = tempPoint.ControlLoad;
                            maxLoadX = tempPoint.X;
                        }
                    }
                    float maxLoadLogValue = (float)(Math.Log10(maxLoad));
                    int maxLogValueInt = (int)maxLoadLogValue;
                    for (int i = maxLogValueInt; i >= 0; i--) //0~1,1~10,10~100
                    {
                        float tempI = maxLoadX / maxLoadLogValue * i;
                        grap.DrawLine(myPen, tempI, 0, tempI, lIndex * waveLayout.RuleWidth);
                        // Skips a label that would fall within 1.1 box widths of the last one on
                        // either side.
                        if (tempI - rectFL.X >= rectFL.Width * 1.1
                            || rectFL.X - tempI >= rectFL.Width * 1.1) {
                            rectFL.X = tempI;
                            rectFL.X -= rectFL.Width / 2;
                            rectFL.Y = lIndex > 0 ? lIndex * (waveLayout.RuleWidth - headerFontSize / 5) : lIndex * (waveLayout.RuleWidth + headerFontSize / 1.5f);
                            float tempLoad = (float)Math.Pow(10.0, i);
                            grap.DrawString(tempLoad.ToString(SysControlLoadDisplayFormat), font, myBrush_r, rectFL, strFormat);
                        }
                    }
                } else {
                    // Linear ruler: one tick per point of the chosen curve, labelled with its
                    // ControlLoad. Labels advance only rightward and need at least 1.1 box widths
                    // past the last one. rectFL still holds X = -MarginLeft from the vertical
                    // scale, so the first label needs X of at least MarginLeft * 0.1.
                    for (int i = 0; i < curveList[lShowIndex].Points.Count; i++) {
                        CPLTDrawPoint tempPoint = curveList[lShowIndex].Points[i];

                        //绘制水平线上的刻度，一般为负荷对应点
                        grap.DrawLine(myPen, tempPoint.X, 0, tempPoint.X, lIndex * waveLayout.RuleWidth);
                        if (tempPoint.X - rectFL.X >= rectFL.Width * 1.1) {
                            rectFL.X = tempPoint.X;
                            rectFL.X -= rectFL.Width / 2;
                            rectFL.Y = lIndex > 0 ? lIndex * (waveLayout.RuleWidth - headerFontSize / 5) : lIndex * (waveLayout.RuleWidth + headerFontSize / 1.5f);
                            grap.DrawString(tempPoint.ControlLoad.ToString(SysControlLoadDisplayFormat), font, myBrush_r, rectFL, strFormat);
                        }
                    }
                }
                #endregion

                #region 绘制曲线
                // Qs curves: the plotted curve is index 1 for up charts and 2 otherwise,
                // independent of the ruler's choice.
                if (curveType == ECurveType.Qs_CURVE) {
                    lShowIndex = testType == ETestType.UP_AXIS ? 1 : 2;

                    // Balance charts draw every curve, all lines first and then markers over them.
                    // Curve 0 gets white-filled squares only when MonitorOffsetNum is positive;
                    // the others get filled circles. delta_y is 0 here, as set earlier for balance
                    // charts.
                    if (testType == ETestType.BALANCE_AXIS) {
                        for (int j = 0; j < curveList.Count; j++) {
                            for (int i = 0; i < curveList[j].Points.Count - 1; i++) {
                                CPLTDrawPoint lPonit1 = curveList[j].Points[i];
                                CPLTDrawPoint lPonit2 = curveList[j].Points[i + 1];
                                grap.DrawLine(myPen, lPonit1.X, lPonit1.Y + delta_y, lPonit2.X, lPonit2.Y + delta_y);
                            }
                        }

                        for (int j = 0; j < curveList.Count; j++) {
                            for (int i = 0; i < curveList[j].Points.Count; i++) {
                                CPLTDrawPoint lPonit = curveList[j].Points[i];
                                if (j == 0) {
                                    if (CurTestInfo.MonitorOffsetNum > 0) {
                                        grap.FillRectangle(Brushes.White, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                        grap.DrawRectangle(myPen, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                    }
                                } else {
                                    grap.DrawEllipse(myPen, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                    grap.FillEllipse(myBrush, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                }
                            }
                        }
                    } else {
                        // Single curve: segments are joined in order, then a circle of radius
                        // PointDiam is outlined and filled at each point.
                        for (int i = 0; i < curveList[lShowIndex].Points.Count - 1; i++) {
                            CPLTDrawPoint lPonit1 = curveList[lShowIndex].Points[i];
                            CPLTDrawPoint lPonit2 = curveList[lShowIndex].Points[i + 1];
                            grap.DrawLine(myPen, lPonit1.X, lPonit1.Y + delta_y, lPonit2.X, lPonit2.Y + delta_y);
                        }
                        for (int i = 0; i < curveList[lShowIndex].Points.Count; i++) {
                            CPLTDrawPoint tempPoint = curveList[lShowIndex].Points[i];
                            grap.DrawEllipse(myPen, tempPoint.X - waveLayout.PointDiam, tempPoint.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                            grap.FillEllipse(myBrush, tempPoint.X - waveLayout.PointDiam, tempPoint.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                        }
                    }
                } else if (curveType == ECurveType.slgQ_CURVE) {
                    if (testType == ETestType.BALANCE_AXIS) {
                        for (int j = 0; j < curveList.Count; j++) {
                            for (int i = 0; i < curveList[j].Points.Count - 1; i++) {
                                CPLTDrawPoint lPonit1 = curveList[j].Points[i];
                                CPLTDrawPoint lPonit2 = curveList[j].Points[i + 1];
                                grap.DrawLine(myPen, lPonit1.X, lPonit1.Y + delta_y, lPonit2.X, lPonit2.Y + delta_y);
                            }
                        }
                        for (int j = 0; j < curveList.Count; j++) {
                            for (int i = 0; i < curveList[j].Points.Count; i++) {
                                CPLTDrawPoint lPonit = curveList[j].Points[i];
                                grap.DrawEllipse(myPen, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                grap.FillEllipse(myBrush, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                            }
                        }
                    } else {
                        // lShowIndex still holds the ruler's value here. Consecutive points are
                        // joined only when they share the same Circle, so separate cycles are not
                        // connected.
                        for (int cid = 0; cid < curveList[lShowIndex].Points.Count - 1; cid++) {
                            CPLTDrawPoint lPonit1 = curveList[lShowIndex].Points[cid];
                            CPLTDrawPoint lPonit2 = curveList[lShowIndex].Points[cid + 1];
                            if (lPonit1.Circle == lPonit2.Circle) {
                                grap.DrawLine(myPen, lPonit1.X, lPonit1.Y + delta_y, lPonit2.X, lPonit2.Y + delta_y);
                            }
                        }
                        for (int i = 0; i < curveList[lShowIndex].Points.Count; i++) {
                            CPLTDrawPoint tempPoint = curveList[lShowIndex].Points[i];
                            grap.DrawEllipse(myPen, tempPoint.X - waveLayout.PointDiam, tempPoint.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                            grap.FillEllipse(myBrush, tempPoint.X - waveLayout.PointDiam, tempPoint.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                        }
                    }
                } else if (curveType == ECurveType.slgt_CURVE) {
                    // Top-left aligned format for the curve names written at each curve's last
                    // point; it is disposed explicitly since it is outside the using block.
                    StringFormat formatTemp = new StringFormat();
                    formatTemp.LineAlignment = StringAlignment.Near;
                    formatTemp.Alignment = StringAlignment.Near;
                    if (testType == ETestType.BALANCE_AXIS) {
                        for (int j = 0; j < curveList.Count; j++) {
                            for (int i = 0; i < curveList[j].Points.Count - 1; i++) {
                                CPLTDrawPoint lPonit1 = curveList[j].Points[i];
                                CPLTDrawPoint lPonit2 = curveList[j].Points[i + 1];
                                grap.DrawLine(myPen, lPonit1.X, lPonit1.Y + delta_y, lPonit2.X, lPonit2.Y + delta_y);
                            }
                        }
                        for (int j = 0; j < curveList.Count; j++) {
                            for (int i = 0; i < curveList[j].Points.Count; i++) {
                                CPLTDrawPoint lPonit = curveList[j].Points[i];
                                grap.DrawEllipse(myPen, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                grap.FillEllipse(myBrush, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                // Only the last point of each curve carries its DescStr label.
                                if (i == curveList[j].Points.Count - 1) {
                                    RectangleF rectangle = new RectangleF(lPonit.X, lPonit.Y + delta_y, waveLayout.MarginLeft + 40, headerFontSize * 1.5f);
                                    grap.DrawString(curveList[j].DescStr, font, myBrush, rectangle, formatTemp);
                                }
                            }
                        }
                    } else {
                        // Non-balance slgt charts draw every second curve starting at lShowIndex:
                        // 0, 2, 4 for up charts and 1, 3, 5 otherwise.
                        for (int j = lShowIndex; j < curveList.Count; j += 2) {
                            for (int i = 0; i < curveList[j].Points.Count - 1; i++) {
                                CPLTDrawPoint lPonit1 = curveList[j].Points[i];
                                CPLTDrawPoint lPonit2 = curveList[j].Points[i + 1];
                                grap.DrawLine(myPen, lPonit1.X, lPonit1.Y + delta_y, lPonit2.X, lPonit2.Y + delta_y);
                            }
                        }
                        for (int j = lShowIndex; j < curveList.Count; j += 2) {
                            for (int i = 0; i < curveList[j].Points.Count; i++) {
                                CPLTDrawPoint lPonit = curveList[j].Points[i];
                                grap.DrawEllipse(myPen, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                grap.FillEllipse(myBrush, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                                if (i == curveList[j].Points.Count - 1) {
                                    RectangleF rectangle = new RectangleF(lPonit.X, lPonit.Y + delta_y, waveLayout.MarginLeft + 40, headerFontSize * 1.5f);
                                    grap.DrawString(curveList[j].DescStr, font, myBrush, rectangle, formatTemp);
                                }
                            }
                        }
                    }
                    formatTemp.Dispose();
                } else if (curveType == ECurveType.EcoQs_CURVE) {
                    // lShowIndex ends as 2 for every test type, and only balance charts draw the
                    // EcoQs curve.
                    lShowIndex = testType == ETestType.UP_AXIS ? 1 : 2;
                    lShowIndex = 2;
                    if (testType == ETestType.BALANCE_AXIS) {
                        for (int i = 0; i < curveList[lShowIndex].Points.Count - 1; i++) {
                            CPLTDrawPoint lPonit1 = curveList[lShowIndex].Points[i];
                            CPLTDrawPoint lPonit2 = curveList[lShowIndex].Points[i + 1];
                            grap.DrawLine(myPen, lPonit1.X, lPonit1.Y + delta_y, lPonit2.X, lPonit2.Y + delta_y);
                        }
                        for (int i = 0; i < curveList[lShowIndex].Points.Count; i++) {
                            CPLTDrawPoint lPonit = curveList[lShowIndex].Points[i];
                            grap.DrawEllipse(myPen, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                            grap.FillEllipse(myBrush, lPonit.X - waveLayout.PointDiam, lPonit.Y + delta_y - waveLayout.PointDiam, waveLayout.PointDiam * 2, waveLayout.PointDiam * 2);
                        }
                    }
                }
                #endregion

                #region 绘制指示点
                // Each measured mark is re-located on the current curves before drawing.
                // CalMarkPoint gets the local pNodePoint by ref, so a failed search nulls only the
                // local and skips the mark. The list entry keeps the object, which CalMarkPoint
                // may already have updated.
                for (int i = 0; i < CurTestInfo.MarkPointList.Count; i++) {
                    CPLTMarkPoint pNodePoint = CurTestInfo.MarkPointList[i];
                    var revese_temp = CurTestInfo.Reverse;
                    if (pNodePoint != null) {
                        CalMarkPoint(curveList, testType, CurTestInfo.Reverse, ref pNodePoint);
                    }

                    string strStr = "";
                    // From here on the pen draws dash-dot-dot guide lines, and the style stays set
                    // for any later drawing with this pen.
                    myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

                    if (pNodePoint != null) {
                        // Measured marks are drawn only on Qs charts. Each gets guide lines from
                        // the point to both axes and a label of load with UnitName over offset in
                        // mm, placed 5 units above the point.
                        if (curveType == ECurveType.Qs_CURVE) {
                            switch (testType) {
                                case ETestType.BALANCE_AXIS:
                                    if (curveType == ECurveType.EcoQs_CURVE) {
                                    } else {
                                        grap.DrawLine(myPen, pNodePoint.UpMarkPoint.Point.X, pNodePoint.UpMarkPoint.Point.Y, pNodePoint.UpMarkPoint.Point.X, 0);
                                        grap.DrawLine(myPen, pNodePoint.UpMarkPoint.Point.X, pNodePoint.UpMarkPoint.Point.Y, 0, pNodePoint.UpMarkPoint.Point.Y);
                                        // Balance labels show the offset with its sign taken from
                                        // CurTestInfo.Reverse; no delta_y is added because balance
                                        // charts are never shifted.
                                        float offsetTemp = revese_temp ? -Math.Abs(pNodePoint.UpMarkPoint.Offset) : Math.Abs(pNodePoint.UpMarkPoint.Offset);
                                        strStr = String.Format("{0:F0}{1}\n{2:F2}mm", pNodePoint.UpMarkPoint.Load, pNodePoint.UnitName, offsetTemp);
                                        grap.DrawString(strStr, font, myBrush, pNodePoint.UpMarkPoint.Point.X, pNodePoint.UpMarkPoint.Point.Y - 5);
                                        grap.DrawLine(myPen, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y, pNodePoint.DownMarkPoint.Point.X, 0);
                                        grap.DrawLine(myPen, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y, 0, pNodePoint.DownMarkPoint.Point.Y);
                                        float offsetTemp1 = revese_temp ? -Math.Abs(pNodePoint.DownMarkPoint.Offset) : Math.Abs(pNodePoint.DownMarkPoint.Offset);
                                        strStr = String.Format("{0:F0}{1}\n{2:F2}mm", pNodePoint.DownMarkPoint.Load, pNodePoint.UnitName, offsetTemp1);
                                        grap.DrawString(strStr, font, myBrush, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y - 5);
                                    }
                                    break;
                                case ETestType.UP_AXIS:
                                    // Up and down marks add delta_y so they stay on the shifted
                                    // curve.
                                    grap.DrawLine(myPen, pNodePoint.UpMarkPoint.Point.X, pNodePoint.UpMarkPoint.Point.Y + delta_y, pNodePoint.UpMarkPoint.Point.X, 0);
                                    grap.DrawLine(myPen, pNodePoint.UpMarkPoint.Point.X, pNodePoint.UpMarkPoint.Point.Y + delta_y, 0, pNodePoint.UpMarkPoint.Point.Y + delta_y);
                                    strStr = String.Format("{0:F0}{1}\n{2:F2}mm", pNodePoint.UpMarkPoint.Load, pNodePoint.UnitName, pNodePoint.UpMarkPoint.Offset);
                                    grap.DrawString(strStr, font, myBrush, pNodePoint.UpMarkPoint.Point.X, pNodePoint.UpMarkPoint.Point.Y + delta_y - 5);
                                    break;
                                case ETestType.DOWN_AXIS:
                                case ETestType.COMPOSITE_AXIS:
                                    grap.DrawLine(myPen, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y + delta_y, pNodePoint.DownMarkPoint.Point.X, 0);
                                    grap.DrawLine(myPen, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y + delta_y, 0, pNodePoint.DownMarkPoint.Point.Y + delta_y);
                                    strStr = String.Format("{0:F0}{1}\n{2:F2}mm", pNodePoint.DownMarkPoint.Load, pNodePoint.UnitName, pNodePoint.DownMarkPoint.Offset);
                                    grap.DrawString(strStr, font, myBrush, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y + delta_y - 5);
                                    break;
                            }
                        }
                    }
                }
                //绘制理论指示点
                for (int i = 0; i < CurTestInfo.EcoMarkPointList.Count; i++) {
                    CPLTMarkPoint pNodePoint = CurTestInfo.EcoMarkPointList[i];
                    var revese_temp = CurTestInfo.Reverse;
                    if (pNodePoint != null) {
                        CalMarkPoint(curveList, testType, CurTestInfo.Reverse, ref pNodePoint);
                    }

                    string strStr = "";
                    myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

                    if (pNodePoint != null) {
                        if (curveType == ECurveType.EcoQs_CURVE) {
                            switch (testType) {
                                case ETestType.BALANCE_AXIS:
                                    if (curveType == ECurveType.EcoQs_CURVE) {
                                        grap.DrawLine(myPen, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y, pNodePoint.DownMarkPoint.Point.X, 0);
                                        grap.DrawLine(myPen, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y, 0, pNodePoint.DownMarkPoint.Point.Y);
                                        strStr = String.Format("{0:F0}{1}\n{2:F2}mm", pNodePoint.DownMarkPoint.Load, pNodePoint.UnitName, pNodePoint.DownMarkPoint.Offset);
                                        grap.DrawString(strStr, font, myBrush, pNodePoint.DownMarkPoint.Point.X, pNodePoint.DownMarkPoint.Point.Y - 5);
                                    }
                                    break;
                                case ETestType.UP_AXIS:
                                    break;
                                case ETestType.DOWN_AXIS:
                                    break;
                                case ETestType.COMPOSITE_AXIS:
                                    break;
                            }
                        }
                    }
                }
                #endregion
            }
        }
	}
}
