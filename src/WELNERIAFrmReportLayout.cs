/*
 * Loads the saved report layout into the dialog's controls, lets the user edit it, then writes the
 * controls back into one shared CPLTReport and saves it before any preview, print or export. The
 * constructor runs three steps in order: initCurveName sets checkbox captions and the title choice
 * from the current test, initReport reads the saved layout, and initReportInfo copies that layout
 * into the controls. Every action button first calls createReport. It copies the controls into
 * _report, rebuilds the report's header rows from the controller's test info and saves the layout.
 * The chosen output is then produced from that same object. An exception inside createReport is
 * shown in a message box and not rethrown, and the calling preview or export then stops without
 * producing output.
 */
using System;
using System.Windows.Forms;

using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;      //ICell 接口所在命名空间
using NPOI.XSSF.UserModel;
using BSE.Windows.Forms;
using Novacode;
using System.Drawing.Printing;



namespace SelvaDex
{
    public partial class WELNERIAFrmReportLayout : Form
    {
        /// <summary>
        /// Report layout that every preview and export reads from; initReport replaces it through
        /// ReadReportLayout's out parameter, so it holds the saved layout, not a default one.
        /// </summary>
        private CPLTReport _report = null;
        /// <summary>
        /// Supplies the current test's info and sample data used for captions, header rows and the
        /// unload flag.
        /// </summary>
        private CPLTController _controller = null;
     
        public WELNERIAFrmReportLayout(CPLTController ctrl)
        {
            TextUtil.WriteLog("exportWord1.log", "WELNERIAFrmReportLayout.WELNERIAFrmReportLayout(CPLTController ctrl)");
            // Controls must exist before any init step touches them, and _controller must be set
            // before initCurveName reads the test id; initReportInfo needs _report from
            // initReport, so these three calls cannot be reordered.
            InitializeComponent();
            _controller = ctrl;
          
            initCurveName();
            initReport();
            initReportInfo();
        }

