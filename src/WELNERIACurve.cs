/*
 * Draws one static load test curve into a PictureBox and turns mouse drags, typed values and menu
 * picks into edits sent back through a CPLTController. Every paint rebuilds everything from the
 * controller's data: initSomeParams sizes the plot and sets the pixel-per-unit ratios,
 * initCurveList turns per-grade records into pixel points, and paintCurvePixel draws axes, ticks
 * and curves in a coordinate system whose origin was translated for the test type. The mouse
 * handlers convert cursor positions into that same translated system, so _mouseDownPos,
 * _mouseMovePos, _downDrawPoint and _yAxisPosAdjust must agree with what the last paint used.
 * Edits go through UpdateGradeData or UpdateRecordData, and controller events trigger a repaint;
 * marker points are kept both in local lists and in the test info. One of the two Initialzie
 * overloads must run before the control can draw anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// UserControl whose only child is picBoxCurve: all drawing happens in that box's Paint handler
    /// and all input comes from its mouse events. The context menu is not attached to the box;
    /// picBoxCurve_MouseUp shows it by hand on a right button release inside the plot.
    /// </summary>
    public class WELNERIACurve : UserControl
    {
        /// <summary>
        /// Controller the curves are built from and edits are sent to. The controller overload of
        /// Initialzie stores the caller's controller here, while the data overload stores a fresh
        /// CPLTController wrapped around the given CPLTData instead.
        /// </summary>
        private CPLTController _controller;
        /// <summary>
        /// Set only by the data overload of Initialzie: the caller's controller, which receives
        /// EcoQs marker edits and the table row selection after an EcoQs drag. The controller
        /// overload does not set it, so the EcoQs paths that use it need the data overload to have
        /// run.
        /// </summary>
        private CPLTController _rawController;
        /// <summary>
        /// Drawing surface; its Paint, MouseDown, MouseMove and MouseUp events are wired to the
        /// handlers below in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxCurve;
        /// <summary>
        /// Holds, in this order, add mark, cancel last mark, cancel all marks and input
        /// displacement; picBoxCurve_MouseUp hides items 0 to 2 by index for slgt curves, so that
        /// order matters.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tMenuMark;
        private System.Windows.Forms.ToolStripMenuItem tMenuCancelMark;
        private System.Windows.Forms.ToolStripMenuItem tMenuCancelAllMark;
        private System.Windows.Forms.ToolStripMenuItem tMenuInputDisplacement;

        /// <summary>
        /// Title drawn under the plot unless the standard 4/23 alternate applies. initSomeDesc
        /// overwrites the backing field from the controller, so a value set before Initialzie is
        /// replaced.
        /// </summary>
        public string CurveDesc
        {
            get { return _curveDesc; }
            set { _curveDesc = value; }
        }

        #region Define color & size
        /// <summary>
        /// Colours for the title, the plot background, axes and crosshair. _directionBackColor also
        /// fills phase-0 points, the hover highlight and marker guide lines and texts, and
        /// _directionForeColor is the pen for the curve lines.
        /// </summary>
        private Color _titleColor = Color.FromArgb(22, 65, 139);
        private Color _titleBorderColor = Color.FromArgb(250, 250, 250);
        private Color _backColorStart = Color.FromArgb(219, 234, 255);
        private Color _backColor = Color.FromArgb(219, 234, 255);
        private Color _graphBackColor = Color.FromArgb(255, 255, 255);
        private Color _coordinateLineColor = Color.FromArgb(0, 0, 0);
        private Color _mouseLineColor = Color.Olive;
        private Color _directionBackColor = Color.FromArgb(170, 0, 0);
        private Color _directionForeColor = Color.FromArgb(0, 38, 15);
        /// <summary>
        /// Point sizes of the title font and the hover label font. The title's x position subtracts
        /// three times _titleSize from the box centre as a rough half width of the text; for a
        /// 700-pixel box that is 350 - 42 = 308.
        /// </summary>
        private int _titleSize = 14;
        private int _unitSize = 10;
        #endregion

        // 最大数据单位范围
        private float _maxY = 10;

        /// <summary>
        /// Layout shared by every paint and every mouse handler: margins, plot area size, the up
        /// and down half heights, pixel-per-unit ratios, point diameter and tick length.
        /// initSomeParams recomputes the area, heights and ratios at the start of each paint from
        /// the box's current size.
        /// </summary>
        private CPLTWaveLayout _waveLayout = new CPLTWaveLayout(50, 55, 50, 50, 3, 5);

        // 鼠标回弹线位置
        private PointF _mouseMovePos = new PointF(-1000, -1000);

        // 鼠标按下开始点/物理坐标
        private PointF _mouseDownPos = new PointF(-1000, 3);
        // 用于修改数据用的点/逻辑坐标
        private PointF _mouseDownPosInput = new PointF(-1000, -1000);

        // 单前点
        private CPLTDrawPoint _downDrawPoint = null;

        // Graph页面
        //多条曲线时Y轴坐标位置调整变量
        private float _yAxisPosAdjust = 0;
        // 多条数据曲线
        private List<CPLTDrawLine> _curveList = new List<CPLTDrawLine>();
        /// <summary>
        /// Load–settlement lines rebuilt on every paint whatever _curveType is, and handed to the
        /// controller through setCurveList, so the controller receives the Qs pixel geometry even
        /// while this control shows a log curve.
        /// </summary>
        private List<CPLTDrawLine> _curveList_QS = new List<CPLTDrawLine>();

        // 曲线类型
        private ECurveType _curveType = ECurveType.Qs_CURVE;
        // 试验类型
        private ETestType _testType = ETestType.DOWN_AXIS;
        // 下面两个变量扩曲线标题等
        private string _curveDesc = "Q-s曲线";
        /// <summary>
        /// Alternate title and x caption used instead of _curveDesc and _XDesc when the standard id
        /// is 4 or 23 and _equel is set. Nothing in this class assigns them again, so they always
        /// keep these texts.
        /// </summary>
        private string _curveDesc1 = "P-s曲线";
        /// <summary>
        /// Default captions; initSomeDesc replaces _XDesc and _YDesc, together with _curveDesc,
        /// with the controller's texts for the curve type.
        /// </summary>
        private string _XDesc = "Q(kN)";
        private string _XDesc1 = "P(kN)";
        private string _YDesc = "s(mm)";

        // 曲线反向
        private bool _revese = false;

        //  标记线
        private List<CPLTMarkPoint> _markPointList = new List<CPLTMarkPoint>();
        /// <summary>
        /// Mirrors of the stored marker lists: _markPointList follows CurTestInfo.MarkPointList and
        /// this one follows _rawController's EcoMarkPointList for EcoQs curves. Each must keep the
        /// same order and length as the list it mirrors, because cancelling a mark removes the same
        /// index from both.
        /// </summary>
        private List<CPLTMarkPoint> _EcomarkPointList = new List<CPLTMarkPoint>();

        /// <summary>
        /// True from a press that landed on a point until the release or a cancel. While it is set,
        /// each paint moves the pressed point in the freshly built curve list so that it follows
        /// the cursor.
        /// </summary>
        private bool _drawPointMove = false;

        /// <summary>
        /// When true the mouse handlers ignore all input, so the curve can be shown without being
        /// edited.
        /// </summary>
        private bool _onlyShow = false;  // 试验过程显示使用

        /// <summary>
        /// Set only by the data overload. It switches the title and x caption to the P-s texts for
        /// standards 4 and 23, and changes x tick labelling to odd-indexed points plus the ends.
        /// </summary>
        private bool _equel = false;    //两曲线逻辑坐标相同

        /// <summary>
        /// Container the context menu is created in; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Registers this instance in NorriRa.g_WELNERIACurveInstance, so the most recently
        /// constructed curve is the one reachable there.
        /// </summary>
        public WELNERIACurve()
        {
            NorriRa.g_WELNERIACurveInstance = this;
            InitializeComponent();

            // This colour shows around the white plot rectangle that each paint fills.
            picBoxCurve.BackColor = _backColor;
        }

        /// <summary>
        /// Releases the old components container and context menu, then creates a new container and
        /// a new context menu holding the same four items, then reapplies the localized resources
        /// for the menu, its items and the control itself through ComponentResourceManager, so
        /// their texts follow the current UI culture. Only the controller overload of Initialzie
        /// calls it.
        /// </summary>
        public void ApplyResources()
        {
            this.contextMenuStrip.Items.Clear();
            this.components.Dispose();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIACurve));
            //
            // contextMenuStrip
            // 
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            // SuspendLayout here pairs with the ResumeLayout(false) at the end, so the menu lays
            // out once after all items and resources are applied.
            this.contextMenuStrip.SuspendLayout();
            contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenuMark,
            this.tMenuCancelMark,
            this.tMenuCancelAllMark,
            this.tMenuInputDisplacement});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            resources.ApplyResources(this.tMenuMark, "tMenuMark");
            resources.ApplyResources(this.tMenuCancelMark, "tMenuCancelMark");
            resources.ApplyResources(this.tMenuCancelAllMark, "tMenuCancelAllMark");
            resources.ApplyResources(this.tMenuInputDisplacement, "tMenuInputDisplacement");

            //  设置语言
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picBoxCurve);
            this.Name = "WELNERIACurve";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCurve)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Prepares the control to draw the given controller's data as the chosen curve type. Order
        /// matters: the controller must be stored before registerObserverEvent and initSomeDesc,
        /// which both return early on a null _controller, and initSomeDesc sets _testType, on which
        /// every later paint and mouse handler branches. The marker list is then copied from the
        /// test info so both lists start aligned, the reversal flag is cleared and the box is
        /// repainted.
        /// </summary>
        public void Initialzie(CPLTController ctrl, ECurveType type, bool onlyshow = false)
        {
            ApplyResources();

            // Qs曲线    
            NorriRa.WriteLine("WELNERIACurve::Initialzie(CPLTController ctrl, ECurveType type, bool onlyshow = false) ... call initSomeDesc()...");
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::Initialzie(CPLTController ctrl, ECurveType type, bool onlyshow = false) ...");
            _controller = ctrl;
            _curveType = type;
            _onlyShow = onlyshow;
            //
            //
            registerObserverEvent();

            initSomeDesc();
            //
            //
            _markPointList = new List<CPLTMarkPoint>();
            // Builds a separate list holding the same marker objects, so later adds and removals
            // have to be made to both lists, as the mark menu handlers do.
            if (_controller.Data.CurTestInfo.MarkPointList.Count != 0)
            {
                for (int i = 0; i < _controller.Data.CurTestInfo.MarkPointList.Count; i++)
                {
                    _markPointList.Add(_controller.Data.CurTestInfo.MarkPointList[i]);
                }
            }
            // Cleared here, although the next paint copies CurTestInfo.Reverse into it again in
            // initSomeParams.
            _revese = false;
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::Initialzie(CPLTController ctrl, ECurveType type, bool onlyshow = false) - picBoxCurve.Refresh()...");
            picBoxCurve.Refresh();
        }


        /// <summary>
        /// Prepares the control for a curve built from separate data: the drawing controller is a
        /// new CPLTController over data, while ctrl is kept as _rawController and receives the
        /// EcoQs marker edits and table row selections. Unlike the other overload it does not call
        /// ApplyResources.
        /// </summary>
        public void Initialzie(CPLTData data, CPLTController ctrl, ECurveType type, bool onlyshow = false, bool equel = false)
        {
            // Ecoqs曲线    
            NorriRa.WriteLine("WELNERIACurve::Initialzie(CPLTData data, ECurveType type, bool onlyshow = false) ... call initSomeDesc()...");
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::Initialzie(CPLTData data, ECurveType type, bool onlyshow = false) ...");
            // registerObserverEvent below subscribes to this new controller, not to ctrl.
            _controller = new CPLTController(data);

            _rawController = ctrl;

            _curveType = type;
            _onlyShow = onlyshow;
            //
            //
            registerObserverEvent();

            initSomeDesc();
            //
            //
            _EcomarkPointList = new List<CPLTMarkPoint>();
            // Copies the eco markers from the caller's controller, so _EcomarkPointList starts in
            // the same order and length as the stored list it mirrors.
            if (_rawController.Data.CurTestInfo.EcoMarkPointList.Count != 0)
            {
                for (int i = 0; i < _rawController.Data.CurTestInfo.EcoMarkPointList.Count; i++)
                {
                    _EcomarkPointList.Add(_rawController.Data.CurTestInfo.EcoMarkPointList[i]);
                }
            }
            _markPointList = new List<CPLTMarkPoint>();
            for (int i = 0; i < _controller.Data.CurTestInfo.MarkPointList.Count; i++)
            {
                _markPointList.Add(_controller.Data.CurTestInfo.MarkPointList[i]);
            }
            _revese = false;
            // Stored last; paint and paintCurvePixel read it for the alternate captions and x
            // labels.
            _equel = equel;
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::Initialzie(CPLTData data, ECurveType type, bool onlyshow = false) - picBoxCurve.Refresh()...");
            picBoxCurve.Refresh();
        }

        /// <summary>
        /// Lays the box out and hands the controller the current Qs lines, which its equivalent
        /// conversion reads; also called without painting while this control is hidden.
        /// </summary>
        public void UpdateCurveList()
        {
            if (_controller == null) return;
            initSomeParams(_waveLayout, _testType, _curveType, picBoxCurve.Width, picBoxCurve.Height, out _maxY);
            _curveList_QS = initCurveList(_testType, ECurveType.Qs_CURVE, _revese, _waveLayout);
            _controller.setCurveList(_curveList_QS);
        }

        /// <summary>
        /// Rebuilds the layout and the curve lists from the controller on every repaint, then draws
        /// in this order: plot background and title, origin translation, any drag in progress, axes
        /// and curves, crosshair, hover highlight and finally marker points. Since the lists are
        /// rebuilt each time, anything done to them, such as a drag, lasts only for this paint. Any
        /// exception while drawing is shown in a message box instead of leaving the Paint event.
        /// </summary>
        private void picBoxCurve_Paint(object sender, PaintEventArgs e)
        {
            NorriRa.WriteLine("WELNERIACurve.picBoxCurve_Paint");
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::picBoxCurve_Paint...");
            // Nothing can be drawn before an Initialzie overload has set the controller.
            if (_controller == null) return;

            try
            {
                // The layout is recomputed from the box's current size on every paint.
                int width = picBoxCurve.Width;
                int height = picBoxCurve.Height;

                // Must run first: it sets AreaWidth, AreaHeight, the half heights, both ratios,
                // _maxY and _revese, all of which initCurveList and paintCurvePixel read.
                // The Qs lines are built and passed to the controller before the lines for the
                // displayed curve type, even when that type is a log curve.
                UpdateCurveList();
                _curveList = initCurveList(_testType, _curveType, _revese, _waveLayout);

                NorriRa.WriteLine("_waveLayout.XRatio = {0}", _waveLayout.XRatio);

                // 整体图形显示设置
                Graphics grap = e.Graphics;

                grap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; //设置高质量,高速度描画  

                using (SolidBrush brush = new SolidBrush(_graphBackColor))
                {
                    using (Pen linePen = new Pen(_coordinateLineColor, 1))
                    {
                        using (StringFormat sf = new StringFormat())
                        {
                            using (Font AxisFont = new Font("宋体", _titleSize))
                            {
                                using (Font AxisFontX = new Font("宋体", _unitSize))
                                {
                                    // 画拼块显示区域
                                    grap.FillRectangle(brush, _waveLayout.MarginLeft, _waveLayout.MarginTop, _waveLayout.AreaWidth, _waveLayout.AreaHeight);

                                    brush.Color = _titleColor;
                                    // Standards 4 and 23 with _equel use the alternate P-s title;
                                    // paintCurvePixel repeats the same test for the x caption.
                                    if ((_controller.Data.CurTestInfo.StandardId == 4 || _controller.Data.CurTestInfo.StandardId == 23) && _equel == true)
                                    {
                                        // Qs_Curve, 标题
                                        grap.DrawString(_curveDesc1, AxisFont, brush, width / 2 - _titleSize * 3, height - _waveLayout.MarginBottom / 2);
                                    }
                                    else
                                    {
                                        // Qs_Curve, 标题
                                        grap.DrawString(_curveDesc, AxisFont, brush, width / 2 - _titleSize * 3, height - _waveLayout.MarginBottom / 2);
                                    }
                                    // 整体图形似乎位置
                                    switch (_testType)
                                    {
                                        // Moves the origin to the point of zero load and zero
                                        // settlement: the top-left of the plot for down, composite
                                        // and EcoQs balance curves, the vertical middle for other
                                        // balance curves so up and down offsets share one axis,
                                        // and the bottom-left for up curves, whose points have
                                        // negative Y and rise. picBoxCurve_MouseDown and
                                        // picBoxCurve_MouseMove subtract the same amounts so
                                        // cursor positions land in this system.
                                        case ETestType.BALANCE_AXIS:
                                            if (_curveType == ECurveType.EcoQs_CURVE)
                                                grap.TranslateTransform(_waveLayout.MarginLeft, _waveLayout.MarginTop);
                                            else grap.TranslateTransform(_waveLayout.MarginLeft, _waveLayout.MarginTop + _waveLayout.AreaHeight / 2);
                                            break;
                                        case ETestType.UP_AXIS:
                                            // Equals MarginTop + AreaHeight, the amount the mouse
                                            // handlers subtract; a box 400 high with a bottom
                                            // margin of 50 puts the origin at y 350.
                                            grap.TranslateTransform(_waveLayout.MarginLeft, height - _waveLayout.MarginBottom);
                                            break;
                                        case ETestType.DOWN_AXIS:
                                        case ETestType.COMPOSITE_AXIS:
                                            grap.TranslateTransform(_waveLayout.MarginLeft, _waveLayout.MarginTop);
                                            break;
                                    }

                                    // The drag is applied before drawing so the pressed point
                                    // appears at the cursor; _mouseDownPos and _mouseMovePos are
                                    // both already in the translated system.
                                    if (_drawPointMove) moveDrawPoint(_curveList, _waveLayout, _testType, _curveType, _mouseDownPos, _mouseMovePos);

                                    //Paint 主曲线
                                    paintCurvePixel(ref grap, _curveList, _waveLayout, _testType, _curveType, _revese, _controller.Data.CurTestInfo.StandardId);

                                    // 回弹线移动
                                    linePen.Color = _mouseLineColor;
                                    // Crosshair through the last cursor position. When that
                                    // position is the off-screen (-1000, -1000) both lines fall
                                    // outside the visible area, which is how the handlers hide it.
                                    switch (_testType)
                                    {
                                        case ETestType.BALANCE_AXIS:
                                            if (_curveType == ECurveType.EcoQs_CURVE)
                                            {
                                                grap.DrawLine(linePen, 0, _mouseMovePos.Y, _waveLayout.AreaWidth, _mouseMovePos.Y);
                                                grap.DrawLine(linePen, _mouseMovePos.X, 0, _mouseMovePos.X, _waveLayout.AreaHeight);
                                            }
                                            else
                                            {
                                                grap.DrawLine(linePen, 0, _mouseMovePos.Y, _waveLayout.AreaWidth, _mouseMovePos.Y);
                                                // With the origin at mid-height the vertical line
                                                // runs from half the area below the axis to half
                                                // above it.
                                                grap.DrawLine(linePen, _mouseMovePos.X, _waveLayout.AreaHeight / 2, _mouseMovePos.X, -_waveLayout.AreaHeight / 2);
                                            }
                                            break;
                                        case ETestType.UP_AXIS:
                                            grap.DrawLine(linePen, 0, _mouseMovePos.Y, _waveLayout.AreaWidth, _mouseMovePos.Y);
                                            // Up curves lie above their bottom axis, so the
                                            // vertical line runs from 0 up to -AreaHeight.
                                            grap.DrawLine(linePen, _mouseMovePos.X, 0, _mouseMovePos.X, -_waveLayout.AreaHeight);
                                            break;
                                        case ETestType.DOWN_AXIS:
                                        case ETestType.COMPOSITE_AXIS:
                                            grap.DrawLine(linePen, 0, _mouseMovePos.Y, _waveLayout.AreaWidth, _mouseMovePos.Y);
                                            grap.DrawLine(linePen, _mouseMovePos.X, 0, _mouseMovePos.X, _waveLayout.AreaHeight);
                                            break;
                                    }

                                    // 显示当前位置值
                                    CPLTDrawPoint selectedPoint = selectDrawPoint(_curveList, _testType, _curveType, _waveLayout.PointDiam, _mouseMovePos, _yAxisPosAdjust);
                                    // The highlight is suppressed while the last press was within
                                    // 3 pixels of the x axis vertically. picBoxCurve_MouseUp sets
                                    // that Y to 4 after an empty click so it returns, and the
                                    // initial value 3 lets it show before any press.
                                    if (selectedPoint != null && Math.Abs(_mouseDownPos.Y) >= 3)
                                    {
                                        NorriRa.WriteLine("selectedPoint = selectDrawPoint() ({0},{1})", selectedPoint.X, selectedPoint.Y);
                                        brush.Color = _directionBackColor;
                                        // A filled circle twice the point's drawn size, centred on
                                        // the point after the same _yAxisPosAdjust shift the
                                        // curves are drawn with.
                                        grap.FillEllipse(brush, selectedPoint.X - _waveLayout.PointDiam * 2,
                                            selectedPoint.Y + _yAxisPosAdjust - _waveLayout.PointDiam * 2,
                                            _waveLayout.PointDiam * 4,
                                            _waveLayout.PointDiam * 4);
                                        brush.Color = _titleColor;
                                        switch (_testType)
                                        {
                                            case ETestType.BALANCE_AXIS:
                                                if (_curveType == ECurveType.EcoQs_CURVE)
                                                {
                                                    // The load goes at the right edge at the point's
                                                    // height and the settlement at the bottom edge under
                                                    // the point. F0 and F2 round to whole load units and
                                                    // hundredths of a millimetre, so 1250.4 shows as
                                                    // 1250 and 3.456 as 3.46.
                                                    grap.DrawString(selectedPoint.ControlLoad.ToString("f0") + _controller.Data.CurTestInfo.UnitName, AxisFontX,
                                                        brush,
                                                        _waveLayout.AreaWidth,
                                                        selectedPoint.Y
                                                        );
                                                    grap.DrawString(selectedPoint.Offset.ToString("f2") + "mm", AxisFontX, brush, selectedPoint.X,
                                                        _waveLayout.AreaHeight);
                                                }
                                                else
                                                {
                                                    grap.DrawString(selectedPoint.ControlLoad.ToString("f0") + _controller.Data.CurTestInfo.UnitName, AxisFontX,
                                                        brush,
                                                        _waveLayout.AreaWidth,
                                                        selectedPoint.Y
                                                        );
                                                    grap.DrawString(selectedPoint.Offset.ToString("f2") + "mm", AxisFontX, brush, selectedPoint.X,
                                                        _waveLayout.AreaHeight / 2);
                                                }
                                                break;
                                            case ETestType.UP_AXIS:
                                                grap.DrawString(selectedPoint.ControlLoad.ToString("f0") + _controller.Data.CurTestInfo.UnitName, AxisFontX,
                                                    brush,
                                                    _waveLayout.AreaWidth,
                                                    selectedPoint.Y
                                                    );
                                                // Up curves have their top at -AreaHeight, so the
                                                // settlement text goes above it, one font size plus
                                                // 2 pixels higher.
                                                grap.DrawString(selectedPoint.Offset.ToString("f2") + "mm", AxisFontX, brush, selectedPoint.X,
                                                    -_waveLayout.AreaHeight - AxisFontX.Size - 2);
                                                break;
                                            case ETestType.DOWN_AXIS:
                                            case ETestType.COMPOSITE_AXIS:
                                                grap.DrawString(selectedPoint.ControlLoad.ToString("f0") + _controller.Data.CurTestInfo.UnitName, AxisFontX,
                                                    brush,
                                                    _waveLayout.AreaWidth,
                                                    selectedPoint.Y
                                                    );
                                                grap.DrawString(selectedPoint.Offset.ToString("f2") + "mm", AxisFontX, brush, selectedPoint.X,
                                                    _waveLayout.AreaHeight);
                                                break;
                                        }
                                    }

                                    // Marker guide lines and marker texts share the phase-0 point
                                    // colour.
                                    linePen.Color = _directionBackColor;
                                    brush.Color = _directionBackColor;
                                    
                                    // 标记点显示
                                    for (int i = 0; i < _markPointList.Count; i++)
                                    {
                                        CPLTMarkPoint markPoint = _markPointList[i];
                                        // Each marker is passed through CalMarkPoint against the
                                        // current curve list before its UpMarkPoint or
                                        // DownMarkPoint positions are read; if the call leaves the
                                        // variable null, the marker is skipped. A replacement
                                        // object assigned through ref stays in the local variable
                                        // and does not replace the list entry.
                                        _controller.CalMarkPoint(_curveList, _testType, _revese, ref markPoint);

                                        string content = "";
                                        if (markPoint != null)
                                        {
                                            switch (_testType)
                                            {
                                                case ETestType.BALANCE_AXIS:
                                                    // EcoQs balance curves draw nothing from this list;
                                                    // their markers come from _EcomarkPointList in the
                                                    // loop below.
                                                    if (_curveType == ECurveType.EcoQs_CURVE)
                                                    {
                                                    }
                                                    else
                                                    {
                                                        // 和X轴引导线
                                                        grap.DrawLine(linePen, (int)(markPoint.UpMarkPoint.Point.X), (int)(markPoint.UpMarkPoint.Point.Y), (int)(markPoint.UpMarkPoint.Point.X), 0);
                                                        // 和Y轴引导线
                                                        grap.DrawLine(linePen, (int)(markPoint.UpMarkPoint.Point.X), (int)(markPoint.UpMarkPoint.Point.Y), 0, (int)(markPoint.UpMarkPoint.Point.Y));

                                                        // 值标志
                                                        float tmpOffset = (_revese == true) ? -Math.Abs(markPoint.UpMarkPoint.Offset) : Math.Abs(markPoint.UpMarkPoint.Offset);
                                                        // On a reversed plot the label shows the offset as
                                                        // negative, otherwise as positive, whatever sign it
                                                        // is stored with; a stored -2.5 shows as 2.50mm, or
                                                        // as -2.50mm when reversed.
                                                        content = String.Format("{0:F0}{1}\n{2:F2}mm", markPoint.UpMarkPoint.Load, markPoint.UnitName, tmpOffset);
                                                        // The two-line text, load with unit over settlement,
                                                        // starts at the marker and 5 pixels above it.
                                                        grap.DrawString(content, AxisFontX, brush, markPoint.UpMarkPoint.Point.X, markPoint.UpMarkPoint.Point.Y - 5);

                                                        //下
                                                        // 和X轴引导线
                                                        grap.DrawLine(linePen, (int)(markPoint.DownMarkPoint.Point.X), (int)(markPoint.DownMarkPoint.Point.Y), (int)(markPoint.DownMarkPoint.Point.X), 0);
                                                        // 和Y轴引导线
                                                        grap.DrawLine(linePen, (int)(markPoint.DownMarkPoint.Point.X), (int)(markPoint.DownMarkPoint.Point.Y), 0, (int)(markPoint.DownMarkPoint.Point.Y));

                                                        // 值标志
                                                        float tmpOffset2 = (_revese == true) ? -Math.Abs(markPoint.DownMarkPoint.Offset) : Math.Abs(markPoint.DownMarkPoint.Offset);
                                                        content = String.Format("{0:F0}{1}\n{2:F2}mm", markPoint.DownMarkPoint.Load, markPoint.UnitName, tmpOffset2);
                                                        grap.DrawString(content, AxisFontX, brush, markPoint.DownMarkPoint.Point.X, markPoint.DownMarkPoint.Point.Y - 5);
                                                    }
                                                    break;
                                                // Up and down curves add _yAxisPosAdjust to the
                                                // marker's y so the guides meet the curve where it
                                                // is drawn; the balance case above does without,
                                                // because paintCurvePixel sets the shift to 0 on
                                                // balance tests.
                                                case ETestType.UP_AXIS:
                                                    // 和X轴引导线
                                                    grap.DrawLine(linePen, (int)(markPoint.UpMarkPoint.Point.X), (int)(markPoint.UpMarkPoint.Point.Y) + _yAxisPosAdjust, (int)(markPoint.UpMarkPoint.Point.X), 0);
                                                    // 和Y轴引导线
                                                    grap.DrawLine(linePen, (int)(markPoint.UpMarkPoint.Point.X), (int)(markPoint.UpMarkPoint.Point.Y) + _yAxisPosAdjust, 0, (int)(markPoint.UpMarkPoint.Point.Y) + _yAxisPosAdjust);

                                                    // 值标志
                                                    content = String.Format("{0:F0}{1}\n{2:F2}mm", markPoint.UpMarkPoint.Load, markPoint.UnitName, markPoint.UpMarkPoint.Offset);
                                                    grap.DrawString(content, AxisFontX, brush, markPoint.UpMarkPoint.Point.X, markPoint.UpMarkPoint.Point.Y + _yAxisPosAdjust - 5);
                                                    break;
                                                case ETestType.DOWN_AXIS:
                                                case ETestType.COMPOSITE_AXIS:
                                                    // 和X轴引导线
                                                    grap.DrawLine(linePen, (int)(markPoint.DownMarkPoint.Point.X), (int)(markPoint.DownMarkPoint.Point.Y) + _yAxisPosAdjust, (int)(markPoint.DownMarkPoint.Point.X), 0);
                                                    // 和Y轴引导线
                                                    grap.DrawLine(linePen, (int)(markPoint.DownMarkPoint.Point.X), (int)(markPoint.DownMarkPoint.Point.Y) + _yAxisPosAdjust, 0, (int)(markPoint.DownMarkPoint.Point.Y) + _yAxisPosAdjust);

                                                    // 值标志
                                                    content = String.Format("{0:F0}{1}\n{2:F2}mm", markPoint.DownMarkPoint.Load, markPoint.UnitName, markPoint.DownMarkPoint.Offset);
                                                    grap.DrawString(content, AxisFontX, brush, markPoint.DownMarkPoint.Point.X, markPoint.DownMarkPoint.Point.Y + _yAxisPosAdjust - 5);
                                                    break;
                                            }
                                        }
                                    }
                                    
                                    // 标记点显示
                                    for (int i = 0; i < _EcomarkPointList.Count; i++)
                                    {
                                        // Same flow as the marker loop above, but only EcoQs
                                        // balance curves draw anything here, using DownMarkPoint;
                                        // for every other combination the entries still pass
                                        // through CalMarkPoint but are not drawn.
                                        CPLTMarkPoint markPoint = _EcomarkPointList[i];
                                        _controller.CalMarkPoint(_curveList, _testType, _revese, ref markPoint);

                                        string content = "";
                                        if (markPoint != null)
                                        {
                                            switch (_testType)
                                            {
                                                case ETestType.BALANCE_AXIS:
                                                    if (_curveType == ECurveType.EcoQs_CURVE)
                                                    {
                                                        // 和X轴引导线
                                                        grap.DrawLine(linePen, (int)(markPoint.DownMarkPoint.Point.X), (int)(markPoint.DownMarkPoint.Point.Y), (int)(markPoint.DownMarkPoint.Point.X), 0);
                                                        // 和Y轴引导线
                                                        grap.DrawLine(linePen, (int)(markPoint.DownMarkPoint.Point.X), (int)(markPoint.DownMarkPoint.Point.Y), 0, (int)(markPoint.DownMarkPoint.Point.Y));

                                                        // 值标志
                                                        content = String.Format("{0:F0}{1}\n{2:F2}mm", markPoint.DownMarkPoint.Load, markPoint.UnitName, markPoint.DownMarkPoint.Offset);
                                                        grap.DrawString(content, AxisFontX, brush, markPoint.DownMarkPoint.Point.X, markPoint.DownMarkPoint.Point.Y - 5);
                                                    }
                                                    else
                                                    {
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
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The rest of a failed paint is skipped and the message is shown each time a paint
                // fails.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts a possible drag: converts the press into the translated plot coordinates used by
        /// paint, then records whether it landed on a point. Only the left button counts, and
        /// nothing happens before Initialzie or in show-only mode.
        /// </summary>
        private void picBoxCurve_MouseDown(object sender, MouseEventArgs e)
        {
            // 移动线的初始化
            if (_controller != null && e.Button == MouseButtons.Left && !_onlyShow)
            {
                // Point converts to PointF implicitly; the offsets below are subtracted from this
                // copy.
                _mouseDownPos = e.Location;

                switch (_testType)
                {
                    case ETestType.BALANCE_AXIS:
                        if (_curveType == ECurveType.EcoQs_CURVE)
                        {
                            _mouseDownPos.X -= _waveLayout.MarginLeft;
                            _mouseDownPos.Y -= _waveLayout.MarginTop;
                        }
                        else
                        {
                            _mouseDownPos.X -= _waveLayout.MarginLeft;
                            // Balance curves other than EcoQs have their origin at mid-height.
                            // With MarginTop 50 and AreaHeight 300, a press at y 120 becomes 120 -
                            // (50 + 150) = -80, that is 80 pixels above the axis.
                            _mouseDownPos.Y -= _waveLayout.MarginTop + _waveLayout.AreaHeight / 2;
                        }
                        break;
                    case ETestType.UP_AXIS:
                        _mouseDownPos.X -= _waveLayout.MarginLeft;
                        // Up curves have their origin at the bottom edge; with MarginTop 50 and
                        // AreaHeight 300 a press at y 200 becomes 200 - 350 = -150.
                        _mouseDownPos.Y -= _waveLayout.MarginTop + _waveLayout.AreaHeight;
                        break;
                    case ETestType.DOWN_AXIS:
                    case ETestType.COMPOSITE_AXIS:
                        _mouseDownPos.X -= _waveLayout.MarginLeft;
                        _mouseDownPos.Y -= _waveLayout.MarginTop;
                        break;
                }

                // Uses the shift stored by the last paint so the hit test matches where points
                // were drawn; the point found is kept for picBoxCurve_MouseUp.
                if ((_downDrawPoint = selectDrawPoint(_curveList, _testType, _curveType, _waveLayout.PointDiam, _mouseDownPos, _yAxisPosAdjust)) != null)
                {
                    _drawPointMove = true;
                }
                else
                {
                    _drawPointMove = false;
                }
            }
        }

        /// <summary>
        /// Tracks the cursor for the crosshair, hover highlight, drag and the input displacement
        /// menu, then repaints on every move. Movement outside the plot area, widened by two point
        /// diameters on each side, hides the crosshair and abandons any drag without saving it.
        /// </summary>
        private void picBoxCurve_MouseMove(object sender, MouseEventArgs e)
        {
            int width = picBoxCurve.Width;
            int height = picBoxCurve.Height;
            // The box is widened so points on the plot edges stay reachable; with MarginLeft 50,
            // PointDiam 3 and AreaWidth 600 it runs from x 44 to 656.
            RectangleF rt = new RectangleF(_waveLayout.MarginLeft - _waveLayout.PointDiam * 2, _waveLayout.MarginTop - _waveLayout.PointDiam * 2,
                _waveLayout.AreaWidth + 4 * _waveLayout.PointDiam,
                _waveLayout.AreaHeight + 4 * _waveLayout.PointDiam);

            if (_controller != null && !_onlyShow)
            {
                if (rt.Contains(e.Location))
                {
                    _mouseMovePos = e.Location;

                    switch (_testType)
                    {
                        case ETestType.BALANCE_AXIS:
                            if (_curveType == ECurveType.EcoQs_CURVE)
                            {
                                _mouseMovePos.X -= _waveLayout.MarginLeft;
                                _mouseMovePos.Y -= _waveLayout.MarginTop;
                            }
                            else
                            {
                                _mouseMovePos.X -= _waveLayout.MarginLeft;
                                _mouseMovePos.Y -= _waveLayout.MarginTop + _waveLayout.AreaHeight / 2;
                            }
                            break;
                        case ETestType.UP_AXIS:
                            _mouseMovePos.X -= _waveLayout.MarginLeft;
                            _mouseMovePos.Y -= _waveLayout.MarginTop + _waveLayout.AreaHeight;
                            break;
                        case ETestType.DOWN_AXIS:
                        case ETestType.COMPOSITE_AXIS:
                            _mouseMovePos.X -= _waveLayout.MarginLeft;
                            _mouseMovePos.Y -= _waveLayout.MarginTop;
                            break;
                    }

                    // Remembered for tMenuInputDisplacement_Click, which runs after the context
                    // menu closes and picks the point under the last position recorded here.
                    _mouseDownPosInput = _mouseMovePos;

                    // On balance curves a drag may not cross the zero line: if press and current Y
                    // have opposite signs, or either is 0, their product is not positive and the
                    // drag is dropped without saving. A press at -40 and a cursor at 15 give -600.
                    if (_drawPointMove == true && _testType == ETestType.BALANCE_AXIS && _mouseDownPos.Y * _mouseMovePos.Y <= 0)
                    {
                        _mouseMovePos = new Point(-1000, -1000);
                        _downDrawPoint = null;
                        _drawPointMove = false;
                    }
                }
                else
                {
                    _mouseMovePos = new Point(-1000, -1000);
                    _downDrawPoint = null;
                    _drawPointMove = false;
                }

                // Refresh paints at once, so each move costs a full rebuild of the layout and the
                // curve lists.
                this.picBoxCurve.Refresh();
            }
        }

        /// <summary>
        /// A left release ends a press: it either cancels, or converts the vertical drag distance
        /// into a settlement change, writes it through the controller and selects the matching
        /// table row. A right release inside the plot opens the context menu for Qs, slgt and EcoQs
        /// curves; slgQ curves get no menu.
        /// </summary>
        private void picBoxCurve_MouseUp(object sender, MouseEventArgs e)
        {
            if (_controller != null && !_onlyShow)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A press that found no point, or one within 3 pixels of the origin on the
                    // point with grade 0, phase 0 and zero load, changes nothing, so a click on
                    // the zero starting point never edits it.
                    if (_downDrawPoint == null || (Math.Abs(_mouseDownPos.Y) <= 3 && Math.Abs(_mouseDownPos.X) <= 3 && _downDrawPoint.Grade == 0 && _downDrawPoint.Phase == 0 && _downDrawPoint.ControlLoad == 0))
                    {
                        // 4 is above the 3-pixel threshold in paint, so the hover highlight shows
                        // again.
                        _mouseDownPos.Y = 4;
                        _downDrawPoint = null;
                        _drawPointMove = false;
                        this.picBoxCurve.Refresh();
                    }
                    else
                    {
                        //移动到新的显示区域
                        if (_drawPointMove == true && _downDrawPoint != null)
                        {
                            // Pixels become settlement units: with YRatio 7.5 pixels per mm, a
                            // drag from y 90 to y 120 gives 30 / 7.5 = 4.0. On up curves YRatio is
                            // negative, so dragging upwards gives a positive change.
                            float diffY = (_mouseMovePos.Y - _mouseDownPos.Y) / _waveLayout.YRatio;

                            // slgt points each come from one record, so the record is changed; Qs
                            // and slgQ points each stand for a grade, so the grade is changed;
                            // EcoQs points are not edited here.
                            if (_curveType == ECurveType.slgt_CURVE)
                            {
                                _controller.UpdateRecordData(_downDrawPoint, diffY);
                            }
                            else if (_curveType == ECurveType.EcoQs_CURVE)
                            {
                            }
                            else
                            {
                                _controller.UpdateGradeData(_downDrawPoint, diffY);
                            }

                            //定位当前数据框防止错行
                            int tmpnum = 0;
                            // EcoQs selects by grade on _rawController, with row index Grade - 1,
                            // so grade 3 selects row 2.
                            if (_curveType == ECurveType.EcoQs_CURVE)
                            {
                                _rawController.SetCurSelectTableRow(_downDrawPoint.Grade - 1);
                            }
                            else
                            {
                                // Other curves count rows across all grade groups in order until
                                // the record with the same grade, phase, circle and time, so
                                // tmpnum is that record's 1-based position. Groups of 4 and 5
                                // records with the match third in the second group give tmpnum 7
                                // and row 6. The break leaves only the inner loop.
                                List<List<CPLTRecord>> data = _controller.GetRecordsByGrade();
                                for (int g = 0; g < data.Count; g++)
                                {
                                    int num = data[g].Count;
                                    for (int index = 0; index < num; index++)
                                    {
                                        CPLTRecord record = data[g][index];
                                        tmpnum++;

                                        if (record.Grade == _downDrawPoint.Grade &&
                                            record.Phase == _downDrawPoint.Phase &&
                                            record.Circle == _downDrawPoint.Circle &&
                                            record.Time == _downDrawPoint.Time)
                                        {
                                            _controller.SetCurSelectTableRow(tmpnum - 1);
                                            break;
                                        }
                                    }
                                }
                            }

                        }

                        _downDrawPoint = null;
                        _drawPointMove = false;
                        this.picBoxCurve.Refresh();
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // The plain plot area, without the widened margin used by
                    // picBoxCurve_MouseMove.
                    RectangleF r = new RectangleF(_waveLayout.MarginLeft, _waveLayout.MarginTop,
                            _waveLayout.AreaWidth, _waveLayout.AreaHeight);
                    if (r.Contains(e.Location) && _curveType == ECurveType.Qs_CURVE)
                    {
                        contextMenuStrip.Show(Cursor.Position);
                    }
                    else if (r.Contains(e.Location) && _curveType == ECurveType.slgt_CURVE)
                    {
                        // slgt curves offer only the input displacement item, index 3.
                        contextMenuStrip.Items[0].Visible = false;
                        contextMenuStrip.Items[1].Visible = false;
                        contextMenuStrip.Items[2].Visible = false;
                        contextMenuStrip.Show(Cursor.Position);
                    }
                    else if (r.Contains(e.Location) && _curveType == ECurveType.EcoQs_CURVE)
                    {
                        contextMenuStrip.Show(Cursor.Position);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a new marker through WELNERIAFrmMark and appends it both to the local list drawn
        /// by paint and to the stored list, keeping the two aligned for removal.
        /// </summary>
        private void tMenuMark_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            _mouseMovePos = new Point(-1000, -1000);//清除移动的回弹线
            picBoxCurve.Refresh();

            // The dialog gets kN as unit text when UnitId is 0 and kPa otherwise.
            WELNERIAFrmMark frm = new WELNERIAFrmMark((int)_controller.Data.CurTestInfo.UnitId == 0 ? "kN" : "kPa");
            if (frm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // EcoQs markers go to _rawController, which the data overload of Initialzie sets.
            if (_curveType == ECurveType.EcoQs_CURVE)
            {
                _EcomarkPointList.Add(frm.MarkPoint);
                _rawController.AddEcoMarkPoint(frm.MarkPoint);

            }
            else
            {
                _markPointList.Add(frm.MarkPoint);
                _controller.AddMarkPoint(frm.MarkPoint);

            }
            picBoxCurve.Refresh();

        }

        /// <summary>
        /// Removes the most recent marker from both lists, taking the index from the local count
        /// for both; this depends on each pair of lists holding the same markers in the same order,
        /// which the copy in Initialzie and the paired adds in tMenuMark_Click keep. With no
        /// markers nothing happens.
        /// </summary>
        private void tMenuCancelMark_Click(object sender, EventArgs e)
        {
            if (_curveType == ECurveType.EcoQs_CURVE)
            {
                if (_EcomarkPointList.Count > 0)
                {
                    _rawController.Data.CurTestInfo.EcoMarkPointList.RemoveAt(_EcomarkPointList.Count - 1);
                    _EcomarkPointList.RemoveAt(_EcomarkPointList.Count - 1);
                    picBoxCurve.Refresh();
                }
            }
            else
            {
                if (_markPointList.Count > 0)
                {
                    _controller.Data.CurTestInfo.MarkPointList.RemoveAt(_markPointList.Count - 1);
                    _markPointList.RemoveAt(_markPointList.Count - 1);
                    picBoxCurve.Refresh();
                }
            }

        }

        /// <summary>
        /// Empties both the local and the stored marker list for the current curve kind; the lists
        /// of the other kind are left alone.
        /// </summary>
        private void tMenuCancelAllMark_Click(object sender, EventArgs e)
        {
            if (_curveType == ECurveType.EcoQs_CURVE)
            {
                _EcomarkPointList.Clear();
                _rawController.Data.CurTestInfo.EcoMarkPointList.Clear();
                picBoxCurve.Refresh();
            }
            else
            {
                _markPointList.Clear();
                _controller.Data.CurTestInfo.MarkPointList.Clear();
                picBoxCurve.Refresh();
            }
        }

        /// <summary>
        /// Sets the settlement of the point under the last in-plot cursor position to a typed
        /// value. The controller takes a change rather than a value, so the point's current Offset
        /// is subtracted: Offset 2.50 and input 3.00 pass 0.50. If no point lies under that
        /// position the input is dropped.
        /// </summary>
        private void tMenuInputDisplacement_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            _mouseMovePos = new Point(-1000, -1000);//清除移动的回弹线
            picBoxCurve.Refresh();

            YLFrmInputDisplacement frm = new YLFrmInputDisplacement();
            if (frm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // _mouseDownPosInput is already in translated plot coordinates, as selectDrawPoint
            // expects, and uses the shift from the last paint.
            _downDrawPoint = selectDrawPoint(_curveList, _testType, _curveType, _waveLayout.PointDiam, _mouseDownPosInput, _yAxisPosAdjust);
            if (_downDrawPoint == null)
            {
                this.picBoxCurve.Refresh();
                return;
            }

            if (_curveType == ECurveType.Qs_CURVE)
            {
                // Points on or below the axis, and all up-curve points, take input minus Offset;
                // balance points above the axis (negative Y) take Offset minus input, matching the
                // negated Y of the upper line in initCurveList, so Offset 2.50 and input 3.00 pass
                // -0.50 there.
                if (_downDrawPoint.Y >= 0)
                {
                    _controller.UpdateGradeData(_downDrawPoint, frm.Displacement - _downDrawPoint.Offset);
                }
                else
                {
                    if (_testType == ETestType.BALANCE_AXIS)
                    {
                        _controller.UpdateGradeData(_downDrawPoint, _downDrawPoint.Offset - frm.Displacement);
                    }
                    else
                    {
                        _controller.UpdateGradeData(_downDrawPoint, frm.Displacement - _downDrawPoint.Offset);
                    }
                }
            }
            else if (_curveType == ECurveType.slgt_CURVE)
            {
                // Same sign rule for slgt points, sent to the single record instead of the grade.
                if (_downDrawPoint.Y >= 0)
                {
                    _controller.UpdateRecordData(_downDrawPoint, frm.Displacement - _downDrawPoint.Offset);
                }
                else
                {
                    if (_testType == ETestType.BALANCE_AXIS)
                    {
                        _controller.UpdateRecordData(_downDrawPoint, _downDrawPoint.Offset - frm.Displacement);
                    }
                    else
                    {
                        _controller.UpdateRecordData(_downDrawPoint, frm.Displacement - _downDrawPoint.Offset);
                    }
                }

                //定位当前数据框防止错行
                int tmpnum = 0;
                // Same row search as in picBoxCurve_MouseUp, but matching on grade, phase and time
                // only; Qs edits here select no row.
                List<List<CPLTRecord>> data = _controller.GetRecordsByGrade();
                for (int g = 0; g < data.Count; g++)
                {
                    int num = data[g].Count;
                    for (int index = 0; index < num; index++)
                    {
                        CPLTRecord record = data[g][index];
                        tmpnum++;

                        if (record.Grade == _downDrawPoint.Grade &&
                            record.Phase == _downDrawPoint.Phase &&
                            record.Time == _downDrawPoint.Time)
                        {
                            _controller.SetCurSelectTableRow(tmpnum - 1);
                            break;
                        }
                    }
                }
            }

            this.picBoxCurve.Refresh();

        }

        /// <summary>
        /// Smallest Y over every point of every line. It seeds from curveList[0].Points[0], so an
        /// empty list or an empty first line throws an index exception, which paint reports in its
        /// message box.
        /// </summary>
        private float findYminFromCurveList(List<CPLTDrawLine> curveList)
        {
            float minY = curveList[0].Points[0].Y;
            for (int i = 0; i < curveList.Count; i++)
            {
                for (int j = 0; j < curveList[i].Points.Count; j++)
                {
                    CPLTDrawPoint tmpPoint = curveList[i].Points[j];
                    if (tmpPoint.Y < minY)
                    {
                        minY = tmpPoint.Y;
                    }
                }
            }
            return minY;
        }

        /// <summary>
        /// Smallest Y in one line, with every Y negated first when isReverse is true; the seed is
        /// the first point's Y, negated the same way. With negation, Y values 0, -40 and -80 become 0,
        /// 40 and 80 and the result is 0.
        /// </summary>
        private float findYminFromPoints(List<CPLTDrawPoint> points, bool isReverse)
        {
            float minY = points[0].Y * (isReverse == true ? -1 : 1);
            for (int j = 0; j < points.Count; j++)
            {
                CPLTDrawPoint tmpPoint = points[j];
                if (tmpPoint.Y * (isReverse == true ? -1 : 1) < minY)
                {
                    minY = tmpPoint.Y * (isReverse == true ? -1 : 1);
                }
            }
            return minY;
        }

        /// <summary>
        /// Finds the smallest point Y among the lines paintCurvePixel will draw for this curve and
        /// test type, with the sign flipped for unreversed up curves, whose Y runs negative
        /// upwards. Balance tests look at every line; other tests look only at the up or the down
        /// line. EcoQs curves fall through every branch and give 0.
        /// </summary>
        public float findYminFromCurveList(List<CPLTDrawLine> curveList, ETestType testType, ECurveType curveType, bool reverse)
        {
            float minY = 0;

            // Line order depends on the curve type: Qs lists are monitor, up, down; slgQ lists are
            // up, down; slgt lists repeat up, down for each grade. That is why up tests use index
            // 0 or 1 and the others 1 or 2.
            int index1 =(testType == ETestType.UP_AXIS) ? 0: 1; //上拔试验取 index = 0 的进行考虑

            if (curveType == ECurveType.Qs_CURVE)
            {
                if (testType == ETestType.BALANCE_AXIS)
                {
                    minY = findYminFromCurveList(curveList);
                }
                else
                {
                    index1 = testType == ETestType.UP_AXIS ? 1 : 2;
                    minY = findYminFromPoints(curveList[index1].Points, testType == ETestType.UP_AXIS && !reverse);
                    if (testType == ETestType.UP_AXIS && reverse == true)
                    {
                        // For reversed up curves the first point's Y is taken off, so the minimum
                        // is measured from where the line starts.
                        minY -= curveList[index1].Points[0].Y;
                    }
                }
            }
            else if (curveType == ECurveType.slgQ_CURVE)
            {
                if (testType == ETestType.BALANCE_AXIS)
                {
                    minY = findYminFromCurveList(curveList);
                }
                else
                {
                    minY = findYminFromPoints(curveList[index1].Points, testType == ETestType.UP_AXIS && !reverse);
                    if (testType == ETestType.UP_AXIS && reverse == true)
                    {
                        minY -= curveList[index1].Points[0].Y;
                    }
                }
            }
            else if (curveType == ECurveType.slgt_CURVE)
            {
                if (testType == ETestType.BALANCE_AXIS)
                {
                    minY = findYminFromCurveList(curveList);
                }
                else
                {
                    // Seeds with the first point of the first line in this direction, then scans
                    // every second line from there, that is all up lines or all down lines.
                    minY = curveList[index1].Points[0].Y * (testType == ETestType.UP_AXIS && !reverse ? -1 : 1);
                    for (int i = index1; i < curveList.Count; i += 2)
                    {
                        for (int j = 0; j < curveList[i].Points.Count; j++)
                        {
                            CPLTDrawPoint tmpPoint = curveList[i].Points[j];
                            if (tmpPoint.Y * (testType == ETestType.UP_AXIS && !reverse ? -1 : 1) < minY)
                            {
                                minY = tmpPoint.Y * (testType == ETestType.UP_AXIS && !reverse == true ? -1 : 1);
                            }
                        }
                    }
                    if (testType == ETestType.UP_AXIS && reverse == true)
                    {
                        minY -= curveList[index1].Points[0].Y;
                    }
                }
            }

            // Flips the sign back for unreversed up curves; an up curve whose sign-adjusted
            // minimum was 30 returns -30.
            return minY *(testType == ETestType.UP_AXIS && !reverse ? -1 : 1);
        }

        /// <summary>
        /// Draws, in the already translated coordinates, the axis captions, the settlement ticks
        /// and labels, the load or time ticks and labels, then the curve lines and point markers.
        /// It also computes the vertical shift added to every drawn point, so points lying past the
        /// axis are moved into view, and stores it in _yAxisPosAdjust for the mouse handlers and
        /// the marker drawing. standardName carries the standard id from the test info.
        /// </summary>
        private void paintCurvePixel(ref Graphics grap, List<CPLTDrawLine> curveList, CPLTWaveLayout waveLayout, ETestType testType, ECurveType curveType, bool revese, int standardName)
        {
            string strCurveType = NorriRa.CurveType2String(curveType);
            NorriRa.WriteLine("WELNERIACurve.paintCurvePixel");
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::paintCurvePixel...");

            // 标志线和数值线
            // 字号
            int titleSize = 10;
            // 要在这里计算高，因为有点变化的%问题
            float minY = findYminFromCurveList(curveList, testType, curveType, revese); //此值永远小于等于0

            using (SolidBrush brush = new SolidBrush(_coordinateLineColor))
            {
                using (SolidBrush brushVal = new SolidBrush(Color.Black))
                {
                    using (Pen linePen = new Pen(_coordinateLineColor, 1.0f))
                    {
                        using (StringFormat sf = new StringFormat())
                        {
                            using (Font AxisFont = new Font("宋体", titleSize))
                            {
                                sf.LineAlignment = StringAlignment.Center;
                                sf.Alignment = StringAlignment.Center;

                                // The settlement caption sits just under the bottom of the down
                                // area, or just above the top of an up area, and the load caption
                                // at the right end of the x axis line.
                                switch (testType)
                                {
                                    case ETestType.BALANCE_AXIS:
                                        // The if below has no braces, so the else further down
                                        // belongs to the EcoQs check: non-EcoQs balance curves
                                        // always use the default captions.
                                        if (_curveType == ECurveType.EcoQs_CURVE)
                                            if ((standardName == 4 || standardName == 23) && _equel == true)
                                            {
                                                grap.DrawString(_YDesc, AxisFont, brush, 0, waveLayout.DownHeight + 5);
                                                grap.DrawString(_XDesc1, AxisFont, brush, waveLayout.AreaWidth, 0);
                                            }
                                            else
                                            {
                                                grap.DrawString(_YDesc, AxisFont, brush, 0, waveLayout.DownHeight + 5);
                                                grap.DrawString(_XDesc, AxisFont, brush, waveLayout.AreaWidth, 0);
                                            }
                                        else
                                        {
                                            grap.DrawString(_YDesc, AxisFont, brush, 0, waveLayout.DownHeight + 5);
                                            grap.DrawString(_XDesc, AxisFont, brush, waveLayout.AreaWidth, 0);
                                        }
                                        break;
                                    case ETestType.UP_AXIS:
                                        grap.DrawString(_YDesc, AxisFont, brush, 0, waveLayout.UpHeight - 5 - titleSize);
                                        grap.DrawString(_XDesc, AxisFont, brush, waveLayout.AreaWidth, -5 - titleSize);

                                        break;
                                    case ETestType.DOWN_AXIS:
                                    case ETestType.COMPOSITE_AXIS:
                                        if ((standardName == 4 || standardName == 23) && _equel == true)
                                        {
                                            grap.DrawString(_YDesc, AxisFont, brush, 0, waveLayout.DownHeight + 5);
                                            grap.DrawString(_XDesc1, AxisFont, brush, waveLayout.AreaWidth, 0);
                                        }
                                        else
                                        {
                                            grap.DrawString(_YDesc, AxisFont, brush, 0, waveLayout.DownHeight + 5);
                                            grap.DrawString(_XDesc, AxisFont, brush, waveLayout.AreaWidth, 0);
                                        }
                                        break;
                                }

                                // 初始高度
                                float curDownHeight = 0;
                                float curUpHeight = 0;

                                NorriRa.WriteLine("waveLayout.UpHeight={0}, waveLayout.DownHeight={1}", waveLayout.UpHeight, waveLayout.DownHeight);
                                // y轴基线
                                grap.DrawLine(linePen, 0, waveLayout.UpHeight, 0, waveLayout.DownHeight);
                                // 计算交叉区域
                                RectangleF downRtTransX = new RectangleF(-waveLayout.MarginLeft, -titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                RectangleF upRtTransX = new RectangleF(-waveLayout.MarginLeft, -titleSize / 2, waveLayout.MarginLeft, titleSize + 2);

                                // y坐标文字
                                float curMaxScrY = 0;
                                int YLeval = 10;
                                bool displayAll = true;
                                float unitValPerLength = 0;
                                // y坐标数值调整误差
                                float yAxisPosAdjust = 0;

                                // 下轴
                                if (Math.Abs(waveLayout.DownHeight) > 0.00001)
                                {
                                    // Settlement per pixel, taken from the down half if there is
                                    // one, but the up half overrides when both exist, as on
                                    // balance tests, giving a negative value. _maxY 40 over
                                    // DownHeight 300 gives about 0.133 per pixel; reversal flips
                                    // the sign.
                                    unitValPerLength = _maxY / waveLayout.DownHeight;
                                }
                                // 上拔
                                if (Math.Abs(waveLayout.UpHeight) > 0.00001)
                                {
                                    unitValPerLength = _maxY / waveLayout.UpHeight;
                                }
                                unitValPerLength *= revese == true ? -1 : 1;

                                // Shift for every drawn point: how far the curve reaches past the
                                // axis, plus 45% of the box height divided by MaxOffset as a
                                // margin. minY -20, a box 400 high and MaxOffset 40 give 20 + 0.45
                                // × 10 = 24.5 pixels downwards.
                                yAxisPosAdjust = -minY * (testType == ETestType.UP_AXIS && !revese ? -1 : 1) + 0.45f * (this.picBoxCurve.Height / _controller.Data.CurTestInfo.MaxOffset);
                                // No shift when the curve reaches less than 3 pixels past the
                                // axis, when the result is above 200000 pixels, as a tiny
                                // MaxOffset would give, or on any balance test.
                                if (Math.Abs(minY) < 3 || Math.Abs(yAxisPosAdjust) > 200000 || testType == ETestType.BALANCE_AXIS)
                                    yAxisPosAdjust = 0;
                                // Unreversed up curves point the other way, so the shift is
                                // negated.
                                if (testType == ETestType.UP_AXIS && !revese)
                                    yAxisPosAdjust *= -1;
                                // Saved for paint's marker drawing and for selectDrawPoint, which
                                // has to hit-test points where they are drawn.
                                _yAxisPosAdjust = yAxisPosAdjust;

                                NorriRa.WriteLine("unitValPerLength={0},yAxisPosAdjust={1}", unitValPerLength, yAxisPosAdjust);

                                // 下轴
                                List<float> bfPt = new List<float>();
                                List<float> afPt = new List<float>();

                                // When the scale tops out below FirstMaxOffset minus
                                // NegativeOffset, the lowest tick labels are replaced by
                                // FirstMaxOffset and "..." to show a broken axis.
                                if (_maxY < _controller.Data.CurTestInfo.FirstMaxOffset - _controller.Data.CurTestInfo.NegativeOffset)
                                {
                                    displayAll = false;
                                }

                                // Eleven ticks, i from 0 to 10, at tenths of the half height.
                                // Labels run from 0 to _maxY; on reversed non-balance curves they
                                // run from _maxY down to 0 (with _maxY 40, i 0 gives 40.00, i 5
                                // gives 20.00, i 10 gives 0.00), and on reversed balance curves
                                // they are negated.
                                for (int i = 0; i <= YLeval; i++)
                                {
                                    bool jmp = false;
                                    curMaxScrY = _maxY * i / YLeval;
                                    if (_revese && !(testType == ETestType.BALANCE_AXIS))
                                    {
                                        curMaxScrY -= _maxY;
                                    }
                                    // 翻转Y轴
                                    curMaxScrY *= revese ? -1 : 1;
                                    int type = 0;                 // 0<type<3用于YLEval=10
                                    // Down half: a tick is skipped when the shift pushes it below
                                    // the bottom (positive shift) or above the top (negative
                                    // shift).
                                    if (Math.Abs(waveLayout.DownHeight) > 0.00001) // 下拔
                                    {
                                        if (yAxisPosAdjust > 0)
                                        {
                                            if (curDownHeight + yAxisPosAdjust > waveLayout.DownHeight)
                                            {
                                                jmp = true;
                                            }
                                        }
                                        else if (yAxisPosAdjust < 0)
                                        {
                                            if (curDownHeight + yAxisPosAdjust < 0)
                                            {
                                                jmp = true;
                                            }
                                        }
                                        // type records how close the shifted tick is to the
                                        // bottom, for the broken-axis labels: within a hundredth
                                        // of the height it is 1, within a tenth 3, within two
                                        // tenths 2. With DownHeight 300 the limits are 3, 30 and
                                        // 60 pixels.
                                        if (waveLayout.DownHeight - (curDownHeight + yAxisPosAdjust) < waveLayout.DownHeight / YLeval / 10)
                                        {
                                            type = 1;
                                        }
                                        else if (waveLayout.DownHeight - (curDownHeight + yAxisPosAdjust) >= waveLayout.DownHeight / YLeval / 10 && waveLayout.DownHeight - (curDownHeight + yAxisPosAdjust) < waveLayout.DownHeight / YLeval)
                                        {
                                            type = 3;
                                        }
                                        else if (waveLayout.DownHeight - (curDownHeight + yAxisPosAdjust) >= waveLayout.DownHeight / YLeval && waveLayout.DownHeight - (curDownHeight + yAxisPosAdjust) < 2 * waveLayout.DownHeight / YLeval)
                                        {
                                            type = 2;
                                        }
                                        // 格子线
                                        if (!jmp)
                                        {
                                            // bfPt and afPt record the pixel position and the
                                            // value of every tick drawn; the pass for a negative
                                            // shift continues from them.
                                            grap.DrawLine(linePen, 0, curDownHeight + yAxisPosAdjust, -waveLayout.RuleWidth, curDownHeight + yAxisPosAdjust);
                                            bfPt.Add(curDownHeight + yAxisPosAdjust);
                                        }
                                        // 文字 
                                        curDownHeight += waveLayout.DownHeight / YLeval;
                                        // 对YAxis定位
                                        RectangleF rt = downRtTransX;
                                        // The text box follows the unshifted tick position plus
                                        // the shift, so it lines up with the tick line.
                                        rt.Y += yAxisPosAdjust;
                                        if (!jmp)
                                        {
                                            string str = curMaxScrY.ToString("F2");
                                            // Broken-axis labels: type 2 shows "...", type 1 shows
                                            // FirstMaxOffset, and type 3 writes FirstMaxOffset at
                                            // the bottom edge and "..." at the tick itself.
                                            if (!displayAll)
                                            {
                                                if (type == 2)
                                                {
                                                    str = "...";
                                                }
                                                else if (type == 1)
                                                {
                                                    str = _controller.Data.CurTestInfo.FirstMaxOffset.ToString("F2");
                                                }
                                                else if (type == 3)
                                                {
                                                    str = _controller.Data.CurTestInfo.FirstMaxOffset.ToString("F2");
                                                    RectangleF tmpRecTransX = new RectangleF(-waveLayout.MarginLeft, waveLayout.DownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                                    grap.DrawString(str, AxisFont, brush, tmpRecTransX, sf);

                                                    str = "...";
                                                }
                                            }
                                            grap.DrawString(str, AxisFont, brush, rt, sf);
                                            afPt.Add(curMaxScrY);
                                        }
                                        //  为了好定位的，记录中间文字位置
                                        downRtTransX.Y = curDownHeight - titleSize / 2;
                                    }
                                    // The up half mirrors the down half with negative heights, so
                                    // the comparisons turn round: a tick is skipped when it would
                                    // lie above the top (UpHeight) for a zero or negative shift,
                                    // or at or below the axis for a positive one.
                                    if (Math.Abs(waveLayout.UpHeight) > 0.00001)
                                    {
                                        if (yAxisPosAdjust < 0.00001) // 上拔
                                        {
                                            if (curUpHeight + yAxisPosAdjust < waveLayout.UpHeight)
                                            {
                                                jmp = true;
                                            }
                                        }
                                        else if (yAxisPosAdjust > -0.00001)
                                        {
                                            if (curUpHeight + yAxisPosAdjust > -0.00001)
                                            {
                                                jmp = true;
                                            }
                                        }

                                        // Same three bands as the down half, measured from the top
                                        // edge with negative distances.
                                        if (waveLayout.UpHeight - (curUpHeight + yAxisPosAdjust) > waveLayout.UpHeight / YLeval / 10)
                                        {
                                            type = 1;
                                        }
                                        else if (waveLayout.UpHeight - (curUpHeight + yAxisPosAdjust) <= waveLayout.UpHeight / YLeval / 10 && waveLayout.UpHeight - (curUpHeight + yAxisPosAdjust) > waveLayout.UpHeight / YLeval)
                                        {
                                            type = 3;
                                        }
                                        else if (waveLayout.UpHeight - (curUpHeight + yAxisPosAdjust) <= waveLayout.UpHeight / YLeval && waveLayout.UpHeight - (curUpHeight + yAxisPosAdjust) > 2 * waveLayout.UpHeight / YLeval)
                                        {
                                            type = 2;
                                        }

                                        if (!jmp)
                                        {
                                            grap.DrawLine(linePen, 0, curUpHeight + yAxisPosAdjust, -waveLayout.RuleWidth, curUpHeight + yAxisPosAdjust);
                                            bfPt.Add(curUpHeight + yAxisPosAdjust);
                                        }
                                        // 文字 
                                        curUpHeight += waveLayout.UpHeight / YLeval;
                                        // 对YAxis定位
                                        RectangleF rt2 = upRtTransX;
                                        rt2.Y += yAxisPosAdjust;
                                        if (!jmp)
                                        {
                                            string str = curMaxScrY.ToString("F2");
                                            if (!displayAll)
                                            {
                                                if (type == 2)
                                                {
                                                    str = "...";
                                                }
                                                else if (type == 1)
                                                {
                                                    str = _controller.Data.CurTestInfo.FirstMaxOffset.ToString("F2");
                                                }
                                                else if (type == 3)
                                                {
                                                    str = _controller.Data.CurTestInfo.FirstMaxOffset.ToString("F2");
                                                    RectangleF tmpRecTransX = new RectangleF(-waveLayout.MarginLeft, waveLayout.UpHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                                    grap.DrawString(str, AxisFont, brush, tmpRecTransX, sf);

                                                    str = "...";
                                                }
                                            }
                                            grap.DrawString(str, AxisFont, brush, rt2, sf);
                                            afPt.Add(curMaxScrY);
                                        }
                                        // 为了好定位的，记录中间文字位置
                                        upRtTransX.Y = curUpHeight - titleSize / 2;
                                    }
                                }

                                // After the main ticks, the stretch of axis left bare by the shift
                                // is filled. A positive shift moved zero downwards, so ticks are
                                // added upwards from one step above the shifted zero, with
                                // negative values, until the top.
                                if (yAxisPosAdjust > 0.00001)
                                {
                                    if (Math.Abs(waveLayout.DownHeight) > 0.00001)
                                    {
                                        // With DownHeight 300, _maxY 40 (about 0.133 per pixel)
                                        // and a shift of 24.5, the first extra tick would be at
                                        // 24.5 - 30 = -5.5, above the top, so the loop draws
                                        // nothing and the branch below labels the top edge -0.133
                                        // × 24.5 ≈ -3.27.
                                        curDownHeight = yAxisPosAdjust - waveLayout.DownHeight / YLeval;
                                        curMaxScrY = -unitValPerLength * (waveLayout.DownHeight / YLeval);
                                        float tmpy = curDownHeight;
                                        float tmpm = curMaxScrY;
                                        bool isfirstok = false;
                                        while (curDownHeight >= 0)
                                        {
                                            isfirstok = true;
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                            tmpy = curDownHeight;
                                            tmpm = curMaxScrY;
                                            curMaxScrY -= unitValPerLength * (waveLayout.DownHeight / YLeval);
                                            curDownHeight -= waveLayout.DownHeight / YLeval;
                                        }
                                        // If the last step ended within 50 pixels of the top, one
                                        // more tick goes exactly on the top edge, its value
                                        // carried on from the last tick drawn at the same rate per
                                        // pixel.
                                        if (isfirstok == true && Math.Abs(curDownHeight) < 50)
                                        {
                                            curDownHeight = 0;
                                            curMaxScrY = tmpm - unitValPerLength * Math.Abs(tmpy - curDownHeight);
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                        }
                                        else if (isfirstok == false && Math.Abs(curDownHeight) < 50)
                                        {
                                            curDownHeight = 0;
                                            // No tick fitted above the shifted zero, so the top
                                            // edge gets the value of the whole shift.
                                            curMaxScrY = -unitValPerLength * yAxisPosAdjust;
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                        }
                                    }
                                    else if (Math.Abs(waveLayout.UpHeight) > 0.00001)
                                    {
                                        // Up half: steps by UpHeight / 10, a negative amount,
                                        // while the position stays between the top (UpHeight) and
                                        // the axis.
                                        curDownHeight = waveLayout.UpHeight + yAxisPosAdjust + waveLayout.UpHeight / YLeval;
                                        curMaxScrY = unitValPerLength * (waveLayout.UpHeight / YLeval);
                                        float tmpy = curDownHeight;
                                        float tmpm = curMaxScrY;
                                        bool isfirstok = false;
                                        while (curDownHeight <= 0 && curDownHeight > waveLayout.UpHeight)
                                        {
                                            isfirstok = true;
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                            tmpy = curDownHeight;
                                            tmpm = curMaxScrY;
                                            curMaxScrY += unitValPerLength * (waveLayout.UpHeight / YLeval);
                                            curDownHeight += waveLayout.UpHeight / YLeval;
                                        }
                                    }
                                }
                                else if (yAxisPosAdjust < -0.00001)
                                {
                                    // Negative shift: the main ticks moved upwards and some ran
                                    // off the top, so bfPt[0] and afPt[0] belong to the first tick
                                    // drawn. If it is more than 25 pixels below the top, the top
                                    // edge gets a value carried back from it; a first tick at 40
                                    // pixels labelled 6.00 with 0.1 per pixel gives 6.00 - 4.00 =
                                    // 2.00.
                                    float fw = bfPt[0];
                                    float fm = afPt[0];
                                    // 下拔
                                    if (fw > 25)
                                    {
                                        curDownHeight = 0;
                                        curMaxScrY = fm - unitValPerLength * fw;
                                        grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                        RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                        grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                    }

                                    // Then ticks continue downwards from the last one drawn, in
                                    // tenth steps, as far as the bottom.
                                    float lw = bfPt.Last();
                                    float lm = afPt.Last();
                                    if (Math.Abs(waveLayout.DownHeight) > 0.00001)
                                    {
                                        curDownHeight = lw + waveLayout.DownHeight / YLeval;
                                        curMaxScrY = lm + unitValPerLength * (waveLayout.DownHeight / YLeval);
                                        while (curDownHeight <= waveLayout.DownHeight)
                                        {
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);

                                            curDownHeight += waveLayout.DownHeight / YLeval;
                                            curMaxScrY += unitValPerLength * (waveLayout.DownHeight / YLeval);
                                        }
                                    }
                                    // 上拔y
                                    else if (Math.Abs(waveLayout.UpHeight) > 0.00001)
                                    {
                                        // Up half with a negative shift: ticks are added upwards
                                        // from one step past the shifted zero while they stay
                                        // inside the area, with the same top-edge tick rule as the
                                        // down half.
                                        curDownHeight = yAxisPosAdjust - waveLayout.UpHeight / YLeval;
                                        curMaxScrY = -unitValPerLength * (waveLayout.UpHeight / YLeval);
                                        float tmpy = curDownHeight;
                                        float tmpm = curMaxScrY;
                                        bool isfirstok = false;
                                        while (curDownHeight <= 0 && curDownHeight > waveLayout.UpHeight)
                                        {
                                            isfirstok = true;
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                            tmpy = curDownHeight;
                                            tmpm = curMaxScrY;
                                            curMaxScrY -= unitValPerLength * (waveLayout.UpHeight / YLeval);
                                            curDownHeight -= waveLayout.UpHeight / YLeval;
                                        }
                                        if (isfirstok == true && Math.Abs(curDownHeight) < 50)
                                        {
                                            curDownHeight = 0;
                                            curMaxScrY = tmpm + unitValPerLength * Math.Abs(tmpy - curDownHeight);
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                        }
                                        else if (isfirstok == false && Math.Abs(curDownHeight) < 50)
                                        {
                                            curDownHeight = 0;
                                            curMaxScrY = -unitValPerLength * yAxisPosAdjust;
                                            grap.DrawLine(linePen, 0, curDownHeight, -waveLayout.RuleWidth, curDownHeight);
                                            RectangleF recTransX = new RectangleF(-waveLayout.MarginLeft, curDownHeight - titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                            grap.DrawString(curMaxScrY.ToString("F2"), AxisFont, brush, recTransX, sf);
                                        }
                                    }
                                }

                                //Time X 轴
                                int sign;              // 为了坐标一致通过sign处理

                                // sign puts x ticks and labels outside the plot: below the axis
                                // line for up curves, whose axis is the bottom edge, and above it
                                // for the others.
                                sign = testType == ETestType.UP_AXIS ? 1 : -1;

                                // Every line of a Qs-type list has the same x positions, so one
                                // line is enough; index 0 or 1 picks a line every curve type has.
                                int index = testType == ETestType.UP_AXIS ? 0 : 1;

                                /*
                                 *  标志线
                                 */
                                // 曲线Y轴
                                grap.DrawLine(linePen, 0, 0, waveLayout.AreaWidth, 0);

                                // slgt显示
                                if (curveType == ECurveType.slgt_CURVE)
                                {
                                    // slgt labels come from the line with the most points, walked
                                    // from its last point leftwards. The label box starts far to
                                    // the left so the rightmost point is always labelled; after
                                    // that a point is labelled only when it lies at least half a
                                    // box width left of the previous label. With a 50-pixel box,
                                    // after a label at 600 a point at 580 is skipped and one at
                                    // 570 is labelled.
                                    int count = 0;
                                    int maxpos = 0;
                                    for (int t = 0; t < curveList.Count; t++)
                                    {
                                        if (curveList[t].Points.Count > count)
                                        {
                                            count = curveList[t].Points.Count;
                                            maxpos = t;
                                        }
                                    }
                                    NorriRa.WriteLine("ECurveType.slgt_CURVE count ={0},tmpIndex = {1}", count, maxpos);
                                    RectangleF recTransX = new RectangleF(
                                        -waveLayout.MarginLeft - curveList[maxpos].Points.Last().X,
                                        -titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                    NorriRa.WriteLine("sign[{0}]  waveLayout.RuleWidth[{1}]", sign, waveLayout.RuleWidth);
                                    for (int i = curveList[maxpos].Points.Count - 1; i >= 0; i--)
                                    {
                                        CPLTDrawPoint curPoint = curveList[maxpos].Points[i];

                                        grap.DrawLine(linePen, (int)(curPoint.X), 0, (int)(curPoint.X), sign * waveLayout.RuleWidth);

                                        NorriRa.WriteLine("curPoint.X={0}", curPoint.X);
                                        if (Math.Abs(curPoint.X - (recTransX.X + recTransX.Width)) >= recTransX.Width)
                                        {
                                            recTransX.X = curPoint.X;
                                            recTransX.X -= recTransX.Width / 2;
                                            recTransX.Y = sign > 0 ? sign * waveLayout.RuleWidth : sign * (waveLayout.RuleWidth + titleSize);
                                            grap.DrawString(curPoint.TotalTime.ToString("F0"), AxisFont, brushVal, recTransX, sf);
                                        }
                                    }
                                }
                                else if (curveType == ECurveType.slgQ_CURVE)
                                {
                                    // slgQ ticks sit at whole powers of ten up to the largest load
                                    // on the line. tmpX / tmpRatio equals XRatio because tmpX was
                                    // built as log10(maxQ) × XRatio, so 10^i sits at XRatio × i.
                                    // maxQ 3000 gives log 3.48 and ticks for 1000, 100, 10 and 1
                                    // at 3, 2, 1 and 0 times XRatio.
                                    float maxQ = 0;
                                    float tmpX = 0;
                                    for (int i = 0; i < curveList[index].Points.Count; i++)
                                    {
                                        CPLTDrawPoint curPoint = curveList[index].Points[i];
                                        if (curPoint.ControlLoad > maxQ)
                                        {
                                            maxQ = curPoint.ControlLoad;
                                            tmpX = curPoint.X;
                                        }
                                    }
                                    float tmpRatio = (float)Math.Log10(maxQ);
                                    int tmpPow = (int)tmpRatio;
                                    for (int i = tmpPow; i >= 0; i--)
                                    {
                                        float tmpx1 = tmpX / tmpRatio * i;
                                        grap.DrawLine(linePen, tmpx1, 0, tmpx1, sign * waveLayout.RuleWidth);

                                        // In _equel mode labels are filtered by the index tests
                                        // below; otherwise a label is drawn only when it is at
                                        // least one box width from the previous one in either
                                        // direction, since the loop runs from the highest power
                                        // down.
                                        if (_equel == true)
                                        {
                                            downRtTransX.X = tmpx1;
                                            downRtTransX.X -= downRtTransX.Width / 2;
                                            downRtTransX.Y = sign > 0 ? sign * waveLayout.RuleWidth : sign * (waveLayout.RuleWidth + titleSize);
                                            if (i % 2 == 1 || i == 0 || i == curveList[index].Points.Count - 1)
                                            {
                                                if (i != curveList[index].Points.Count - 2)
                                                {
                                                    float tmpNum2 = (float)Math.Pow(10, i);
                                                    grap.DrawString(tmpNum2.ToString(_controller.SystemConfig.SysControlLoadDisplayFormat), AxisFont, brushVal, downRtTransX, sf);
                                                }
                                            }
                                        }
                                        else if (downRtTransX.X - tmpx1 >= downRtTransX.Width || tmpx1 - downRtTransX.X >= downRtTransX.Width)
                                        {
                                            downRtTransX.X = tmpx1;
                                            downRtTransX.X -= downRtTransX.Width / 2;
                                            downRtTransX.Y = sign > 0 ? sign * waveLayout.RuleWidth : sign * (waveLayout.RuleWidth + titleSize);

                                            float tmpNum2 = (float)Math.Pow(10, i);
                                            grap.DrawString(tmpNum2.ToString(_controller.SystemConfig.SysControlLoadDisplayFormat), AxisFont, brushVal, downRtTransX, sf);
                                        }
                                    }
                                }
                                else
                                {
                                    // One tick per point of the chosen line, labelled with its
                                    // ControlLoad. downRtTransX still holds X = -MarginLeft from
                                    // its creation, so any first point at X ≥ 0 is labelled; later
                                    // ones need a full box width of room. In _equel mode the odd
                                    // indices, the first and the last are labelled, except the
                                    // second to last: 7 points label indices 0, 1, 3 and 6.
                                    for (int i = 0; i < curveList[index].Points.Count; i++)
                                    {
                                        CPLTDrawPoint curPoint = curveList[index].Points[i];
                                        grap.DrawLine(linePen, (int)(curPoint.X), 0, (int)(curPoint.X), sign * waveLayout.RuleWidth);
                                        if (_equel == true)
                                        {
                                            downRtTransX.X = curPoint.X;
                                            downRtTransX.X -= downRtTransX.Width / 2;
                                            downRtTransX.Y = sign > 0 ? sign * waveLayout.RuleWidth : sign * (waveLayout.RuleWidth + titleSize);
                                            if (i % 2 == 1 || i == 0 || i == curveList[index].Points.Count - 1)
                                            {
                                                if (i != curveList[index].Points.Count - 2)
                                                {
                                                    grap.DrawString(curPoint.ControlLoad.ToString(_controller.SystemConfig.SysControlLoadDisplayFormat), AxisFont, brushVal, downRtTransX, sf);
                                                }
                                            }
                                        }
                                        else if (curPoint.X - downRtTransX.X >= downRtTransX.Width)
                                        {
                                            downRtTransX.X = curPoint.X;
                                            downRtTransX.X -= downRtTransX.Width / 2;
                                            downRtTransX.Y = sign > 0 ? sign * waveLayout.RuleWidth : sign * (waveLayout.RuleWidth + titleSize);
                                            grap.DrawString(curPoint.ControlLoad.ToString(_controller.SystemConfig.SysControlLoadDisplayFormat), AxisFont, brushVal, downRtTransX, sf);
                                        }
                                    }
                                    // Qs curves also write the test's MaxLoad, in whole units,
                                    // under the right end of the x axis.
                                    RectangleF rectTransX = new RectangleF(waveLayout.AreaWidth - downRtTransX.Width / 2,
                                                 -titleSize / 2, waveLayout.MarginLeft, titleSize + 2);
                                    rectTransX.Y = sign > 0 ? sign * waveLayout.RuleWidth : sign * (waveLayout.RuleWidth + titleSize);
                                    if (curveType == ECurveType.Qs_CURVE)
                                    {
                                        grap.DrawString(_controller.Data.CurTestInfo.MaxLoad.ToString("F0"), AxisFont, brushVal, rectTransX, sf);

                                    }
                                }

                                // Closing tick at the right end of the x axis.
                                grap.DrawLine(linePen, waveLayout.AreaWidth, 0, waveLayout.AreaWidth, sign * waveLayout.RuleWidth);

                                // From here points are filled with _directionBackColor and lines
                                // drawn with _directionForeColor, unless a branch recolours the
                                // brush.
                                brush.Color = _directionBackColor;
                                linePen.Color = _directionForeColor;
                                /*
                                 * 试验曲线
                                */

                                // Qs 曲线
                                if (curveType == ECurveType.Qs_CURVE)
                                {
                                    // Balance Qs draws all three lines. Points of the first, the
                                    // monitor line, are drawn as green squares only when
                                    // MonitorOffsetNum is above 0; the other lines get circles,
                                    // filled with _directionBackColor for phase 0 and blue
                                    // otherwise.
                                    if (testType == ETestType.BALANCE_AXIS)
                                    {
                                        for (int i = 0; i < curveList.Count; i++)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count - 1; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                CPLTDrawPoint nextPoint = curveList[i].Points[j + 1];
                                                grap.DrawLine(linePen, curPoint.X, curPoint.Y + yAxisPosAdjust, nextPoint.X, nextPoint.Y + yAxisPosAdjust);
                                            }
                                        }

                                        for (int i = 0; i < curveList.Count; i++)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                if (i == 0)
                                                {
                                                    // Without monitor readings the monitor line's points
                                                    // get no marker, though its segments were already
                                                    // drawn above.
                                                    if (_controller.Data.CurTestInfo.MonitorOffsetNum > 0)
                                                    {
                                                        brush.Color = Color.Green;
                                                        grap.DrawRectangle(linePen,
                                                            curPoint.X - waveLayout.PointDiam,
                                                            curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                            waveLayout.PointDiam * 2,
                                                            waveLayout.PointDiam * 2);
                                                        grap.FillRectangle(brush,
                                                            curPoint.X - waveLayout.PointDiam,
                                                            curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                            waveLayout.PointDiam * 2,
                                                            waveLayout.PointDiam * 2);
                                                    }
                                                }
                                                else
                                                {
                                                    grap.DrawEllipse(linePen,
                                                        curPoint.X - waveLayout.PointDiam,
                                                        curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                        waveLayout.PointDiam * 2,
                                                        waveLayout.PointDiam * 2);
                                                    if (curPoint.Phase == 0)
                                                    {
                                                        brush.Color = _directionBackColor;
                                                    }
                                                    else
                                                    {
                                                        brush.Color = Color.Blue;
                                                    }

                                                    grap.FillEllipse(brush,
                                                        curPoint.X - waveLayout.PointDiam,
                                                        curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                        waveLayout.PointDiam * 2,
                                                        waveLayout.PointDiam * 2);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Other tests draw only the up line (up tests) or the down
                                        // line, with points coloured by phase as above.
                                        index = testType == ETestType.UP_AXIS ? 1 : 2;
                                        for (int i = 0; i < curveList[index].Points.Count - 1; i++)
                                        {
                                            CPLTDrawPoint curPoint = curveList[index].Points[i];
                                            CPLTDrawPoint nextPoint = curveList[index].Points[i + 1];
                                            grap.DrawLine(linePen, curPoint.X, curPoint.Y + yAxisPosAdjust, nextPoint.X, nextPoint.Y + yAxisPosAdjust);
                                        }

                                        //
                                        for (int i = 0; i < curveList[index].Points.Count; i++)
                                        {
                                            CPLTDrawPoint curPoint = curveList[index].Points[i];
                                            grap.DrawEllipse(linePen,
                                                curPoint.X - waveLayout.PointDiam,
                                                curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                waveLayout.PointDiam * 2,
                                                waveLayout.PointDiam * 2);
                                            if (curPoint.Phase == 0)
                                            {
                                                brush.Color = _directionBackColor;
                                            }
                                            else
                                            {
                                                brush.Color = Color.Blue;
                                            }

                                            grap.FillEllipse(brush,
                                            curPoint.X - waveLayout.PointDiam,
                                            curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                            waveLayout.PointDiam * 2,
                                            waveLayout.PointDiam * 2);
                                        }
                                    }
                                }
                                // slogQ曲线显示
                                else if (curveType == ECurveType.slgQ_CURVE)
                                {
                                    // Balance slgQ draws every line; other tests draw only the up
                                    // or down line chosen by index, all points in one colour.
                                    if (testType == ETestType.BALANCE_AXIS)
                                    {
                                        for (int i = 0; i < curveList.Count; i++)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count - 1; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                CPLTDrawPoint nextPoint = curveList[i].Points[j + 1];
                                                grap.DrawLine(linePen, curPoint.X, curPoint.Y + yAxisPosAdjust, nextPoint.X, nextPoint.Y + yAxisPosAdjust);
                                            }
                                        }

                                        for (int i = 0; i < curveList.Count; i++)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                grap.DrawEllipse(linePen,
                                                    curPoint.X - waveLayout.PointDiam,
                                                    curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                    waveLayout.PointDiam * 2,
                                                    waveLayout.PointDiam * 2);

                                                grap.FillEllipse(brush,
                                                    curPoint.X - waveLayout.PointDiam,
                                                    curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                    waveLayout.PointDiam * 2,
                                                    waveLayout.PointDiam * 2);

                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < curveList[index].Points.Count - 1; i++)
                                        {
                                            CPLTDrawPoint curPoint = curveList[index].Points[i];
                                            CPLTDrawPoint nextPoint = curveList[index].Points[i + 1];
                                            // Segments join only points with the same Circle, so
                                            // points of different Circle values stay unconnected.
                                            if (curPoint.Circle == nextPoint.Circle)
                                            {
                                                grap.DrawLine(linePen, curPoint.X, curPoint.Y + yAxisPosAdjust, nextPoint.X, nextPoint.Y + yAxisPosAdjust);
                                            }
                                        }
                                        for (int i = 0; i < curveList[index].Points.Count; i++)
                                        {
                                            CPLTDrawPoint curPoint = curveList[index].Points[i];
                                            grap.DrawEllipse(linePen,
                                                curPoint.X - waveLayout.PointDiam,
                                                curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                waveLayout.PointDiam * 2,
                                                waveLayout.PointDiam * 2);



                                            grap.FillEllipse(brush,
                                                curPoint.X - waveLayout.PointDiam,
                                                curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                waveLayout.PointDiam * 2,
                                                waveLayout.PointDiam * 2);
                                        }

                                    }
                                }
                                // Slgt 曲线
                                else if (curveType == ECurveType.slgt_CURVE)
                                {
                                    // Every line is drawn and labelled at its last point with its
                                    // DescStr, except lines whose text is exactly "0(kN)".
                                    if (testType == ETestType.BALANCE_AXIS)
                                    {
                                        for (int i = 0; i < curveList.Count; i++)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count - 1; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                CPLTDrawPoint nextPoint = curveList[i].Points[j + 1];
                                                grap.DrawLine(linePen, curPoint.X, curPoint.Y + yAxisPosAdjust, nextPoint.X, nextPoint.Y + yAxisPosAdjust);
                                            }
                                        }

                                        for (int i = 0; i < curveList.Count; i++)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                grap.DrawEllipse(linePen,
                                                    curPoint.X - waveLayout.PointDiam,
                                                    curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                    waveLayout.PointDiam * 2,
                                                    waveLayout.PointDiam * 2);



                                                grap.FillEllipse(brush,
                                                    curPoint.X - waveLayout.PointDiam,
                                                    curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                    waveLayout.PointDiam * 2,
                                                    waveLayout.PointDiam * 2);
                                                if (j == curveList[i].Points.Count - 1)
                                                {
                                                    RectangleF rt = new RectangleF(curPoint.X - 5, curPoint.Y + yAxisPosAdjust, waveLayout.MarginLeft + 40, titleSize + 2);

                                                    if (curveList[i].DescStr != "0(kN)")
                                                    {
                                                        grap.DrawString(curveList[i].DescStr, AxisFont, brush, rt, sf);
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Every second line from index: only the up lines for up
                                        // tests or only the down lines otherwise, matching the
                                        // alternating order initCurveList builds.
                                        for (int i = index; i < curveList.Count; i += 2)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count - 1; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                CPLTDrawPoint nextPoint = curveList[i].Points[j + 1];
                                                grap.DrawLine(linePen, curPoint.X, curPoint.Y + yAxisPosAdjust, nextPoint.X, nextPoint.Y + yAxisPosAdjust);
                                            }
                                        }
                                        for (int i = index; i < curveList.Count; i += 2)
                                        {
                                            for (int j = 0; j < curveList[i].Points.Count; j++)
                                            {
                                                CPLTDrawPoint curPoint = curveList[i].Points[j];
                                                grap.DrawEllipse(linePen,
                                                    curPoint.X - waveLayout.PointDiam,
                                                    curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                    waveLayout.PointDiam * 2,
                                                    waveLayout.PointDiam * 2);
                                                grap.FillEllipse(brush,
                                                    curPoint.X - waveLayout.PointDiam,
                                                    curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                    waveLayout.PointDiam * 2,
                                                    waveLayout.PointDiam * 2);
                                                if (j == curveList[i].Points.Count - 1)
                                                {
                                                    RectangleF rt = new RectangleF(curPoint.X - 5, curPoint.Y + yAxisPosAdjust, waveLayout.MarginLeft + 30, titleSize + 2);
                                                    if (curveList[i].DescStr != "0(kN)")
                                                    {
                                                        grap.DrawString(curveList[i].DescStr, AxisFont, brush, rt, sf);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (curveType == ECurveType.EcoQs_CURVE)
                                {
                                    // Only balance tests draw an EcoQs curve, and only its down
                                    // line at index 2.
                                    if (testType == ETestType.BALANCE_AXIS)
                                    {
                                        index = testType == ETestType.UP_AXIS ? 1 : 2;
                                        index = 2;
                                        for (int i = 0; i < curveList[index].Points.Count - 1; i++)
                                        {
                                            CPLTDrawPoint curPoint = curveList[index].Points[i];
                                            CPLTDrawPoint nextPoint = curveList[index].Points[i + 1];
                                            grap.DrawLine(linePen, curPoint.X, curPoint.Y + yAxisPosAdjust, nextPoint.X, nextPoint.Y + yAxisPosAdjust);
                                        }

                                        for (int i = 0; i < curveList[index].Points.Count; i++)
                                        {
                                            CPLTDrawPoint curPoint = curveList[index].Points[i];
                                            grap.DrawEllipse(linePen,
                                                curPoint.X - waveLayout.PointDiam,
                                                curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                                waveLayout.PointDiam * 2,
                                                waveLayout.PointDiam * 2);
                                            if (curPoint.Phase == 0)
                                            {
                                                brush.Color = _directionBackColor;
                                            }
                                            else
                                            {
                                                brush.Color = Color.Blue;
                                            }

                                            grap.FillEllipse(brush,
                                            curPoint.X - waveLayout.PointDiam,
                                            curPoint.Y + yAxisPosAdjust - waveLayout.PointDiam,
                                            waveLayout.PointDiam * 2,
                                            waveLayout.PointDiam * 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the test type and the title, x caption and y caption for the curve type from the
        /// controller. _testType is assigned nowhere else, so it keeps DOWN_AXIS until an
        /// Initialzie overload runs this.
        /// </summary>
        private void initSomeDesc()
        {
            NorriRa.WriteLine("WELNERIACurve.initSomeDesc... call _controller.GetCurveNames...");
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::initSomeDesc()...");
            if (_controller == null) return;
            _controller.GetCurveNames(_curveType, out _testType, out _curveDesc, out _XDesc, out _YDesc);
        }

        /// <summary>
        /// Turns the controller's records, grouped by grade, into pixel-space lines for one curve
        /// type. Qs and EcoQs give monitor, up and down lines with one point per grade from that
        /// grade's last record; slgQ gives up and down lines, leaving out grades whose last record
        /// is phase 1; slgt gives an up and a down line per grade with one point per record. Y is
        /// offset × YRatio, negated for the monitor and up lines on balance tests and moved by dt
        /// when reversed.
        /// </summary>
        private List<CPLTDrawLine> initCurveList(ETestType testType, ECurveType curveType, bool revese, CPLTWaveLayout layout)
        {
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::initCurveList...");
            List<CPLTDrawLine> retLineList = new List<CPLTDrawLine>();
            float x = 0;   // 横坐标
            float y = 0;   // 纵坐标
            float y2 = 0;
            float y3 = 0;

            // 按照级位对测试数据分组，历史数据级位加10
            List<List<CPLTRecord>> data = _controller.Data.GetRecordsByGrade(false, null);
            // One entry per grade; every loop below reads the group's records, so each group is
            // expected to hold at least one.
            int curveNum = data.Count;
            // dt is the far edge of the half being drawn: DownHeight for down, composite and
            // balance tests, UpHeight (negative) for up tests. Reversed non-balance curves add it
            // to every Y, so their offsets are measured from that far edge.
            float dt = 0;
            if (testType == ETestType.BALANCE_AXIS)
            {
                dt = layout.DownHeight;
            }
            else if (testType == ETestType.UP_AXIS)
            {
                dt = layout.UpHeight;
            }
            else if (testType == ETestType.DOWN_AXIS || testType == ETestType.COMPOSITE_AXIS)
            {
                dt = layout.DownHeight;
            }

            if (curveType == ECurveType.Qs_CURVE)
            {
                CPLTDrawLine monLine = new CPLTDrawLine(curveType);
                CPLTDrawLine upLine = new CPLTDrawLine(curveType);
                CPLTDrawLine downLIne = new CPLTDrawLine(curveType);
                for (int i = 0; i < curveNum; i++)
                {
                    int recordNum = data[i].Count;
                    // 试验数据使用试验平均值数据,使用curData[recordNum-1]是为了统一格式和记录下MaxXX值
                    CPLTRecord curData = data[i][recordNum - 1];

                    // X方向记录
                    x = curData.ControlLoad * layout.XRatio;//XRatio图形显示比例
                    // Y方向记录
                    y = ((curData.MonitorTotalAverage > _controller.Data.CurTestInfo.SecondMaxOffset * 1.25f && curData.MonitorTotalAverage >= _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset) ? _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset : curData.MonitorTotalAverage) * layout.YRatio;
                    // Large readings are clamped to MaxOffset + NegativeOffset: with
                    // SecondMaxOffset 30, MaxOffset 40 and NegativeOffset 0, an average of 45
                    // (above 37.5 and at least 40) is drawn at 40, while 38 fails the second test
                    // and is drawn as it is.
                    y2 = ((curData.UpTotalAverage > _controller.Data.CurTestInfo.SecondMaxOffset * 1.25f && curData.UpTotalAverage >= _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset) ? _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset : curData.UpTotalAverage) * layout.YRatio;
                    y3 = ((curData.DownTotalAverage > _controller.Data.CurTestInfo.SecondMaxOffset * 1.25f && curData.DownTotalAverage >= _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset) ? _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset : curData.DownTotalAverage) * layout.YRatio;
                    // On balance tests the up and monitor lines are drawn above the axis by
                    // negating Y; the down line stays below.
                    y2 *= testType == ETestType.BALANCE_AXIS ? -1 : 1;
                    y *= testType == ETestType.BALANCE_AXIS ? -1 : 1;
                    if (revese == true && !(testType == ETestType.BALANCE_AXIS))
                    {
                        y += dt;
                        y2 += dt;
                        y3 += dt;
                    }

                    // Each point gets the scaled position, the unscaled average and the source
                    // record; Circle is copied onto it separately.
                    CPLTDrawPoint imgPoint = new CPLTDrawPoint(x, y, 0, curData.MonitorTotalAverage, testType, curData);
                    CPLTDrawPoint upPoint = new CPLTDrawPoint(x, y2, 0, curData.UpTotalAverage, testType, curData);
                    CPLTDrawPoint downPoint = new CPLTDrawPoint(x, y3, 0, curData.DownTotalAverage, testType, curData);
                    imgPoint.Circle = curData.Circle;
                    upPoint.Circle = curData.Circle;
                    downPoint.Circle = curData.Circle;
                    monLine.Points.Add(imgPoint);
                    upLine.Points.Add(upPoint);
                    downLIne.Points.Add(downPoint);
                }

                retLineList.Add(monLine);
                retLineList.Add(upLine);
                retLineList.Add(downLIne);
            }
            else if (curveType == ECurveType.slgQ_CURVE)
            {
                CPLTDrawLine upLine = new CPLTDrawLine(curveType);
                CPLTDrawLine downLIne = new CPLTDrawLine(curveType);
                for (int i = 0; i < curveNum; i++)
                {
                    int recordNum = data[i].Count;
                    // 试验数据使用试验平均值数据,使用curData[recordNum-1]是为了统一格式和记录下MaxXX值
                    CPLTRecord curData = data[i][recordNum - 1];
                    // Grades whose last record is phase 1 are left out of slgQ curves.
                    if (curData.Phase == 1) continue;

                    // X方向记录
                    x = (curData.ControlLoad > 1 ? (float)Math.Log10(curData.ControlLoad) : 0) * layout.XRatio;
                    // Y方向记录
                    y2 = ((curData.UpTotalAverage > _controller.Data.CurTestInfo.SecondMaxOffset && curData.UpTotalAverage > _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset) ? _controller.Data.CurTestInfo.MaxOffset : curData.UpTotalAverage) * layout.YRatio;
                    y3 = ((curData.DownTotalAverage > _controller.Data.CurTestInfo.SecondMaxOffset && curData.DownTotalAverage > _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset) ? _controller.Data.CurTestInfo.MaxOffset : curData.DownTotalAverage) * layout.YRatio;
                    // Only the up line is negated on balance tests; slgQ has no monitor line.
                    y2 *= testType == ETestType.BALANCE_AXIS ? -1 : 1;
                    if (revese == true && !(testType == ETestType.BALANCE_AXIS))
                    {
                        y2 += dt;
                        y3 += dt;
                    }

                    CPLTDrawPoint upPoint = new CPLTDrawPoint(x, y2, 0, curData.UpTotalAverage, testType, curData);
                    CPLTDrawPoint downPoint = new CPLTDrawPoint(x, y3, 0, curData.DownTotalAverage, testType, curData);
                    upPoint.Circle = curData.Circle;
                    downPoint.Circle = curData.Circle;
                    upLine.Points.Add(upPoint);
                    downLIne.Points.Add(downPoint);
                }
                retLineList.Add(upLine);
                retLineList.Add(downLIne);
            }
            else if (curveType == ECurveType.slgt_CURVE)
            {
                for (int i = 0; i < curveNum; i++)
                {
                    int j;
                    // Grades whose first record is phase 1 get no slgt lines.
                    if (data[i][0].Phase == 1)
                        continue;
                    CPLTDrawLine upLine = new CPLTDrawLine(curveType);
                    CPLTDrawLine downLIne = new CPLTDrawLine(curveType);
                    int tString = 0;//记录时间的中间变量
                    int times = data[i].Count;
                    // Marks a grade whose first record has a zero interval, whose time is
                    // corrected below.
                    bool isZeroXTimeData = data[i][0].Interval == 0;//是不是0小时数据的标志
                    int tmp = 0;//控制跳过显示本级0小时数据
                    // The first grade always keeps its zero-interval record; later grades drop it
                    // when SysShowTheZeroHourData is off, by starting at j = 1 and clearing the
                    // flag so no time correction is applied.
                    if (isZeroXTimeData && i != 0)

                        if (!_controller.SystemConfig.SysShowTheZeroHourData)
                        {
                            tmp = 1;
                            isZeroXTimeData = false;//使其不跳过，不影响画坐标 
                        }
                    for (j = tmp; j < times; j++)
                    {
                        CPLTRecord curData = data[i][j];
                        tString += curData.Interval;
                        // tString accumulates Interval, and a zero total is bumped to 1 so log10
                        // stays defined. With intervals 0, 5, 10 and 15 and the zero record kept,
                        // tString is 1, 6, 16 and 31 and points are placed at log10 of those,
                        // while the time handed to each point subtracts the 1 again, giving 0, 5,
                        // 15 and 30.
                        tString = tString == 0 ? 1 : tString; // 去除log0
                        // X方向记录
                        x = (float)Math.Log10(tString) * layout.XRatio;
                        // Y方向记录
                        y2 = ((curData.UpTotalAverage > _controller.Data.CurTestInfo.SecondMaxOffset && curData.UpTotalAverage > _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset) ? _controller.Data.CurTestInfo.MaxOffset : curData.UpTotalAverage) * layout.YRatio;
                        y3 = ((curData.DownTotalAverage > _controller.Data.CurTestInfo.SecondMaxOffset && curData.DownTotalAverage > _controller.Data.CurTestInfo.MaxOffset + _controller.Data.CurTestInfo.NegativeOffset) ? _controller.Data.CurTestInfo.MaxOffset : curData.DownTotalAverage) * layout.YRatio;
                        y2 *= testType == ETestType.BALANCE_AXIS ? -1 : 1;
                        if (revese == true && !(testType == ETestType.BALANCE_AXIS))
                        {
                            y2 += dt;
                            y3 += dt;
                        }

                        CPLTDrawPoint upPoint = new CPLTDrawPoint(x, y2, tString - (isZeroXTimeData ? (int)1 : (int)0), curData.UpTotalAverage, testType, curData);
                        CPLTDrawPoint downPoint = new CPLTDrawPoint(x, y3, tString - (isZeroXTimeData ? (int)1 : (int)0), curData.DownTotalAverage, testType, curData);
                        upPoint.Circle = curData.Circle;
                        downPoint.Circle = curData.Circle;
                        upLine.Points.Add(upPoint);
                        downLIne.Points.Add(downPoint);

                        // The last record names the pair of lines with its load and unit, for
                        // example "200(kN)" for load 200, unit kN and display format F0; paint
                        // hides the text when it is exactly "0(kN)".
                        if (j == times - 1)
                        {
                            // 文件描述
                            string tmp2 = "{0:" + _controller.SystemConfig.SysControlLoadDisplayFormat + "}({1})";
                            upLine.DescStr = String.Format(tmp2, curData.ControlLoad, _controller.Data.CurTestInfo.UnitName);
                            downLIne.DescStr = String.Format(tmp2, curData.ControlLoad, _controller.Data.CurTestInfo.UnitName);
                        }
                    }
                    retLineList.Add(upLine);
                    retLineList.Add(downLIne);
                }
            }
            else if (curveType == ECurveType.EcoQs_CURVE)
            {
                //
                //串段平均曲线

                CPLTDrawLine monLine = new CPLTDrawLine(curveType);
                CPLTDrawLine upLine = new CPLTDrawLine(curveType);
                CPLTDrawLine downLIne = new CPLTDrawLine(curveType);
                // EcoQs builds the same three lines as Qs, but without clamping and without
                // copying Circle.
                for (int i = 0; i < curveNum; i++)
                {
                    int recordNum = data[i].Count;
                    // 试验数据使用试验平均值数据,使用curData[recordNum-1]是为了统一格式和记录下MaxXX值
                    CPLTRecord curData = data[i][recordNum - 1];

                    // X方向记录
                    x = curData.ControlLoad * layout.XRatio;//XRatio图形显示比例
                    // Y方向记录
                    y = curData.MonitorTotalAverage * layout.YRatio;
                    y2 = curData.UpTotalAverage * layout.YRatio;
                    y3 = curData.DownTotalAverage * layout.YRatio;
                    y2 *= testType == ETestType.BALANCE_AXIS ? -1 : 1;
                    y *= testType == ETestType.BALANCE_AXIS ? -1 : 1;
                    if (revese == true && !(testType == ETestType.BALANCE_AXIS))
                    {
                        y += dt;
                        y2 += dt;
                        y3 += dt;
                    }

                    CPLTDrawPoint imgPoint = new CPLTDrawPoint(x, y, 0, curData.MonitorTotalAverage, testType, curData);
                    CPLTDrawPoint upPoint = new CPLTDrawPoint(x, y2, 0, curData.UpTotalAverage, testType, curData);
                    CPLTDrawPoint downPoint = new CPLTDrawPoint(x, y3, 0, curData.DownTotalAverage, testType, curData);
                    monLine.Points.Add(imgPoint);
                    upLine.Points.Add(upPoint);
                    downLIne.Points.Add(downPoint);
                }

                retLineList.Add(monLine);
                retLineList.Add(upLine);
                retLineList.Add(downLIne);
            }

            return retLineList;
        }

        /// <summary>
        /// Sizes the plot from the box size and the margins, then sets the half heights and the y
        /// ratio (pixels per settlement unit) for the test type and the x ratio for the curve type.
        /// Up tests get UpHeight = -AreaHeight, so YRatio is negative and larger offsets plot
        /// further up from the bottom axis. _maxY receives the controller's maximum offset.
        /// </summary>
        private void initSomeParams(CPLTWaveLayout layout, ETestType testType, ECurveType curveType, float width, float height, out float maxY)
        {
            maxY = 0;
            // 计算填充图形显示区一共有多少块和确定数据对应关系
            layout.AreaWidth = width - layout.MarginLeft - layout.MarginRight;
            layout.AreaHeight = height - layout.MarginTop - layout.MarginBottom;

            // 读取数据
            maxY = _controller.GetMaxOffset();

            switch (testType)
            {
                case ETestType.UP_AXIS:
                    layout.UpHeight = -layout.AreaHeight;
                    layout.DownHeight = 0;
                    layout.YRatio = layout.UpHeight / maxY;
                    break;
                case ETestType.BALANCE_AXIS:
                    if (curveType == ECurveType.EcoQs_CURVE)
                    {
                        layout.UpHeight = 0;
                        layout.DownHeight = layout.AreaHeight;
                        layout.YRatio = layout.DownHeight / maxY;
                    }
                    else
                    {
                        // Balance tests split the area: AreaHeight 300 gives UpHeight -150 and
                        // DownHeight 150, with YRatio taken from the lower half.
                        layout.UpHeight = -layout.AreaHeight / 2;
                        layout.DownHeight = layout.AreaHeight / 2;
                        layout.YRatio = layout.DownHeight / maxY;
                    }
                    break;
                case ETestType.DOWN_AXIS:
                case ETestType.COMPOSITE_AXIS:
                    layout.UpHeight = 0;
                    layout.DownHeight = layout.AreaHeight;
                    layout.YRatio = layout.DownHeight / maxY;
                    break;
            }

            // Linear curves get pixels per load unit, log curves pixels per decade: with AreaWidth
            // 600, a maximum load of 3000 gives 0.2 pixels per unit on Qs and 600 / 3.48, about
            // 173 pixels per decade, on slgQ.
            float tmpMaxX = (float)1000;
            switch (curveType)
            {
                case ECurveType.Qs_CURVE:
                    tmpMaxX = _controller.GetMaxControlLoad();
                    layout.XRatio = layout.AreaWidth / tmpMaxX;
                    break;
                case ECurveType.slgQ_CURVE:
                    tmpMaxX = _controller.GetMaxControlLoad();
                    layout.XRatio = layout.AreaWidth / (float)Math.Log10(tmpMaxX);
                    break;
                case ECurveType.slgt_CURVE:
                    tmpMaxX = _controller.GetMaxXTime();
                    layout.XRatio = layout.AreaWidth / (float)Math.Log10(tmpMaxX);
                    NorriRa.WriteLine("ECurveType.slgt_CURVE maxX={0}  layout.AreaWidth={1}  layout.XRatio={2}",
                            tmpMaxX, layout.AreaWidth, layout.XRatio);
                    break;
                case ECurveType.EcoQs_CURVE:
                    tmpMaxX = _controller.GetMaxControlLoad();
                    layout.XRatio = layout.AreaWidth / tmpMaxX;
                    break;
            }
            // Copies the stored reverse flag into _revese on every paint; this is the value the
            // current paint builds its curves with.
            _revese = _controller.Data.CurTestInfo.Reverse;
        }

        private CPLTDrawPoint selectDrawPoint(List<CPLTDrawLine> curveList, ETestType testType, ECurveType curveType, float pointDiam, PointF mousePoint, float adjustY)
        {
            NorriRa.WriteLine("WELNERIACurve.selectDrawPoint...");

            if (_controller == null || curveList.Count < 1) return null;

            int index = 0;
            int num = curveList.Count;
            int step = 1;
            if (testType == ETestType.UP_AXIS)
            {
                index = 1;
                num = curveList.Count - 1;
            }
            else if (testType == ETestType.DOWN_AXIS || testType == ETestType.COMPOSITE_AXIS)
            {
                index = 2;
                if (curveType == ECurveType.slgQ_CURVE || curveType == ECurveType.slgt_CURVE)
                {
                    index = 1;
                }
                if (curveType == ECurveType.slgt_CURVE)
                {
                    step = 2;
                }
            }

            // Each line's first point is skipped, except on slgt curves, where every point can be
            // picked.
            int eachInitVal = 1;
            if (curveType == ECurveType.slgt_CURVE)
            {
                eachInitVal = 0;
            }

            // EcoQs curves search only the down line at index 2, the one paint draws.
            if (curveType == ECurveType.EcoQs_CURVE)
            {
                if (curveList.Count >= 3)
                {
                    for (int k = eachInitVal; k < curveList[2].Points.Count; k++)
                    {
                        var tmpPo = curveList[2].Points[k];
                        float detX = Math.Abs(tmpPo.X - mousePoint.X);
                        float detY = Math.Abs(tmpPo.Y + adjustY - mousePoint.Y);
                        if (detX < pointDiam && detY < pointDiam)
                        {
                            return tmpPo;
                        }
                    }
                }
                return null;
            }
            else
            {
                for (int i = index; i < num; i += step)
                {
                    for (int j = eachInitVal; j < curveList[i].Points.Count; j++)
                    {
                        CPLTDrawPoint curPoint = curveList[i].Points[j];
                        float detX = Math.Abs(curPoint.X - mousePoint.X);
                        float detY = Math.Abs(curPoint.Y + adjustY - mousePoint.Y);
                        if (detX < pointDiam && detY < pointDiam)
                        {
                            return curPoint;
                        }
                    }
                }
                return null;
            }
        }
        // 拖拽不同级别的曲线
        private void moveDrawPoint(List<CPLTDrawLine> curveList, CPLTWaveLayout layout, ETestType testType, ECurveType curveType, PointF downPoint, PointF curMousePos)
        {
            // Moves the first point within PointDiam of the press, counting the first point of
            // each line and comparing with the _yAxisPosAdjust shift, to the cursor's height
            // and adds the matching settlement change to its Offset. Paint rebuilds the list every
            // time, so the change lasts only for the current frame; picBoxCurve_MouseUp stores the
            // real edit. YRatio 7.5 and a move from y 90 to y 105 add 2.0.
            if (_controller == null || curveList.Count < 1) return;

            // 由于都需要判断系数，所以引入这个index
            int index = 0;

            // 由于枚举可扩展在此稍做一下处理
            int num = curveList.Count;
            if (testType == ETestType.UP_AXIS)
            {
                index = 1;
                num = curveList.Count - 1;
            }
            else if (testType == ETestType.DOWN_AXIS || testType == ETestType.COMPOSITE_AXIS)
            {
                index = 2;
            }

            // 在当前点击位置附近查找同时在多条曲线，想要拖拽的点
            for (int i = index; i < num; i++)
            {
                for (int j = 0; j < curveList[i].Points.Count; j++)
                {
                    CPLTDrawPoint curPoint = curveList[i].Points[j];
                    float detX = Math.Abs(curPoint.X - downPoint.X);
                    float detY = Math.Abs(curPoint.Y + _yAxisPosAdjust - downPoint.Y);
                    if (detX <= layout.PointDiam && detY <= layout.PointDiam)
                    {
                        curPoint.Y = curMousePos.Y - _yAxisPosAdjust;
                        curPoint.Offset += ((curMousePos.Y - downPoint.Y)) / layout.YRatio;
                        return;
                    }
                }
            }
        }

        #region UI操作控制器模块
        /// <summary>
        /// 为控制器注册所有事件到绘图控件,让绘图控件根据控制器回调
        /// </summary>
        private void registerObserverEvent()
        {
            TextUtil.WriteLog(@"debug.log", "WELNERIACurve::registerObserverEvent()...");
            // Nothing can be subscribed before a controller is set; both Initialzie overloads
            // assign it first.
            if (_controller == null) return;


            // Every controller notification leads to a repaint; the reverse event also toggles
            // _revese and the recovery event clears it before repainting.
            _controller.UndoEvent += new CPLTController.UndoEventEventHandler(Undo);
            _controller.RedoEvent += new CPLTController.RedoEventEventHandler(Redo);
            _controller.PanelAreaChangedEvent += new CPLTController.PanelAreaChangedEventHandler(PanelAreaChangedEvent);
            _controller.RecordEditEvent += new CPLTController.RecordEditEventHandler(RecordEditEvent);
            _controller.GradeEditEvent += new CPLTController.GradeEditEventHandler(GradeEditEvent);
            _controller.RecordValueEditEvent += new CPLTController.RecordValueEditEventHandler(RecordValueEditEvent);
            _controller.DataCellChangedEvent += new CPLTController.DataCellChangedEventHandler(DataCellChangedEvent);
            _controller.DataGradeChangedEvent += new CPLTController.DataGradeChangedEventHandler(DataGradeChangedEvent);
            _controller.ReveseCurveEvent += new CPLTController.ReveseCurveEventHandler(ReveseCurveEvent);
            _controller.MoveCurveEvent += new CPLTController.MoveCurveEventHandler(MoveCurveEvent);
            _controller.RecoveryToOrgEvent += new CPLTController.RecoveryToOrgEventHandler(RecoveryToOrgEvent);
        }

        /// <summary>
        /// Undo and redo change the data, so the box repaints from it.
        /// </summary>
        private void Undo(object sender, CPLTController.UndoEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }
        private void Redo(object sender, CPLTController.RedoEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }

        private void PanelAreaChangedEvent(object sender, CPLTController.PanelAreaChangedEventArgs e)
        {

            this.picBoxCurve.Refresh();
        }

        private void RecordEditEvent(object sender, CPLTController.RecordEditEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }

        private void GradeEditEvent(object sender, CPLTController.GradeEditEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }

        private void RecordValueEditEvent(object sender, CPLTController.RecordValueEditEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }

        private void DataCellChangedEvent(object sender, CPLTController.DataCellChangedEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }

        private void DataGradeChangedEvent(object sender, CPLTController.DataGradeChangedEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }
        private void ReveseCurveEvent(object sender, CPLTController.ReveseCurveEventArgs e)
        {
            _revese = !_revese;
            this.picBoxCurve.Refresh();
        }
        private void MoveCurveEvent(object sender, CPLTController.MoveCurveEventArgs e)
        {
            this.picBoxCurve.Refresh();
        }
        private void RecoveryToOrgEvent(object sender, CPLTController.RecoveryToOrgEventArgs e)
        {
            _revese = false;
            this.picBoxCurve.Refresh();
        }

        #endregion

        /// <summary>
        /// Releases the components container, which owns the context menu; base disposal takes care
        /// of the picture box as a child control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the picture box and the context menu, applies the localized layout and texts
        /// from the resources, and wires the box's paint and mouse events and the Click handlers of
        /// the four menu items; the constructor calls it before any other code uses these fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIACurve));
            this.picBoxCurve = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tMenuMark = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuCancelMark = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuCancelAllMark = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuInputDisplacement = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCurve)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxCurve
            // 
            resources.ApplyResources(this.picBoxCurve, "picBoxCurve");
            this.picBoxCurve.Name = "picBoxCurve";
            this.picBoxCurve.TabStop = false;
            this.picBoxCurve.Paint += new System.Windows.Forms.PaintEventHandler(this.picBoxCurve_Paint);
            this.picBoxCurve.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxCurve_MouseDown);
            this.picBoxCurve.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxCurve_MouseMove);
            this.picBoxCurve.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxCurve_MouseUp);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenuMark,
            this.tMenuCancelMark,
            this.tMenuCancelAllMark,
            this.tMenuInputDisplacement});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // tMenuMark
            // 
            this.tMenuMark.Name = "tMenuMark";
            resources.ApplyResources(this.tMenuMark, "tMenuMark");
            this.tMenuMark.Click += new System.EventHandler(this.tMenuMark_Click);
            // 
            // tMenuCancelMark
            // 
            this.tMenuCancelMark.Name = "tMenuCancelMark";
            resources.ApplyResources(this.tMenuCancelMark, "tMenuCancelMark");
            this.tMenuCancelMark.Click += new System.EventHandler(this.tMenuCancelMark_Click);
            // 
            // tMenuCancelAllMark
            // 
            this.tMenuCancelAllMark.Name = "tMenuCancelAllMark";
            resources.ApplyResources(this.tMenuCancelAllMark, "tMenuCancelAllMark");
            this.tMenuCancelAllMark.Click += new System.EventHandler(this.tMenuCancelAllMark_Click);
            // 
            // tMenuInputDisplacement
            // 
            this.tMenuInputDisplacement.Name = "tMenuInputDisplacement";
            resources.ApplyResources(this.tMenuInputDisplacement, "tMenuInputDisplacement");
            this.tMenuInputDisplacement.Click += new System.EventHandler(this.tMenuInputDisplacement_Click);
            // 
            // WELNERIACurve
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picBoxCurve);
            this.Name = "WELNERIACurve";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCurve)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
