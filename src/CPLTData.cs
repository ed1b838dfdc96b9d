/*
 * Loads one test's settings and sample records from XML files in either of two layouts, and keeps
 * a second "Org" copy of the test info and samples next to the current ones. LoadFile chooses
 * LoadPLTFile or LoadPLMFile by file extension. Each loader sets FileName, parses the document
 * with external resolution turned off, and fills CurTestInfo and CurSampleData through its private
 * parse methods, then runs CalEveryRecord and sets MaxOffset from GetMaxOffset(true). The PLT path
 * derives offset channel counts and order from the channel configuration and copies the Org
 * members from the freshly parsed current ones, while the PLM path reads those counts, the log and
 * the Org members from the file itself. Any exception thrown while parsing is caught by the
 * loader, shown in an error message box and reported as a false return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace SelvaDex
{
    [Serializable]
    public partial class CPLTData
    {
        /// <summary>
        /// Test settings and header values for the loaded file, filled field by field by
        /// analyseTestPrjInfoStr/analyseTestCfgStr/analyseTestDataStr or by getCurTestInformation.
        /// </summary>
        public CPLTTestInfo CurTestInfo;
        /// <summary>
        /// One record per sample, in file order; each loader clears the list before adding, so
        /// loading again replaces the records rather than adding to them.
        /// </summary>
        public List<CPLTRecord> CurSampleData;
        public List<CPLTRecord> EcoCurSampleData;
        /// <summary>
        /// Filled by getLogger on the PLM path; the PLT path never touches it.
        /// </summary>
        public List<CPLTLog> Logger;

        /// <summary>
        /// On the PLT path these are cloned from the current members right after parsing, before
        /// CalEveryRecord runs; on the PLM path they are read from the file by
        /// getOrgTestInformation and getOrgSampleData.
        /// </summary>
        public CPLTTestInfo OrgTestInfo;
        public List<CPLTRecord> OrgSampleData;

        /// <summary>
        /// Save file path.
        /// </summary>
        public string FileName;

        /// <summary>
        /// Get CurSampleData base on showing 0 hour data or not.
        /// </summary>
        /// <param name="bShowTheZeroHourData"></param>
        /// <returns></returns>
        public List<CPLTRecord> GetCurSampleData(bool bShowTheZeroHourData)
        {
            // The list returned here is the live CurSampleData itself, so callers that change it
            // change the stored data; the filtered branch builds a new list instead.
            if (bShowTheZeroHourData)
            {
                return CurSampleData;
            }
            List<CPLTRecord> lstSampleData = new List<CPLTRecord>();
            for (int i = 0; i < CurSampleData.Count; i++)
            {
                // Keeps the first record whatever its Interval, and drops every later record whose
                // Interval is 0. Example: intervals [0, 5, 0, 10] keep indexes 0, 1 and 3.
                if (i > 0 && CurSampleData[i].Interval == 0)
                    continue;
                lstSampleData.Add(CurSampleData[i]);
            }
            return lstSampleData;
        }

        /// <summary>
        /// Each instance registers itself in lstCPLTDataInstance and logs the running count before
        /// its members are created.
        /// </summary>
        public CPLTData()
        {
            lstCPLTDataInstance.Add(this);
            NorriRa.WriteLine("[{0}]CPLTData() lstCPLTDataInstance.Count={1}",
                NorriRa.GetMemoryAddress(this),
                lstCPLTDataInstance.Count);

            // Every collection except EcoCurSampleData starts as an empty instance, so the parse
            // methods can call Clear and Add on them without null checks.
            CurTestInfo = new CPLTTestInfo();
            CurSampleData = new List<CPLTRecord>();
            Logger = new List<CPLTLog>();
            OrgTestInfo = new CPLTTestInfo();
            OrgSampleData = new List<CPLTRecord>();
        }

        /// <summary>
        /// CPLTData's copy construct method.
        /// </summary>
        /// <param name="data">Source CPLTData instance.</param>
        public CPLTData(CPLTData data)
        {
            // The copy is registered and logged just like a new instance.
            lstCPLTDataInstance.Add(this);
            NorriRa.WriteLine("[{0}]CPLTData(CPLTData data [{1}]) lstCPLTDataInstance.Count={2}",
                NorriRa.GetMemoryAddress(this),
                NorriRa.GetMemoryAddress(data),
                lstCPLTDataInstance.Count);

            // Each of the five members is passed through Clone separately; FileName and
            // EcoCurSampleData are not assigned here.
            CurTestInfo = Clone<CPLTTestInfo>(data.CurTestInfo);
            CurSampleData = Clone<List<CPLTRecord>>(data.CurSampleData);
            Logger = Clone<List<CPLTLog>>(data.Logger);
            OrgTestInfo = Clone<CPLTTestInfo>(data.OrgTestInfo);
            OrgSampleData = Clone<List<CPLTRecord>>(data.OrgSampleData);
        }

        public bool LoadFile(string filename)
        {
            TextUtil.WriteLog("debug.log", "CPLTData::LoadFile " + filename + " ...");
            // Takes the last four characters in upper case, so "a.plm" and "A.PLM" both match. A
            // name shorter than four characters makes Substring throw, and that exception is not
            // caught here.
            string strType = filename.Substring(filename.Length - 4).ToUpper();
            if (strType.Equals(".PLT"))
            {
                return LoadPLTFile(filename);
            }
            else if (strType.Equals(".PLM"))
            {
                return LoadPLMFile(filename);
            }
            // Any other extension loads nothing and leaves the current state unchanged.
            return false;
        }

        public bool LoadPLTFile(string filename)
        {
            try
            {
                // FileName is set before parsing starts, so it keeps the new path even when the
                // load fails.
                FileName = filename;

                XmlDocument doc = new XmlDocument();
                // With no resolver, DTDs or external entities referenced by the document are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(filename);

                //基准参数数据
                analyseTestPrjInfoStr(doc);
                analyseTestCfgStr(doc);
                analyseTestDataStr(doc);
                // The Org copies are taken after all three parse steps and before CalEveryRecord,
                // so they capture the values exactly as parsed from the file.
                OrgTestInfo = Clone<CPLTTestInfo>(CurTestInfo);
                OrgSampleData = Clone<List<CPLTRecord>>(CurSampleData);

                CalEveryRecord();
                // MaxOffset is always recomputed after CalEveryRecord, not read from the file.
                CurTestInfo.MaxOffset = GetMaxOffset(true);
            }
            catch (Exception exp)
            {
                // A missing node (SelectSingleNode returns null), a bad number or a bad cast all
                // end here. Members already filled before the failure keep their new values.
                MessageBox.Show(Properties.Resources.Content4 + exp.Message,
                    Properties.Resources.Content5,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the project header children into CurTestInfo by element name; unknown names are
        /// ignored, and text fields are trimmed.
        /// </summary>
        private void analyseTestPrjInfoStr(XmlDocument doc)
        {
            // The root must be testInfoStr with a testPrjInfoStr child; if it is missing,
            // ChildNodes is read on null and the load fails.
            XmlNode testPrjInfoStr = doc.SelectSingleNode("testInfoStr/testPrjInfoStr");

            foreach (XmlNode xn in testPrjInfoStr.ChildNodes)
            {
                switch (xn.Name)
                {
                    case "prjName":
                        CurTestInfo.PrjName = xn.InnerText.Trim();
                        break;
                    case "testTime":
                        CurTestInfo.TestTime = xn.InnerText.Trim();
                        break;
                    case "pileNo":
                        CurTestInfo.PileNo = xn.InnerText.Trim();
                        break;
                    case "serial":
                        CurTestInfo.SerioNo = xn.InnerText.Trim();
                        break;
                    case "pChSensorNo":
                        CurTestInfo.PChSensorNo = xn.InnerText.Trim();
                        break;
                    case "DeviceOem":
                        CurTestInfo.DeviceOem = xn.InnerText.Trim();
                        break;
                    case "pileLen":
                        // Single.Parse follows the current culture's number format and throws on
                        // empty text, which aborts the whole load.
                        CurTestInfo.PileLen = Single.Parse(xn.InnerText.Trim());
                        break;
                    case "pileDiam":
                        CurTestInfo.PileDiam = Single.Parse(xn.InnerText.Trim());
                        break;
                    case "designaLoad":
                        CurTestInfo.DesignLoad = Single.Parse(xn.InnerText.Trim());
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the test type, standard, channel configuration, flow limits and plate data from
        /// testCfgStr. Several sections depend on each other, so the order of reads below matters.
        /// </summary>
        private void analyseTestCfgStr(XmlDocument doc)
        {
            XmlNode pltStandardInfoItemStr = doc.SelectSingleNode("testInfoStr/testCfgStr/pltStandardInfoItemStr");
            foreach (XmlNode xn in pltStandardInfoItemStr.ChildNodes)
            {
                switch (xn.Name)
                {
                    case "testType":
                        // tid and sid must be integer attributes; a missing attribute gives an
                        // empty string and int.Parse throws.
                        CurTestInfo.TestId = int.Parse(((XmlElement)xn).GetAttribute("tid"));
                        CurTestInfo.TestName = ((XmlElement)xn).GetAttribute("name");
                        // The test id selects the pressure unit: 0–3, 10 and 12 give kN; 4–9, 11,
                        // 13 and 15 give kPa. Any other id, such as 14, leaves UnitId and UnitName
                        // as they were.
                        switch (CurTestInfo.TestId)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 10:
                            case 12:
                                CurTestInfo.UnitId = EUnitType.kN;
                                CurTestInfo.UnitName = "kN";
                                break;

                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 11:
                            case 13:
                            case 15:
                                CurTestInfo.UnitId = EUnitType.kPa;
                                CurTestInfo.UnitName = "kPa";
                                break;
                            default:
                                break;
                        }
                        break;
                    case "stand":
                        CurTestInfo.StandardId = int.Parse(((XmlElement)xn).GetAttribute("sid"));
                        CurTestInfo.StandardName = ((XmlElement)xn).GetAttribute("pureName");
                        break;
                    case "StandardJudgeStr":
                        CurTestInfo.Standard = ((XmlElement)xn).GetAttribute("condition");
                        break;
                    default:
                        break;
                }
            }

            // Of the sensor section, only plcDevConfigStr is read here, for its plcID attribute.
            XmlNode sensorInfoStr = doc.SelectSingleNode("testInfoStr/testCfgStr/sensorInfoStr");
            foreach (XmlNode xn in sensorInfoStr.ChildNodes)
            {
                switch (xn.Name)
                {
                    case "plcDevConfigStr":
                        CurTestInfo.SlcId = ((XmlElement)xn).GetAttribute("plcID");
                        break;
                    default:
                        break;
                }
            }

            // PChCfgStr is required, and its sensorType, jackK and jackB values are parsed
            // strictly.
            XmlNode PChCfgStr = doc.SelectSingleNode("testInfoStr/testCfgStr/sensorInfoStr/PChCfgStr");
            foreach (XmlNode xn in PChCfgStr.ChildNodes)
            {
                switch (xn.Name)
                {
                    case "sensorType":
                        CurTestInfo.sensorPressureType = UInt32.Parse(xn.InnerText.Trim());
                        break;
                    case "jackK":
                        CurTestInfo.JackK = Single.Parse(xn.InnerText.Trim());
                        break;
                    case "jackB":
                        CurTestInfo.JackB = Single.Parse(xn.InnerText.Trim());
                        break;
                    default:
                        break;
                }
            }

            // This section is optional: with no node, sensorForceInfoStrs stays an empty list.
            XmlNode sensorForceInfoStrs = doc.SelectSingleNode("testInfoStr/testCfgStr/sensorInfoStr/PChCfgStr/sensorForceInfoStrs");
            CurTestInfo.sensorForceInfoStrs = new List<int>();
            if (sensorForceInfoStrs != null)
            {
                foreach (XmlNode xn in sensorForceInfoStrs.ChildNodes)
                {
                    switch (xn.Name)
                    {
                        case "sensorForceInfoStr":
                            int nameS = int.Parse(((XmlElement)xn).GetAttribute("name"));
                            int enableS = int.Parse(((XmlElement)xn).GetAttribute("enable"));

                            // Only each sensor's enable flag is stored, one per element in
                            // document order, so a list index matches the element's position.
                            CurTestInfo.sensorForceInfoStrs.Add(enableS);
                            break;
                        default:
                            break;
                    }
                }
            }

            // OChCfgStrs is required. Its children are first collected into sensorInfo and then
            // scanned three times to build the counts and OffsetDataSeq.
            XmlNode OChCfgStr = doc.SelectSingleNode("testInfoStr/testCfgStr/sensorInfoStr/OChCfgStrs");
            List<SelvaDex.OChCfgStr> sensorInfo = new List<SelvaDex.OChCfgStr>();
            //初始化基准偏移名称后一位为分号
            CurTestInfo.OffsetId = String.Empty;
            // Every child adds one entry to sensorInfo; children not named OChCfgStr add an entry
            // with default field values.
            foreach (XmlNode xn in OChCfgStr.ChildNodes)
            {
                SelvaDex.OChCfgStr one = new SelvaDex.OChCfgStr();
                switch (xn.Name)
                {
                    case "OChCfgStr":
                        one.ChnlNum = int.Parse(xn.SelectSingleNode("ch").InnerText.Trim());
                        one.Function = int.Parse(xn.SelectSingleNode("function").InnerText.Trim());
                        one.Direction = int.Parse(xn.SelectSingleNode("direction").InnerText.Trim());
                        one.Dir2 = int.Parse(xn.SelectSingleNode("dir2").InnerText.Trim());
                        //位移不是"未使用"
                        if (one.Function != 0)
                        {
                            // Only channels whose function is not 0 contribute a name. The names
                            // are joined with semicolons, so names A and B give "A;B", and no
                            // channels give an empty string.
                            string offsetName = ((XmlElement)xn.SelectSingleNode("sensorFreqOSensorStr")).GetAttribute("name");
                            if (CurTestInfo.OffsetId != String.Empty)
                            {
                                CurTestInfo.OffsetId += ";";//加入分号
                            }
                            CurTestInfo.OffsetId += offsetName;
                        }
                        break;
                    default:
                        break;
                }
                sensorInfo.Add(one);
            }

            // OffsetSensorIds receives every channel number as a string, whether the channel is
            // used or not.
            CurTestInfo.OffsetSensorIds.Clear();
            int iDownOffsetNum = 0;
            int iUpOffsetNum = 0;
            int iMonitorOffsetNum = 0;
            // Function 1 with Dir2 1 counts as down, function 1 with Dir2 0 counts as up, and
            // function 2 counts as monitor whatever Dir2 is. Other combinations are counted in
            // none of the three.
            for (int i = 0; i < sensorInfo.Count; i++)
            {
                if (sensorInfo[i].Dir2 == 1 && sensorInfo[i].Function == 1)
                {
                    iDownOffsetNum++;
                }
                if (sensorInfo[i].Dir2 == 0 && sensorInfo[i].Function == 1)
                {
                    iUpOffsetNum++;
                }
                if (sensorInfo[i].Function == 2)
                {
                    iMonitorOffsetNum++;
                }
                CurTestInfo.OffsetSensorIds.Add(sensorInfo[i].ChnlNum.ToString());
            }
            CurTestInfo.DownOffsetNum = iDownOffsetNum;
            CurTestInfo.UpOffsetNum = iUpOffsetNum;
            CurTestInfo.MonitorOffsetNum = iMonitorOffsetNum;
            // OffsetNum is the sum of the three counts, so unused channels are left out of it.
            CurTestInfo.OffsetNum = iDownOffsetNum + iUpOffsetNum + iMonitorOffsetNum;

            // OffsetDataSeq lists channel numbers grouped as down, then up, then monitor, each
            // group in document order. Example: channels 1 up, 2 down, 3 monitor and 4 down give
            // [2, 4, 1, 3].
            CurTestInfo.OffsetDataSeq.Clear();
            for (int i = 0; i < sensorInfo.Count; i++)
            {
                if (sensorInfo[i].Dir2 == 1 && sensorInfo[i].Function == 1)
                {
                    CurTestInfo.OffsetDataSeq.Add(sensorInfo[i].ChnlNum);
                }
            }
            for (int i = 0; i < sensorInfo.Count; i++)
            {
                if (sensorInfo[i].Dir2 == 0 && sensorInfo[i].Function == 1)
                {
                    CurTestInfo.OffsetDataSeq.Add(sensorInfo[i].ChnlNum);
                }
            }
            for (int i = 0; i < sensorInfo.Count; i++)
            {
                if (sensorInfo[i].Function == 2)
                {
                    CurTestInfo.OffsetDataSeq.Add(sensorInfo[i].ChnlNum);
                }
            }

            // Only maxLoad is taken from the flow-control section.
            XmlNode testFlowControlStr = doc.SelectSingleNode("testInfoStr/testCfgStr/testFlowControlStr");
            foreach (XmlNode xn in testFlowControlStr.ChildNodes)
            {
                switch (xn.Name)
                {
                    case "maxLoad":
                        CurTestInfo.MaxLoad = Single.Parse(xn.InnerText.Trim());
                        break;
                    default:
                        break;
                }
            }

            XmlNode loadedPlateStr = doc.SelectSingleNode("testInfoStr/testCfgStr/loadedPlateStr");
            foreach (XmlNode xn in loadedPlateStr.ChildNodes)
            {
                switch (xn.Name)
                {
                    case "panelType":
                        CurTestInfo.PanelType = int.Parse(xn.InnerText.Trim());
                        // Panel type 0 and 1 each map to a fixed name; any other value maps to a
                        // third fixed name.
                        if (CurTestInfo.PanelType == 0)
                        {
                            CurTestInfo.PanelName = "方形";
                        }
                        else if (CurTestInfo.PanelType == 1)
                        {
                            CurTestInfo.PanelName = "圆形";
                        }
                        else
                        {
                            CurTestInfo.PanelName = "其他形状";
                        }
                        break;
                    case "panelArea":
                        CurTestInfo.PanelArea = Single.Parse(xn.InnerText.Trim());
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the origin offsets and then flattens every grade's samples into CurSampleData,
        /// each record carrying the grade's phase, number, cycle and control load.
        /// </summary>
        private void analyseTestDataStr(XmlDocument doc)
        {
            XmlNode testDataStr;
            XmlNode historyDatas;

            testDataStr = doc.SelectSingleNode("testInfoStr/testDataStr/testDataInfoStr");
            CurTestInfo.OriginGOffset = new List<float>();
            string oriOffsets = ((XmlElement)testDataStr).GetAttribute("OOriginalVals");
            // The final comma-separated piece is never parsed, because the loop stops at Length -
            // 1. For example, "1.5,2.5," yields two values, while "1.5,2.5" yields only 1.5.
            if (oriOffsets != null && oriOffsets != String.Empty)
            {
                string[] sOriOffsets = oriOffsets.Split(',');
                for (int i = 0; i < sOriOffsets.Length - 1; i++)
                {
                    CurTestInfo.OriginGOffset.Add(Convert.ToSingle(sOriOffsets[i]));
                }
            }

            //clear the CurSampleData before add items.
            CurSampleData.Clear();

            // historyDatas is required; children with any other name are skipped by the continue
            // below.
            historyDatas = doc.SelectSingleNode("testInfoStr/testDataStr/historyDatas");
            foreach (XmlNode xn in historyDatas.ChildNodes)
            {
                XmlNode historyGradeDataStr;
                int phase, total, grade, cur;
                switch (xn.Name)
                {
                    case "historyGradeDataStr":
                        historyGradeDataStr = xn.SelectSingleNode("testDataGradeInfoStr");

                        phase = int.Parse(((XmlElement)historyGradeDataStr).GetAttribute("phase"));
                        total = int.Parse(((XmlElement)historyGradeDataStr).GetAttribute("totalCurGradeNo"));
                        grade = int.Parse(((XmlElement)historyGradeDataStr).GetAttribute("gradeNo"));
                        // cyclesNo is optional and defaults to 0; phase, totalCurGradeNo and
                        // gradeNo are required integers.
                        if (((XmlElement)historyGradeDataStr).HasAttribute("cyclesNo"))
                        {
                            cur = int.Parse(((XmlElement)historyGradeDataStr).GetAttribute("cyclesNo"));
                        }
                        else
                        {
                            cur = 0;
                        }
                        break;
                    default:
                        continue;
                }

                // The control load is read once per grade and copied into every sample of that
                // grade.
                float controlLoad = float.Parse(((XmlElement)historyGradeDataStr).GetAttribute("ctrlLoad"));

                // The same variable is reused to hold the sample list node; a grade without
                // sampleDataList fails when it is enumerated.
                historyGradeDataStr = xn.SelectSingleNode("sampleDataList");

                foreach (XmlNode xnItem in historyGradeDataStr)
                {
                    switch (xnItem.Name)
                    {
                        case "testDataSampleValStr":
                            CPLTRecord plt = new CPLTRecord();
                            plt.Offsets = new List<float>();
                            plt.LoadVals = new List<float>();
                            plt.SampleLoad = float.Parse(((XmlElement)xnItem).GetAttribute("sampleLoad"));
                            plt.Pressure = float.Parse(((XmlElement)xnItem).GetAttribute("pressure"));
                            // gradeNo is stored plus one, so gradeNo 0 becomes Grade 1; the PLM
                            // path stores its grade attribute unchanged.
                            plt.Grade = grade + 1;
                            plt.Circle = cur;
                            plt.DownTotalAverage = 0.0f;
                            // Integer division by 60 turns seconds into whole minutes, rounding
                            // down: 90 gives 1 and 59 gives 0, which GetCurSampleData then treats
                            // as a zero interval.
                            plt.Interval = int.Parse(((XmlElement)xnItem).GetAttribute("intervalSec")) / 60;
                            plt.ControlLoad = controlLoad;
                            plt.Phase = phase;
                            plt.Time = ((XmlElement)xnItem).GetAttribute("sampleTime").Trim();
                            plt.UpTotalAverage = 0.0f;
                            // Missing attributes read as empty strings, so a sample without
                            // offsets or loads gets empty lists.
                            string strOffset = ((XmlElement)xnItem).GetAttribute("offsetVal").Trim();
                            if (strOffset != "")
                            {
                                string[] items = strOffset.Split(',');
                                foreach (string s in items)
                                {
                                    // Blank pieces are skipped, while pieces that fail to parse
                                    // still add 0 because TryParse sets its output to 0 on
                                    // failure. Example: "1.2,,abc" gives [1.2, 0].
                                    if (s.Trim() != "")
                                    {
                                        float f = 0.0f;
                                        Single.TryParse(s, out f);
                                        plt.Offsets.Add(f);
                                    }
                                }
                            }
                            string strLoad = ((XmlElement)xnItem).GetAttribute("LoadVal").Trim();
                            if (strLoad != "")
                            {
                                string[] items = strLoad.Split(',');
                                foreach (string s in items)
                                {
                                    if (s.Trim() != "")
                                    {
                                        float f = 0.0f;
                                        Single.TryParse(s, out f);
                                        plt.LoadVals.Add(f);
                                    }
                                }
                            }
                            CurSampleData.Add(plt);
                            break;
                        default:
                            break;
                    }
                }
                
            }
        }

        /// <summary>
        /// Reads the PLM layout, in which test info, samples, log and the Org copies are all stored
        /// in the file rather than derived.
        /// </summary>
        public bool LoadPLMFile(string filename)
        {
            try
            {
                FileName = filename;

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filename);

                // getCurTestInformation may fall back to a .PLT file found through FileName, which
                // is why FileName is set before this call.
                getCurTestInformation(doc);
                getCurSampleData(doc);
                getLogger(doc);
                getOrgTestInformation(doc);
                getOrgSampleData(doc);

                // The same post-processing as the PLT path runs here; a MaxOffset value read from
                // the file is overwritten.
                CalEveryRecord();
                CurTestInfo.MaxOffset = GetMaxOffset(true);
            }
            catch (Exception exp)
            {
                MessageBox.Show(Properties.Resources.Content4 + exp.Message,
                    Properties.Resources.Content5,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps each child of SLTFile/Information to a CurTestInfo field by element name, reading
        /// its value attribute and, for some elements, its name attribute. Unknown element names
        /// are ignored.
        /// </summary>
        private void getCurTestInformation(XmlDocument doc)
        {
            // The null check only covers ChildNodes; if the Information node itself is missing,
            // the exception is caught by LoadPLMFile.
            XmlNodeList list = doc.SelectSingleNode("SLTFile/Information").ChildNodes;
            if (list == null)
                return;

            //For support multi OffsetSensorID string
            CurTestInfo.OffsetSensorIds.Clear();
            // Both lists are emptied and OriginGOffset is replaced, so these fields hold only what
            // this file provides.
            CurTestInfo.OffsetDataSeq.Clear();
            int index;

            //For support offset base value
            CurTestInfo.OriginGOffset = new List<float>();
            // The mark point lists are created only when null; entries they already hold stay, and
            // new ones are appended after them.
            if (CurTestInfo.MarkPointList == null)
            {
                CurTestInfo.MarkPointList = new List<CPLTMarkPoint>();
            }
            if (CurTestInfo.EcoMarkPointList == null)
            {
                CurTestInfo.EcoMarkPointList = new List<CPLTMarkPoint>();
            }

            foreach (XmlNode xn in list)
            {
                // Every child must be an element; a comment or text node fails this cast and
                // aborts the load.
                var xe = (XmlElement)xn;
                switch (xe.Name)
                {
                    case "DeviceId":
                        CurTestInfo.SltId = xe.GetAttribute("value");
                        break;

                    case "SLCId":
                        CurTestInfo.SlcId = xe.GetAttribute("value");
                        break;

                    case "TestId":
                        CurTestInfo.TestId = Int32.Parse(xe.GetAttribute("value"));
                        CurTestInfo.TestName = xe.GetAttribute("name");
                        break;

                    case "StandardId":
                        CurTestInfo.StandardId = Int32.Parse(xe.GetAttribute("value"));
                        CurTestInfo.StandardName = xe.GetAttribute("name");
                        break;

                    case "PressureUnitId":
                        CurTestInfo.UnitId = (EUnitType)Int32.Parse(xe.GetAttribute("value"));
                        CurTestInfo.UnitName = xe.GetAttribute("name");
                        break;
                    case "PressureSensorId":
                        // A value that does not parse gives -1 instead of throwing.
                        CurTestInfo.PressureSensorId = Int32.TryParse(xe.GetAttribute("value"), out index) ? index : -1;
                        break;
                    case "OffsetSensorId":
                        // The value is split on commas and appended as strings, for example
                        // "1,2,3" adds three ids; an empty value adds a single empty string.
                        string[] offsetIds = xe.GetAttribute("value").Split(',');
                        CurTestInfo.OffsetSensorIds.AddRange(offsetIds);
                        break;

                    case "ProjectName":
                        CurTestInfo.PrjName = xe.GetAttribute("value");
                        break;

                    case "TestTime":
                        string temp = xe.GetAttribute("value");
                        DateTime testTime;
                        // An unparsable time falls back to the current time, and both cases are
                        // stored in the fixed "yyyy-MM-dd HH:mm:ss" form.
                        if (!DateTime.TryParse(temp, out testTime))
                            testTime = DateTime.Now;
                        CurTestInfo.TestTime = testTime.ToString("yyyy-MM-dd HH:mm:ss");
                        break;

                    case "PanelType":
                        CurTestInfo.PanelType = int.Parse(xe.GetAttribute("value"));
                        CurTestInfo.PanelName = xe.GetAttribute("name");
                        break;

                    case "PanelArea":
                        CurTestInfo.PanelArea = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "PileNo":
                        CurTestInfo.PileNo = xe.GetAttribute("value");
                        break;

                    case "PileLen":
                        CurTestInfo.PileLen = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "Omega":
                        CurTestInfo.Omega = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "UpPileLength":
                        CurTestInfo.UpPileLength = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "Ep":
                        CurTestInfo.Ep = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "PileDensity":
                        CurTestInfo.PileDensity = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "PileDiam":
                        CurTestInfo.PileDiam = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "DesignLoad":
                        CurTestInfo.DesignLoad = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "Phase":
                        CurTestInfo.Phase = int.Parse(xe.GetAttribute("value"));
                        break;

                    case "Grade":
                        CurTestInfo.Grade = int.Parse(xe.GetAttribute("value"));
                        break;

                    case "OffsetNum":
                        CurTestInfo.OffsetNum = int.Parse(xe.GetAttribute("value"));
                        break;
                    case "UpOffsetNum":
                        CurTestInfo.UpOffsetNum = int.Parse(xe.GetAttribute("value"));
                        break;
                    case "DownOffsetNum":
                        CurTestInfo.DownOffsetNum = int.Parse(xe.GetAttribute("value"));
                        break;
                    case "MonitorOffsetNum":
                        CurTestInfo.MonitorOffsetNum = int.Parse(xe.GetAttribute("value"));
                        break;
                    case "OffsetDataSeq":
                        CurTestInfo.OffsetDataSeqStr = xe.GetAttribute("value");
                        // A blank value leaves OffsetDataSeq empty; otherwise every piece must be
                        // an integer, so "3,1,2" gives [3, 1, 2] and "3,,2" throws.
                        if (CurTestInfo.OffsetDataSeqStr.Trim() != "")
                        {
                            string[] offsetIds2 = xe.GetAttribute("value").Split(',');
                            foreach (var item in offsetIds2)
                            {
                                CurTestInfo.OffsetDataSeq.Add(int.Parse(item));
                            }
                        }
                        break;
                    case "pChSensorNo":
                        CurTestInfo.PChSensorNo = xe.GetAttribute("value");
                        break;
                    case "DeviceOem":
                        CurTestInfo.DeviceOem = xe.GetAttribute("value");
                        break;
                    case "UserUnit":
                        CurTestInfo.UserUnit = xe.GetAttribute("value");
                        break;
                    case "UserName":
                        CurTestInfo.UserName = xe.GetAttribute("value");
                        break;
                    case "Standard":
                        CurTestInfo.Standard = xe.GetAttribute("value");
                        break;
                    case "PressureId":
                        CurTestInfo.PressureId = xe.GetAttribute("value");
                        break;
                    case "DeviceRatio":
                        CurTestInfo.DeviceRatio = xe.GetAttribute("value");
                        break;
                    case "JackRatio":
                        CurTestInfo.JackRatio = xe.GetAttribute("value");
                        break;
                    case "DevicdType":
                        CurTestInfo.DevicdType = xe.GetAttribute("value");
                        break;
                    case "OffsetId":
                        CurTestInfo.OffsetId = xe.GetAttribute("value");
                        break;

                    case "SeriNo":
                        CurTestInfo.SerioNo = xe.GetAttribute("value");
                        break;

                    case "PressConvertRatio":
                        CurTestInfo.PressConvertRatio = Single.Parse(xe.GetAttribute("value"));
                        // Zero or negative ratios are replaced with 1: "0" and "-2" both give 1.0,
                        // while "0.5" is kept.
                        CurTestInfo.PressConvertRatio =
                            CurTestInfo.PressConvertRatio <= 0.0f ?
                            1.0f
                            : CurTestInfo.PressConvertRatio;
                        break;

                    case "MaxLoad":
                        CurTestInfo.MaxLoad = float.Parse(xe.GetAttribute("value"));
                        break;

                    case "MaxOffset":
                        CurTestInfo.MaxOffset = float.Parse(xe.GetAttribute("value"));
                        break;

                    //For support offset base value
                    case "OriginGOffset":
                        // Unlike the PLT path, every comma-separated piece is parsed here,
                        // including the last one.
                        string oriOffsets = xe.GetAttribute("value").Trim();
                        if (oriOffsets != null && oriOffsets != String.Empty)
                        {
                            string[] sOriOffsets = oriOffsets.Split(',');
                            for (int i = 0; i < sOriOffsets.Length; i++)
                            {
                                CurTestInfo.OriginGOffset.Add(Convert.ToSingle(sOriOffsets[i]));
                            }
                        }
                        break;

                    case "MarkPointList":
                        // Points are separated by ';' and each point has ten ','-separated fields:
                        // up X, up Y, up offset and up load, then down X, down Y, down offset and
                        // down load, then unit name and mark type.
                        string markPointList = xe.GetAttribute("value").Trim();
                        if (markPointList != null && markPointList != String.Empty)
                        {
                            string[] sMarkPoints = markPointList.Split(';');
                            for (int i = 0; i < sMarkPoints.Length; i++)
                            {
                                // A segment with fewer than ten fields makes the indexing below
                                // throw, which aborts the load.
                                string[] sMarkPoint = sMarkPoints[i].Split(',');
                                CPLTMarkPoint oCPLTMarkPoint = new CPLTMarkPoint();

                                float ret = 0.0f;
                                // Numeric fields that do not parse become 0, because TryParse sets
                                // its output to 0 on failure.
                                Single.TryParse(sMarkPoint[0], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Point.X = ret;
                                Single.TryParse(sMarkPoint[1], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Point.Y = ret;

                                Single.TryParse(sMarkPoint[2], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Offset = ret;
                                Single.TryParse(sMarkPoint[3], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Load = ret;

                                Single.TryParse(sMarkPoint[4], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Point.X = ret;
                                Single.TryParse(sMarkPoint[5], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Point.Y = ret;

                                Single.TryParse(sMarkPoint[6], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Offset = ret;
                                Single.TryParse(sMarkPoint[7], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Load = ret;

                                oCPLTMarkPoint.UnitName = sMarkPoint[8];

                                int iret = 0;
                                Int32.TryParse(sMarkPoint[9], out iret);
                                oCPLTMarkPoint.MarkType = iret;

                                CurTestInfo.MarkPointList.Add(oCPLTMarkPoint);
                            }
                        }
                        break;
                    //markPointList end

                    case "EcoMarkPointList":
                        // Same ten-field, ';'-separated format as MarkPointList, but the points go
                        // to EcoMarkPointList.
                        string ecoMarkPointList = xe.GetAttribute("value").Trim();
                        if (ecoMarkPointList != null && ecoMarkPointList != String.Empty)
                        {
                            string[] sMarkPoints = ecoMarkPointList.Split(';');
                            for (int i = 0; i < sMarkPoints.Length; i++)
                            {
                                string[] sMarkPoint = sMarkPoints[i].Split(',');
                                CPLTMarkPoint oCPLTMarkPoint = new CPLTMarkPoint();

                                float ret = 0.0f;
                                Single.TryParse(sMarkPoint[0], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Point.X = ret;
                                Single.TryParse(sMarkPoint[1], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Point.Y = ret;

                                Single.TryParse(sMarkPoint[2], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Offset = ret;
                                Single.TryParse(sMarkPoint[3], out ret);
                                oCPLTMarkPoint.UpMarkPoint.Load = ret;

                                Single.TryParse(sMarkPoint[4], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Point.X = ret;
                                Single.TryParse(sMarkPoint[5], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Point.Y = ret;

                                Single.TryParse(sMarkPoint[6], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Offset = ret;
                                Single.TryParse(sMarkPoint[7], out ret);
                                oCPLTMarkPoint.DownMarkPoint.Load = ret;

                                oCPLTMarkPoint.UnitName = sMarkPoint[8];

                                int iret = 0;
                                Int32.TryParse(sMarkPoint[9], out iret);
                                oCPLTMarkPoint.MarkType = iret;

                                CurTestInfo.EcoMarkPointList.Add(oCPLTMarkPoint);
                            }
                        }
                        break;
                    //markPointList end

                    case "Reverse":
                        // Convert.ToBoolean accepts "True" or "False" in any case; any other text
                        // throws.
                        CurTestInfo.Reverse = Convert.ToBoolean(xe.GetAttribute("value"));
                        break;

                    //For support adjust pressure, add 2015-4-16.
                    case "jackK":
                        CurTestInfo.JackK = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "jackB":
                        CurTestInfo.JackB = Single.Parse(xe.GetAttribute("value"));
                        break;

                    case "pressureSensorType":
                        CurTestInfo.sensorPressureType = UInt32.Parse(xe.GetAttribute("value"));
                        break;
                    case "sensorForce":
                        // The existing list is emptied first, then each comma-separated value is
                        // added; values must fit in a 16-bit integer.
                        CurTestInfo.sensorForceInfoStrs.Clear();
                        string sensorF = xe.GetAttribute("value").Trim();
                        if (sensorF != null && sensorF != String.Empty)
                        {
                            string[] sensorFById = sensorF.Split(',');
                            for (int i = 0; i < sensorFById.Length; i++)
                            {
                                CurTestInfo.sensorForceInfoStrs.Add(Convert.ToInt16(sensorFById[i]));
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            //For save, 如果文件中不包含如下信息，则读取基本数据文件。
            //<Node name="OriginGOffset" value="5.828,5.828,5.828,5.828" />
            if (CurTestInfo.OriginGOffset.Count == 0)
            {
                // Runs only when the file had no OriginGOffset element or it was empty; the values
                // then come from the matching .PLT file, or default to eight zeros.
                CurTestInfo.OriginGOffset = initOriginGOffsets(FileName);
            }

        }
        /// <summary>
        /// Finds origin offset values in the .PLT file with the same base name as filename, and
        /// returns eight zeros when that file or the marker text is absent.
        /// </summary>
        private List<float>  initOriginGOffsets(string filename)
        {
            List<float> originOffset = new List<float>();
            String strLine = ""; // 基本数据读取的当前行内容

            // Only the extension is replaced, so a.PLM is looked up as a.PLT in the same folder.
            filename = Path.ChangeExtension(filename, ".PLT");
            if(File.Exists(filename))  //判断文件是否存在
            {
                StreamReader SR = new StreamReader(filename);
                // The first seven characters are skipped and the rest is base64-decoded with the
                // system default encoding; a file shorter than seven characters, or one that is
                // not valid base64, throws into LoadPLMFile's handler.
                String fileAll = SR.ReadToEnd().Substring(7);
                SR.Close();
                //转码
                fileAll = Encoding.Default.GetString(Convert.FromBase64String(fileAll));
                // The decoded text is searched line by line, and the first line containing the
                // marker is used.
                string[] oneLine = fileAll.Split('\n');
                if(fileAll.Contains("OriginGOffset value="))  //判断基本数据是否包含原始值数据
                {
                    for(int i=0; i< oneLine.Length; i++)
                    {
                        if (oneLine[i].Contains("OriginGOffset value="))
                        {
                            strLine = oneLine[i];
                            break;
                        }
                    }
                    // Takes the text between that line's first and second double quote as the
                    // comma-separated value list.
                    strLine = strLine.Split('\"')[1];
                }
            }
            // Every piece must convert to a float, or the exception reaches LoadPLMFile.
            if (strLine != "")
            {
                string[] oriOffsets = strLine.Split(',');
                for (int i = 0; i < oriOffsets.Length; i++)
                {
                    originOffset.Add(Convert.ToSingle(oriOffsets[i]));
                }
            }
            else
            {
                // Eight zeros are used whenever no value list was found.
                for (int i = 0; i < 8; i++)
                    originOffset.Add(0.0f);
            }
            return originOffset;
        }

        /// <summary>
        /// Builds one CPLTRecord per child of SLTFile/SampleData, reading attributes whose names
        /// differ from the PLT layout.
        /// </summary>
        private void getCurSampleData(XmlDocument doc)
        {
            XmlNodeList list = doc.SelectSingleNode("SLTFile/SampleData").ChildNodes;
            if (list == null)
                return;

            //clear the CurSampleData before add items.
            CurSampleData.Clear();

            //read the CurSampleDate after clear.
            foreach (XmlNode xn in list)
            {
                var xe = (XmlElement)xn;
                // Every child is cast to XmlElement, so a non-element child aborts the load, and
                // each record starts with empty offset and load lists.
                CPLTRecord item = new CPLTRecord();
                item.Offsets = new List<float>();
                item.LoadVals = new List<float>();

                item.SampleLoad = float.Parse(xe.GetAttribute("readLoad"));
                string presureVal = xe.GetAttribute("pressure_val");
                // "NaN" in any letter case, or an empty value, becomes 0; any other text must
                // parse as a float.
                item.Pressure = float.Parse((presureVal.ToUpper() == "NAN" || presureVal == "")
                    ? "0": presureVal);
                item.Grade = int.Parse(xe.GetAttribute("grade"));
                // cyclesNo is optional and defaults to 0; grade, downAverage, interval,
                // controlLoad, phase and upAverage are required.
                if (xe.HasAttribute("cyclesNo"))
                {
                    item.Circle = int.Parse(xe.GetAttribute("cyclesNo"));
                }
                else
                {
                    item.Circle = 0;
                }
                item.DownTotalAverage = float.Parse(xe.GetAttribute("downAverage"));
                item.Interval = int.Parse(xe.GetAttribute("interval"));
                item.ControlLoad = float.Parse(xe.GetAttribute("controlLoad"));
                item.Phase = int.Parse(xe.GetAttribute("phase"));
                // An empty time is stored as "0"; any other value is reformatted to "yyyy-MM-dd
                // HH:mm:ss", and text that is not a date throws.
                if (xe.GetAttribute("time") == "")
                {
                    item.Time = "0";
                }
                else
                {
                    item.Time = Convert.ToDateTime(xe.GetAttribute("time")).ToString("yyyy-MM-dd HH:mm:ss");
                }
                item.UpTotalAverage = float.Parse(xe.GetAttribute("upAverage"));

                if (xe.GetAttribute("offsets").Trim() != "")
                {
                    // Unlike the PLT path, empty pieces are not skipped: "1,,2" gives [1, 0, 2],
                    // since failed parses yield 0.
                    string[] items = xe.GetAttribute("offsets").Split(',');
                    foreach (string s in items)
                    {
                        float f = 0.0f;
                        Single.TryParse(s, out f);
                        item.Offsets.Add(f);
                    }
                }
                if (xe.GetAttribute("loads").Trim() != "")
                {
                    string[] items = xe.GetAttribute("loads").Split(',');
                    foreach (string s in items)
                    {
                        float f = 0.0f;
                        Single.TryParse(s, out f);
                        item.LoadVals.Add(f);
                    }
                }

                // Records are kept in file order, and GetCurSampleData relies on the first record
                // being first.
                CurSampleData.Add(item);
            }
        }
    }
}
