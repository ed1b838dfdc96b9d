/*
 * Shared helpers and data shapes for a WinForms client that talks to a JSON server: a
 * dotted-version comparer, a ListView sorter that pads digit runs so numbers inside text sort by
 * value, a JSON reader with a DataContract fallback, and contract classes for the server's
 * replies. The content contracts each flatten into the common ItemInfo through ToItemInfo, with
 * Type 1 for a project, 2 for a plan, 3 for a monitor item and 4 for a file or report. ServiceAPI
 * posts a version query through ServerAPIFactory and reads the reply with JsonHelp. It also
 * streams downloads to disk, reporting progress through a static event or a supplied ProgressBar
 * and Label. The server addresses here are built from ServerSettings.Origin, so one environment
 * variable redirects them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace SelvaDex
{
    public  static class Global
    {
        /// <summary>
        /// Returns true when version1 is at least version2, comparing dot-separated parts as
        /// integers from the left and stopping at the first difference. For example, "1.2.10"
        /// against "1.2.9" gives true at the third part, and "1.2" against "1.3" gives false. Parts
        /// missing from version2 count as 0. Extra parts of version2 beyond the length of version1
        /// are never read, so "1.0" against "1.0.5" also gives true. Equal versions fall through to
        /// true. A non-numeric part makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        public static Boolean VersionComparison(string version1, string version2)
        {
            string[] ver1Array = version1.Split('.');
            string[] ver2Array = version2.Split('.');
            for (int i = 0; i < ver1Array.Length; i++)
            {
               Int32 iSoft=  Convert.ToInt32(ver1Array[i]); 
               Int32 iNew = i < ver2Array.Length ? Convert.ToInt32(ver2Array[i]) : 0; 
               if (iSoft > iNew)
                {
                    return true;
                }
                else if (iSoft < iNew)
                {
                    return false;
                }
            }
            return true;
        }
        
    }
    
    /// <summary>
    /// ListView 自定义排序
    /// </summary>
    public class ListViewColumnSorter: IComparer
    {
        /// <summary>
        /// Sort state read by Compare: an index into each item's SubItems and a direction. Both are
        /// set through SortColumn and Order. Order starts at None, so every pair compares equal
        /// until a direction is set.
        /// </summary>
        private int ColumnToSort;
        private System.Windows.Forms.SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;
        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = System.Windows.Forms.SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }
        /// <summary>
        /// Compares the chosen subitem texts after getText pads their digit runs, using
        /// CaseInsensitiveComparer, and negates the result for Descending. SubItems[ColumnToSort]
        /// is read without a bounds check, so the column must exist on both items.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;
            string strX = getText(listviewX.SubItems[ColumnToSort].Text);
            string strY = getText(listviewY.SubItems[ColumnToSort].Text);
            compareResult = ObjectCompare.Compare(strX, strY);
            if (OrderOfSort == System.Windows.Forms.SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (OrderOfSort == System.Windows.Forms.SortOrder.Descending)
            {
                return (-compareResult);
            }
            else
            {
                return 0;
            }

        }
        //分离文字中的数字，补零到10位作为排序依据
        private string getText(string text)
        {
            string retStr = "";
            string numStr = "";
            Boolean isNum = false;
            // The loop runs one step past the end with char1 left empty; int.TryParse fails on the
            // empty string, so that extra step flushes a digit run that ends the text. For
            // example, "v12b3" becomes "v00000000120000000003": the character right after a digit
            // run is not copied, because the flush branch does not append it.
            for (int i = 0; i <= text.Length; i++)
            {
                string char1 = "";
                if (i != text.Length)
                {
                    char1 = text.Substring(i,1);
                }
                int iChar = 0;
                  
                // Each character is parsed on its own, so only single digits extend a run; a sign,
                // point or space ends it.
                if (int.TryParse(char1, out iChar))
                {
                    isNum = true;
                    numStr += char1;
                }
                else
                {
                    if (isNum)
                    {
                        int iNum=0;
                        // Leading zeros are lost before padding, so "007" and "7" both give
                        // "0000000007". A run too large for int fails TryParse, leaves iNum at 0
                        // and pads to ten zeros.
                        int.TryParse(numStr, out iNum);
                        numStr = string.Format("{0:d10}", iNum);
                        retStr += numStr;
                        numStr = "";
                        isNum = false;
                    }
                    else
                    {
                        retStr += char1;
                    }
                }
                
            }
            return retStr;
        }
        /// <summary>
        /// These setters only store values, so the caller must still trigger ListView.Sort after
        /// changing them.
        /// </summary>
        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }
        public System.Windows.Forms.SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
    #region GSON相关

    public class JsonHelp
    {
        /// <summary>
        /// Reads with Json.NET first, skipping JSON nulls so field initializers such as ProjID = -1
        /// survive. If that throws for any reason, the method rewrites date-time text into the date
        /// form DataContractJsonSerializer expects and reads again by the [DataMember] names. An
        /// exception from this second attempt reaches the caller.
        /// </summary>
        public static T DeserializeObject<T>(string szJson)
        {
            try
            {
                JsonSerializerSettings setting = new JsonSerializerSettings();
                setting.NullValueHandling = NullValueHandling.Ignore;
                return JsonConvert.DeserializeObject<T>(szJson, setting);
            }
            catch (Exception)
            {

                // The pattern matches "yyyy-MM-dd HH:mm:ss"-shaped text anywhere in the JSON,
                // including inside string values that are not meant as dates.
                string pattern = "\\d{4}-\\d{2}-\\d{2}\\s\\d{2}:\\d{2}:\\d{2}";
                MatchEvaluator matchEvaluator = ConvertDateStringToJsonDate;
                Regex reg = new Regex(pattern);
                szJson = reg.Replace(szJson, matchEvaluator);
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                var ms = new MemoryStream(Encoding.UTF8.GetBytes(szJson));
                return (T)serializer.ReadObject(ms);
            }
        }
        /// <summary>
        /// Parses the match as local time, converts it to UTC and counts milliseconds since the
        /// 1970-01-01 origin, then writes the \/Date(ms+0800)\/ form with a fixed +0800 suffix. On
        /// a UTC+8 machine, 08:00:00 on the origin day becomes \/Date(0+0800)\/. The doubled
        /// backslash in the literal puts a real \/ into the JSON text.
        /// </summary>
        private static string ConvertDateStringToJsonDate(Match m)
        {
            string result = string.Empty;
            DateTime dt = DateTime.Parse(m.Groups[0].Value);
            dt = dt.ToUniversalTime();
            TimeSpan ts = dt - DateTime.Parse("1970-01-01");
            result = string.Format("\\/Date({0}+0800)\\/", ts.TotalMilliseconds);
            return result;
        }
    }
    #endregion
    #region JSON数据结构

    [DataContract]
    class PLTFileInfo
    {
        [DataMember(Name = "id")]
        public int id;
        [DataMember(Name = "macId")]
        public string macId;
        [DataMember(Name = "name")]
        public string name;
        [DataMember(Name = "project")]
        public string project;
        [DataMember(Name = "url")]
        public String url;
        [DataMember(Name = "createTime")]
        public String createTime;
        [DataMember(Name = "updateTime")]
        public String updateTime;
    }

    /// <summary>
    /// Only the [DataMember] fields come from the login reply. CurFile is client-side state that
    /// the constructor starts as an empty Type 4 ItemInfo.
    /// </summary>
    [DataContract]
    public class LoginInfo
    {
        [DataMember(Name = "result")]
        public int Result;
        [DataMember(Name = "user_login")]
        public String UserLogin;
        [DataMember(Name = "user_name")]
        public String UserName;
        [DataMember(Name = "token")]
        public String Token;
        [DataMember(Name = "comp_id")]
        public Int32 CompID;
        [DataMember(Name = "comp_name")]
        public String CompName;

        public ItemInfo CurFile;
        public LoginInfo(String token)
        {
            Token = token;
            CurFile  = new ItemInfo(4);
        }
    }


    

    [DataContract]
    public class ProjectInfo
    {
        /// <summary>
        /// The -1 stays when Json.NET reads a reply that omits this field or sets it to null.
        /// </summary>
        [DataMember(Name = "proj_id_pk")]
        public int ProjID = -1;
        [DataMember(Name = "proj_pname")]
        public String ProjName;

        

        /// <summary>
        /// Maps to a Type 1 ItemInfo with only Name and ID set.
        /// </summary>
        public ItemInfo ToItemInfo()
        {
            ItemInfo item = new ItemInfo();
            item.Name = ProjName;
            item.ID = ProjID;
            item.Type = 1;
            return item;
        }
    }

    [DataContract]
    public class PlanInfo
    {
        [DataMember(Name = "plan_id_pk")]
        public int PlanID = -1;
        [DataMember(Name = "plan_name")]
        public String PlanName;


        /// <summary>
        /// Maps to a Type 2 ItemInfo with only Name and ID set.
        /// </summary>
        public ItemInfo ToItemInfo()
        {
            ItemInfo item = new ItemInfo();
            item.Name = PlanName;
            item.ID = PlanID;
            item.Type = 2;
            return item;
        }
    }

    [DataContract]
    public class MonitorItemInfo
    {
        [DataMember(Name = "teco_id_pk")]
        public int MocoID = -1;
        [DataMember(Name = "teco_name")]
        public String MocoName;
        [DataMember(Name = "teco_serial_no")]
        public String MocoSerialNo;
        [DataMember(Name = "teco_start_time")]
        public String MocoTestDate;
     

        /// <summary>
        /// Maps to a Type 3 ItemInfo, carrying the serial number and the start time, which is
        /// placed in FileTestDate.
        /// </summary>
        public ItemInfo ToItemInfo()
        {
            ItemInfo item = new ItemInfo();
            item.Name = MocoName;
            item.ID = MocoID;
            item.Type = 3;
            item.SerialNO = MocoSerialNo;
            item.FileTestDate = MocoTestDate;
            return item;
        }
    }

    [DataContract]
    public class ItemFileInfo
    {
        [DataMember(Name = "data_id")]
        public int ID = -1;
        [DataMember(Name = "file_id")]
        public int FileID = -1;
        [DataMember(Name = "file_orig_name")]
        public String FileName;
        [DataMember(Name = "file_path")]
        public String FilePath;
        [DataMember(Name = "test_time")]
        public String FileTestDate;
        [DataMember(Name = "rate_time")]
        public String FileUpdateDate;
        /// <summary>
        /// Copied into ItemInfo.FileAnalysed as the raw "rate" integer.
        /// </summary>
        [DataMember(Name = "rate")]
        public int FileAnalysed;
        
        public ItemInfo ToItemInfo()
        {
            ItemInfo item = new ItemInfo();
            item.Name = FileName;
            item.ID = ID;
            item.Type = 4;
            item.FilePath = FilePath;
            item.FileTestDate = FileTestDate;
            item.FileUpdateDate = FileUpdateDate;
            item.FileAnalysed = FileAnalysed;
            return item;
        }
        /// <summary>
        /// Same mapping as ToItemInfo() plus a serial number supplied by the caller, because this
        /// contract carries no serial field of its own.
        /// </summary>
        public ItemInfo ToItemInfo(String serialNo)
        {
            ItemInfo item = new ItemInfo();
            item.Name = FileName;
            item.ID = ID;
            item.Type = 4;
            item.SerialNO = serialNo;
            item.FilePath = FilePath;
            item.FileTestDate = FileTestDate;
            item.FileUpdateDate = FileUpdateDate;
            item.FileAnalysed = FileAnalysed;
            return item;
        }
    }
    [DataContract]
    public class ItemReportInfo
    {
        [DataMember(Name = "file_orig_name")]
        public String FileName;
        [DataMember(Name = "file_path")]
        public String FilePath;
        [DataMember(Name = "update_time")]
        public String FileUpdateDate;

        /// <summary>
        /// ID and FileTestDate are left at their defaults, 0 and null, because the report reply has
        /// neither.
        /// </summary>
        public ItemInfo ToItemInfo(String serialNo)
        {
            ItemInfo item = new ItemInfo();
            item.Name = FileName;
            item.Type = 4;
            item.SerialNO = serialNo;
            item.FilePath = FilePath;
            item.FileUpdateDate = FileUpdateDate;
            return item;
        }
    }
    /// <summary>
    /// Fields that a source's ToItemInfo does not set stay 0 or null, so readers should check Type
    /// before trusting a field.
    /// </summary>
    public class ItemInfo
    {
        public int ID;
        public String Name;
        public int Type;
        public String SerialNO;
        public String FilePath;
        public String FileTestDate;
        public String FileUpdateDate;
        public int FileAnalysed;
        public ItemInfo() { }
        public ItemInfo(int type) { Type = type; }
        public ItemInfo(int type, String name)
        { 
            Type = type; 
            Name = name; 
        }
        public ItemInfo(int type, int id)
        {
            Type = type;
            ID = id;
        }
    }
    #endregion

    #region 升级相关

    [DataContract]
    public class SoftVersion
    {
        [DataMember(Name = "version")]
        public String Version = "1.0.0.0";
        [DataMember(Name = "update_dsc")]
        public String UpdateDesc;
        [DataMember(Name = "create_dt")]
        public String UpdateTime;
        [DataMember(Name = "file_path")]
        public String FilePath;
        [DataMember(Name = "level")]
        public int Level;
    }

    #endregion

    #region 网络操作类

    public class ServiceAPI
    {
        #region Events

        public delegate void DownloadFileEvenHandler(DownloadFileState state, String info);
        /// <summary>
        /// The event is static, so every subscriber sees the state of every download. Handlers run
        /// synchronously on whichever thread calls DownloadFile.
        /// </summary>
        public static event DownloadFileEvenHandler DownloadFileEven;

        static void onDownloadFileEven(DownloadFileState state, String info)
        {
            if (DownloadFileEven != null)
            {
                DownloadFileEven(state, info);
            }
        }

        #endregion
        #region 获取新版本

        /// <summary>
        /// Returns a SoftVersion only when the reply's "result" is "0". Otherwise it returns null
        /// and sets strErrorCode to the reply's "error_code", or leaves it empty if there is none.
        /// Any exception, such as a failed call or a reply that is not a JSON object, also returns
        /// null, with the exception's message in strErrorCode.
        /// </summary>
        public static SoftVersion GetNewestVersion(out String strErrorCode)
        {
            String url = String.Format("{0}/api.php/SoftwareVersion/{1}", ServerSettings.Origin("https://tools.example"), "get_newest_version");
            // The writer produces the body {"type":"A-PLT"}, with the value quoted as JSON.
            StringWriter sw = new StringWriter();
            JsonWriter write = new JsonTextWriter(sw);
            write.WriteStartObject();
            write.WritePropertyName("type");
            write.WriteValue("A-PLT");
            write.WriteEndObject();
            write.Flush();
            String param = sw.GetStringBuilder().ToString();
            strErrorCode = "";
            try
            {
                ExecuteServerAPI server = ServerAPIFactory.CreateServerAPI();
                String ret = server.ExecuteCommand(url, "123", param);
                SoftVersion info = null;
                JObject jresult = (JObject)JsonConvert.DeserializeObject(ret);
                if (jresult["result"] != null && jresult["result"].ToString() == "0")
                {
                    info = new SoftVersion();
                    // The "info" member is re-read from its text through JsonHelp, so the
                    // date-rewriting fallback applies to it too.
                    info = JsonHelp.DeserializeObject<SoftVersion>(jresult["info"].ToString());
                }
                else if (jresult["error_code"] != null)
                {
                    strErrorCode = jresult["error_code"].ToString();
                }
                return info;
            }
            catch (System.Exception ex)
            {
                strErrorCode = ex.Message;
                return null;
            }
        }
        #endregion

        #region 文件下载

        /// <summary>
        /// Streams URL into filename in 1024-byte chunks, replacing any existing file. It raises
        /// START with ContentLength (-1 when the server sends none), DOWNLOADING with the
        /// cumulative byte count after each chunk, and then END "Success". On failure it raises
        /// ERROR with the exception message instead of END, so errors reach the caller through the
        /// event rather than as a throw.
        /// </summary>
        public static void DownloadFile(String URL, String filename)
        {
            HttpWebResponse myrp = null;
            Stream st = null;
            Stream so = null;
            try
            {
                HttpWebRequest Myrq = (HttpWebRequest)WebRequest.Create(URL);
                myrp = (HttpWebResponse)Myrq.GetResponse();
                long totalBytes = myrp.ContentLength;
                st = myrp.GetResponseStream();
                so = new FileStream(filename, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, by.Length);
                onDownloadFileEven(DownloadFileState.START, totalBytes.ToString());
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    // When called from the UI thread, DoEvents lets the form repaint and take
                    // input mid-download. It can also run other UI handlers inside this loop.
                    Application.DoEvents();
                    so.Write(by, 0, osize);
                    onDownloadFileEven(DownloadFileState.DOWNLOADING, totalDownloadedByte.ToString());
                    osize = st.Read(by, 0, by.Length);
                    Application.DoEvents();
                }
                so.Close();
                st.Close();
                onDownloadFileEven(DownloadFileState.END, "Success");
            }
            catch (System.Exception ex)
            {
                onDownloadFileEven(DownloadFileState.ERROR, ex.Message);
            }
            finally
            {
                // On success the streams were already closed in the try block; closing a stream
                // again does no harm. These lines cover the error path and the response.
                if (so != null) so.Close();
                if (st != null) st.Close();
                if (myrp != null) myrp.Close();
            }
            
        }
        /// <summary>
        /// Writes the same stream to disk but shows progress on prog and label1 and raises no
        /// START, DOWNLOADING or END events, only ERROR. When ContentLength is -1 it returns
        /// without creating the file; the finally block still closes the response. label1 is
        /// updated only when prog is non-null.
        /// </summary>
        public static void DownloadFile(String URL, String filename, ProgressBar prog, Label label1)
        {
            float percent = 0;
            HttpWebResponse myrp = null;
            Stream st = null;
            Stream so = null;
            try
            {
                HttpWebRequest Myrq = (HttpWebRequest)WebRequest.Create(URL);
                myrp = (HttpWebResponse)Myrq.GetResponse();
                long totalBytes = myrp.ContentLength;
                if (totalBytes == -1)
                {
                    return;
                }
                if (prog != null)
                {
                    prog.Maximum = (int)totalBytes;
                }
                st = myrp.GetResponseStream();
                so = new FileStream(filename, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    Application.DoEvents();
                    so.Write(by, 0, osize);
                    if (prog != null)
                    {
                        prog.Value = (int)totalDownloadedByte;
                    }
                    osize = st.Read(by, 0, by.Length);

                    // The percentage uses the bytes written before the read just made is counted,
                    // so it lags one chunk. For 2048 bytes the label shows 50 and then 100, and it
                    // ends at 100 once everything is written.
                    percent = (float)totalDownloadedByte / (float)totalBytes * 100;
                    if (prog != null)
                    {
                        label1.Text = "当前补丁下载进度" + percent.ToString() + "%";
                        Application.DoEvents();
                    }
                }
                so.Close();
                st.Close();
            }
            catch (System.Exception ex)
            {
                onDownloadFileEven(DownloadFileState.ERROR, ex.Message);
            }
            finally
            {
                if (so != null) so.Close();
                if (st != null) st.Close();
                if (myrp != null) myrp.Close();
            }
            

        }

        #endregion
    }

    /// <summary>
    /// The one place the server address is read: SELVADEX_SERVER (e.g. http://127.0.0.1:9526), when
    /// set, replaces the scheme, host and port of the fixed addresses; the paths stay.
    /// </summary>
    public static class ServerSettings
    {
        public static string Origin(string defaultOrigin)
        {
            string s = Environment.GetEnvironmentVariable("SELVADEX_SERVER");
            return string.IsNullOrEmpty(s) ? defaultOrigin : s.TrimEnd('/');
        }

        /// <summary>
        /// The share store's address of a file shared under an extract code (UploadHelp, DownloadHelp).
        /// </summary>
        public static string ShareUrl(string key)
        {
            // EscapeDataString keeps the key to one path segment; for example, "a b/c" becomes
            // "a%20b%2Fc".
            return Origin("http://203.0.113.10:9526") + "/share/" + Uri.EscapeDataString(key);
        }
    }

    public class ServerAPIFactory
    {
        /// <summary>
        /// Each call returns a new ExecuteServerAPI, so callers never share an instance.
        /// </summary>
        public static ExecuteServerAPI CreateServerAPI()
        {
            ExecuteServerAPI ins;
            ins = new ExecuteServerAPI();
            return ins;
        }
    }

    #endregion

}
