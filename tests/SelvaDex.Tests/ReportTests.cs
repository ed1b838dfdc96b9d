/*
 * Tests that the report layout dialog builds a report from a sample PLT file, and checks three
 * things: the Word and Excel exports, the saving of layout settings, and the number of printed
 * pages. Each test starts from Layout, which clears saved settings, loads the sample and opens the
 * dialog on a new controller. Report then runs the dialog's createReport and reads back its
 * _report field through MainFormTests helpers. Exports are written to unique temp paths.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using SelvaDex;
using Xunit;

namespace SelvaDex.Tests
{
    /// <summary>
    /// 报告：报告设置对话框生成报告（表头、标题、版式），再导出 Word、Excel，预览并打印；每种试验类型各走自己的分支
    /// </summary>
    [Collection("MainForm")]
    public class ReportTests
    {
        /// <summary>
        /// Runs once before the class's first test, so every export already sees the variable.
        /// </summary>
        static ReportTests()
        {
            // 导出完成后由 stubs/bin/xdg-open 代替宿主程序打开文档：测试中只打印路径
            Environment.SetEnvironmentVariable("SELVADEX_NO_VIEWER", "1");
        }

        static WELNERIAFrmReportLayout Layout(string name)
        {
            // Deleting both files gives each test default settings instead of whatever an earlier
            // test saved; File.Delete does nothing when the file is absent.
            File.Delete(CPLTGlobal.ConfigPath);
            File.Delete(CPLTGlobal.ReportLayoutPath);
            CPLTData data = new CPLTData();
            Assert.True(data.LoadFile(FilesTests.Sample(name)));
            new WELNERIACurve();   // 曲线图经程序的曲线控件绘制
            return new WELNERIAFrmReportLayout(new CPLTController(data));
        }

        static CPLTReport Report(string name)
        {
            WELNERIAFrmReportLayout form = Layout(name);
            MainFormTests.Call(form, "createReport");
            return MainFormTests.Field<CPLTReport>(form, "_report");
        }

        static string Temp(string ext)
        {
            // The "N" format gives 32 hex digits with no hyphens, so repeated or concurrent runs
            // never write to the same file.
            return Path.Combine(Path.GetTempPath(), "selvadex-" + Guid.NewGuid().ToString("N") + ext);
        }

        // 标题、工程名称、汇总表与记录表的值、三幅曲线图
        static void AssertDocument(CPLTReport report, string file, string summary, string detail)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
            {
                string text = doc.MainDocumentPart.Document.Body.InnerText;
                Assert.Contains(report.Titile.Text, text);
                Assert.Contains(report.Controller.Data.CurTestInfo.PrjName, text);
                Assert.Contains(summary, text);
                Assert.Contains(detail, text);
                // The export must hold at least three image parts, one per curve chart; extra
                // images still pass.
                Assert.True(doc.MainDocumentPart.ImageParts.Count() >= 3);
            }
        }

        [Theory]
        [InlineData(1, "sample_down.PLT", "最大沉降量：8.37mm", "2404")]
        [InlineData(1, "sample_balance.PLT", "下段最大位移：10.18mm", "3012")]
        [InlineData(2, "sample_down.PLT", "最大沉降量：8.37mm", "2404")]
        [InlineData(2, "sample_balance.PLT", "下段最大位移：10.18mm", "3012")]
        [InlineData(3, "sample_down.PLT", "最大沉降量：8.37mm", "2404")]
        [InlineData(3, "sample_balance.PLT", "下段最大位移：10.18mm", "3012")]
        public void Word(int format, string name, string summary, string detail)
        {
            CPLTReport report = Report(name);
            string file = Temp(".docx");
            // format 1 to 3 maps to index 0 to 2, so format 2 calls ExportToWord2_DOCX.
            Action<string>[] exports = { report.ExportToWord1_DOCX, report.ExportToWord2_DOCX, report.ExportToWord3_DOCX };
            exports[format - 1](file);
            AssertDocument(report, file, summary, detail);
        }

        [Theory]
        [InlineData("sample_down.PLT", "最大沉降量：8.37mm", "2404")]
        [InlineData("sample_balance.PLT", "下段最大位移：10.18mm", "3012")]
        public void Excel(string name, string summary, string detail)
        {
            CPLTReport report = Report(name);
            string file = Temp(".xls");
            report.ExportToExcel_NPOI(file);
            using (FileStream stream = File.OpenRead(file))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // LastRowNum is zero-based, hence the +1, and GetRow returns null for rows never
                // created, hence the null filter.
                var cells = Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => sheet.GetRow(i)).Where(r => r != null)
                    .SelectMany(r => r.Cells).Select(c => c.StringCellValue).ToList();
                Assert.Contains(summary, cells);
                Assert.Contains(detail, cells);
            }
        }

        [Fact]
        public void LayoutIsKeptInReportCfg()
        {
            WELNERIAFrmReportLayout form = Layout("sample_down.PLT");
            MainFormTests.Field<NumericUpDown>(form, "numMarginLeft").Value = 30;
            MainFormTests.Field<ComboBox>(form, "cbTitleData").Text = "桩基检测报告";
            MainFormTests.Field<ComboBox>(form, "cbRows").Text = "20";
            // The sender is null and the event args are empty; the confirm handler must save the
            // three edited values for the assertions below to pass.
            MainFormTests.Call(form, "btnConfirm_Click", null, EventArgs.Empty);

            // 重新打开对话框（如同重启程序后）：设置从 report.cfg 读回
            form = new WELNERIAFrmReportLayout(MainFormTests.Field<CPLTController>(form, "_controller"));
            Assert.Equal(30m, MainFormTests.Field<NumericUpDown>(form, "numMarginLeft").Value);
            Assert.Equal("桩基检测报告", MainFormTests.Field<ComboBox>(form, "cbTitleData").Text);
            Assert.Equal("20", MainFormTests.Field<ComboBox>(form, "cbRows").Text);
        }

        [Theory]
        [InlineData("sample_down.PLT", 4, false)]      // 曲线、汇总表、记录表 37 行 / 每页 20 行
        [InlineData("sample_balance.PLT", 5, false)]   // 曲线、汇总表、记录表 41 行 / 每页 20 行
        [InlineData("sample_down.PLT", 1, true)]       // 不选曲线与表格：只有一页，不会无休止地出页
        public void PrintedPageCount(string name, int pages, bool empty)
        {
            WELNERIAFrmReportLayout form = Layout(name);
            MainFormTests.Field<ComboBox>(form, "cbRows").Text = "20";
            if (empty)
                foreach (string box in new[] { "cbPCurveQs", "cbPCurveslgQ", "cbPCurveslgt", "cbPCurveMerge", "cbPTableSummary", "cbPTableDetail" })
                    MainFormTests.Field<CheckBox>(form, box).Checked = false;
            // After one second the timer closes every open form so a window left open by
            // PrintPreview cannot keep the test waiting; ToList copies OpenForms because closing
            // forms changes that collection.
            Timer timer = new Timer { Interval = 1000 };
            timer.Tick += (s, e) => { timer.Stop(); foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            timer.Start();
            form.PrintPreview(false);

            PrintDocument doc = MainFormTests.Field<CPLTReport>(form, "_report").PrintDoc;
            // PreviewPrintController renders pages in memory rather than sending them to a
            // printer, so GetPreviewPageInfo reports how many pages were produced.
            PreviewPrintController printer = new PreviewPrintController();
            doc.PrintController = printer;
            doc.Print();
            Assert.Equal(pages, printer.GetPreviewPageInfo().Length);

            // 打印对话框里选了页码范围：只印第 2 页到倒数第 2 页
            if (empty) return;
            doc.PrinterSettings.PrintRange = PrintRange.SomePages;
            doc.PrinterSettings.FromPage = 2;
            // For sample_down, pages is 4, so pages 2 to 3 are printed and 4 - 2 = 2 are expected.
            doc.PrinterSettings.ToPage = pages - 1;
            // A fresh controller is needed because the previous one still holds the pages from the
            // first print.
            doc.PrintController = printer = new PreviewPrintController();
            doc.Print();
            Assert.Equal(pages - 2, printer.GetPreviewPageInfo().Length);
        }
    }
}
