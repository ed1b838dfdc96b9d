using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelvaDex;
using Xunit;

namespace SelvaDex.Tests
{
    /// <summary>
    /// 主窗体：按 Main 的方式创建，再像用户一样经菜单打开、保存、设置和切换语言
    /// </summary>
    [Collection("MainForm")]
    public class MainFormTests
    {
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        internal static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        internal static WELNERIAFrmMain Show()
        {
            File.Delete(CPLTGlobal.ConfigPath);
            WELNERIAFrmMain form = new WELNERIAFrmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static string Copy(string name, string as_)
        {
            string dir = Path.Combine(Path.GetTempPath(), "selvadex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, as_);
            File.Copy(FilesTests.Sample(name), path);
            return path;
        }

        [Fact]
        public void MainWindowOpensWithItsPanelsAndExitCloses()
        {
            WELNERIAFrmMain form = Show();
            Assert.Equal(3, Field<TabControl>(form, "tabDataTables").TabPages.Count);
            Assert.Equal(4, Field<TabControl>(form, "tabCurves").TabPages.Count);
            Assert.All(Field<MenuStrip>(form, "mainMenu").Items.Cast<ToolStripItem>(), i => Assert.False(string.IsNullOrEmpty(i.Text)));
            Assert.False(string.IsNullOrEmpty(Field<BSE.Windows.Forms.Panel>(form, "testArgPanel").Text));
            Assert.False(Field<ToolStripMenuItem>(form, "menuISave").Enabled);
            Field<ToolStripMenuItem>(form, "menuIExit").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OpenSaveReopenAndRecentFiles()
        {
            File.Delete(CPLTGlobal.RecentFilePath);
            string plt = Copy("sample_down.PLT", "pile.plt");
            WELNERIAFrmMain form = Show();
            Call(form, "openFile", plt);
            Assert.Equal(9, Field<DataGridView>(form, "dgvSummary").Rows.Count);
            Assert.Equal(37, Field<DataGridView>(form, "dgvDetail").Rows.Count);
            Assert.Equal("8.37", Field<DataGridView>(form, "dgvSummary")[5, 5].Value);
            Assert.Equal("S-12", Field<TextBox>(form, "txtPileNo").Text);

            byte[] instrument = File.ReadAllBytes(plt);
            Field<ToolStripMenuItem>(form, "menuISave").PerformClick();
            string plm = Path.ChangeExtension(plt, ".PLM");
            Assert.Equal(instrument, File.ReadAllBytes(plt));
            CPLTData reopened = new CPLTData();
            Assert.True(reopened.LoadFile(plm));
            CPLTController controller = Field<CPLTController>(form, "_controller");
            Assert.Equal(controller.Data.CurSampleData.Select(r => r.DownTotalAverage), reopened.CurSampleData.Select(r => r.DownTotalAverage));

            Call(form, "openFile", plm);
            form.Close();
            File.Delete(plt);

            form = Show();
            ToolStripMenuItem recent = Field<ToolStripMenuItem>(form, "menuIRecentFiles");
            Assert.Equal(new[] { plm }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            recent.DropDownItems[0].PerformClick();
            Assert.Equal(9, Field<DataGridView>(form, "dgvSummary").Rows.Count);
            form.Close();
        }

        [Fact]
        public void SettingsChangeTablesAndEquivalentConversion()
        {
            WELNERIAFrmMain form = Show();
            Call(form, "openFile", FilesTests.Sample("sample_balance.PLT"));
            Application.DoEvents();
            CPLTController controller = Field<CPLTController>(form, "_controller");
            DataGridView detail = Field<DataGridView>(form, "dgvDetail");

            // 通道：去掉 4 号上位移表，上位移平均只剩 3 号表
            WELNERIAFrmAnalyseConfig analyse = new WELNERIAFrmAnalyseConfig(ref controller.Data);
            Field<CheckBox>(analyse, "chkChn4").Checked = false;
            Call(analyse, "btnConfirm_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, analyse.DialogResult);
            Call(form, "refreshAll", true);
            CPLTRecord last = controller.Data.CurSampleData.Last();
            Assert.Equal(1, controller.Data.CurTestInfo.UpOffsetNum);
            Assert.Equal(last.Offsets[2], last.UpTotalAverage, 2);   // 原为 3、4 号表平均 3.28

            // 显示设置：时间列，保存到 sys.cfg 并被新的控制器读回
            controller.SystemConfig.SysDisplayTime = true;
            CSystemSerialize.SaveSystemConfig(controller.SystemConfig);
            Call(form, "refreshAll", true);
            Assert.Equal("ColTime", detail.Columns[1].Name);
            Assert.True(new CPLTController().SystemConfig.SysDisplayTime);

            // 千斤顶系数：压力 = (采样荷载 - b) / k
            controller.SetJackFactor(200, 10);
            Assert.Equal((last.SampleLoad - 10) / 200, controller.Data.CurSampleData.Last().Pressure, 3);

            // 等效换算：换算表随参数改变
            Field<TabControl>(form, "tabDataTables").SelectedIndex = 2;
            DataGridView eco = Field<DataGridView>(form, "dgvEco");
            Assert.Equal(5, eco.Rows.Count);
            string before = (string)eco[1, 0].Value;
            controller.EquConvParam.Omega = 0.8f;
            Call(form, "refreshTableEcoData");
            Assert.NotEqual(before, eco[1, 0].Value);
            File.Delete(CPLTGlobal.ConfigPath);
            form.Close();
        }

        [Fact]
        public void LanguageSwitchesAndIsKept()
        {
            WELNERIAFrmMain form = Show();
            ToolStripMenuItem file = Field<ToolStripMenuItem>(form, "文件ToolStripMenuItem");
            string chinese = file.Text;
            Field<ToolStripMenuItem>(form, "tsmIEnglish").PerformClick();
            Assert.Equal("en", Properties.Settings.Default.LangType);
            Assert.NotEqual(chinese, file.Text);
            Assert.NotEqual(Properties.Resources.ResourceManager.GetString("Content1", new System.Globalization.CultureInfo("zh-CN")),
                Properties.Resources.Content1);
            Field<ToolStripMenuItem>(form, "tsmIChinese").PerformClick();
            Assert.Equal("zh-CN", Properties.Settings.Default.LangType);
            Assert.Equal(chinese, file.Text);
            form.Close();
        }
    }
}
