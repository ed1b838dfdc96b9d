/*
 * Holds the editing operations on the current test's in-memory records and settings, plus two
 * helpers that write the original test information and original sample records into an XML
 * document. The save helpers each look up an SLTFile root that the caller has already put in the
 * document, and append one section built from OrgTestInfo or OrgSampleData. The editing methods
 * change CurTestInfo and the CurSampleData list, where Phase, Grade and Circle identify a record.
 * Several of them skip or keep the record at index 0. Most then call reCalculateRecordTime,
 * CalEveryRecord and AddLog so that derived values and the change log follow the edit. The
 * pressure and paste methods only update values directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using SelvaDex.Properties;


namespace SelvaDex
{
    public partial class CPLTData
    {
        /// <summary>
        /// Appends an OrgInformation element under SLTFile with one child per field of OrgTestInfo.
        /// Each child carries the value in a "value" attribute, and some also carry a display
        /// "name". Element names such as SeriNo, DevicdType and jackK form the file format, so they
        /// must keep their exact spelling even where it differs from the property names. Numeric
        /// fields are written with their default ToString.
        /// </summary>
        private void saveOrgTestInformation(ref XmlDocument doc)
        {
            // The SLTFile element must already exist. SelectSingleNode returns null when it is
            // absent, and the AppendChild call below would then fail.
            XmlNode root = doc.SelectSingleNode("SLTFile");
            XmlElement xe1 = doc.CreateElement("OrgInformation");
            root.AppendChild(xe1);

            XmlElement eleOrgInfo = doc.CreateElement("DeviceId");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.SltId);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("SLCId");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.SlcId);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("TestId");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.TestId.ToString());
            eleOrgInfo.SetAttribute("name", OrgTestInfo.TestName);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("StandardId");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.StandardId.ToString());
            eleOrgInfo.SetAttribute("name", OrgTestInfo.StandardName);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PressureUnitId");
            eleOrgInfo.SetAttribute("value", ((int)OrgTestInfo.UnitId).ToString());
            eleOrgInfo.SetAttribute("name", OrgTestInfo.UnitName);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PressureSensorId");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PressureSensorId.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("OffsetSensorId");
            // Joins the offset sensor ids with commas, so ids "1", "2" and "3" become "1,2,3". An
            // empty list gives an empty attribute.
            string offsetIds = String.Join(",", OrgTestInfo.OffsetSensorIds.ToArray());
            eleOrgInfo.SetAttribute("value", offsetIds);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("ProjectName");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PrjName);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("SeriNo");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.SerioNo);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PressConvertRatio");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PressConvertRatio.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("TestTime");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.TestTime);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PanelType");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PanelType.ToString());
            eleOrgInfo.SetAttribute("name", OrgTestInfo.PanelName);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PanelArea");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PanelArea.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PileNo");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PileNo);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PileLen");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PileLen.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PileDiam");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PileDiam.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("DesignLoad");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.DesignLoad.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("Phase");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.Phase.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("Grade");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.Grade.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("OffsetNum");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.OffsetNum.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("UpOffsetNum");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.UpOffsetNum.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("DownOffsetNum");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.DownOffsetNum.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("MonitorOffsetNum");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.MonitorOffsetNum.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("OffsetDataSeq");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.OffsetDataSeqStr);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("pChSensorNo");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PChSensorNo);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("DeviceOem");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.DeviceOem);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("UserUnit");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.UserUnit);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("UserName");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.UserName);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("Standard");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.Standard);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("PressureId");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.PressureId);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("DeviceRatio");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.DeviceRatio);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("JackRatio");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.JackRatio);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("DevicdType");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.DevicdType);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("OffsetId");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.OffsetId);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("MaxLoad");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.MaxLoad.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("MaxOffset");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.MaxOffset.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("OriginGOffset");
            // Builds a comma list by adding ", " after each item and then cutting the last
            // character. For example, 0.5 and 1.2 become "0.5,1.2,". Trimming that gives
            // "0.5,1.2".
            string originGOffset="";
            // The count check keeps Substring from running on an empty string, where Length - 1
            // would be -1. An empty list is written as "".
            if (OrgTestInfo.OriginGOffset.Count != 0)
            {
                for (int i = 0; i < OrgTestInfo.OriginGOffset.Count; i++)
                {
                    originGOffset = originGOffset + OrgTestInfo.OriginGOffset[i].ToString() + ",";
                }
                originGOffset = originGOffset.Substring(0, originGOffset.Length - 1);
            }
            eleOrgInfo.SetAttribute("value", originGOffset);
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("Reverse");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.Reverse.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("jackK");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.JackK.ToString());
            xe1.AppendChild(eleOrgInfo);
            eleOrgInfo = doc.CreateElement("jackB");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.JackB.ToString());
            xe1.AppendChild(eleOrgInfo);

            eleOrgInfo = doc.CreateElement("pressureSensorType");
            eleOrgInfo.SetAttribute("value", OrgTestInfo.sensorPressureType.ToString());
            xe1.AppendChild(eleOrgInfo);
            // Uses the same build-then-trim comma list as OriginGOffset, applied to the force
            // sensor strings.
            eleOrgInfo = doc.CreateElement("sensorForce");
            string sensorForce = "";
            if (OrgTestInfo.sensorForceInfoStrs.Count != 0)
            {
                for (int i = 0; i < OrgTestInfo.sensorForceInfoStrs.Count; i++)
                {
                    sensorForce = sensorForce + OrgTestInfo.sensorForceInfoStrs[i].ToString() + ",";
                }
                sensorForce = sensorForce.Substring(0, sensorForce.Length - 1);
            }
            eleOrgInfo.SetAttribute("value", sensorForce);
            xe1.AppendChild(eleOrgInfo);
            
        }
        /// <summary>
        /// Appends an OrgSampleData element under SLTFile with one Record child per entry of
        /// OrgSampleData, in list order. An empty list leaves the section with no children.
        /// </summary>
        private void saveOrgSampleData(ref XmlDocument doc)
        {
            XmlNode root = doc.SelectSingleNode("SLTFile");
            XmlElement xe1 = doc.CreateElement("OrgSampleData");
            root.AppendChild(xe1);
            XmlElement eleOrgSample;
            foreach (CPLTRecord record in OrgSampleData)
            {
                eleOrgSample = doc.CreateElement("Record");
                // Attribute names differ from the property names they store (SampleLoad is written
                // as readLoad, Pressure as pressure_val, Circle as cyclesNo). Keep these spellings
                // to stay compatible with the file layout.
                eleOrgSample.SetAttribute("readLoad", record.SampleLoad.ToString());
                eleOrgSample.SetAttribute("pressure_val", record.Pressure.ToString());

                eleOrgSample.SetAttribute("grade", record.Grade.ToString());
                eleOrgSample.SetAttribute("cyclesNo", record.Circle.ToString());
                eleOrgSample.SetAttribute("downAverage", record.DownTotalAverage.ToString());
                eleOrgSample.SetAttribute("interval", record.Interval.ToString());
                eleOrgSample.SetAttribute("controlLoad", record.ControlLoad.ToString());
                eleOrgSample.SetAttribute("phase", record.Phase.ToString());
                eleOrgSample.SetAttribute("time", record.Time);
                eleOrgSample.SetAttribute("upAverage", record.UpTotalAverage.ToString());
                // Each sensor offset is formatted one by one and joined with commas, so three
                // offsets give "a,b,c". A record with no offsets writes an empty attribute.
                string[] offsets = new string[record.Offsets.Count];
                for(int i = 0;i<record.Offsets.Count;i++)
                {
                    offsets[i] = record.Offsets[i].ToString();
                }
                eleOrgSample.SetAttribute("offsets", string.Join(",", offsets));
                // Per-record load values are written as a second comma list, built the same way as
                // the offsets.
                string[] loadVals = new string[record.LoadVals.Count];
                for(int i=0;i<record.LoadVals.Count;i++)
                {
                    loadVals[i] = record.LoadVals[i].ToString();
                }
                eleOrgSample.SetAttribute("loads", string.Join(",", loadVals));
                xe1.AppendChild(eleOrgSample);
            }
        }

        /// <summary>
        /// Replaces the test time and then recomputes record times from index 0, followed by the
        /// per-record calculations.
        /// </summary>
        public void SetTestTime(string testTime)
        {
            // The log text is built before the assignment so that it still captures the old time
            // next to the new one.
            string log = string.Format("测试时间由{0}改为{1}",CurTestInfo.TestTime,testTime);
            CurTestInfo.TestTime = testTime;
            AddLog(log);
            reCalculateRecordTime(0);
            CalEveryRecord();
        }

        /// <summary>
        /// 按采样间隔表修改记录间隔：每个加载级的第 k 条记录取加载间隔 k，卸载级取卸载间隔 k（超出表长取最后一个），再重算记录时间
        /// </summary>
        public void SetSamplingInterval(int[] loadIntervals, int[] unloadIntervals)
        {
            // k is the position of the current record inside its run of consecutive records that
            // share Grade and Phase. It restarts at 0 whenever either value changes.
            int k = 0;
            // 起始记录（第 0 条）保留其间隔，第一级从试验开始计时
            for (int i = 1; i < CurSampleData.Count; i++)
            {
                CPLTRecord record = CurSampleData[i];
                // When record 1 shares Grade and Phase with record 0, k becomes 1, so record 1
                // takes the second table entry. With a load table {5, 5, 10, 15}, a grade of six
                // records gets intervals 5, 5, 10, 15, 15, 15.
                k = (i > 0 && record.Grade == CurSampleData[i - 1].Grade && record.Phase == CurSampleData[i - 1].Phase) ? k + 1 : 0;
                // Phase 0 picks the loading table. Any other phase value picks the unloading
                // table.
                int[] intervals = record.Phase == 0 ? loadIntervals : unloadIntervals;
                // Math.Min clamps k to the last entry, so tables may be shorter than a grade. Each
                // table needs at least one entry, or the index becomes -1.
                record.Interval = intervals[Math.Min(k, intervals.Length - 1)];
            }
            AddLog("修改采样间隔");
            reCalculateRecordTime(0);
            CalEveryRecord();
        }

        /// <summary>
        /// Stores a new panel area and, when the unit is kPa, recomputes each record's Pressure
        /// from load times area through the jack line.
        /// </summary>
        public void PanelAreaChanged(float area)
        {
            // Zero or negative areas are ignored entirely; the stored area and pressures stay
            // unchanged.
            if (area <= 0) return;
            CurTestInfo.PanelArea = area;
            // For other units, Pressure does not depend on area, which matches SetJackFactor using
            // an area of 1 outside kPa.
            if (CurTestInfo.UnitId == EUnitType.kPa)
            {
                for (int i = 1; i < CurSampleData.Count; i++)
                {
                    CPLTRecord recordData = CurSampleData[i];
                    // Inverts the jack line load = K * pressure + B. For example, SampleLoad 200
                    // with area 0.5 gives 100. With B = 2 and K = 0.05, that yields (100 - 2) /
                    // 0.05 = 1960. Record 0 is not touched. A K of 0 produces infinity or NaN
                    // rather than an exception, because this is float division.
                    recordData.Pressure = (recordData.SampleLoad * area - CurTestInfo.JackB) / CurTestInfo.JackK;
                }
            }
        }

        /// <summary>
        /// Stores new jack coefficients and recomputes Pressure for every record after index 0,
        /// using the same formula as PanelAreaChanged.
        /// </summary>
        public void SetJackFactor(float jackk,float jackb)
        {
            CurTestInfo.JackK = jackk;
            CurTestInfo.JackB = jackb;
            // An area of 1 makes SampleLoad act directly as the jack load for non-kPa units. Only
            // kPa multiplies by the panel area.
            float panelArea = 1.0f;
            if (CurTestInfo.UnitId == EUnitType.kPa)
            {
                panelArea = CurTestInfo.PanelArea;
            }
            for(int i = 1;i<CurSampleData.Count;i++)
            {
                CPLTRecord recordData = CurSampleData[i];
                recordData.Pressure = (recordData.SampleLoad * panelArea-jackb) / jackk;
            }
        }


        /// <summary>
        /// Pastes tab-separated text into the grid, starting at row rindex and column cindex. All
        /// cells are parsed first, and nothing is written unless every cell is a number.
        /// </summary>
        public void RecordPaste(bool showTime,bool showPressure,int rindex,int cindex,string text)
        {
            // Removes carriage returns before splitting on line feeds, so Windows and Unix line
            // endings give the same rows.
            string[] sArray = Regex.Split(text.Replace("\r", ""), "\n", RegexOptions.IgnoreCase);
            List<List<float>> dataMatrix = new List<List<float>>();
            int rowCount;
            // Text copied from a spreadsheet usually ends with a line break, which leaves an empty
            // last element. That element is dropped so it does not become a row. An empty line
            // elsewhere still counts as a row and fails to parse.
            if (sArray[sArray.Length - 1] == "")
            {
                rowCount = sArray.Length - 1;
            }
            else
            {
                rowCount = sArray.Length;
            }
            for (int i = 0; i < rowCount; i++)
            {
                // Each row is split on tabs, so rows may have different numbers of cells. Each
                // cell maps to column cindex + j of its own row.
                string[] tmpArray = Regex.Split(sArray[i], "\t", RegexOptions.IgnoreCase);
                List<float> tmp = new List<float>();
                for (int j = 0; j < tmpArray.Length; j++)
                {
                    float t = 0;
                    System.Console.WriteLine(tmpArray[j]);
                    // An empty or non-numeric cell shows a message whose caption is the offending
                    // text, and then returns. Because this happens before the update loop, a bad
                    // cell anywhere means nothing is changed.
                    if (!float.TryParse(tmpArray[j], out t))
                    {
                        MessageBox.Show(Resources.Content7, tmpArray[j], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    tmp.Add(Convert.ToSingle(t));
                }
                dataMatrix.Add(tmp);
            }
            for (int i = 0; i < dataMatrix.Count; i++)
            {
                for (int j = 0; j < dataMatrix[i].Count; j++)
                {
                    // UpdateDataCellValue takes the value, the two column-visibility flags, then
                    // the column and the row. For example, the cell at i = 1, j = 2 goes to column
                    // cindex + 2 and row rindex + 1.
                    UpdateDataCellValue(dataMatrix[i][j], showTime, showPressure, cindex + j, rindex + i);
                }
            }
        }


        /// <summary>
        /// Deletes (type 0) or duplicates the record at index. type 1 inserts the copy before it
        /// and type 2 inserts it after. The times are then recalculated from index onward.
        /// </summary>
        public void RecordEdit(int type,int index)
        {
            string log = "";
            // The copy is taken before any removal so that the delete log can still report the
            // removed record's values.
            CPLTRecord record = new CPLTRecord(CurSampleData[index]);
            //deleteTestRecord,insertTestRecord
            if (type == 0)
            {
                CurSampleData.RemoveAt(index);
                log = string.Format("删除一条记录{0}，控载：{1}，采样载荷：{2}，平均沉降：{3:F2}，平均上拔：{4:F2}", record.Time, record.ControlLoad, record.SampleLoad, record.DownTotalAverage, record.UpTotalAverage);
            }
            else
            {
                // The duplicate's time is the source time plus its interval in minutes. For
                // example, 10:00:00 with interval 15 becomes 10:15:00. Time must be a string that
                // Convert.ToDateTime can parse.
                DateTime dtm = Convert.ToDateTime(record.Time).AddMinutes(record.Interval);
                record.Time = dtm.ToString("yyyy-MM-dd HH:mm:ss");
                if (type == 1)
                {
                    CurSampleData.Insert(index, record);
                }
                else if (type == 2)
                {
                    // Appending at the last index and inserting at index + 1 put the copy directly
                    // after the source record.
                    if (index == CurSampleData.Count - 1)
                    {
                        CurSampleData.Add(record);
                    }
                    else
                    {
                        CurSampleData.Insert(index + 1, record);
                    }
                }
                log = string.Format("插入一条记录{0}", record.Time);
            }
            // Recalculation starts at index, which is the first position whose time or neighbours
            // changed. The log is added afterwards, so an insert log shows the provisional time
            // set above.
            reCalculateRecordTime(index);
            CalEveryRecord();
            AddLog(log);
        }

        /// <summary>
        /// Works on whole grades, meaning runs of records that share Phase, Grade and Circle. type
        /// 0 deletes the grade of the record at index, type 1 inserts a grade before it, and type 2
        /// adds one after it. Later grades in the same phase are then renumbered. Every branch,
        /// except the one that refuses to extend a finished unloading, ends by recalculating times
        /// from index 0 and logging.
        /// </summary>
        public void GradeEdit(int type,int index)
        {
            int sz = CurSampleData.Count;
            int i=0, start=0, end=0;
            string log="";
            if (type == 0)  //Delete a grade
            {
                CPLTRecord record = new CPLTRecord(CurSampleData[index]);
                // The search starts at 1 and finds the first record with the same Phase, Grade and
                // Circle as the selected one. If none exists, i ends at sz and nothing is removed.
                i = 1;
                for (; i < sz; i++)
                {
                    if (CurSampleData[i].Phase == record.Phase && CurSampleData[i].Grade == record.Grade && CurSampleData[i].Circle == record.Circle)
                    {
                        break;
                    }
                }
                int count = 0;
                // Removes consecutive records while their Grade matches. Only Grade is checked
                // here. Removing at i shifts the next record into i, which is why i is not
                // advanced.
                while (i < CurSampleData.Count)
                {
                    if (CurSampleData[i].Grade == record.Grade)
                    {
                        CurSampleData.RemoveAt(i);
                        count++;
                    }
                    else
                    {
                        break;
                    }
                }
                log = string.Format("删除一级，级数{0}，共{1}条记录，控载：{2:F0}", record.Grade, count, record.ControlLoad);
                // Every later record in the same phase moves down one grade. For example, with
                // phase-0 grades 1,1,2,2,3, deleting grade 2 leaves 1,1,2, where the last one was
                // formerly 3. Records are replaced by copies rather than edited in place.
                for (; i < CurSampleData.Count; i++)
                {
                    if (CurSampleData[i].Phase == record.Phase)
                    {
                        record = new CPLTRecord(CurSampleData[i]);
                        record.Grade -= 1;
                        CurSampleData[i] = record;
                    }
                }
            }
            else if (type == 1)  //Insert a grade
            {
                // For the insert, start becomes the first record of the selected grade and end the
                // first index past it. After this loop, i equals end.
                CPLTRecord record = new CPLTRecord(CurSampleData[index]);
                i = 1;
                for (; i < sz; i++)
                {
                    if (CurSampleData[i].Phase == record.Phase && CurSampleData[i].Grade == record.Grade && CurSampleData[i].Circle == record.Circle)
                    {
                        if (start == 0)
                        {
                            start = i;
                        }
                    }
                    // A higher grade in the same phase and circle closes the selected grade.
                    if (CurSampleData[i].Phase == record.Phase && CurSampleData[i].Grade > record.Grade && CurSampleData[i].Circle == record.Circle)
                    {
                        end = i;
                        break;
                    }
                    // A change of phase after the grade was found also closes it.
                    if (CurSampleData[i].Phase != record.Phase && start != 0)
                    {
                        end = i;
                        break;
                    }
                    // When the grade runs to the last record, end is set to sz. i is also raised
                    // to sz, because the break skips the for-loop increment.
                    if(i==sz-1 && start != 0)
                    {
                        end = sz;
                        i++;
                        break;
                    }
                }
                // The new grade's loads are the mean of the selected grade and the record just
                // before it, start - 1. For example, a previous load of 100 and a selected load of
                // 200 give 150. This needs start of at least 1, which the search from index 1
                // ensures when a match exists.
                float newControlLoad = ( record.ControlLoad + CurSampleData[start - 1].ControlLoad) / 2;
                float newSampleLoad = ( record.SampleLoad + CurSampleData[start - 1].SampleLoad) / 2;
                List<CPLTRecord> newCycleRecords = new List<CPLTRecord>();
                newCycleRecords.Clear();
                // Copies the selected grade's records, keeping their Grade and Phase, stamps them
                // with the current clock, and gives them the averaged loads.
                for (int j = 0, k = start; k < end; j++, k++)
                {
                    newCycleRecords.Add(new CPLTRecord(CurSampleData[k]));
                    newCycleRecords[j].Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    newCycleRecords[j].ControlLoad = newControlLoad;
                    newCycleRecords[j].SampleLoad = newSampleLoad;
                    log = log + string.Format("插入一级{0}，级数{1}，控载：{2:F0}，采样载荷：{3:F0}", newCycleRecords[j].Time, newCycleRecords[j].Grade, newCycleRecords[j].ControlLoad, newCycleRecords[j].SampleLoad);
                }
                // Inserting at increasing positions from start places the copies in order in front
                // of the selected grade, which shifts that grade to begin at the old end.
                for (int j = 0, k = start; k < end; j++, k++)
                {
                    CurSampleData.Insert(k, newCycleRecords[j]);
                }
                // After insertion, i (the old end) now points at the first record of the original
                // selected grade.
                sz = sz + end - start;
                // Raises by one the grade of the original selected grade and of the later grades
                // in the same phase and circle, so the inserted copies take the old number. The
                // loop stops at the first such record whose predecessor has a different phase.
                for (; i < sz; i++)
                {
                    if (CurSampleData[i].Phase == record.Phase && CurSampleData[i].Circle == record.Circle)
                    {
                        record = CurSampleData[i];
                        if (record.Phase != CurSampleData[i - 1].Phase)
                        {
                            break;
                        }
                        record.Grade += 1;
                        CurSampleData[i] = record;
                    }
                }
            }
            else if(type == 2)//Append a grade
            {
                // The search for start and end works exactly as in the insert case.
                CPLTRecord record = new CPLTRecord(CurSampleData[index]);
                i = 1;
                for (; i < sz; i++)
                {
                    if (CurSampleData[i].Phase == record.Phase && CurSampleData[i].Grade == record.Grade && CurSampleData[i].Circle == record.Circle)
                    {
                        if (start == 0)
                        {
                            start = i;
                        }
                    }
                    if ((CurSampleData[i].Phase == record.Phase && CurSampleData[i].Grade > record.Grade && CurSampleData[i].Circle == record.Circle) || (CurSampleData[i].Phase != record.Phase && start != 0))
                    {
                        end = i;
                        break;
                    }
                    if (i == sz - 1 && start != 0)
                    {
                        end = sz;
                        i++;
                        break;
                    }
                }
                List<CPLTRecord> newCycleRecords = new List<CPLTRecord>();
                // record is the last record of the selected grade. It decides whether the new
                // grade is appended at the end of the data or placed between grades.
                record = new CPLTRecord(CurSampleData[i - 1]);
                record.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // i == sz means the selected grade is the last block in the list.
                if (i == sz)
                {
                    // The data ends during loading, so the user is asked whether to start
                    // unloading.
                    if (record.Phase == 0)
                    {
                        int t_yn = 0;
                        DialogResult ret = MessageBox.Show(Resources.Content8, Resources.Content5, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (ret == DialogResult.Yes) t_yn = 1;
                        record.Phase = t_yn;
                        if (t_yn == 1)
                        {
                            // Answering yes appends a zero-load unloading grade: four copies of
                            // the last record, set to phase 1, grade 1, with both loads 0.
                            for (int j = 0; j < 4; j++)
                            {
                                newCycleRecords.Add(new CPLTRecord(CurSampleData[end - 1]));
                                newCycleRecords[j].Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                newCycleRecords[j].Grade = 1;
                                newCycleRecords[j].Phase = 1;
                                newCycleRecords[j].ControlLoad = 0;
                                newCycleRecords[j].SampleLoad = 0;
                                log = log + string.Format("插入一级{0}，级数{1}，控载：{2:F0}，采样载荷：{3:F0}", newCycleRecords[j].Time, newCycleRecords[j].Grade, newCycleRecords[j].ControlLoad, newCycleRecords[j].SampleLoad);
                            }
                        }
                        else
                        {
                            // Answering no extends loading linearly: last + (last - previous
                            // grade's last record). For example, a previous load of 200 and a
                            // current load of 300 give 400. The grade number is one past the last
                            // grade.
                            float newControlLoad = 2 * CurSampleData[end - 1].ControlLoad - CurSampleData[start - 1].ControlLoad;
                            float newSampleLoad = 2 * CurSampleData[end - 1].SampleLoad - CurSampleData[start - 1].SampleLoad;
                            int grd = CurSampleData[end - 1].Grade + 1;
                            for (int j = 0, k = start; k < end; j++, k++)
                            {

                                newCycleRecords.Add(new CPLTRecord(CurSampleData[k]));
                                newCycleRecords[j].Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                newCycleRecords[j].ControlLoad = newControlLoad;
                                newCycleRecords[j].SampleLoad = newSampleLoad;
                                newCycleRecords[j].Grade = grd;
                                log = log + string.Format("插入一级{0}，级数{1}，控载：{2:F0}，采样载荷：{3:F0}", newCycleRecords[j].Time, newCycleRecords[j].Grade, newCycleRecords[j].ControlLoad, newCycleRecords[j].SampleLoad);
                            }
                        }
                        // The new records go at end, after the existing data. i is moved past them
                        // so that the renumbering loop below has nothing left to change.
                        for (int j = 0, k = end; j < newCycleRecords.Count; j++, k++)
                        {
                            CurSampleData.Insert(k, newCycleRecords[j]);
                        }
                        i = i + newCycleRecords.Count;
                    }
                    else if (record.ControlLoad > 0)
                    {
                        // The data ends in unloading with load still above 0, so the step is
                        // continued from the grade's first record and the record before it. For
                        // example, 300 then 200 gives 100. The grade is written as the previous
                        // record's grade plus two.
                        float newControlLoad = 2 * CurSampleData[start].ControlLoad - CurSampleData[start - 1].ControlLoad;
                        float newSampleLoad = 2 * CurSampleData[start].SampleLoad - CurSampleData[start - 1].SampleLoad;
                        int grd = CurSampleData[start - 1].Grade + 1;
                        for (int j = 0, k = start; k < end; j++, k++)
                        {
                            newCycleRecords.Add(new CPLTRecord(CurSampleData[k]));
                            newCycleRecords[j].Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            newCycleRecords[j].ControlLoad = newControlLoad;
                            newCycleRecords[j].SampleLoad = newSampleLoad;
                            newCycleRecords[j].Grade = grd+1;
                            log = log + string.Format("插入一级{0}，级数{1}，控载：{2:F0}，采样载荷：{3:F0}", newCycleRecords[j].Time, newCycleRecords[j].Grade, newCycleRecords[j].ControlLoad, newCycleRecords[j].SampleLoad);
                        }
                        for (int j = 0, k = end; j < newCycleRecords.Count; j++, k++)
                        {
                            CurSampleData.Insert(k, newCycleRecords[j]);
                        }
                        i = i + newCycleRecords.Count;
                    }
                    else
                    {
                        // Unloading has already reached zero load, so the method shows a notice
                        // and returns without any change, recalculation or log.
                        MessageBox.Show(Resources.Content9, Resources.Content5, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                }
                else
                {
                    // The next record belongs to another phase, so the selected grade is the last
                    // one of its phase. The user chooses where the new grade goes.
                    if (record.Phase != CurSampleData[end].Phase)
                    {
                        int t_yn = 0;
                        DialogResult ret = MessageBox.Show(Resources.Content10, Resources.Content5, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (ret == DialogResult.Yes) t_yn = 1;
                        record.Phase = t_yn;
                        if (t_yn == 1)
                        {
                            // Answering yes builds a grade at the start of the next phase. Its
                            // load is the mean of the selected grade's first record and the next
                            // phase's first record. For example, 400 and 200 give 300.
                            float newControlLoad = (CurSampleData[start].ControlLoad + CurSampleData[end].ControlLoad) / 2;
                            float newSampleLoad = (CurSampleData[start].SampleLoad + CurSampleData[end].SampleLoad) / 2;
                            // Copies the records of the following grade, keeping their grade and
                            // phase numbers. The copies are inserted before that grade, whose
                            // records the final loop then renumbers upward.
                            for (int j = 0, k = end; k < sz && CurSampleData[k].Grade == CurSampleData[end].Grade; j++, k++)
                            {
                                newCycleRecords.Add(new CPLTRecord(CurSampleData[k]));
                                newCycleRecords[j].Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                newCycleRecords[j].ControlLoad = newControlLoad;
                                newCycleRecords[j].SampleLoad = newSampleLoad;
                                log = log + string.Format("插入一级{0}，级数{1}，控载：{2:F0}，采样载荷：{3:F0}", newCycleRecords[j].Time, newCycleRecords[j].Grade, newCycleRecords[j].ControlLoad, newCycleRecords[j].SampleLoad);
                            }
                            for (int j = 0, k = end; j < newCycleRecords.Count; j++, k++)
                            {
                                CurSampleData.Insert(k, newCycleRecords[j]);
                            }
                            i = i + newCycleRecords.Count;
                        }
                        else
                        {
                            // Answering no extends the selected phase linearly, as in the loading
                            // case. The copies are placed at the phase boundary, so the final loop
                            // stops at once because of the phase change.
                            float newControlLoad = 2 * CurSampleData[start].ControlLoad - CurSampleData[start - 1].ControlLoad;
                            float newSampleLoad = 2 * CurSampleData[start].SampleLoad - CurSampleData[start - 1].SampleLoad;
                            int grd = CurSampleData[start].Grade + 1;
                            for (int j = 0, k = start; k < end; j++, k++)
                            {
                                newCycleRecords.Add(new CPLTRecord(CurSampleData[k]));
                                newCycleRecords[j].Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                newCycleRecords[j].ControlLoad = newControlLoad;
                                newCycleRecords[j].SampleLoad = newSampleLoad;
                                newCycleRecords[j].Grade = grd;
                                log = log + string.Format("插入一级{0}，级数{1}，控载：{2:F0}，采样载荷：{3:F0}", newCycleRecords[j].Time, newCycleRecords[j].Grade, newCycleRecords[j].ControlLoad, newCycleRecords[j].SampleLoad);
                            }
                            for (int j = 0, k = end; j < newCycleRecords.Count; j++, k++)
                            {
                                CurSampleData.Insert(k, newCycleRecords[j]);
                            }
                            i = i + newCycleRecords.Count;
                        }
                    }
                    else
                    {
                        // The next grade is in the same phase, so the new grade sits between the
                        // two with the mean load. For example, 200 and 400 give 300. The loop
                        // below moves all later grades of that phase up by one.
                        float newControlLoad = (CurSampleData[start].ControlLoad + CurSampleData[end].ControlLoad) / 2;
                        float newSampleLoad = (CurSampleData[start].SampleLoad + CurSampleData[end].SampleLoad) / 2;
                        int grd = CurSampleData[start].Grade + 1;
                        for (int j = 0, k = start; k < end; j++, k++)
                        {
                            newCycleRecords.Add(new CPLTRecord(CurSampleData[k]));
                            newCycleRecords[j].Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            newCycleRecords[j].ControlLoad = newControlLoad;
                            newCycleRecords[j].SampleLoad = newSampleLoad;
                            newCycleRecords[j].Grade = grd;
                            log = log + string.Format("插入一级{0}，级数{1}，控载：{2:F0}，采样载荷：{3:F0}", newCycleRecords[j].Time, newCycleRecords[j].Grade, newCycleRecords[j].ControlLoad, newCycleRecords[j].SampleLoad);
                        }
                        for (int j = 0, k = end; j < newCycleRecords.Count; j++, k++)
                        {
                            CurSampleData.Insert(k, newCycleRecords[j]);
                        }
                        i = i + newCycleRecords.Count;
                    }
                }
                // The size is re-read because insertions changed it. i already points at the first
                // original record after the inserted block.
                sz = CurSampleData.Count;
                // Renumbering continues while each record has the same phase as the one before it.
                // The first record after a phase change ends it.
                for (; i < sz; i++)
                {
                    record = CurSampleData[i];
                    if (record.Phase != CurSampleData[i - 1].Phase)
                    {
                        break;
                    }
                    record.Grade += 1;
                    CurSampleData[i] = record;
                }
            }
            reCalculateRecordTime(0);
            CalEveryRecord();
            AddLog(log);
        }


        /// <summary>
        /// Adds factor to (type 0) or multiplies by factor (type 1) one grid column for the record
        /// at rowIndex and all later ones. The column is either the sample-load column or a sensor
        /// offset column.
        /// </summary>
        public void RecordValueEdit(int type,bool showTime,bool showPress,float factor, int colIndex, int rowIndex)
        {
            string log = "";
            // Column layout: the load column is 3 when the time column is shown and 2 otherwise.
            // Offset columns follow, starting one later, plus one more when the pressure column is
            // shown.
            int start = showTime ? 3 : 2;
            int offsetstart = showTime ? 4 : 3;
            offsetstart = showPress ? offsetstart + 1 : offsetstart;
            if (type == 0)
            {
                CPLTRecord record;
                for (int i = rowIndex; i < CurSampleData.Count; i++)
                {
                    record = new CPLTRecord(CurSampleData[i]);
                    // Any column other than the load column is treated as an offset column, so
                    // colIndex must be at least offsetstart for the lookup below.
                    if (colIndex == start)
                    {
                        record.SampleLoad += factor;
                    }
                    else
                    {
                        // OffsetDataSeq maps the display order to positions in Offsets. For
                        // example, with time and pressure both shown, offsetstart is 5, so
                        // colIndex 6 is display slot 1. That slot edits Offsets[OffsetDataSeq[1]].
                        record.Offsets[CurTestInfo.OffsetDataSeq[colIndex - offsetstart]] += factor;
                    }
                    CurSampleData[i] = record;
                }
                if (colIndex == start)
                {
                    log = string.Format("对第{0}条记录及其后所有记录采样载荷值加上{1}{2}", rowIndex, factor, CurTestInfo.UnitName);
                }
                else
                {
                    // The sensor number in the log is the 1-based display slot, not the position
                    // in Offsets.
                    log = string.Format("对第{0}条记录及其后所有#{1}号传感器位移值加上{2} mm", rowIndex, colIndex - offsetstart + 1, factor);
                }

            }
            else if (type == 1)
            {
                CPLTRecord record;
                for (int i = rowIndex; i < CurSampleData.Count; i++)
                {
                    record = new CPLTRecord(CurSampleData[i]);
                    if (colIndex == start)
                    {
                        record.SampleLoad *= factor;
                    }
                    else
                    {
                        record.Offsets[CurTestInfo.OffsetDataSeq[colIndex - offsetstart]] *= factor;
                    }
                    CurSampleData[i] = record;
                }
                if (colIndex == start)
                {
                    log = string.Format("对第{0}条记录及其后所有记录采样载荷值乘上{1}", rowIndex, factor);
                }
                else
                {
                    log = string.Format("对第{0}条记录及其后所有#{1}号传感器位移值乘上{2}", rowIndex, colIndex - offsetstart + 1, factor);
                }
            }
            // Times are unchanged by value edits, so only the per-record calculations are rerun. A
            // type other than 0 or 1 changes nothing and logs an empty string.
            CalEveryRecord();
            AddLog(log);
        }
    }

}
