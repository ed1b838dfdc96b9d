/*
 * Holds the margins, area sizes, point diameter, ruler width and scale ratios for a waveform plot
 * as public fields. The constructor sets only the four margins, the point diameter and the ruler
 * width; every size and ratio starts at zero and is left for other code to fill in.
 */
using System;

namespace SelvaDex
{ 
    /// <summary>
    /// 钢板弯型记录设计图
    /// </summary>
    public class CPLTWaveLayout
    {
        /// <summary>
        /// The four margins are stored exactly as passed to the constructor; nothing checks that
        /// they are non-negative.
        /// </summary>
        public Single MarginLeft;
        public Single MarginRight;
        public Single MarginTop;
        public Single MarginBottom;

        /// <summary>
        /// 指示区的宽度
        /// </summary>
        public Single AreaWidth;

        /// <summary>
        /// 指示区高度
        /// </summary>
        public Single AreaHeight;

        /// <summary>
        /// 指示区中用以显示波形部分的高度
        /// </summary>
        public Single UpHeight;

        /// <summary>
        /// 指示区中用以显示测试信息部分的高度
        /// </summary>
        public Single DownHeight;

        /// <summary>
        /// 指示点的直径。
        /// 默认为3像素
        /// </summary>
        public Single PointDiam;

        /// <summary>
        /// 标尺宽度
        /// </summary>
        public Single RuleWidth;

        /// <summary>
        /// 横向比例（指示区的宽度与{总测试时间[秒]}的比值）
        /// </summary>
        public Single XRatio;

        /// <summary>
        /// 纵向比例（指示区中用以显示波形部分的高度与({上限报警值}+{下限报警值})的比值）
        /// </summary>
        public Single YRatio;



        /// <summary>
        /// 由左右上下四个边距确定出整个设计图范围，并给出各边距，点直径，标尺宽度
        /// </summary>
        /// <param name="left">左边界</param>
        /// <param name="right">右边界</param>
        /// <param name="top">上边界</param>
        /// <param name="bottom">下边界</param>
        /// <param name="pointDiam">点直径</param>
        /// <param name="ruleWidth">标尺宽度</param>
        public CPLTWaveLayout(Single left, Single right, Single top, Single bottom, Single pointDiam = 3, Single ruleWidth = 5)
        {
            this.MarginLeft = left;
            this.MarginRight = right;
            this.MarginTop = top;
            this.MarginBottom = bottom;
            // Area sizes and both ratios start at zero, so a layout used before they are set has
            // zero-size areas and zero scales. Example: new CPLTWaveLayout(10, 10, 20, 20) gets
            // PointDiam 3 and RuleWidth 5 from the defaults.
            this.AreaWidth = 0;
            this.AreaHeight = 0;
            this.UpHeight = 0;
            this.DownHeight = 0;
            this.PointDiam = pointDiam;
            this.RuleWidth = ruleWidth;
            this.XRatio = 0;
            this.YRatio = 0;
        }
    }
}
