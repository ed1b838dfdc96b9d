/*
 * UI tests that build the main window as the program does and drive it like a user, through menu
 * clicks, buttons and private handlers reached by reflection. Show deletes the config file before
 * each window, so every test starts from default settings. Copy puts a sample in its own temp
 * folder so that saving writes there. The tests share one xUnit collection, so they run one after
 * another; they need this because they share the config file, the recent-file list and
 * Settings.Default.
 */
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
            // Reads a private instance field; the cast to T throws if the field holds another
            // type.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        internal static void Call(object form, string method, params object[] args)
        {
            // GetMethod looks the method up by name alone, so it must not be overloaded.
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        internal static WELNERIAFrmMain Show()
        {
            File.Delete(CPLTGlobal.ConfigPath);
            WELNERIAFrmMain form = new WELNERIAFrmMain();
            form.Show();
            // DoEvents runs the queued messages, so the window's start-up work is done before the
            // test reads it.
            Application.DoEvents();
            return form;
        }

        static string Copy(string name, string as_)
        {
            // Opening the copy lets a save write its .PLM beside the copy instead of beside the
            // shared sample.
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
            // Exit closes the window, and a shown form that is closed is disposed.
            Field<ToolStripMenuItem>(form, "menuIExit").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OpenSaveReopenAndRecentFiles()
        {
            // With the recent-file list removed, the list checked later holds only what this test
            // opened.
            File.Delete(CPLTGlobal.RecentFilePath);
            string plt = Copy("sample_down.PLT", "pile.plt");
            WELNERIAFrmMain form = Show();
            Call(form, "openFile", plt);
            // There is one summary row per grade and one detail row per reading; summary cell
            // column 5, row 5 is the 2400 kN grade's final settlement of 8.37.
            Assert.Equal(9, Field<DataGridView>(form, "dgvSummary").Rows.Count);
            Assert.Equal(37, Field<DataGridView>(form, "dgvDetail").Rows.Count);
            Assert.Equal("8.37", Field<DataGridView>(form, "dgvSummary")[5, 5].Value);
            Assert.Equal("S-12", Field<TextBox>(form, "txtPileNo").Text);

            // 改过的试验信息存为当前信息，原始信息块保留文件里的原值
            string standard = Field<TextBox>(form, "tbStandard").Text;
            Field<TextBox>(form, "tbStandard").Text = "JGJ 106-2014";
            Field<Button>(form, "btnUpdateTestParam").PerformClick();

            // Saving writes a .PLM next to the opened file and leaves the instrument file byte for
            // byte as it was.
            byte[] instrument = File.ReadAllBytes(plt);
            Field<ToolStripMenuItem>(form, "menuISave").PerformClick();
            string plm = Path.ChangeExtension(plt, ".PLM");
            Assert.Equal(instrument, File.ReadAllBytes(plt));
            CPLTData reopened = new CPLTData();
            Assert.True(reopened.LoadFile(plm));
            CPLTController controller = Field<CPLTController>(form, "_controller");
            Assert.Equal(controller.Data.CurSampleData.Select(r => r.DownTotalAverage), reopened.CurSampleData.Select(r => r.DownTotalAverage));
            Assert.Equal("JGJ 106-2014", reopened.CurTestInfo.Standard);
            Assert.Equal(standard, reopened.OrgTestInfo.Standard);

            // After the .plt is deleted, a fresh window lists only the .PLM among recent files,
            // and clicking that entry loads it again with nine grades.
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
            // Calling the confirm handler directly applies the dialog's settings without showing
            // it. refreshAll then recomputes with only channel 3 (index 2) left as an upward
            // gauge.
            Field<CheckBox>(analyse, "chkChn4").Checked = false;
            Call(analyse, "btnConfirm_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, analyse.DialogResult);
            Call(form, "refreshAll", true);
            CPLTRecord last = controller.Data.CurSampleData.Last();
            Assert.Equal(1, controller.Data.CurTestInfo.UpOffsetNum);
            Assert.Equal(last.Offsets[2], last.UpTotalAverage, 2);   // 原为 3、4 号表平均 3.28

            // 显示设置：时间列，保存到 sys.cfg 并被新的控制器读回
            controller.SystemConfig.SysDisplayTime = true;
            // A new controller reads the saved settings back, and the detail table's column 1
            // becomes the time column.
            CSystemSerialize.SaveSystemConfig(controller.SystemConfig);
            Call(form, "refreshAll", true);
            Assert.Equal("ColTime", detail.Columns[1].Name);
            Assert.True(new CPLTController().SystemConfig.SysDisplayTime);

            // 千斤顶系数：压力 = (采样荷载 - b) / k
            controller.SetJackFactor(200, 10);
            // With k = 200 and b = 10, for example, a sample load of 2010 gives a pressure of 10.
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
        public void SummaryRowJumpsToItsGradeAndTheStartRecordTakesNoGradeBefore()
        {
            WELNERIAFrmMain form = Show();
            Call(form, "openFile", FilesTests.Sample("sample_down.PLT"));
            DataGridView detail = Field<DataGridView>(form, "dgvDetail");
            // 光标在起始记录上（打开文件与每次编辑之后）：它之前没有级，前插入级不改变数据
            detail.CurrentCell = detail[0, 0];
            Field<ToolStripMenuItem>(form, "menuIInsGrade").PerformClick();
            Assert.Equal(37, detail.Rows.Count);

            // 隐藏零分钟记录后，点汇总表第 3 行（1200 kN）的格子只选中它以便编辑；点其内容时明细表选中该级第一条显示的记录
            CPLTController controller = Field<CPLTController>(form, "_controller");
            // The loading table starts at 0, so each loading grade opens with a zero-minute
            // reading, which is then hidden.
            controller.SetSamplingInterval(new[] { 0, 5, 10, 15, 15, 15, 30, 30 }, new[] { 0, 15, 15, 30 });
            controller.SystemConfig.SysShowTheZeroHourData = false;
            Call(form, "refreshAll", true);
            TabControl tables = Field<TabControl>(form, "tabDataTables");
            tables.SelectedIndex = 0;
            TabPage summaryPage = tables.SelectedTab;
            DataGridView summary = Field<DataGridView>(form, "dgvSummary");
            // OnCellClick and OnCellContentClick are the grid's protected raise methods. A plain
            // cell click keeps the summary tab, and a click on the cell's content switches to the
            // detail tab.
            Call(summary, "OnCellClick", new DataGridViewCellEventArgs(1, 2));
            Assert.Same(summaryPage, tables.SelectedTab);
            Call(summary, "OnCellContentClick", new DataGridViewCellEventArgs(1, 2));
            Assert.Same(Field<TabPage>(form, "tabPageDetail"), tables.SelectedTab);
            // The start record stays as row 0 and the 800 kN grade keeps four shown readings at
            // rows 1 to 4, so the 1200 kN grade's first shown reading is row 5.
            Assert.Equal(5, detail.CurrentCell.RowIndex);
            Assert.Equal("1200", detail[0, 5].Value);

            // 改过的汇总表在之后加级时保留所改的值，并添上新的一级
            summary[2, 1].Value = "61";
            // Column 2, row 1 belongs to the 800 kN grade. The end-edit handler keeps the typed
            // value, and inserting a grade afterwards must not overwrite it.
            Call(form, "dgvSummary_CellEndEdit", summary, new DataGridViewCellEventArgs(2, 1));
            Field<ToolStripMenuItem>(form, "menuIInsGradeAfter").PerformClick();
            Assert.Equal(10, summary.Rows.Count);
            Assert.Equal("61", summary[2, 1].Value);

            // 自平衡文件的汇总表改过之后，下、上位移与监测各列仍是各自的平均值
            Call(form, "openFile", FilesTests.Sample("sample_balance.PLT"));
            summary[2, 1].Value = "61";
            Call(form, "dgvSummary_CellEndEdit", summary, new DataGridViewCellEventArgs(2, 1));
            Call(form, "refreshAll", true);
            Assert.Equal(new[] { "61", "1.42", "0.95", "0.21" }, new[] { 2, 4, 6, 8 }.Select(c => (string)summary[c, 1].Value));
            form.Close();
        }

        [Fact]
        public void EquivalentViewsFollowTheDataOnEveryTab()
        {
            WELNERIAFrmMain form = Show();
            Field<TabControl>(form, "tabDataTables").SelectedIndex = 2;
            Field<TabControl>(form, "tabCurves").SelectedIndex = 3;
            // 在等效页上打开自平衡文件、再平移曲线：换算表按当前数据
            Call(form, "openFile", FilesTests.Sample("sample_balance.PLT"));
            DataGridView eco = Field<DataGridView>(form, "dgvEco");
            // Opening a file while the equivalent tabs are already selected has to fill them at
            // once. Shifting the curve by 1 mm then moves the first converted settlement by about
            // 1, while its load stays between 2250 and 2300.
            Assert.InRange(float.Parse((string)eco[1, 0].Value), 2250, 2300);
            Assert.InRange(float.Parse((string)eco[2, 0].Value), 2.8f, 2.95f);
            Field<CPLTController>(form, "_controller").MoveCurve(1);
            Assert.InRange(float.Parse((string)eco[1, 0].Value), 2250, 2300);
            Assert.InRange(float.Parse((string)eco[2, 0].Value), 3.8f, 3.95f);

            // 坐标轴按钮调整显示的等效曲线
            CPLTData ecoData = Field<CPLTData>(form, "_ecoData");
            float maxLoad = ecoData.CurTestInfo.MaxLoad;
            // The axis button raises the equivalent data's maximum load by 5 %.
            Field<Button>(form, "btnMaxQIncrease").PerformClick();
            Assert.Equal(maxLoad * 1.05f, ecoData.CurTestInfo.MaxLoad, 1);

            // 下压试验没有等效换算：不留前一文件的等效曲线
            Call(form, "openFile", FilesTests.Sample("sample_down.PLT"));
            // Opening a down test hides the equivalent curve left over from the self-balanced
            // file.
            Assert.False(Field<WELNERIACurve>(form, "welneriaCurveEcoQs").Visible);
            form.Close();
        }

        [Fact]
        public void LanguageSwitchesAndIsKept()
        {
            WELNERIAFrmMain form = Show();
            Call(form, "openFile", FilesTests.Sample("sample_down.PLT"));
            ToolStripMenuItem file = Field<ToolStripMenuItem>(form, "文件ToolStripMenuItem");
            string chinese = file.Text;
            System.Drawing.Point place = Field<Button>(form, "btnMaxQDecrease").Location;
            Field<ToolStripMenuItem>(form, "tsmIEnglish").PerformClick();
            // Switching language stores the choice in Settings.Default, retranslates the menu and
            // rebuilds the summary's two merged headers. It also changes the resource culture, so
            // Content1 differs from its Chinese text.
            Assert.Equal("en", Properties.Settings.Default.LangType);
            Assert.NotEqual(chinese, file.Text);
            // 汇总表的合并表头换成新语言的两项
            Assert.Equal(2, Field<System.Collections.IList>(Field<DataGridView>(form, "dgvSummary"), "_spans").Count);
            Assert.NotEqual(Properties.Resources.ResourceManager.GetString("Content1", new System.Globalization.CultureInfo("zh-CN")),
                Properties.Resources.Content1);
            // Switching back restores the Chinese text and leaves LangType as zh-CN for later
            // tests.
            Field<ToolStripMenuItem>(form, "tsmIChinese").PerformClick();
            Assert.Equal("zh-CN", Properties.Settings.Default.LangType);
            Assert.Equal(chinese, file.Text);
            Assert.Equal(place, Field<Button>(form, "btnMaxQDecrease").Location);   // 只换文字，控件不移动
            form.Close();
        }
    }
}
