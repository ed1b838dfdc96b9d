/*
 * Integration tests that run the cloud client code against a local HTTP server started over a
 * temporary store directory whose files the tests write themselves. The client code covered is the
 * WELNERIAFrmCloud form, the share upload and download helpers, and the newest-version check. Each
 * test instance makes its own store; the constructor starts the server over it, and Dispose stops
 * the server and deletes the store, so no test sees another's files. Private form methods and
 * fields are reached by reflection through Call and Field.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

namespace SelvaDex.Tests
{
    /// <summary>Each test starts the stand-in server (stubs/CloudServer) on a free loopback port and points SELVADEX_SERVER at it.</summary>
    public class CloudTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own store directory.
        /// </summary>
        readonly string _store = Path.Combine(Path.GetTempPath(), "selvadex-cloud-" + Guid.NewGuid().ToString("N"));
        readonly HttpListener _server;

        public CloudTests()
        {
            // Binding to port 0 lets the OS pick a free port; the probe then releases it so the
            // server can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = CloudServer.Program.Start(port, _store);
            Environment.SetEnvironmentVariable("SELVADEX_SERVER", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            _server.Stop();
            Directory.Delete(_store, true);
        }

        /// <summary>
        /// The reflected methods end with an out string, so one extra null slot is appended and
        /// read back after Invoke, which writes out arguments into the array. For example,
        /// Call(form, "checkMacId", out err, "DEV9") invokes with { "DEV9", null } and takes err
        /// from index 1.
        /// </summary>
        static object Call(WELNERIAFrmCloud form, string method, out string errorStr, params object[] args)
        {
            object[] all = new object[args.Length + 1];
            args.CopyTo(all, 0);
            object ret = typeof(WELNERIAFrmCloud).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, all);
            errorStr = (string)all[args.Length];
            return ret;
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // 点“下载”，在选目录对话框里点确定
        void DownloadTo(WELNERIAFrmCloud form)
        {
            // PerformClick below opens the modal folder dialog and blocks until it closes, so the
            // timer has to be started first. Its Tick arrives through the dialog's message loop,
            // fills in the path and clicks OK.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                // Single throws unless exactly one modal form is open.
                System.Windows.Forms.Form dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.Modal);
                ((System.Windows.Forms.FolderBrowserDialog)Field(dialog, "owner")).SelectedPath = _store;   // Mono 的选目录对话框
                dialog.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
            ((System.Windows.Forms.Button)Field(form, "btnLoadFile")).PerformClick();
        }

        [Fact]
        public void CloudFilesListDownloadAndDelete()
        {
            string prj = Path.Combine(_store, "files", "DEV1", "Bridge A");
            Directory.CreateDirectory(prj);
            File.WriteAllText(Path.Combine(prj, "P1.PLT"), "one");
            File.WriteAllText(Path.Combine(prj, "P2.PLT"), "two");
            CPLTSystemConfig config = new CPLTSystemConfig();
            using (WELNERIAFrmCloud form = new WELNERIAFrmCloud(ref config))
            {
                string err;
                // DEV9 has no folder under files, so the check fails and gives a message; DEV1
                // passes.
                Assert.False((bool)Call(form, "checkMacId", out err, "DEV9"));
                Assert.NotEqual("", err);
                Assert.True((bool)Call(form, "checkMacId", out err, "DEV1"));
                Assert.Equal(new[] { "Bridge A" }, ((IEnumerable)Call(form, "loadPrjList", out err, "DEV1")).Cast<string>());
                IList files = (IList)Call(form, "loadFileList", out err, "DEV1", "Bridge A");
                Assert.Equal(new object[] { "P1.PLT", "P2.PLT" }, files.Cast<object>().Select(f => Field(f, "name")));

                string local = Path.Combine(_store, "got.PLT");
                ServiceAPI.DownloadFile((string)Field(files[1], "url"), local);
                Assert.Equal("two", File.ReadAllText(local));

                // 一批下载中有一个文件出错，下一批的计数从零开始
                form.Show();
                ((System.Windows.Forms.TextBox)Field(form, "tbxDevNo")).Text = "DEV1";
                ((System.Windows.Forms.Button)Field(form, "btnLogin")).PerformClick();
                System.Windows.Forms.ListView list = (System.Windows.Forms.ListView)Field(form, "lvFileList");
                File.Delete(Path.Combine(prj, "P2.PLT"));
                foreach (System.Windows.Forms.ListViewItem item in list.Items) item.Checked = true;
                DownloadTo(form);
                // P2 was deleted before the first batch, so one of its two downloads failed. This
                // batch holds only P1, and 1/1 with a progress value of 1 shows that neither count
                // carried over from the failed batch.
                list.Items[1].Checked = false;
                DownloadTo(form);
                Assert.Equal("1/1", ((System.Windows.Forms.Label)Field(form, "lblSuccesCount")).Text);
                Assert.Equal(1, ((System.Windows.Forms.ProgressBar)Field(form, "progressBar")).Value);
                // P2 is written back so the delete loop below removes both files and leaves the
                // project folder empty.
                File.WriteAllText(Path.Combine(prj, "P2.PLT"), "two");
                File.Delete(CPLTGlobal.ConfigPath);

                foreach (object f in files)
                {
                    Call(form, "deleteFile", out err, Field(f, "id"));
                    Assert.Equal("", err);
                }
                Assert.Empty(Directory.GetFiles(prj));
                Assert.Empty(((IEnumerable)Call(form, "loadPrjList", out err, "DEV1")).Cast<string>());
            }
        }

        [Fact]
        public void ShareUploadAndDownloadByCode()
        {
            string file = Path.Combine(_store, "Pile01.PLT");
            // Seeding Random with 1 gives the same 70000 bytes on every run.
            byte[] data = new byte[70000];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(file, data);

            Assert.Equal(200, UploadHelp.uploadData(file, "143005_Pile01.PLM"));
            Assert.Equal(200, DownloadHelp.downloadFile(file + ".got", "143005_Pile01.PLM"));
            Assert.Equal(data, File.ReadAllBytes(file + ".got"));

            // An unknown share code gives 404 and creates no local file.
            Assert.Equal(404, DownloadHelp.downloadFile(file + ".none", "000000_Nothing.PLM"));
            Assert.False(File.Exists(file + ".none"));
        }

        [Fact]
        public void NewestVersionIsReportedAndCompared()
        {
            string soft = Path.Combine(_store, "soft", "A-PLT");
            Directory.CreateDirectory(soft);
            File.WriteAllText(Path.Combine(soft, "newest.json"), "{\"version\":\"1.10.0.0\",\"update_dsc\":\"fixes\",\"file\":\"setup.zip\",\"level\":1}");

            string err;
            SoftVersion info = ServiceAPI.GetNewestVersion(out err);
            Assert.Equal("1.10.0.0", info.Version);
            Assert.EndsWith("/soft/A-PLT/setup.zip", info.FilePath);
            Assert.False(Global.VersionComparison("1.9.0.0", info.Version));
            Assert.True(Global.VersionComparison("1.10.0.0", info.Version));
        }
    }
}