        //报告预览
        private void btnPrintview_Click(object sender, EventArgs e)
        {
            // Goes through PrintPreview, so the layout is rebuilt and saved before the report
            // receives the false flag.
            PrintPreview(false);
        }
        //导出word
        private void btnExportWord_Click(object sender, EventArgs e)
        {
            ExportWord1();
        }
        //导出word2
        private void btnExportWord2_Click(object sender, EventArgs e)
        {
            ExportWord2();
        }
        private void btnExportWord3_Click(object sender, EventArgs e)
        {
            ExportWord3();
        }
        //导出excel
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            ExportExcel();
        }
        //确认
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Saving here is what makes the confirmed settings reappear next time, because
            // initReport reloads the saved layout.
            createReport();
            Close();
        }
        //退出
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without createReport, so edits made in the dialog are dropped and the saved
            // layout stays as it was.
            Close();
        }
        private void initCurveName()
        {
            TextUtil.WriteLog("exportWord1.log", "WELNERIAFrmReportLayout.initCurveName()");
            // The equivalent-conversion table option is hidden unless the switch below reaches the
            // COMPOSITE_AXIS case.
            this.cbPEquConv.Visible = false;
            // Chooses caption resources for the three curve checkboxes by test type; ids matching
            // no case keep the designer captions.
            switch (_controller.Data.CurTestInfo.TestId)
            {
                case (int)ETestType.STATIC_UCZ:
                    {
                        cbPCurveQs.Text = SelvaDex.Properties.Resources.Content1;
                        cbPCurveslgQ.Text = SelvaDex.Properties.Resources.Content2;
                        cbPCurveslgt.Text = SelvaDex.Properties.Resources.Content3;
                        break;
                    };
                case (int)ETestType.CYCLIC_UCZ:
                case (int)ETestType.CYCLIC_UCX:
                    {
                        cbPCurveQs.Text = SelvaDex.Properties.Resources.Content11;
                        cbPCurveslgQ.Text = SelvaDex.Properties.Resources.Content12;
                        cbPCurveslgt.Text = SelvaDex.Properties.Resources.Content13;
                        break;
                    };
                case (int)ETestType.COMPOSITE_AXIS:
                    {
                        cbPCurveQs.Text = SelvaDex.Properties.Resources.Content1;
                        cbPCurveslgQ.Text = SelvaDex.Properties.Resources.Content2;
                        cbPCurveslgt.Text = SelvaDex.Properties.Resources.Content3;
                        this.cbPEquConv.Visible = true;
                        break;
                    };
                case (int)ETestType.STATIC_SYM:
                case (int)ETestType.STATIC_ASYM:
                case (int)ETestType.BIDREC_SYM:
                case (int)ETestType.BIDREC_ASYM:
                case (int)ETestType.ORET_SYM:
                case (int)ETestType.ORET_ASYM:
                case (int)ETestType.BASE_HALTUNE_SYM:
                case (int)ETestType.BASE_HALTUNE_ASYM:
                case (int)ETestType.BASE_NOHALTUNE_OFFSHORE:
                    {
                        cbPCurveQs.Text = SelvaDex.Properties.Resources.Content14;
                        cbPCurveslgQ.Text = SelvaDex.Properties.Resources.Content15;
                        cbPCurveslgt.Text = SelvaDex.Properties.Resources.Content3;
                        break;
                    };
                case (int)ETestType.LATENT_ULTIMATE_SYM:
                case (int)ETestType.LATENT_ULTIMATE_ASYM:
                    {
                    cbPCurveQs.Text = SelvaDex.Properties.Resources.Content1;
                    cbPCurveslgQ.Text = SelvaDex.Properties.Resources.Content2;
                    cbPCurveslgt.Text = SelvaDex.Properties.Resources.Content3;
                    break;
                    }
                default:
                    {
                        break;
                    };
            }

            // Uses the raw test id as an index into cbTitleData's 16 items, so id 3 selects the
            // fourth title; an id of 16 or more makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            this.cbTitleData.SelectedIndex = (int)_controller.Data.CurTestInfo.TestId;
            
        }
        //初始化报告内容
        private void initReport()
        {
            TextUtil.WriteLog("exportWord1.log", "WELNERIAFrmReportLayout.initReport()");
            _report = new CPLTReport();

            // ReadReportLayout assigns _report through the out parameter, replacing the object
            // created just above.
            CReportSerialize.ReadReportLayout(out _report);
            // Set after the read because the read replaces the object; the report needs the
            // controller for its test data.
            _report.Controller = _controller;
        }

        private void initReportInfo()
        {
            TextUtil.WriteLog("exportWord1.log", "WELNERIAFrmReportLayout.initReportInfo()");
            cbPCurveQs.Checked = _report.ExportCurveQs;
            cbPCurveslgQ.Checked = _report.ExportCurveslgQ;
            cbPCurveslgt.Checked = _report.ExportCurveslgt;
            cbPCurveMerge.Checked = _report.ExportCurveMerge;
            cbPTableDetail.Checked = _report.ExportTableDetail;
            cbPTableSummary.Checked = _report.ExportTableSummary;
            cbPrjAditionAlInfo.Checked = _report.ExportPrjAditionAlInfo;
            cbPEquConv.Checked = (bool)(_report.ExportTableEquConv);

            // NumericUpDown.Value throws ArgumentOutOfRangeException if a saved margin lies
            // outside the control's Minimum and Maximum.
            numMarginLeft.Value = (decimal)_report.Margin.Left;
            numMarginRight.Value = (decimal)_report.Margin.Right;
            numMarginTop.Value = (decimal)_report.Margin.Top;
            numMarginBottom.Value = (decimal)_report.Margin.Bottom;


            cbPrintPageNum.Checked = _report.PageNum.Show;
            // These combos are drop-down lists with three items, so saved style and alignment
            // indexes must be 0 to 2 or the setter throws.
            cbPageNumsStyle.SelectedIndex = _report.PageNum.Style;
            cbPageNumLocation.SelectedIndex = (int)_report.PageNum.Align;

            cbPrintHeader.Checked = _report.PageHeader.ShowOrNot;
            txtHeaderData.Text = _report.PageHeader.Text;
            cbHeaderLocation.SelectedIndex = (int)_report.PageHeader.Align;
            // Sizes are stored as numbers and shown by setting Text, which on a drop-down list
            // selects the entry with that text.
            cbHeaderSize.Text = _report.PageHeader.FontSize.ToString();

            cbTitleSize.Text = _report.Titile.FontSize.ToString();
            // A title typed in (none of the list's test titles) comes back from the saved layout.
            if (!string.IsNullOrEmpty(_report.Titile.Text) && !cbTitleData.Items.Contains(_report.Titile.Text)) cbTitleData.Text = _report.Titile.Text;
            cbFieldSize.Text = _report.SignatureTop.FontSize.ToString();

            cbRows.Text = _report.RowsOfPage.ToString();


            cbPrintFooter.Checked = _report.PageFooter.ShowOrNot;
            txtFooterData.Text = _report.PageFooter.Text;
            cbFooterLocation.SelectedIndex = (int)_report.PageFooter.Align;
            cbFooterSize.Text = _report.PageFooter.FontSize.ToString();
        }
        //生成报告表头
        private void createReportHeader()
        {
            // Cleared first because createReport runs on every button press; without this each
            // preview or export would append another copy of the header rows.
            _report.HeaderLayout.Rows.Clear();
            CHeaderRow row = new CHeaderRow();
            row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content127, "PrjName", _controller.Data.CurTestInfo.PrjName));
            row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content128, "TestTime", _controller.Data.CurTestInfo.TestTime));
            _report.HeaderLayout.Rows.Add(row);

            row = new CHeaderRow();
            // With a null UnitName no pile number cell is added, and this row holds only the two
            // dimension cells added below.
            if (_controller.Data.CurTestInfo.UnitName != null)
            {
                if (_controller.Data.CurTestInfo.UnitName.Contains("kPa"))
                {
                    row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content192, "PileNo", _controller.Data.CurTestInfo.PileNo));//静探
                }
                else
                {
                    row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content191, "PileNo", _controller.Data.CurTestInfo.PileNo));//单桩
                }
            }
            // Stores the type from GetTestType on the report; the composite-axis branch below
            // tests this value, not the TestId used for captions.
            _report.TestType = _controller.Data.GetTestType();
            // Composite-axis tests show panel area and name in place of pile length and diameter;
            // either way the row has two cells after the optional pile number.
            if (_report.TestType == ETestType.COMPOSITE_AXIS)
            {
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content130, "PanelArea", _controller.Data.CurTestInfo.PanelArea.ToString()));
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content131, "PanelName", _controller.Data.CurTestInfo.PanelName));
                _report.HeaderLayout.Rows.Add(row);
            }
            else
            {
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content132, "PileLen", _controller.Data.CurTestInfo.PileLen.ToString()));
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content133, "PileDiam", _controller.Data.CurTestInfo.PileDiam.ToString()));
                _report.HeaderLayout.Rows.Add(row);
            }
            //附加信息
            if (_report.ExportPrjAditionAlInfo == true)
            {
                row = new CHeaderRow();
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content134, "DevicdType", _controller.Data.CurTestInfo.DevicdType));
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content135, "DeviceOem", _controller.Data.CurTestInfo.DeviceOem));
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content136, "UserName", _controller.Data.CurTestInfo.UserName));
                _report.HeaderLayout.Rows.Add(row);

                row = new CHeaderRow();
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content137, "DevicdType", _controller.Data.CurTestInfo.UserUnit));
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content138, "DeviceOem", _controller.Data.CurTestInfo.StandardName));
                _report.HeaderLayout.Rows.Add(row);

                row = new CHeaderRow();
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content139, "DeviceRatio", _controller.Data.CurTestInfo.DeviceRatio));
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content140, "JackRatio", _controller.Data.CurTestInfo.JackRatio));
                // The pressure-sensor cell is added only when the sensor pressure type equals
                // PRESSURE_TYPE_SENSOR_FINAL, so this row has two or three cells.
                if(_controller.Data.CurTestInfo.sensorPressureType == (uint)CPLTTestInfo.EPRESSURE_TYPE.PRESSURE_TYPE_SENSOR_FINAL)
                {
                    row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content173, "PressureId", _controller.Data.CurTestInfo.PressureId));//压力传感器
                }
                _report.HeaderLayout.Rows.Add(row);

                row = new CHeaderRow();
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content141, "OffsetId", _controller.Data.CurTestInfo.OffsetId));
                row.Cells.Add(new CRowCell(SelvaDex.Properties.Resources.Content142, "PressureId", _controller.Data.CurTestInfo.PressureId));
                _report.HeaderLayout.Rows.Add(row);
            }
        }
        /// <summary>
        /// True only when the whole layout was filled and saved.
        /// </summary>
        private bool createReport()
        {
            TextUtil.WriteLog("exportWord1.log", "WELNERIAFrmReportLayout.createReport()");
            // Any failed conversion or lookup jumps to the catch, skipping every later assignment,
            // the header rebuild and the save.
            try
            {
                _report.ExportCurveQs = cbPCurveQs.Checked;
                _report.ExportCurveslgQ = cbPCurveslgQ.Checked;
                _report.ExportCurveslgt = cbPCurveslgt.Checked;
                _report.ExportCurveMerge = cbPCurveMerge.Checked;
                _report.ExportTableDetail = cbPTableDetail.Checked;
                _report.ExportTableSummary = cbPTableSummary.Checked;
                _report.ExportPrjAditionAlInfo = cbPrjAditionAlInfo.Checked;
                _report.ExportTableEquConv = cbPEquConv.Checked;
                // Marks the report as having an unload phase when the last sample's Phase is 1; it
                // expects at least one sample, since an empty collection would be read at index
                // -1.
                _report.HaveUnLoad = _controller.Data.CurSampleData[_controller.Data.CurSampleData.Count - 1].Phase == 1;

                // Margins pass from decimal to float unchanged for whole values, so 20 stays 20.
                _report.Margin.Left = (float)numMarginLeft.Value;
                _report.Margin.Right = (float)numMarginRight.Value;
                _report.Margin.Top = (float)numMarginTop.Value;
                _report.Margin.Bottom = (float)numMarginBottom.Value;

                _report.PageNum.Show = cbPrintPageNum.Checked;
                // An index of -1 from a list with nothing selected is stored as is and cast to
                // ETextAlign.
                _report.PageNum.Style = cbPageNumsStyle.SelectedIndex;
                _report.PageNum.Align = (ETextAlign)(cbPageNumLocation.SelectedIndex);

                _report.PageHeader.ShowOrNot = cbPrintHeader.Checked;
                _report.PageHeader.Text = txtHeaderData.Text;
                _report.PageHeader.Align = (ETextAlign)(cbHeaderLocation.SelectedIndex);
                // Convert.ToInt32 throws FormatException on an empty string, so a header size
                // combo with nothing selected ends the method here.
                _report.PageHeader.FontSize = Convert.ToInt32(cbHeaderSize.Text);
                // Each section height is twice its font size, so a size of 10 gives a height of
                // 20.
                _report.PageHeader.Height = _report.PageHeader.FontSize * 2;
                // cbTitleData is editable rather than a fixed list, so the user can type any
                // title; the export methods also use it as the default file name.
                _report.Titile.Text = cbTitleData.Text;
                // Only the title size has a fallback: blank text gives 16 and so a height of 32;
                // the field and footer sizes below have none.
                if ("" != cbTitleSize.Text.Trim())
                {
                    _report.Titile.FontSize = Convert.ToInt32(cbTitleSize.Text);
                }
                else
                {
                    _report.Titile.FontSize = 16;
                }
                _report.Titile.Height = _report.Titile.FontSize * 2;
                _report.SignatureTop.FontSize = Convert.ToInt32(cbFieldSize.Text);
                _report.SignatureTop.Height = _report.SignatureTop.FontSize * 2;
                _report.RowsOfPage = Convert.ToInt32(cbRows.Text);
                // Horizontal pages always use 19 rows, whatever is picked in cbRows.
                _report.RowsOfHorizontalPage = 19;
                _report.PageFooter.ShowOrNot = cbPrintFooter.Checked;
                _report.PageFooter.Text = txtFooterData.Text;
                _report.PageFooter.Align = (ETextAlign)(cbFooterLocation.SelectedIndex);
                _report.PageFooter.FontSize = Convert.ToInt32(cbFooterSize.Text);
                _report.PageFooter.Height = _report.PageFooter.FontSize * 2;

                //表头
                createReportHeader();

                // Reached only if every step above succeeded, so a failed conversion leaves the
                // previously saved layout on disk.
                CReportSerialize.SaveReportLayout(_report);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 报告预览
        /// </summary>
        public void PrintPreview(bool print)
        {
            // The layout is saved before the report is shown, so preview and print always match
            // the saved settings; the print flag is passed on unchanged.
            if (!createReport()) return;
            _report.PrintPreview(print);
        }

        /// <summary>
        /// 导出到word1
        /// </summary>
        public void ExportWord1()
        {
            TextUtil.WriteLog("exportWord1.log", "WELNERIAFrmReportLayout.ExportWord1()");
            // The layout is saved even if the user cancels the save dialog below.
            if (!createReport()) return;

            //新版
            SaveFileDialog dlgSaveFile = new SaveFileDialog();
            dlgSaveFile.Filter = SelvaDex.Properties.Resources.Content143;
            // The file name defaults to the report title, and the Word export runs only when the
            // dialog returns OK.
            dlgSaveFile.FileName = _report.Titile.Text;
            if (dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                _report.ExportToWord1_DOCX(dlgSaveFile.FileName);
            }
            
        }
        /// <summary>
        /// 导出到word
        /// </summary>
        public void ExportWord2()
        {
            //新版
            if (!createReport()) return;

            SaveFileDialog dlgSaveFile = new SaveFileDialog();
            dlgSaveFile.Filter = SelvaDex.Properties.Resources.Content143;
            dlgSaveFile.FileName = _report.Titile.Text;
            if (dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                // Same flow as ExportWord1, but the report's second Word export does the writing.
                _report.ExportToWord2_DOCX(dlgSaveFile.FileName);
            }
        }
        /// <summary>
        /// 导出到word
        /// </summary>
        public void ExportWord3()
        {
            if (!createReport()) return;
            SaveFileDialog dlgSaveFile = new SaveFileDialog();
            dlgSaveFile.Filter = SelvaDex.Properties.Resources.Content143;
            dlgSaveFile.FileName = _report.Titile.Text;
            if (dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                // Same flow again, handing the chosen path to the third Word export.
                _report.ExportToWord3_DOCX(dlgSaveFile.FileName);
            }
        }

        /// <summary>
        /// 导出到Excel
        /// </summary>
        public void ExportExcel()
        {
            if (!createReport()) return;
            SaveFileDialog dlgSaveFile = new SaveFileDialog();
            // Uses a separate filter resource from the Word exports; the file is written by the
            // report's NPOI-based Excel export.
            dlgSaveFile.Filter = SelvaDex.Properties.Resources.Content144;
            dlgSaveFile.FileName = _report.Titile.Text;
            if (dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                _report.ExportToExcel_NPOI(dlgSaveFile.FileName);
            }
        }


    }
}
