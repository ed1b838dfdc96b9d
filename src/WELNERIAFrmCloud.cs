/*
 * Lets the user check a device id against a remote file service, then browse that device's
 * projects and files, delete them or download them to a local folder. Every server call posts form
 * data through serverAPI and reads a JSON reply whose "code" of "0" means success. Otherwise "msg"
 * is returned as an error string that the click handlers show in a message box. Downloads are
 * started one by one through ServiceAPI, and progress comes back through its static
 * DownloadFileEven event. That event drives the progress bar using the counters below. The Loading
 * and Login properties switch which controls are usable.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Linq;
using SelvaDex.Properties;

namespace SelvaDex
{
    public partial class WELNERIAFrmCloud : Form
    {
        /// <summary>
        /// Shows the progress widgets while an operation runs and locks the list, the project box
        /// and the action buttons so the checked set cannot change mid-operation.
        /// </summary>
        public bool Loading
        {
            get { return _loading; }
            set
            {
                _loading = value;
                label3.Visible = _loading;
                lblCurFileName.Visible = _loading;
                lblSuccesCount.Visible = _loading;
                progressBar.Visible = _loading;

                btnLoadFile.Enabled = (!_loading);
                lvFileList.Enabled = (!_loading);
                cbxProject.Enabled = !_loading;
                btnDelete.Enabled = (!_loading);
            }
        }
        /// <summary>
        /// Overlaps with Loading on several controls, so whichever property is set last decides
        /// their Enabled state; the constructor sets Login last, leaving them disabled until a
        /// login succeeds.
        /// </summary>
        public bool Login
        {
            get { return _login; }
            set
            {
                _login = value;
                btnRefresh.Enabled = _login;
                cbxProject.Enabled = _login;
                lvFileList.Enabled = _login;
                btnLoadFile.Enabled = _login;
                btnDelete.Enabled = _login;
            }
        }

        /// <summary>
        /// Every request URL is this base plus one of the endpoint names below, for example base +
        /// "fileList".
        /// </summary>
        static string c_server_url { get { return ServerSettings.Origin("http://203.0.113.10:9526") + "/file/"; } }
        const string c_server_prj = "projectList";
        const string c_server_file = "fileList";
        const string c_check_id = "checkMacId";
        const string c_server_delete = "delete";
        /// <summary>
        /// Sent as the fileType field in both project and file list queries.
        /// </summary>
        const string c_server_file_tag = "3";

        /// <summary>
        /// Shared by all four server calls.
        /// </summary>
        ExecuteServerAPI serverAPI = ServerAPIFactory.CreateServerAPI();

        /// <summary>
        /// Download progress state, filled by btnLoadFile_Click and the download event handlers,
        /// and cleared by resetLoadInfo once all files are done.
        /// </summary>
        string _curLoadFileName = "";
        int _curFileSize = 0;
        float percent = 0.0f;

        /// <summary>
        /// _totalSelectFile is the number of downloads expected and _totalloadSuccecs the number
        /// that have reported END; their equality marks the end of a batch.
        /// </summary>
        int _totalSelectFile = 0;
        int _totalloadSuccecs = 0;

        private CPLTSystemConfig _config;
        private string _devNo = "";
        private bool _loading = false;
        private bool _login = false;

        /// <summary>
        /// Starts with Loading and Login both false, so only login and the id box are usable, and
        /// pre-fills the id from the stored configuration.
        /// </summary>
        public WELNERIAFrmCloud(ref CPLTSystemConfig config)
        {
            InitializeComponent();
            Loading = false;
            Login = false;

            _config = config;
            // Attaches a ListViewColumnSorter to the file list as its item sorter.
            lvFileList.ListViewItemSorter = new ListViewColumnSorter();
            _devNo = config.CloudDevNo;

            tbxDevNo.Text = _devNo;
        }

        /// <summary>
        /// ServiceAPI.DownloadFileEven is static, so this form subscribes on load and must
        /// unsubscribe on close, or the event would keep a closed form alive and keep updating it.
        /// </summary>
        private void WELNERIAFrmCloud_Load(object sender, EventArgs e)
        {
            ServiceAPI.DownloadFileEven += new ServiceAPI.DownloadFileEvenHandler(ServiceAPI_DownloadFileEven);
        }
        /// <summary>
        /// A new delegate for the same instance and method compares equal, so this removes the
        /// handler added in the Load handler.
        /// </summary>
        private void WELNERIAFrmCloud_FormClosed(object sender, FormClosedEventArgs e)
        {
            ServiceAPI.DownloadFileEven -= new ServiceAPI.DownloadFileEvenHandler(ServiceAPI_DownloadFileEven);
        }
        #region Download file Notify

        private void resetLoadInfo()
        {
            _curLoadFileName = "";
            percent = 0.0f;
            _totalSelectFile = 0;
            _totalloadSuccecs = 0;
            _curFileSize = 0;
        }
        /// <summary>
        /// Dispatches each download notification to the handler for its state; unknown states are
        /// ignored.
        /// </summary>
        void ServiceAPI_DownloadFileEven(DownloadFileState state, string info)
        {
            switch (state)
            {
                case DownloadFileState.ERROR:
                    downFileError(info);
                    break;
                case DownloadFileState.START:
                    downFileStart(info);
                    break;
                case DownloadFileState.DOWNLOADING:
                    downFileLoading(info);
                    break;
                case DownloadFileState.END:
                    downFileEnd(info);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// START carries the current file's total size, which later DOWNLOADING values are divided
        /// by.
        /// </summary>
        void downFileStart(string info)
        {
            _curFileSize = Int32.Parse(info);
            progressBar.Maximum = _totalSelectFile;
        }
        /// <summary>
        /// The bar counts whole files, not bytes; the per-file byte progress only shows as a
        /// percentage beside the file name.
        /// </summary>
        void downFileLoading(string info)
        {
            progressBar.Value = _totalloadSuccecs;
            // Example: info "512" with a size of 2048 from START gives 512 / 2048 * 100 = 25,
            // shown as "name   25%".
            percent = float.Parse(info) / _curFileSize * 100;
            lblCurFileName.Text = _curLoadFileName + "   " + ((int)percent).ToString() + "%";
        }
        /// <summary>
        /// Each END counts one finished file, for example moving the label from "2/5" to "3/5".
        /// </summary>
        void downFileEnd(string info)
        {
            _totalloadSuccecs++;
            progressBar.Value = _totalloadSuccecs;
            lblSuccesCount.Text = string.Format("{0}/{1}", _totalloadSuccecs, _totalSelectFile);
            // When the last expected file reports END, the counters are cleared and the form is
            // unlocked.
            if (_totalloadSuccecs == _totalSelectFile)
            {
                resetLoadInfo();
                Loading = false;
            }
        }

        /// <summary>
        /// Any error unlocks the form and empties the bar, but the counters keep their values.
        /// </summary>
        void downFileError(string info)
        {
            Loading = false;
            progressBar.Value = 0;
        }
        #endregion
        #region Server Api
        /// <summary>
        /// Returns true only for code "0". Code "-1" maps to a fixed resource message, any other
        /// code to the server's "msg". A null reply or any thrown exception (network, cast, missing
        /// field) returns false with a message.
        /// </summary>
        bool checkMacId(string macId, out string errorStr)
        {
            bool bCheck = false;
            string postData = string.Format("macId={0}", macId);

            List<string> headLines = new List<string>();
            headLines.Add("charset=UTF-8");
            errorStr = "";

            try
            {
                string responseStr = serverAPI.ExecuteCommand(c_server_url + c_check_id, headLines, postData);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseStr);
                if (jsonObj is null)
                {
                    errorStr = Properties.Resources.String174;
                    return false;
                }

                // A missing "code" field throws here and is reported through the catch block.
                if (jsonObj["code"].ToString() == "0")
                {
                    bCheck = true;
                }
                else if (jsonObj["code"].ToString() == "-1")
                {
                    errorStr = Properties.Resources.String175;
                }
                else
                {
                    errorStr = jsonObj["msg"].ToString();
                }
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                return false;
            }
            return bCheck;
        }
        /// <summary>
        /// Always returns a list, empty on failure, so callers must test errorStr rather than the
        /// list to detect errors.
        /// </summary>
        List<string> loadPrjList(string devNo, out string errorStr)
        {
            string postData = string.Format("macId={0}&fileType={1}", devNo, c_server_file_tag);
            List<string> headLines = new List<string>();
            List<string> prjs = new List<string>();
            headLines.Add("charset=UTF-8");
            errorStr = "";

            try
            {
                string responseStr = serverAPI.ExecuteCommand(c_server_url + c_server_prj, headLines, postData);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseStr);
                if (jsonObj is null)
                {
                    errorStr = Properties.Resources.String174;
                    return prjs;
                }
                if (jsonObj["code"].ToString() == "0")
                {
                    if (jsonObj["data"] != null)
                    {
                        // "data" is read as an array whose entries each carry a "project" name.
                        JToken[] jTokens = jsonObj["data"].ToArray();

                        for (int i = 0; i < jTokens.Length; i++)
                        {
                            prjs.Add(jTokens[i]["project"].ToString());
                        }
                    }
                }
                else
                {
                    errorStr = jsonObj["msg"].ToString();
                }

                return prjs;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                return prjs;
            }
        }
        /// <summary>
        /// Like loadPrjList, it returns an empty list together with a non-empty errorStr on
        /// failure.
        /// </summary>
        List<PLTFileInfo> loadFileList(string devNo, string prjName, out string errorStr)
        {
            // Asks for page 1 with a page size of 9999, fetching the whole list in one request.
            string postData = string.Format("macId={0}&project={1}&pageIndex={2}&pageSize={3}&fileType={4}", devNo, prjName, 1, 9999, c_server_file_tag);
            List<string> headLines = new List<string>();
            List<PLTFileInfo> pltFiles = new List<PLTFileInfo>();
            headLines.Add("charset=UTF-8");
            errorStr = "";

            try
            {
                string responseStr = serverAPI.ExecuteCommand(c_server_url + c_server_file, headLines, postData);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseStr);
                if (jsonObj is null)
                {
                    errorStr = Properties.Resources.String174;
                    return pltFiles;
                }
                if (jsonObj["code"].ToString() == "0")
                {
                    if (jsonObj["data"] != null)
                    {
                        // Here the files sit under data.list, and each entry is deserialized into
                        // a PLTFileInfo.
                        JToken[] jTokens = jsonObj["data"]["list"].ToArray();

                        for (int i = 0; i < jTokens.Length; i++)
                        {
                            string toStr = jTokens[i].ToString();
                            PLTFileInfo pltFile = new PLTFileInfo();
                            pltFile = JsonHelp.DeserializeObject<PLTFileInfo>(toStr);

                            pltFiles.Add(pltFile);
                        }
                    }
                }
                else
                {
                    errorStr = jsonObj["msg"].ToString();
                }

                return pltFiles;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                return pltFiles;
            }
        }

        /// <summary>
        /// An empty errorStr after the call is the only sign that the delete succeeded.
        /// </summary>
        void deleteFile(int id, out string errorStr)
        {
            List<string> headLines = new List<string>();

            headLines.Add("charset=UTF-8");
            errorStr = "";
            string postData = string.Format("id={0}", id);

            try
            {
                string responseStr = serverAPI.ExecuteCommand(c_server_url + c_server_delete, headLines, postData);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseStr);
                if (jsonObj is null)
                {
                    errorStr = Properties.Resources.String174;
                    return;
                }
                // Any code other than "0" counts as a failure.
                if (jsonObj["code"].ToString() != "0")
                {
                    errorStr = jsonObj["msg"].ToString();
                    return;
                }
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                return;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Also called from btnDelete_Click with null arguments to reload projects after the list
        /// empties.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string errStr = "";
            string devNo = tbxDevNo.Text;
            // An empty id does nothing and shows no message.
            if (string.IsNullOrEmpty(devNo))
            {
                return;
            }

            if (!checkMacId(devNo, out errStr))
            {
                Login = false;
                MessageBox.Show(errStr);
                return;
            }

            _devNo = devNo;
            _config.CloudDevNo = _devNo;
            // The id is written into the config before the project load, but it is only saved to
            // disk when at least one project comes back.
            List<string> prjs = loadPrjList(devNo, out errStr);
            if (!string.IsNullOrEmpty(errStr))
            {
                MessageBox.Show(errStr);
                return;
            }

            Login = true;

            cbxProject.Items.Clear();
            for (int i = 0; i < prjs.Count; i++)
            {
                cbxProject.Items.Add(prjs[i]);
            }
            // A valid id with no projects leaves the form logged out.
            if (cbxProject.Items.Count == 0)
            {
                Login = false;
            }
            else
            {
                // Setting the index fires cbxProject_SelectedIndexChanged, which loads that
                // project's files.
                cbxProject.SelectedIndex = 0;
                //保存设备id
                CSystemSerialize.SaveSystemConfig(_config);
            }
        }
        /// <summary>
        /// Replaces the list with the selected project's files; on a failed load the list is simply
        /// left empty.
        /// </summary>
        private void cbxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            string errStr = "";
            string selectItm = cbxProject.SelectedItem.ToString();

            List<PLTFileInfo> pltFiles = loadFileList(_devNo, selectItm, out errStr);
            lvFileList.BeginUpdate();
            lvFileList.Items.Clear();
            for (int i = 0; i < pltFiles.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = pltFiles[i].name;
                // The Tag keeps the full PLTFileInfo; delete and download read id, name and url
                // back from it.
                item.Tag = pltFiles[i];
                lvFileList.Items.Add(item);
                item.SubItems.Add(pltFiles[i].updateTime);
            }
            lvFileList.EndUpdate();
        }

        private void lvFileList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Re-reads the projects with _devNo, which follows the id box text, then shows the files
        /// of the first project.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            string errStr = "";
            List<string> prjs = loadPrjList(_devNo, out errStr);
            if (!string.IsNullOrEmpty(errStr))
            {
                MessageBox.Show(errStr);
                Login = false;
                return;
            }

            // Login = true also re-enables btnRefresh, which was disabled at the start of this
            // handler.
            Login = true;

            cbxProject.Items.Clear();
            for (int i = 0; i < prjs.Count; i++)
            {
                cbxProject.Items.Add(prjs[i]);
            }
            if (cbxProject.Items.Count == 0)
            {
                return;
            }

            // Setting the index fires cbxProject_SelectedIndexChanged, and the file list is then
            // loaded again below.
            cbxProject.SelectedIndex = 0;
            string selectItm = cbxProject.SelectedItem.ToString();

            List<PLTFileInfo> pltFiles = loadFileList(_devNo, selectItm, out errStr);
            lvFileList.BeginUpdate();
            lvFileList.Items.Clear();
            for (int i = 0; i < pltFiles.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = pltFiles[i].name;
                item.Tag = pltFiles[i];
                lvFileList.Items.Add(item);
                item.SubItems.Add(pltFiles[i].updateTime);
            }
            lvFileList.EndUpdate();
            btnRefresh.Enabled = true;
        }

        /// <summary>
        /// Keeps _devNo equal to the box text, so refresh uses whatever is typed now.
        /// </summary>
        private void tbxDevNo_TextChanged(object sender, EventArgs e)
        {
            _devNo = tbxDevNo.Text;
        }

        /// <summary>
        /// Checks or unchecks every item to match the box.
        /// </summary>
        private void cbxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxSelectAll.Checked)
            {
                for (int i = 0; i < lvFileList.Items.Count; i++)
                {
                    lvFileList.Items[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < lvFileList.Items.Count; i++)
                {
                    lvFileList.Items[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// Inverts each item's check, whichever way the box was toggled.
        /// </summary>
        private void cbxReverse_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lvFileList.Items.Count; i++)
            {
                lvFileList.Items[i].Checked = !lvFileList.Items[i].Checked;
            }
        }

        /// <summary>
        /// Deletes checked files one at a time after confirmation and stops at the first server
        /// error.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.String177, Resources.String2, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            if (lvFileList.CheckedItems.Count == 0)
            {
                return;
            }

            string errStr = "";
            int Maxcount = lvFileList.CheckedItems.Count;
            progressBar.Maximum = Maxcount;
            progressBar.Value = 0;
            Loading = true;
            // Walks CheckedItems from the end because removing an item also drops it from
            // CheckedItems, which would shift later indices in a forward loop.
            for (int i = Maxcount - 1; i >= 0; i--)
            {
                ListViewItem item = lvFileList.CheckedItems[i];
                PLTFileInfo fileInfo = item.Tag as PLTFileInfo;
                if (fileInfo is null)
                {
                    continue;
                }

                lblCurFileName.Text = fileInfo.name;
                int id = fileInfo.id;

                deleteFile(id, out errStr);
                if (!string.IsNullOrEmpty(errStr))
                {
                    MessageBox.Show(errStr);
                    Loading = false;
                    lvFileList.EndUpdate();
                    return;
                }

                // Example with 3 checked: i = 2 shows "1/3", i = 0 shows "3/3".
                lblSuccesCount.Text = string.Format("{0}/{1}", (Maxcount - i).ToString(), Maxcount);
                progressBar.Value += 1;
                // Only deleted files leave the list, so files not yet deleted stay checked after a
                // failure.
                lvFileList.Items.Remove(item);
                Application.DoEvents();
            }

            progressBar.Value = progressBar.Maximum;
            Loading = false;

            // When nothing is left, the login handler is rerun to reload the project list.
            if (lvFileList.Items.Count == 0)
            {
                btnLogin_Click(null, null);
            }
        }

        /// <summary>
        /// Starts downloads of the checked files into a project-named subfolder of the chosen
        /// folder, then opens that folder in Explorer.
        /// </summary>
        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            if (lvFileList.CheckedItems.Count == 0)
            {
                return;
            }

            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = Resources.String178;
            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                string filePath = folderDlg.SelectedPath;
                // For an existing directory the Directory attribute is set; otherwise the parent
                // directory is used as the target.
                FileInfo fileDir = new FileInfo(filePath);
                if ((fileDir.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                }
                else
                {
                    if (!Directory.Exists(fileDir.Directory.FullName))
                    {
                        Directory.CreateDirectory(fileDir.Directory.FullName);
                    }
                    filePath = fileDir.Directory.FullName;
                }

                string prjName = cbxProject.SelectedItem.ToString();
                string baseDir = filePath;
                // Example: "C:\Out" with project "P1" becomes "C:\Out\P1\".
                filePath = filePath + @"\" + prjName + @"\";
                // A project name containing ".." or a rooted path could resolve outside baseDir,
                // so the whole download is cancelled in that case.
                if (!isInsideFolder(baseDir, filePath))
                {
                    return;
                }
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                _totalloadSuccecs = 0;
                // The expected count is set before any download starts, so END events compare
                // against the full batch.
                _totalSelectFile = lvFileList.CheckedItems.Count;
                lblSuccesCount.Text = string.Format("{0}/{1}", _totalloadSuccecs, _totalSelectFile);
                Loading = true;
                foreach (ListViewItem item in lvFileList.CheckedItems)
                {
                    PLTFileInfo toFile = item.Tag as PLTFileInfo;
                    if (toFile is null)
                    {
                        continue;
                    }

                    _curLoadFileName = toFile.name;
                    string localPath = filePath + toFile.name;
                    // A file name that resolves outside the project folder is skipped and removed
                    // from the expected total, so the completion check in downFileEnd can still be
                    // reached.
                    if (!isInsideFolder(filePath, localPath))
                    {
                        _totalSelectFile--;
                        lblSuccesCount.Text = string.Format("{0}/{1}", _totalloadSuccecs, _totalSelectFile);
                        continue;
                    }
                    // Progress and completion for this call arrive through DownloadFileEven, not
                    // through a return value.
                    ServiceAPI.DownloadFile(toFile.url, localPath);
                    System.Threading.Thread.Sleep(100);
                }

                // Explorer is opened with /select on the project folder, with its trailing
                // separator trimmed.
                Process.Start("Explorer", "/select,\"" + filePath.TrimEnd('\\') + "\"");
            }
        }

        /// <summary>
        /// Both paths are fully resolved first, so ".." segments cannot escape a prefix match. Any
        /// path that GetFullPath rejects returns false.
        /// </summary>
        private static bool isInsideFolder(string baseDir, string path)
        {
            try
            {
                // The trailing separator stops a sibling prefix from passing: root "C:\Out\"
                // rejects "C:\Outside\a", and "C:\Out\P1\..\..\x" resolves to "C:\x" and fails.
                string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
