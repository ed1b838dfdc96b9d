/*
 * Wraps one CPLTData object and routes edits, queries, exports and saves for it, with every new
 * controller appended to a shared static list. Most editing methods first push the current Data
 * onto the undo stack, then delegate the change to Data, then raise a matching event so listeners
 * can refresh. Undo and Redo let the undo object swap Data out by reference and hand the new
 * object to listeners. Queries and exports forward to Data, some passing display settings from
 * SystemConfig. EquConv builds a converted copy of the data from each loading grade's end point,
 * using the curve list given to setCurveList and the parameters in EquConvParam.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

#endregion

namespace SelvaDex {
    public class CPLTController {
        /// <summary>
        /// Every constructor appends the new instance here, and this class never removes entries.
        /// </summary>
        public static List<CPLTController> lstCPLTControllerInstance = new List<CPLTController>();

        #region 事件委托

        /// <summary>
        /// Sent after Undo; GsrData is the Data object the undo stack put in place, which may be a
        /// different object from the one held before.
        /// </summary>
        public class UndoEventArgs : EventArgs {
            public readonly CPLTData GsrData;

            public UndoEventArgs(CPLTData gsrData) {
                GsrData = gsrData;
            }
        }

        public delegate void UndoEventEventHandler(object sender, UndoEventArgs e);

        /// <summary>
        /// Sent after Redo; GsrData is the Data object now held by the controller.
        /// </summary>
        public class RedoEventArgs : EventArgs {
            public readonly CPLTData GsrData;

            public RedoEventArgs(CPLTData gsrData) {
                GsrData = gsrData;
            }
        }

        public delegate void RedoEventEventHandler(object sender, RedoEventArgs e);

        public class PanelAreaChangedEventArgs : EventArgs {
            public PanelAreaChangedEventArgs(){}
        }

        public delegate void PanelAreaChangedEventHandler(object sender, PanelAreaChangedEventArgs e);

        public class RecordEditEventArgs : EventArgs {
            public RecordEditEventArgs() {}
        }

        public delegate void RecordEditEventHandler(object sender, RecordEditEventArgs e);

        public class DataCellChangedEventArgs : EventArgs {
            public DataCellChangedEventArgs() {}
        }

        /// <summary>
        /// row is set only by the int constructor, which SetCurSelectTableRow uses for the selected
        /// index; the parameterless form leaves it at 0.
        /// </summary>
        public class DataGradeChangedEventArgs : EventArgs {
            public int row;

            public DataGradeChangedEventArgs() {}

            public DataGradeChangedEventArgs(int val)
            {
                row = val;
            }
        }

        public delegate void DataCellChangedEventHandler(object sender, DataCellChangedEventArgs e);

        public delegate void DataGradeChangedEventHandler(object sender, DataGradeChangedEventArgs e);

        public class GradeEditEventArgs : EventArgs {
            public GradeEditEventArgs() {}
        }

        public delegate void GradeEditEventHandler(object sender, GradeEditEventArgs e);

        public class RecordValueEditEventArgs : EventArgs {
            public RecordValueEditEventArgs() {}
        }

        public delegate void RecordValueEditEventHandler(object sender, RecordValueEditEventArgs e);

        public class ReveseCurveEventArgs : EventArgs {
            public ReveseCurveEventArgs() {}
        }

        public delegate void ReveseCurveEventHandler(object sender, ReveseCurveEventArgs e);

        public class MoveCurveEventArgs : EventArgs {
            public MoveCurveEventArgs() {}
        }

        public delegate void MoveCurveEventHandler(object sender, MoveCurveEventArgs e);

        public class RecoveryToOrgEventArgs : EventArgs {
            public RecoveryToOrgEventArgs() {}
        }

        public delegate void RecoveryToOrgEventHandler(object sender, RecoveryToOrgEventArgs e);

        #endregion

        #region 事件

        public event UndoEventEventHandler UndoEvent;

        /// <summary>
        /// Each On* method checks for null so raising an event with no subscribers does nothing;
        /// being virtual, a subclass can intercept the notification.
        /// </summary>
        protected virtual void OnUndo(UndoEventArgs e) {
            if (UndoEvent != null) {
                UndoEvent(this, e);
            }
        }

        public event RedoEventEventHandler RedoEvent;

        protected virtual void OnRedo(RedoEventArgs e) {
            if (RedoEvent != null) {
                RedoEvent(this, e);
            }
        }

        public event PanelAreaChangedEventHandler PanelAreaChangedEvent;

        protected virtual void OnPanelAreaChanged(PanelAreaChangedEventArgs e) {
            if (PanelAreaChangedEvent != null) {
                PanelAreaChangedEvent(this, e);
            }
        }

        public event RecordEditEventHandler RecordEditEvent;

        protected virtual void OnRecordEdit(RecordEditEventArgs e) {
            if (RecordEditEvent != null) {
                RecordEditEvent(this, e);
            }
        }

        public event DataCellChangedEventHandler DataCellChangedEvent;

        protected virtual void OnDataCellChanged(DataCellChangedEventArgs e) {
            if (DataCellChangedEvent != null) {
                DataCellChangedEvent(this, e);
            }
        }

        public event DataGradeChangedEventHandler DataGradeChangedEvent;

        protected virtual void OnDataGradeChanged(DataGradeChangedEventArgs e) {
            if (DataGradeChangedEvent != null) {
                DataGradeChangedEvent(this, e);
            }
        }

        public event GradeEditEventHandler GradeEditEvent;

        protected virtual void OnGradeEdit(GradeEditEventArgs e) {
            if (GradeEditEvent != null) {
                GradeEditEvent(this, e);
            }
        }

        public event RecordValueEditEventHandler RecordValueEditEvent;

        protected virtual void OnRecordValueEdit(RecordValueEditEventArgs e) {
            if (RecordValueEditEvent != null) {
                RecordValueEditEvent(this, e);
            }
        }

        public event ReveseCurveEventHandler ReveseCurveEvent;

        protected virtual void OnReveseCurve(ReveseCurveEventArgs e) {
            if (ReveseCurveEvent != null) {
                ReveseCurveEvent(this, e);
            }
        }

        public event MoveCurveEventHandler MoveCurveEvent;

        protected virtual void OnMoveCurve(MoveCurveEventArgs e) {
            if (MoveCurveEvent != null) {
                MoveCurveEvent(this, e);
            }
        }

        public event RecoveryToOrgEventHandler RecoveryToOrgEvent;

        protected virtual void OnRecoveryToOrg(RecoveryToOrgEventArgs e) {
            if (RecoveryToOrgEvent != null) {
                RecoveryToOrgEvent(this, e);
            }
        }

        #endregion

        #region 成员变量

        //数据
        public CPLTData Data;

        //系统配置
        public CPLTSystemConfig SystemConfig;

        //换算设置
        public CPLTEquConvParam EquConvParam;

        //撤销重做机制
        private CPLTUndoRedo _undoRedo;

        // 换算用的曲线
        List<CPLTDrawLine> CurveList = new List<CPLTDrawLine>();

        #endregion
        /// <summary>
        /// Creates fresh data and undo state, then replaces the default SystemConfig with the one
        /// read from the config file; ReadSystemConfig hands back defaults if the file is missing
        /// or unreadable.
        /// </summary>
        public CPLTController() {

            lstCPLTControllerInstance.Add(this);
            NorriRa.WriteLine("CPLTController() lstCPLTControllerInstance.Count={0} new CPLTData()...", lstCPLTControllerInstance.Count);
            Data = new CPLTData();

            SystemConfig = new CPLTSystemConfig();
            EquConvParam = new CPLTEquConvParam();
            _undoRedo = new CPLTUndoRedo();
            
            CSystemSerialize.ReadSystemConfig(out SystemConfig);
        }
        /// <summary>
        /// Clones the other controller's data but starts a new undo history, and leaves
        /// SystemConfig and EquConvParam at defaults instead of copying them or reading the config
        /// file; CurveList starts empty.
        /// </summary>
        public CPLTController(CPLTController ctrl)
        {
            lstCPLTControllerInstance.Add(this);
            NorriRa.WriteLine("CPLTController(CPLTController ctrl) lstCPLTControllerInstance.Count={0}", lstCPLTControllerInstance.Count);
            Data = CPLTData.Clone(ctrl.Data);
            _undoRedo = new CPLTUndoRedo();

            SystemConfig = new CPLTSystemConfig();
            EquConvParam = new CPLTEquConvParam();
        }
        /// <summary>
        /// Keeps the passed data object as is instead of cloning it as the copy constructor does,
        /// and reads SystemConfig from the config file.
        /// </summary>
        public CPLTController(CPLTData data) {

            lstCPLTControllerInstance.Add(this);
            NorriRa.WriteLine("CPLTController(CPLTData data) lstCPLTControllerInstance.Count={0}", lstCPLTControllerInstance.Count);
            Data = data;

            SystemConfig = new CPLTSystemConfig();
            EquConvParam = new CPLTEquConvParam();
            _undoRedo = new CPLTUndoRedo();
            CSystemSerialize.ReadSystemConfig(out SystemConfig);
        }
        /// <summary>
        /// Stores the list reference that EquConv passes to CalMarkPoint, so it has to be set
        /// before EquConv for the mark points to use any curves.
        /// </summary>
        public void setCurveList(List<CPLTDrawLine> _curveList) {
            CurveList = _curveList;
        }

        #region 数据修改部分

        /// <summary>
        /// Data is passed by ref so the undo object can replace it with a stored state; the event
        /// then carries that replacement.
        /// </summary>
        public void Undo() {
            _undoRedo.Undo(ref Data);
            OnUndo(new UndoEventArgs(Data));
        }

        public void Redo() {
            _undoRedo.Redo(ref Data);
            OnRedo(new RedoEventArgs(Data));
        }

        /// <summary>
        /// Copies the four conversion parameters into CurTestInfo so the written file carries them,
        /// then returns Data's save result.
        /// </summary>
        public bool SavePLMFile() {
            Data.CurTestInfo.Omega = this.EquConvParam.Omega;
            Data.CurTestInfo.UpPileLength = this.EquConvParam.UpPileLength;
            Data.CurTestInfo.Ep = this.EquConvParam.Ep;
            Data.CurTestInfo.PileDensity = this.EquConvParam.PileDensity;
            return Data.SavePLMFile();
        }

        /// <summary>
        /// Same parameter copy as SavePLMFile, but the save result from Data is not returned.
        /// </summary>
        public void SaveAsPLMFile(string fileName) {
            Data.CurTestInfo.Omega = this.EquConvParam.Omega;
            Data.CurTestInfo.UpPileLength = this.EquConvParam.UpPileLength;
            Data.CurTestInfo.Ep = this.EquConvParam.Ep;
            Data.CurTestInfo.PileDensity = this.EquConvParam.PileDensity;
            Data.SaveasPLMFile(fileName);
        }

        public void PanelAreaChanged(float area)
        {
            // The push must come before the change; pushing afterwards would store the already
            // edited state, and Undo would then restore nothing useful.
            _undoRedo.UndoStack.Push(Data, -1);
            Data.PanelAreaChanged(area);
            OnPanelAreaChanged(new PanelAreaChangedEventArgs());
        }

        public void SetSamplingInterval(int[] loadIntervals, int[] unloadIntervals) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.SetSamplingInterval(loadIntervals, unloadIntervals);
            OnDataCellChanged(new DataCellChangedEventArgs());
        }

        /// <summary>
        /// Pushes an undo state like the other edits but raises no event, so callers have to
        /// refresh views themselves.
        /// </summary>
        public void SetJackFactor(float jackk, float jackb) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.SetJackFactor(jackk, jackb);
        }

        public void RecordEdit(int type, int index) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.RecordEdit(type, index);
            OnRecordEdit(new RecordEditEventArgs());
        }

        public void GradeEdit(int type, int index) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.GradeEdit(type, index);
            OnGradeEdit(new GradeEditEventArgs());
        }

        /// <summary>
        /// Passes the current SysDisplayTime and SysDisplayPressure flags so Data handles the
        /// pasted text according to the current display settings.
        /// </summary>
        public void RecordPaste(int rindex, int cindex, string text) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.RecordPaste(SystemConfig.SysDisplayTime, SystemConfig.SysDisplayPressure, rindex, cindex, text);
            OnDataCellChanged(new DataCellChangedEventArgs());
        }

        public void RecordValueEdit(int type, float factor, int colIndex, int rowIndex) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.RecordValueEdit(type, SystemConfig.SysDisplayTime, SystemConfig.SysDisplayPressure, factor, colIndex,
                rowIndex);
            OnRecordValueEdit(new RecordValueEditEventArgs());
        }

        public void UpdateDataCellValue(float val, int colIndex, int rowIndex) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.UpdateDataCellValue(val, SystemConfig.SysDisplayTime, SystemConfig.SysDisplayPressure, colIndex, rowIndex);
            OnDataCellChanged(new DataCellChangedEventArgs());
        }
        public void UpdateTimeDataCellValue(string timStr, int colIndex, int rowIndex)
        {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.UpdateTimeDataCellValue(timStr, SystemConfig.SysDisplayTime, SystemConfig.SysDisplayPressure, colIndex, rowIndex);
            OnDataCellChanged(new DataCellChangedEventArgs());
        }

        public void UpdateGradeData(CPLTDrawPoint drawPoint, float dVal) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.UpdateGradeData(drawPoint, dVal);
            OnDataGradeChanged(new DataGradeChangedEventArgs());
        }
        public void UpdateRecordData(CPLTDrawPoint drawPoint, float dVal) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.UpdateRecordData(drawPoint, dVal);
            OnDataGradeChanged(new DataGradeChangedEventArgs());
        }
         /// <summary>
         /// Changes no data and pushes no undo state; it only reuses DataGradeChangedEvent to
         /// broadcast the selected row in e.row.
         /// </summary>
         public void SetCurSelectTableRow(int index)
        {
            OnDataGradeChanged(new DataGradeChangedEventArgs(index));
        }

        public void ReveseCurve() {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.ReveseCurve();
            OnReveseCurve(new ReveseCurveEventArgs());
        }

        public void MoveCurve(float value) {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.MoveCurve(value);
            OnMoveCurve(new MoveCurveEventArgs());
        }

        public void RecoveryToOrg() {
            _undoRedo.UndoStack.Push(Data, -1);
            Data.RecoveryToOrg();
            OnRecoveryToOrg(new RecoveryToOrgEventArgs());
        }

        #endregion

        #region 数据处理部分

        public List<List<CPLTRecord>> GetRecordsByGrade() {
            return Data.GetRecordsByGrade(false, null);
        }

        public float GetMaxControlLoad() {
            return Data.GetMaxControlLoad(false);
        }

        public float GetMaxOffset() {
            // Writes a line to debug.log on every call before forwarding.
            TextUtil.WriteLog("debug.log", "CPLTController::GetMaxOffset...");
            return Data.GetMaxOffset(false);
        }

        /// <summary>
        /// Adds the point without pushing an undo state or raising an event.
        /// </summary>
        public void AddMarkPoint(CPLTMarkPoint mkPoint) {
            Data.AddMarkPoint(mkPoint);
        }
        public void AddEcoMarkPoint(CPLTMarkPoint mkPoint)
        {
            Data.AddEcoMarkPoint(mkPoint);
        }
        public int GetMaxXTime() {
            return Data.GetMaxXTime();
        }

        public void GetCurveNames(ECurveType curveType, out ETestType testType, out string curveDesc, out string XDesc,
            out string YDesc) {
            NorriRa.WriteLine("CPLTController.GetCurveNames... call Data.GetCurveNames...");
            TextUtil.WriteLog("debug.log", "CPLTController_GetCurveNames ...");
            Data.GetCurveNames(curveType, out testType, out curveDesc, out XDesc, out YDesc);
        }

        #endregion

        #region 导出部分

        /// <summary>
        /// Forwards the flag to Data without pushing an undo state.
        /// </summary>
        public void UpdateMaxOffset(bool add) {
            Data.UpdateMaxOffset(add);
        }

        public void UpdateMaxControlLoad(bool add) {
            Data.UpdateMaxControlLoad(add);
        }

        /// <summary>
        /// Uses SysControlLoadDisplayFormat from SystemConfig for load labels and returns the
        /// string Data produces.
        /// </summary>
        public string ExportEmfPound(float imageWidth, float imageHeight, ECurveType curveType) {
            return Data.ExportEmfPound(imageWidth, imageHeight, curveType, SystemConfig.SysControlLoadDisplayFormat, false);
        }

        public string ExportEmfMillimeter(float imageWidth, float imageHeight, ECurveType curveType) {
            return Data.ExportEmfMillimeter(imageWidth, imageHeight, curveType, SystemConfig.SysControlLoadDisplayFormat);
        }

        #endregion
        /// <summary>
        /// Returns a new CPLTData in which the last record of each loading grade is rewritten from
        /// mark points computed on CurveList, and all phase-1 records are dropped; this
        /// controller's Data is not altered by the record rewrite.
        /// </summary>
        public CPLTData EquConv() {
            List<List<CPLTRecord>> RecordsByGrade = Data.GetRecordsByGrade(false, null);


            List<CPLTOffsetLoad> OffsetLoadByGrade = new List<CPLTOffsetLoad>();
            // endGrade ends up as the grade just before the first grade whose last record is phase
            // 1, or the last grade if none is. For example, with grades 0 to 4 and grade 3 ending
            // in phase 1, endGrade is 2; if grade 0 already ends in phase 1, endGrade is -1 and no
            // offset points are built. At least one grade with at least one record is required.
            int endGrade = 0;
            for (int i = 0; i < RecordsByGrade.Count; i++) {
                if (RecordsByGrade[i][RecordsByGrade[i].Count - 1].Phase == 1) {
                    endGrade = i - 1;
                    break;
                } else if (i == RecordsByGrade.Count - 1) {
                    endGrade = RecordsByGrade.Count - 1;
                }
            }
            // Each loading grade contributes its last record's DownTotalAverage as Offset and
            // ControlLoad as Load.
            for (int i = 0; i <= endGrade; i++) {
                List<CPLTRecord> record = RecordsByGrade[i];
                CPLTOffsetLoad tmp = new CPLTOffsetLoad();
                tmp.Offset = record[record.Count - 1].DownTotalAverage;
                tmp.Load = record[record.Count - 1].ControlLoad;
                OffsetLoadByGrade.Add(tmp);
            }


            //# 将切换后的从分完Grade过滤后的数据作为以su为单位的均衡点
            List<CPLTMarkPoint> markPointList = new List<CPLTMarkPoint>();
            // Both the up and down points start from the grade's end offset with MarkType 2; their
            // loads are left for the CalMarkPoint pass below.
            for (int i = 0; i < OffsetLoadByGrade.Count; i++) {
                CPLTMarkPoint tmp = new CPLTMarkPoint();
                tmp.DownMarkPoint.Offset = OffsetLoadByGrade[i].Offset;
                tmp.UpMarkPoint.Offset = OffsetLoadByGrade[i].Offset;
                tmp.MarkType = 2;
                markPointList.Add(tmp);
            } 
            // Each mark point goes to Data.CalMarkPoint with the stored curve list, balance-axis
            // mode and no reversal; the conversion loop later reads UpMarkPoint.Load and
            // DownMarkPoint.Load from these points.
            for (int i = 0; i < OffsetLoadByGrade.Count; i++) {
                var item = markPointList[i];
                CalMarkPoint(CurveList, ETestType.BALANCE_AXIS, false, ref item);     
            }

            //# 计算换算后的曲线
            CPLTData dataNew = new CPLTData(Data);
            // Resets the copied test info: up offsets are removed from OffsetNum, the up and
            // monitor counts and TestId are zeroed, and MaxLoad and MaxOffset are set to -1 until
            // recomputed at the end.
            CPLTTestInfo testInfo = dataNew.CurTestInfo;
            testInfo.OffsetNum = testInfo.OffsetNum - testInfo.UpOffsetNum;
            testInfo.UpOffsetNum = 0;
            testInfo.MonitorOffsetNum = 0;
            testInfo.TestId = 0;
            testInfo.MaxLoad = -1;
            testInfo.MaxOffset = -1;
            List<CPLTRecord> record1 = dataNew.CurSampleData;
            int len = record1.Count;
            // Worked example: PileDiam 800 gives 0.4, so area = 3.1415926 × 0.16 ≈ 0.5027; with
            // UpPileLength 10 and PileDensity 2.5, weightup ≈ 0.5027 × 10 × 2.5 × 10 ≈ 125.7; Ep 3
            // gives Ep_Mpa = 3e6.
            float pilediam = dataNew.CurTestInfo.PileDiam / 2.0f / 1000;
            float length = this.EquConvParam.UpPileLength;
            float area = 3.1415926f * pilediam * pilediam;
            float weightup = area * length* this.EquConvParam.PileDensity*10;
            float Ep_Mpa =  this.EquConvParam.Ep * 1e4f * 1e2f;

            int curgrade = 0;
            int curphase = 0;
            int cnt = 0;
            // Walks the copied samples. On each grade change, the record just before it (the
            // previous grade's last record) is rewritten from markPointList[cnt], and cnt moves
            // on. The first record must have grade 0, or i - 1 is -1, and the number of grade
            // changes reached must stay within markPointList.
            for (int i = 0; i < len; i++) {
                CPLTRecord record = record1[i];
                if (record.Grade != curgrade) {
                    // ControlLoad = (Up.Load - weightup) / Omega + Down.Load. With Up.Load 500,
                    // weightup 125.7, Omega 1 and Down.Load 300, this gives 674.3.
                    record1[i - 1].ControlLoad =
                        (markPointList[cnt].UpMarkPoint.Load - weightup) / this.EquConvParam.Omega +
                        markPointList[cnt].DownMarkPoint.Load;
                    // With the same numbers, (374.3 + 600) / (2 × 3e6 × 0.5027) × 10 × 1000 ≈
                    // 3.23, to which UpMarkPoint.Offset is added.
                    record1[i - 1].DownTotalAverage =
                        ((markPointList[cnt].UpMarkPoint.Load - weightup) / this.EquConvParam.Omega +
                         markPointList[cnt].DownMarkPoint.Load*2)/(2*(Ep_Mpa)*area)*length*1000 +
                        markPointList[cnt].UpMarkPoint.Offset;
                    // If either converted value is negative, both are set to 0, so the point
                    // collapses to the origin.
                    if (record1[i - 1].DownTotalAverage < 0 || record1[i-1].ControlLoad < 0)
                    {
                        record1[i - 1].ControlLoad = 0;
                        record1[i - 1].DownTotalAverage = 0;
                    }
                    curgrade = record.Grade;
                    cnt++;
                }
                // curphase never changes, so the loop stops at the first record that is not phase
                // 0. The grade check runs first, so when unloading begins at a new grade, the last
                // loading grade is still rewritten before the break.
                if (record.Phase != curphase) {
                    break;
                }
                // Reached only if every record is phase 0; the final record then gets the same
                // conversion using the current cnt.
                if (i == len - 1) {
                    record1[i].ControlLoad = (markPointList[cnt].UpMarkPoint.Load - weightup)/this.EquConvParam.Omega +
                                             markPointList[cnt].DownMarkPoint.Load;
                    record1[i].DownTotalAverage =
                        ((markPointList[cnt].UpMarkPoint.Load - weightup)/this.EquConvParam.Omega +
                         markPointList[cnt].DownMarkPoint.Load*2) / (2 * (Ep_Mpa) * area) * length * 1000 + markPointList[cnt].UpMarkPoint.Offset;
            
                }
            }
            // Removes from the end so each removal does not shift records that are still to be
            // checked.
            for (int i = len - 1; i >= 0; i--) {
                if (record1[i].Phase == 1) {
                    record1.RemoveAt(i);
                }
            }
            dataNew.CurTestInfo.MaxOffset = dataNew.GetMaxOffset(false);
            dataNew.GetMaxControlLoad(false);
            return dataNew;
        }
        /// <summary>
        /// Uses this controller's Data to compute the mark point for the given curves and mode.
        /// </summary>
        public void CalMarkPoint(List<CPLTDrawLine> curveList, ETestType testType, bool revese, ref CPLTMarkPoint markPoint)
        {
            Data.CalMarkPoint(curveList, testType, revese, ref markPoint);
        }
        /// <summary>
        /// Looks for consecutive grades whose later grade ends in phase 0 and whose end
        /// UpTotalAverage values bracket offset (product ≤ 0), then interpolates the load linearly.
        /// For example, r1 at 2.0 with load 100 and r2 at 4.0 with load 200 give 150 for offset
        /// 3.0. If no pair matches, it returns the largest first-record ControlLoad over all
        /// grades; gradeList must be non-empty.
        /// </summary>
        float calBalanceUpLoad(List<List<CPLTRecord>> gradeList, float offset) {
            int lenGrade = gradeList.Count;
            float findLoad = -1;
            for (int i = 0; i < lenGrade - 1; i++) {
                int len1 = gradeList[i].Count;
                CPLTRecord r1 = gradeList[i][len1 - 1];
                int len2 = gradeList[i + 1].Count;
                CPLTRecord r2 = gradeList[i + 1][len2 - 1];
                if (r2.Phase == 0) {
                    float totalLoad = r2.ControlLoad - r1.ControlLoad;
                    float offsetdown = offset - r1.UpTotalAverage;
                    float offset2down = offset - r2.UpTotalAverage;
                    float totaloffset = r2.UpTotalAverage - r1.UpTotalAverage;
                    if (offsetdown*offset2down <= 0) {
                        findLoad =
                            ((offset - r1.UpTotalAverage)/totaloffset)*totalLoad + r1.ControlLoad;
                        break;
                    }
                }
            }
            if (findLoad == -1) {
                findLoad = gradeList[0][0].ControlLoad;
                for (int i = 1; i < lenGrade; i++) {
                    if (gradeList[i][0].ControlLoad > findLoad) {
                        findLoad = gradeList[i][0].ControlLoad;
                    }
                }
            }
            return findLoad;
        }

    }
}
