/*
 * Reads and writes the PLM form of a test file as an XML document whose root element is SLTFile.
 * getLogger, getOrgTestInformation and getOrgSampleData each take one child section of a loaded
 * document and copy it into Logger, OrgTestInfo and OrgSampleData. Where an original section is
 * absent, the original copy is taken from the current data instead. SavePLMFile and SaveasPLMFile
 * create a fresh document, append the root, and then call the save helpers in a fixed order, so
 * that the sections appear in that order. The save helpers find the root by path, so the root must
 * be appended before any helper runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 存储设备四类数据：设备信息、测试信息、采样数据和系统日志。
    /// 此外，还支持PLM文件的读入和保存，具有原始数据保存功能。
    /// </summary>
    public partial class CPLTData
    {
        #region 测试日志解析(仅PLM)
        /// <summary>
        /// 测试日志
        /// </summary>
        /// <param name="doc"></param>
        private void getLogger(System.Xml.XmlDocument doc)//测试日志
        {
            // The null-conditional makes nodes null when the Log section is missing, and the next
            // check then returns early. A missing section therefore leaves whatever entries Logger
            // already held.
            System.Xml.XmlNodeList nodes = doc.SelectSingleNode("SLTFile/Log")?.ChildNodes;
             if (nodes == null)
                 return;           
             // Clearing happens only after the section is known to exist, so each load replaces
             // the list instead of adding to entries from an earlier file.
             Logger.Clear();
             foreach (System.Xml.XmlNode node in nodes)
             {
                 // Every child of Log must be an element. Any other node type, such as a comment,
                 // makes this cast throw InvalidCastException and stops the read.
                 System.Xml.XmlElement xe = (System.Xml.XmlElement)node;
               
                 CPLTLog log = new CPLTLog();

                 // GetAttribute returns an empty string when the attribute is missing, and
                 // Int32.Parse throws FormatException on it. A log item without seq therefore
                 // fails the whole read, and Logger keeps only the items added before it.
                 log.Seq = Int32.Parse(xe.GetAttribute("seq"));
                 log.Time = xe.GetAttribute("time");
                 // The log text is the element content, not an attribute, which matches how
                 // saveLogger writes each Item.
                 log.Data = xe.InnerText;

                 Logger.Add(log);
             }

            return;
        }
        #endregion

        #region 测试信息的原始数值解析
        /// <summary>
        /// 测试信息
        /// </summary>
        /// <param name="doc">XML文档</param>
        private void getOrgTestInformation(System.Xml.XmlDocument doc)//测试信息
        {
            // 当OrgInformation不存在，将CurTestInfo拷贝给OrgTestInfo
            if ((doc.SelectSingleNode("SLTFile/OrgInformation") == null))
            {
                // When the file has no original section, whatever CurTestInfo holds at the moment
                // of the call becomes the original. Current test information has to be loaded
                // before this method runs for the two copies to match.
                OrgTestInfo = Clone<CPLTTestInfo>(CurTestInfo);
                return;
            }

            // The lists built below are cleared first, so values from an earlier file are not
            // mixed in. Scalar fields are only overwritten when their element appears, so an
            // absent element keeps the previous value.
            System.Xml.XmlNodeList nodes = doc.SelectSingleNode("SLTFile/OrgInformation").ChildNodes;
            if (nodes == null)
                return;

            OrgTestInfo.OffsetSensorIds.Clear();
            OrgTestInfo.OffsetDataSeq.Clear();

            foreach (System.Xml.XmlNode node in nodes)
            {
                System.Xml.XmlElement xe = (System.Xml.XmlElement)node;

                // Each child is matched by element name. Names not listed, such as condition,
                // Omega or MarkPointList written by saveCurTestInformation, fall through to
                // default and are ignored here.
                switch (xe.Name)
                {

                    case "DeviceId":
                        OrgTestInfo.SltId = xe.GetAttribute("value");
                        break;
                    case "SLCId":
                        OrgTestInfo.SlcId = xe.GetAttribute("value");
                        break;
                    case "TestId":
                        // Convert.ToInt32 on the empty string that GetAttribute returns for a
                        // missing value throws FormatException. The same applies to every
                        // Convert.ToInt32 or Convert.ToSingle case below, and the exception leaves
                        // the loop.
                        OrgTestInfo.TestId = Convert.ToInt32(xe.GetAttribute("value"));
                        OrgTestInfo.TestName = xe.GetAttribute("name");
                        break;
                    case "StandardId":
                        OrgTestInfo.StandardId = Convert.ToInt32(xe.GetAttribute("value"));
                        OrgTestInfo.StandardName = xe.GetAttribute("name");
                        break;
                    case "PressureUnitId":
                        OrgTestInfo.UnitId = (EUnitType)Convert.ToInt32(xe.GetAttribute("value"));
                        OrgTestInfo.UnitName = xe.GetAttribute("name");
                        break;
                    case "PressureSensorId":
                        // This is the one numeric field read leniently. A blank or unparsable
                        // value such as "" becomes -1 instead of throwing.
                        OrgTestInfo.PressureSensorId = Int32.TryParse(xe.GetAttribute("value"), out int ret) ? ret : -1;
                        break;
                    case "OffsetSensorId":
                        // Trim is used only for the emptiness test. The split pieces are stored as
                        // they are, so "1, 2" yields "1" and " 2" with its leading space.
                        if (xe.GetAttribute("value").Trim() != "")
                        {
                            string[] strs = xe.GetAttribute("value").Split(',');

                            foreach (string str in strs)
                            {
                                OrgTestInfo.OffsetSensorIds.Add(str);
                            }
                        }
                        break;
                    case "ProjectName":
                        OrgTestInfo.PrjName = xe.GetAttribute("value");
                        break;
                    case "TestTime":
                        string csTestTime = xe.GetAttribute("value");
                        DateTime dcTime = DateTime.Now;
                        // An unparsable time falls back to the current clock time. The stored
                        // string is always re-emitted in the yyyy-MM-dd HH:mm:ss pattern, whatever
                        // format the file used.
                        if (!DateTime.TryParse(csTestTime, out dcTime)) dcTime = DateTime.Now;
                        OrgTestInfo.TestTime = dcTime.ToString("yyyy-MM-dd HH:mm:ss");
                        break;
                    case "PanelType":
                        OrgTestInfo.PanelType = Convert.ToInt32(xe.GetAttribute("value"));
                        OrgTestInfo.PanelName = xe.GetAttribute("name");
                        break;
                    case "PanelArea":
                        OrgTestInfo.PanelArea = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "PileNo":
                        OrgTestInfo.PileNo = xe.GetAttribute("value");
                        break;
                    case "PileLen":
                        OrgTestInfo.PileLen = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "PileDiam":
                        OrgTestInfo.PileDiam = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "DesignLoad":
                        OrgTestInfo.DesignLoad = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "Phase":
                        OrgTestInfo.Phase = Convert.ToInt32(xe.GetAttribute("value"));
                        break;
                    case "Grade":
                        OrgTestInfo.Grade = Convert.ToInt32(xe.GetAttribute("value"));
                        break;
                    case "OffsetNum":
                        OrgTestInfo.OffsetNum = Convert.ToInt32(xe.GetAttribute("value"));
                        break;
                    case "UpOffsetNum":
                        OrgTestInfo.UpOffsetNum = Convert.ToInt32(xe.GetAttribute("value"));
                        break;
                    case "DownOffsetNum":
                        OrgTestInfo.DownOffsetNum = Convert.ToInt32(xe.GetAttribute("value"));
                        break;
                    case "MonitorOffsetNum":
                        OrgTestInfo.MonitorOffsetNum = Convert.ToInt32(xe.GetAttribute("value"));
                        break;
                    case "OffsetDataSeq":                                               
                        // The raw text is kept in OffsetDataSeqStr and the parsed integers go into
                        // OffsetDataSeq. For example, "3,5,7" becomes [3, 5, 7].
                        OrgTestInfo.OffsetDataSeqStr = xe.GetAttribute("value");
                        if (OrgTestInfo.OffsetDataSeqStr.Trim() != "")
                        {                
                            string[] strs = xe.GetAttribute("value").Split(',');
                            foreach (string str in strs)
                            {
                                // Each piece must be an integer. An empty piece, as in "3,,5",
                                // makes Convert.ToInt32 throw FormatException.
                                OrgTestInfo.OffsetDataSeq.Add(Convert.ToInt32(str));
                            }
                        }
                        break;
                    case "pChSensorNo":
                        OrgTestInfo.PChSensorNo = xe.GetAttribute("value");
                        break;
                    case "DeviceOem":
                        OrgTestInfo.DeviceOem = xe.GetAttribute("value");
                        break;
                    case "UserUnit":
                        OrgTestInfo.UserUnit = xe.GetAttribute("value");
                        break;
                    case "UserName":
                        OrgTestInfo.UserName = xe.GetAttribute("value");
                        break;
                    case "Standard":
                        OrgTestInfo.Standard = xe.GetAttribute("value");
                        break;
                    case "PressureId":
                        OrgTestInfo.PressureId = xe.GetAttribute("value");
                        break;
                    case "DeviceRatio":
                        OrgTestInfo.DeviceRatio = xe.GetAttribute("value");
                        break;
                    case "JackRatio":
                        OrgTestInfo.JackRatio = xe.GetAttribute("value");
                        break;
                    case "DevicdType":
                        OrgTestInfo.DevicdType = xe.GetAttribute("value");

                        break;
                    case "OffsetId":
                        OrgTestInfo.OffsetId = xe.GetAttribute("value");
                        break;
                    case "SeriNo":
                        OrgTestInfo.SerioNo = xe.GetAttribute("value");
                        break;
                    case "PressConvertRatio":
                        OrgTestInfo.PressConvertRatio = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "MaxLoad":
                        OrgTestInfo.MaxLoad = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "MaxOffset":
                        OrgTestInfo.MaxOffset = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "OriginGOffset":                  
                    // A new list is assigned each time this element is seen, so a blank value
                    // leaves an empty list. That empty list triggers the fallback after the loop.
                    OrgTestInfo.OriginGOffset = new List<float>();
                        string strOriginGOffset = xe.GetAttribute("value").Trim();
                        if (strOriginGOffset != null && strOriginGOffset!= "")
                        {                           
                            string[] originGOffsetStrs = strOriginGOffset.Split(',');
                            foreach (string originGOffsetStr in originGOffsetStrs)
                            {
                              // Each comma-separated piece must be a number. For example,
                              // "0.5,1.2" gives [0.5, 1.2], and a non-numeric piece throws.
                              OrgTestInfo.OriginGOffset.Add(Convert.ToSingle(originGOffsetStr));
                            }
                        }
                        break;                       
                    case "Reverse":
                        // Convert.ToBoolean accepts "True" or "False" in any case, which is what
                        // bool.ToString writes. Anything else throws FormatException.
                        OrgTestInfo.Reverse = Convert.ToBoolean(xe.GetAttribute("value"));
                        break;
                    case "jackK":
                        OrgTestInfo.JackK = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                    case "jackB":
                        OrgTestInfo.JackB = Convert.ToSingle(xe.GetAttribute("value"));
                        break;
                  case "pressureSensorType":// 压力传感器类型 应变式/压阻式
                       // Convert.ToUInt32 rejects negative text with an OverflowException.
                       OrgTestInfo.sensorPressureType = Convert.ToUInt32(xe.GetAttribute("value"));
                       break;
                    case "sensorForce":                  
                        // The list is cleared before parsing, so a repeated element replaces the
                        // earlier values instead of adding to them.
                        OrgTestInfo.sensorForceInfoStrs.Clear();
                        string sensorForceStr = xe.GetAttribute("value").Trim();
                        if (sensorForceStr != null && sensorForceStr != "")
                        {
                            string[] sensorForceStrs = sensorForceStr.Split(',');
                            foreach (string s in sensorForceStrs)
                            {                                
                                // Each value must fit a 16-bit signed integer, from -32768 to
                                // 32767. A larger value, for example 40000, throws
                                // OverflowException.
                                OrgTestInfo.sensorForceInfoStrs.Add(Convert.ToInt16(s));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // 当OriginGOffset为空时则读出
            if (OrgTestInfo.OriginGOffset.Count == 0)
            {
                // This runs whenever the list is empty after the loop, either because the value
                // was blank or because the list was already empty. Fallback values then come from
                // initOriginGOffsets for the current file name.
                OrgTestInfo.OriginGOffset = initOriginGOffsets(FileName);
            }

            return;
        }
        #endregion



        #region 采样数据原始数据的读取（PLM）
        /// <summary>
        /// 采样数据原始数据
        /// </summary>
        /// <param name="doc">XML文档</param>
        private void getOrgSampleData(System.Xml.XmlDocument doc)//采样数据原始数据
        {
            // 当OrgSampleData不存在，将CurSampleData拷贝给OrgSampleData
            if ((doc.SelectSingleNode("SLTFile/OrgSampleData") == null))
            {
                // When there is no original sample section, the original sample list is taken from
                // whatever CurSampleData holds at call time.
                OrgSampleData = Clone<List<CPLTRecord>>(CurSampleData);
                return;
            }

            // OrgSampleData is cleared only when the section exists, so each Record child maps to
            // exactly one new CPLTRecord.
            System.Xml.XmlNodeList nodes = doc.SelectSingleNode("SLTFile/OrgSampleData").ChildNodes;
            if (nodes == null)
                return;

            OrgSampleData.Clear();

            foreach (System.Xml.XmlNode node in nodes)
            {
                // As with the log, each child must be an element, or the cast throws
                // InvalidCastException.
                System.Xml.XmlElement xe = (System.Xml.XmlElement)node;

                CPLTRecord sample = new CPLTRecord();

                // Fresh lists are created per record, so blank offsets or loads attributes leave
                // empty lists rather than null.
                sample.Offsets = new List<float>();
                sample.LoadVals = new List<float>();

                sample.SampleLoad = Convert.ToSingle(xe.GetAttribute("readLoad"));

                string strPressure = xe.GetAttribute("pressure_val");
                // A blank pressure_val is read as 0, so a record written without pressure still
                // loads. For example, "" becomes 0.0.
                sample.Pressure = Convert.ToSingle(strPressure == "" ? "0" : strPressure);

                sample.Grade = Convert.ToInt32(xe.GetAttribute("grade"));
                // cyclesNo is optional and defaults to 0 when absent. The other numeric attributes
                // are mandatory, and a missing one throws FormatException.
                if (xe.HasAttribute("cyclesNo"))
                    sample.Circle = Convert.ToInt32(xe.GetAttribute("cyclesNo"));
                else
                    sample.Circle = 0;
                sample.DownTotalAverage = Convert.ToSingle(xe.GetAttribute("downAverage"));
                sample.Interval = Convert.ToInt32(xe.GetAttribute("interval"));

                sample.ControlLoad = Convert.ToSingle(xe.GetAttribute("controlLoad"));
                sample.Phase = Convert.ToInt32(xe.GetAttribute("phase"));
                sample.Time = xe.GetAttribute("time");
                sample.UpTotalAverage = Convert.ToSingle(xe.GetAttribute("upAverage"));

                // Offset and load lists are stored as comma-joined text, for example "1.5,2,3" for
                // three values.
                if (xe.GetAttribute("offsets").Trim() != "")
                {
                    string[] tmpOffsets = xe.GetAttribute("offsets").Split(',');
                    foreach (string s in tmpOffsets)
                    {
                        float ret = 0;
                        // float.TryParse sets ret to 0 on failure, so a bad piece becomes 0
                        // instead of aborting. For example, "1.5,x,2" gives [1.5, 0, 2], and the
                        // list length always equals the piece count.
                        float.TryParse(s, out ret);
                        sample.Offsets.Add(ret);
                    }
                }

                if (xe.GetAttribute("loads").Trim() != "")
                {
                    string[] tmpLoadVals = xe.GetAttribute("loads").Split(',');
                    foreach (string s in tmpLoadVals)
                    {
                        float ret = 0;
                        float.TryParse(s, out ret);
                        sample.LoadVals.Add(ret);
                    }
                }

                // Records are appended in document order, so the list keeps the sequence in which
                // the file stored them.
                OrgSampleData.Add(sample);
            }

            return;
        }
        #endregion

        #region 读/写PLM文件
        /// <summary>
        /// 保存PLM文件(PLM文件的后缀为".PLM")
        /// </summary>
        public bool SavePLMFile()
        {
            try
            {
                // A new document is built on every save, so the file is written from the in-memory
                // data only and nothing is merged from an existing file.
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                // The declaration is appended before the root element so that it is the first node
                // of the saved file.
                System.Xml.XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(declaration);

                // The save helpers locate this root through SelectSingleNode("SLTFile"), so it
                // must be appended before any of them is called.
                System.Xml.XmlElement xmlesltdoc = doc.CreateElement("", "SLTFile", "");
                doc.AppendChild(xmlesltdoc);

                // The call order fixes the section order in the file: Information, SampleData,
                // Log, then the original sections.
                saveCurTestInformation(ref doc);                 // 测试信息文件

                saveCurSampleData(ref doc);                       // 采样数据文件
                saveLogger(ref doc);                                    // 日志

                saveOrgTestInformation(ref doc);                // 原始测试信息文件
                saveOrgSampleData(ref doc);                       // 采样数据原始数据文件
                // The extension is forced to .PLM, so "test.slt" is written as "test.PLM" beside
                // the source file.
                doc.Save(System.IO.Path.ChangeExtension(FileName, ".PLM"));
            }
            catch (Exception ex)
            {
                // Any exception during building or writing shows a message box with the resource
                // text followed by the exception message. The method then returns false instead of
                // rethrowing.
                System.Windows.Forms.MessageBox.Show(SelvaDex.Properties.Resources.Content6 + ex.Message, SelvaDex.Properties.Resources.Content5, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 另存PLM文件(PLM文件的后缀为".PLM"),增加日志
        /// </summary>
        /// <param name="fileName">PLM文件名</param>
        public bool SaveasPLMFile(string fileName)
        {
            try
            {
                // The document is built the same way as SavePLMFile, but the target path is used
                // as given, without changing its extension.
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                System.Xml.XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(declaration);

                System.Xml.XmlElement xmlesltdoc = doc.CreateElement("", "SLTFile", "");
                doc.AppendChild(xmlesltdoc);

                // Current information and samples go under their default element names,
                // Information and SampleData.
                saveCurTestInformation(ref doc);                 // 测试信息文件

                saveCurSampleData(ref doc);                       // 采样数据文件

                // 日志模块
                var ndRoot = doc.SelectSingleNode("SLTFile");
                // Only an empty Log element is written here, so entries held in Logger are not
                // copied into the saved file.
                var xeLog= doc.CreateElement("Log");
                ndRoot.AppendChild(xeLog);

                // The original-information section is produced by the current-information writer
                // under another name. Its values therefore come from CurTestInfo, not OrgTestInfo.
                saveCurTestInformation(ref doc, "OrgInformation");   // 原始测试信息文件
                // This writes OrgSampleData only when the last controller's SysDataRecovery is on.
                // Otherwise CurSampleData is written under the OrgSampleData name.
                saveCurSampleData(ref doc, "OrgSampleData");              // 采样数据原始数据文件

                // doc.Save overwrites any existing file at fileName.
                doc.Save(fileName);
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in SavePLMFile, with a message box and a
                // false result.
                System.Windows.Forms.MessageBox.Show(SelvaDex.Properties.Resources.Content6 + ex.Message,
                    SelvaDex.Properties.Resources.Content5, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }
        #endregion

        #region 保存信息
        /// <summary>
        /// 保存测试信息
        /// </summary>
        /// <param name="doc">XML文档</param>
        private void saveCurTestInformation(ref System.Xml.XmlDocument doc, string elementName = "Information")//测试信息,针对修改过的数据重新保存
        {
            // The root must already be in the document. If it is not, xn1 is null and AppendChild
            // throws NullReferenceException.
            System.Xml.XmlNode xn1 = doc.SelectSingleNode("SLTFile");
            // The elementName parameter lets the same writer produce either the Information
            // section or, when called from SaveasPLMFile, the OrgInformation section.
            System.Xml.XmlElement xe1 = doc.CreateElement(elementName);
            xn1.AppendChild(xe1);

            System.Xml.XmlElement xe2 = null;
            string strTmp;

            xe2 = doc.CreateElement("DeviceId");
            xe2.SetAttribute("value", CurTestInfo.SltId);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("SLCId");
            xe2.SetAttribute("value", CurTestInfo.SlcId);
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("TestId");
            xe2.SetAttribute("value", CurTestInfo.TestId.ToString());
            xe2.SetAttribute("name", CurTestInfo.TestName);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("StandardId");
            xe2.SetAttribute("value", CurTestInfo.StandardId.ToString());
            xe2.SetAttribute("name", CurTestInfo.StandardName);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PressureUnitId");
            // The unit enum is stored as its integer value, which getOrgTestInformation casts back
            // to EUnitType.
            xe2.SetAttribute("value", ((int)CurTestInfo.UnitId).ToString());
            xe2.SetAttribute("name", CurTestInfo.UnitName);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PressureSensorId");
            xe2.SetAttribute("value", CurTestInfo.PressureSensorId.ToString());
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("OffsetSensorId");

            // The sensor ids are joined with commas, so ["1","2"] becomes "1,2" and an empty list
            // becomes "". The reader skips blank values.
            strTmp = string.Join(",", CurTestInfo.OffsetSensorIds.ToArray());
            xe2.SetAttribute("value", strTmp);
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("ProjectName");
            xe2.SetAttribute("value", CurTestInfo.PrjName);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("SeriNo");
            xe2.SetAttribute("value", CurTestInfo.SerioNo);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PressConvertRatio");
            xe2.SetAttribute("value", CurTestInfo.PressConvertRatio.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("TestTime");
            xe2.SetAttribute("value", CurTestInfo.TestTime);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PanelType");
            xe2.SetAttribute("value", CurTestInfo.PanelType.ToString());
            xe2.SetAttribute("name", CurTestInfo.PanelName);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PanelArea");
            xe2.SetAttribute("value", CurTestInfo.PanelArea.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PileNo");
            xe2.SetAttribute("value", CurTestInfo.PileNo);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PileLen");
            xe2.SetAttribute("value", CurTestInfo.PileLen.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PileDiam");
            xe2.SetAttribute("value", CurTestInfo.PileDiam.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("Omega");
            xe2.SetAttribute("value", CurTestInfo.Omega.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("UpPileLength");
            xe2.SetAttribute("value", CurTestInfo.UpPileLength.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("Ep");
            xe2.SetAttribute("value", CurTestInfo.Ep.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PileDensity");
            xe2.SetAttribute("value", CurTestInfo.PileDensity.ToString());
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("DesignLoad");
            xe2.SetAttribute("value", CurTestInfo.DesignLoad.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("Phase");
            xe2.SetAttribute("value", CurTestInfo.Phase.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("Grade");
            xe2.SetAttribute("value", CurTestInfo.Grade.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("OffsetNum");
            xe2.SetAttribute("value", CurTestInfo.OffsetNum.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("UpOffsetNum");
            xe2.SetAttribute("value", CurTestInfo.UpOffsetNum.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("DownOffsetNum");
            xe2.SetAttribute("value", CurTestInfo.DownOffsetNum.ToString());
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("MonitorOffsetNum");
            xe2.SetAttribute("value", CurTestInfo.MonitorOffsetNum.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("OffsetDataSeq");

            // OffsetDataSeqStr is rebuilt from OffsetDataSeq on every save, so this write also
            // changes CurTestInfo itself.
            CurTestInfo.OffsetDataSeqStr = "";
            foreach (int se in this.CurTestInfo.OffsetDataSeq)
            {
                CurTestInfo.OffsetDataSeqStr = CurTestInfo.OffsetDataSeqStr + se + ",";         
            }
          
            // TrimEnd removes the trailing comma. For example, [3, 5, 7] gives "3,5,7,", which
            // becomes "3,5,7", and an empty list gives "".
            CurTestInfo.OffsetDataSeqStr = CurTestInfo.OffsetDataSeqStr.TrimEnd(',');
            xe2.SetAttribute("value", CurTestInfo.OffsetDataSeqStr);
            xe1.AppendChild(xe2);
  
            xe2 = doc.CreateElement("pChSensorNo");
            xe2.SetAttribute("value", CurTestInfo.PChSensorNo);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("DeviceOem");
            xe2.SetAttribute("value", CurTestInfo.DeviceOem);
            xe1.AppendChild(xe2);
            // The condition element carries the same Standard value as the Standard element
            // written below it.
            xe2 = doc.CreateElement("condition");
            xe2.SetAttribute("value", CurTestInfo.Standard);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("UserUnit");
            xe2.SetAttribute("value", CurTestInfo.UserUnit);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("UserName");
            xe2.SetAttribute("value", CurTestInfo.UserName);
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("Standard");
            xe2.SetAttribute("value", CurTestInfo.Standard);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("PressureId");
            xe2.SetAttribute("value", CurTestInfo.PressureId);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("DeviceRatio");
            xe2.SetAttribute("value", CurTestInfo.DeviceRatio);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("JackRatio");
            xe2.SetAttribute("value", CurTestInfo.JackRatio);
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("DevicdType");
            xe2.SetAttribute("value", CurTestInfo.DevicdType);
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("OffsetId");
            xe2.SetAttribute("value", CurTestInfo.OffsetId);
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("MaxLoad");
            xe2.SetAttribute("value", CurTestInfo.MaxLoad.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("MaxOffset");
            xe2.SetAttribute("value", CurTestInfo.MaxOffset.ToString());
            xe1.AppendChild(xe2);


            xe2 = doc.CreateElement("OriginGOffset");
            strTmp = "";
            // A null list is replaced by an empty one on CurTestInfo itself, so later code sees a
            // list instead of null.
            if (CurTestInfo.OriginGOffset == null)
            {
                CurTestInfo.OriginGOffset = new List<float>();
            }
            if (CurTestInfo.OriginGOffset.Count != 0)
            {
                for (int i = 0; i < CurTestInfo.OriginGOffset.Count; i++)
                {
                    // Each value is followed by a comma, and the Substring below drops the last
                    // one. For example, [0.5, 1.2] gives "0.5,1.2".
                    strTmp = strTmp + CurTestInfo.OriginGOffset[i].ToString() + ",";                  
                }
                // This trim runs only when at least one value was added, so the string is never
                // shorter than one character here.
                strTmp = strTmp.Substring(0, strTmp.Length - 1);
            }
            xe2.SetAttribute("value", strTmp);
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("MarkPointList");
            strTmp = "";
            string strPoint = "";
            // As with OriginGOffset, a null mark list is replaced on CurTestInfo with an empty
            // list before serializing.
            if (CurTestInfo.MarkPointList == null)
            {
                CurTestInfo.MarkPointList = new List<CPLTMarkPoint>();
            }
            if (CurTestInfo.MarkPointList.Count != 0)
            {
                for (int i = 0; i < CurTestInfo.MarkPointList.Count; i++)
                {
                    strPoint = "";
                    // Each mark becomes ten comma-separated fields in this order: up X, up Y, up
                    // offset, up load, down X, down Y, down offset, down load, unit name and mark
                    // type.
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].UpMarkPoint.Point.X.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].UpMarkPoint.Point.Y.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].UpMarkPoint.Offset.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].UpMarkPoint.Load.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].DownMarkPoint.Point.X.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].DownMarkPoint.Point.Y.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].DownMarkPoint.Offset.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].DownMarkPoint.Load.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].UnitName + ",";
                    strPoint = strPoint + CurTestInfo.MarkPointList[i].MarkType;

                    // Marks are separated by semicolons, so two marks give "a0,...,a9;b0,...,b9"
                    // once the final semicolon is removed.
                    strTmp = strTmp + strPoint + ";";
                }
                // This removes only the trailing semicolon and runs only for a non-empty list.
                strTmp = strTmp.Substring(0, strTmp.Length - 1);
            }
            xe2.SetAttribute("value", strTmp);
            xe1.AppendChild(xe2);

            // The economic mark list uses the same ten-field, semicolon-separated layout as
            // MarkPointList.
            xe2 = doc.CreateElement("EcoMarkPointList");
            strTmp = "";
            strPoint = "";
            if (CurTestInfo.EcoMarkPointList == null)
            {
                CurTestInfo.EcoMarkPointList = new List<CPLTMarkPoint>();
            }
            if (CurTestInfo.EcoMarkPointList.Count != 0)
            {
                for (int i = 0; i < CurTestInfo.EcoMarkPointList.Count; i++)
                {
                    strPoint = "";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].UpMarkPoint.Point.X.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].UpMarkPoint.Point.Y.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].UpMarkPoint.Offset.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].UpMarkPoint.Load.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].DownMarkPoint.Point.X.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].DownMarkPoint.Point.Y.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].DownMarkPoint.Offset.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].DownMarkPoint.Load.ToString() + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].UnitName + ",";
                    strPoint = strPoint + CurTestInfo.EcoMarkPointList[i].MarkType;

                    strTmp = strTmp + strPoint + ";";
                }
                strTmp = strTmp.Substring(0, strTmp.Length - 1);
            }
            xe2.SetAttribute("value", strTmp);
            xe1.AppendChild(xe2);

            xe2 = doc.CreateElement("Reverse");
            xe2.SetAttribute("value", CurTestInfo.Reverse.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("jackK");
            xe2.SetAttribute("value", CurTestInfo.JackK.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("jackB");
            xe2.SetAttribute("value", CurTestInfo.JackB.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("pressureSensorType");
            xe2.SetAttribute("value", CurTestInfo.sensorPressureType.ToString());
            xe1.AppendChild(xe2);
            xe2 = doc.CreateElement("sensorForce");
            strTmp = "";
            // This list is read without a null replacement, unlike the lists above. It is joined
            // with commas, so [1, 2, 3] gives "1,2,3".
            if (CurTestInfo.sensorForceInfoStrs.Count != 0)
            {
                for (int i = 0; i < CurTestInfo.sensorForceInfoStrs.Count; i++)
                {
                   strTmp = strTmp + CurTestInfo.sensorForceInfoStrs[i].ToString() + ",";               
                }
                // This drops the trailing comma added after the last value.
                strTmp = strTmp.Substring(0, strTmp.Length - 1);
            }
            xe2.SetAttribute("value", strTmp);
            xe1.AppendChild(xe2);
        }

        /// <summary>
        /// 保存采样数据
        /// </summary>
        /// <param name="doc">XML文档</param>
        private void saveCurSampleData(ref System.Xml.XmlDocument doc, string elementName = "SampleData")//采样数据
        {
            // The elementName parameter selects SampleData or OrgSampleData. The root must already
            // exist, for the same reason as in saveCurTestInformation.
            System.Xml.XmlNode xn1 = doc.SelectSingleNode("SLTFile");
            System.Xml.XmlElement xe1 = doc.CreateElement(elementName);
            xn1.AppendChild(xe1);

            // Last() is evaluated on every call, so lstCPLTControllerInstance must hold at least
            // one controller. An empty list makes LINQ's Last throw InvalidOperationException.
            System.Xml.XmlElement xe2 = null;
            // 针对OrgSampleData特殊处理，数据恢复开启时保存原始数据
            if ((CPLTController.lstCPLTControllerInstance.Last().SystemConfig.SysDataRecovery) && (elementName == "OrgSampleData"))
            {
                string[] osStrsOffset, osStrsLoad;
                foreach (CPLTRecord csd in OrgSampleData)
                {
                    xe2 = doc.CreateElement("Record");
                    xe2.SetAttribute("readLoad", csd.SampleLoad.ToString());
                    xe2.SetAttribute("pressure_val", csd.Pressure.ToString());
                    xe2.SetAttribute("grade", csd.Grade.ToString());
                    xe2.SetAttribute("cyclesNo", csd.Circle.ToString());
                    xe2.SetAttribute("downAverage", csd.DownTotalAverage.ToString());
                    xe2.SetAttribute("interval", csd.Interval.ToString());

                    xe2.SetAttribute("controlLoad", csd.ControlLoad.ToString());
                    xe2.SetAttribute("phase", csd.Phase.ToString());
                    xe2.SetAttribute("time", csd.Time);
                    xe2.SetAttribute("upAverage", csd.UpTotalAverage.ToString());

                    // Each value is formatted with ToString and joined with commas, for example
                    // [1.5, 2] giving "1.5,2". getOrgSampleData splits the same text back into
                    // floats.
                    osStrsOffset = new string[csd.Offsets.Count];
                    for (int i = 0; i < csd.Offsets.Count; i++)
                        osStrsOffset[i] = csd.Offsets[i].ToString();

                    // An empty Offsets list writes "", which the reader treats as no values.
                    xe2.SetAttribute("offsets", string.Join(",", osStrsOffset));

                    osStrsLoad = new string[csd.LoadVals.Count];
                    for (int i = 0; i < csd.LoadVals.Count; i++)
                        osStrsLoad[i] = csd.LoadVals[i].ToString();
                    xe2.SetAttribute("loads", string.Join(",", osStrsLoad));

                    xe1.AppendChild(xe2);
                }
            }
            else
            {
                string[] csStrsOffset, csStrsLoad;
                // This branch serves both the SampleData section and the OrgSampleData section
                // when data recovery is off. The attribute set matches the recovery branch, so
                // both read back the same way.
                foreach (CPLTRecord csd in CurSampleData)
                {
                    xe2 = doc.CreateElement("Record");
                    xe2.SetAttribute("readLoad", csd.SampleLoad.ToString());
                    xe2.SetAttribute("pressure_val", csd.Pressure.ToString());
                    xe2.SetAttribute("grade", csd.Grade.ToString());
                    xe2.SetAttribute("cyclesNo", csd.Circle.ToString());
                    xe2.SetAttribute("downAverage", csd.DownTotalAverage.ToString());
                    xe2.SetAttribute("interval", csd.Interval.ToString());

                    xe2.SetAttribute("controlLoad", csd.ControlLoad.ToString());
                    xe2.SetAttribute("phase", csd.Phase.ToString());
                    xe2.SetAttribute("time", csd.Time);
                    xe2.SetAttribute("upAverage", csd.UpTotalAverage.ToString());

                    csStrsOffset = new string[csd.Offsets.Count];
                    for (int i = 0; i < csd.Offsets.Count; i++)
                        csStrsOffset[i] = csd.Offsets[i].ToString();
                    // This mirrors the recovery branch, producing an empty string for an empty
                    // list and comma-joined text otherwise.
                    xe2.SetAttribute("offsets", string.Join(",", csStrsOffset));

                    csStrsLoad = new string[csd.LoadVals.Count];
                    for (int i = 0; i < csd.LoadVals.Count; i++)
                        csStrsLoad[i] = csd.LoadVals[i].ToString();
                    xe2.SetAttribute("loads", string.Join(",", csStrsLoad));

                    xe1.AppendChild(xe2);
                }            
            }           
        }

        /// <summary>
        /// 保存测试日志
        /// </summary>
        /// <param name="doc">Xml文档数据格式</param>
        private void saveLogger(ref System.Xml.XmlDocument doc)//保存日志
        {
            // A new Log element is always appended, so calling this twice on one document would
            // give two Log sections.
            System.Xml.XmlNode xeRoot = doc.SelectSingleNode("SLTFile");
            System.Xml.XmlElement xeLogger = doc.CreateElement("Log");
            xeRoot.AppendChild(xeLogger);

            // The entry count is written through NorriRa.WriteLine before the items are
            // serialized.
            NorriRa.WriteLine("saveLogger Logger.Count={0}", Logger.Count);
            foreach (CPLTLog csd in Logger)
            {
                System.Xml.XmlElement xeItem = doc.CreateElement("Item");
                // seq, time and the text content are the same three parts that getLogger reads
                // back, so a saved log loads in the same order.
                xeItem.SetAttribute("seq", csd.Seq.ToString());
                xeItem.SetAttribute("time", csd.Time);
                xeItem.InnerText = csd.Data;

                xeLogger.AppendChild(xeItem);
            }
        }
        #endregion
    }
}
