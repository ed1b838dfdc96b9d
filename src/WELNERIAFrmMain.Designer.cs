using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaDex
{
    public partial class WELNERIAFrmMain : Form
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitter1 = new BSE.Windows.Forms.Splitter();
            this.dataPanel = new BSE.Windows.Forms.Panel();
            this.tabDataTables = new System.Windows.Forms.TabControl();
            this.tabPageSummary = new System.Windows.Forms.TabPage();
            this.dgvSummary = new SelvaDex.DataGridViewEx();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageDetail = new System.Windows.Forms.TabPage();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.dgvDetail = new SelvaDex.DataGridViewEx();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tMenuCellCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuCellPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.tMenuInsRecordFront = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuInsRecordAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuDelRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tMenuInsGrade = new System.Windows.Forms.ToolStripMenuItem();
            this.后插入级ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuDelGrade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tMenuAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuMulAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tMenuCurveReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenuCurveMove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.tMenuModifySamplingIntervalTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageEco = new System.Windows.Forms.TabPage();
            this.dgvEco = new SelvaDex.DataGridViewEx();
            this.curvePanel = new BSE.Windows.Forms.Panel();
            this.btnMaxQDecrease = new System.Windows.Forms.Button();
            this.btnMaxQIncrease = new System.Windows.Forms.Button();
            this.btnMaxSDecrease = new System.Windows.Forms.Button();
            this.btnMaxSIncrease = new System.Windows.Forms.Button();
            this.tabCurves = new System.Windows.Forms.TabControl();
            this.tabPageQs = new System.Windows.Forms.TabPage();
            this.welneriaCurveQs = new SelvaDex.WELNERIACurve();
            this.tabPageslgQ = new System.Windows.Forms.TabPage();
            this.welneriaCurvelgQ = new SelvaDex.WELNERIACurve();
            this.tabPageslgt = new System.Windows.Forms.TabPage();
            this.welneriaCurvelgt = new SelvaDex.WELNERIACurve();
            this.tabPageEcoQs = new System.Windows.Forms.TabPage();
            this.welneriaCurveEcoQs = new SelvaDex.WELNERIACurve();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.testArgPanel = new BSE.Windows.Forms.Panel();
            this.btnNextTab = new System.Windows.Forms.Button();
            this.btnUpdateTestParam = new System.Windows.Forms.Button();
            this.grpTestInfo = new System.Windows.Forms.GroupBox();
            this.txtTestTime = new System.Windows.Forms.TextBox();
            this.cmbTestType = new System.Windows.Forms.ComboBox();
            this.cmbTestStandard = new System.Windows.Forms.ComboBox();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.cmbPanelType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPanelArea = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPrjName = new System.Windows.Forms.TextBox();
            this.txtDesignLoad = new System.Windows.Forms.TextBox();
            this.txtPileNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPileDiam = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPileLen = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.grpAditionInfo = new System.Windows.Forms.GroupBox();
            this.tbOffsetId = new System.Windows.Forms.TextBox();
            this.tbStandard = new System.Windows.Forms.TextBox();
            this.tbPressureId = new System.Windows.Forms.TextBox();
            this.tbDeviceRatio = new System.Windows.Forms.TextBox();
            this.tbJackRatio = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.tbUserUnit = new System.Windows.Forms.TextBox();
            this.tbDeviceOem = new System.Windows.Forms.TextBox();
            this.tbDevicdType = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolSOpenFile = new System.Windows.Forms.ToolStripButton();
            this.toolSSave = new System.Windows.Forms.ToolStripButton();
            this.toolSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSPrintPageConfig = new System.Windows.Forms.ToolStripButton();
            this.toolSPrintPrew = new System.Windows.Forms.ToolStripButton();
            this.toolSPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSExportWord = new System.Windows.Forms.ToolStripButton();
            this.toolSExportExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSInsRecord = new System.Windows.Forms.ToolStripButton();
            this.toolSDelRecord = new System.Windows.Forms.ToolStripButton();
            this.toolSInsGrade = new System.Windows.Forms.ToolStripButton();
            this.toolSDelGrade = new System.Windows.Forms.ToolStripButton();
            this.toolSReverse = new System.Windows.Forms.ToolStripButton();
            this.toolSMove = new System.Windows.Forms.ToolStripButton();
            this.toolSAddAfter = new System.Windows.Forms.ToolStripButton();
            this.toolSMulAfter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSUndo = new System.Windows.Forms.ToolStripButton();
            this.toolSRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSRecoveryToOrg = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDownload = new System.Windows.Forms.ToolStripButton();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuISave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuISaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuICreate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIExport2Word1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIExport2Word2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIExport2Word3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIExport2Excel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpenCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShareFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIExit = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.menuICopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIInsRecordFront = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIInsRecordAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIDelRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIInsGrade = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIInsGradeAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIDelGrade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIMulAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuICurveReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuICurveMove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIrecoveryToOrg = new System.Windows.Forms.ToolStripMenuItem();
            this.视图VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuICurveQs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuICurveslgQ = new System.Windows.Forms.ToolStripMenuItem();
            this.menuICurveslgt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuICurveEcoQs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIDisplayConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIAnalyseConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIJackConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIEquConv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuICurveAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.CALTAVELToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmVersionUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.访问岩联官网ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmISelectLang = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.文件OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.输出报告到ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusBarInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripButtonXXX = new System.Windows.Forms.ToolStripButton();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.dataPanel.SuspendLayout();
            this.tabDataTables.SuspendLayout();
            this.tabPageSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).BeginInit();
            this.tabPageDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.contextMenuEdit.SuspendLayout();
            this.tabPageEco.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEco)).BeginInit();
            this.curvePanel.SuspendLayout();
            this.tabCurves.SuspendLayout();
            this.tabPageQs.SuspendLayout();
            this.tabPageslgQ.SuspendLayout();
            this.tabPageslgt.SuspendLayout();
            this.tabPageEcoQs.SuspendLayout();
            this.testArgPanel.SuspendLayout();
            this.grpTestInfo.SuspendLayout();
            this.grpAditionInfo.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitter1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataPanel);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.curvePanel);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.testArgPanel);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // dataPanel
            // 
            this.dataPanel.AssociatedSplitter = null;
            this.dataPanel.BackColor = System.Drawing.Color.Transparent;
            this.dataPanel.CaptionFont = new System.Drawing.Font("微软雅黑", 11.75F, System.Drawing.FontStyle.Bold);
            this.dataPanel.CaptionHeight = 27;
            this.dataPanel.Controls.Add(this.tabDataTables);
            this.dataPanel.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(184)))), ((int)(((byte)(184)))));
            this.dataPanel.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.dataPanel.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.dataPanel.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.dataPanel.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.dataPanel.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.dataPanel.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.dataPanel.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.dataPanel.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.dataPanel.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            this.dataPanel.CustomColors.ContentGradientBegin = System.Drawing.SystemColors.ButtonFace;
            this.dataPanel.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.dataPanel.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.dataPanel, "dataPanel");
            this.dataPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataPanel.Image = null;
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            this.dataPanel.ShowExpandIcon = true;
            this.dataPanel.ToolTipTextCloseIcon = null;
            this.dataPanel.ToolTipTextExpandIconPanelCollapsed = null;
            this.dataPanel.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // tabDataTables
            // 
            this.tabDataTables.Controls.Add(this.tabPageSummary);
            this.tabDataTables.Controls.Add(this.tabPageDetail);
            this.tabDataTables.Controls.Add(this.tabPageEco);
            resources.ApplyResources(this.tabDataTables, "tabDataTables");
            this.tabDataTables.Name = "tabDataTables";
            this.tabDataTables.SelectedIndex = 0;
            this.tabDataTables.SelectedIndexChanged += new System.EventHandler(this.tabDataTables_SelectedIndexChanged);
            // 
            // tabPageSummary
            // 
            this.tabPageSummary.Controls.Add(this.dgvSummary);
            resources.ApplyResources(this.tabPageSummary, "tabPageSummary");
            this.tabPageSummary.Name = "tabPageSummary";
            this.tabPageSummary.UseVisualStyleBackColor = true;
            // 
            // dgvSummary
            // 
            this.dgvSummary.AllowUserToAddRows = false;
            this.dgvSummary.AllowUserToDeleteRows = false;
            this.dgvSummary.AllowUserToResizeColumns = false;
            this.dgvSummary.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSummary.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSummary.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvSummary, "dgvSummary");
            this.dgvSummary.MergeColumnHeaderBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dgvSummary.Name = "dgvSummary";
            this.dgvSummary.RowHeadersVisible = false;
            this.dgvSummary.RowTemplate.Height = 23;
            this.dgvSummary.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
            this.dgvSummary.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSummary_CellEndEdit);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPageDetail
            // 
            this.tabPageDetail.Controls.Add(this.txtInput);
            this.tabPageDetail.Controls.Add(this.dgvDetail);
            resources.ApplyResources(this.tabPageDetail, "tabPageDetail");
            this.tabPageDetail.Name = "tabPageDetail";
            this.tabPageDetail.UseVisualStyleBackColor = true;
            // 
            // txtInput
            // 
            resources.ApplyResources(this.txtInput, "txtInput");
            this.txtInput.Name = "txtInput";
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.dgvDetail.ContextMenuStrip = this.contextMenuEdit;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dgvDetail, "dgvDetail");
            this.dgvDetail.MergeColumnHeaderBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
            this.dgvDetail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellContentClick);
            this.dgvDetail.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellDoubleClick);
            this.dgvDetail.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvDetail_Scroll);
            this.dgvDetail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvDetail_KeyPress);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenuCellCopy,
            this.tMenuCellPaste,
            this.toolStripSeparator20,
            this.tMenuInsRecordFront,
            this.tMenuInsRecordAfter,
            this.tMenuDelRecord,
            this.toolStripSeparator12,
            this.tMenuInsGrade,
            this.后插入级ToolStripMenuItem,
            this.tMenuDelGrade,
            this.toolStripSeparator5,
            this.tMenuAddAfter,
            this.tMenuMulAfter,
            this.toolStripSeparator6,
            this.tMenuCurveReverse,
            this.tMenuCurveMove,
            this.toolStripSeparator25,
            this.tMenuModifySamplingIntervalTime});
            this.contextMenuEdit.Name = "contextMenuEdit";
            resources.ApplyResources(this.contextMenuEdit, "contextMenuEdit");
            // 
            // tMenuCellCopy
            // 
            this.tMenuCellCopy.Name = "tMenuCellCopy";
            resources.ApplyResources(this.tMenuCellCopy, "tMenuCellCopy");
            this.tMenuCellCopy.Click += new System.EventHandler(this.menuICopy_Click);
            // 
            // tMenuCellPaste
            // 
            this.tMenuCellPaste.Name = "tMenuCellPaste";
            resources.ApplyResources(this.tMenuCellPaste, "tMenuCellPaste");
            this.tMenuCellPaste.Click += new System.EventHandler(this.menuIPaste_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // tMenuInsRecordFront
            // 
            this.tMenuInsRecordFront.Name = "tMenuInsRecordFront";
            resources.ApplyResources(this.tMenuInsRecordFront, "tMenuInsRecordFront");
            this.tMenuInsRecordFront.Click += new System.EventHandler(this.menuIInsRecordFront_Click);
            // 
            // tMenuInsRecordAfter
            // 
            this.tMenuInsRecordAfter.Name = "tMenuInsRecordAfter";
            resources.ApplyResources(this.tMenuInsRecordAfter, "tMenuInsRecordAfter");
            this.tMenuInsRecordAfter.Click += new System.EventHandler(this.menuIInsRecordAfter_Click);
            // 
            // tMenuDelRecord
            // 
            this.tMenuDelRecord.Name = "tMenuDelRecord";
            resources.ApplyResources(this.tMenuDelRecord, "tMenuDelRecord");
            this.tMenuDelRecord.Click += new System.EventHandler(this.menuIDelRecord_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // tMenuInsGrade
            // 
            this.tMenuInsGrade.Name = "tMenuInsGrade";
            resources.ApplyResources(this.tMenuInsGrade, "tMenuInsGrade");
            this.tMenuInsGrade.Click += new System.EventHandler(this.menuIInsGrade_Click);
            // 
            // 后插入级ToolStripMenuItem
            // 
            this.后插入级ToolStripMenuItem.Name = "后插入级ToolStripMenuItem";
            resources.ApplyResources(this.后插入级ToolStripMenuItem, "后插入级ToolStripMenuItem");
            this.后插入级ToolStripMenuItem.Click += new System.EventHandler(this.menuIInsGradeAfter_Click);
            // 
            // tMenuDelGrade
            // 
            this.tMenuDelGrade.Name = "tMenuDelGrade";
            resources.ApplyResources(this.tMenuDelGrade, "tMenuDelGrade");
            this.tMenuDelGrade.Click += new System.EventHandler(this.menuIDelGrade_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tMenuAddAfter
            // 
            this.tMenuAddAfter.Name = "tMenuAddAfter";
            resources.ApplyResources(this.tMenuAddAfter, "tMenuAddAfter");
            this.tMenuAddAfter.Click += new System.EventHandler(this.menuIAddAfter_Click);
            // 
            // tMenuMulAfter
            // 
            this.tMenuMulAfter.Name = "tMenuMulAfter";
            resources.ApplyResources(this.tMenuMulAfter, "tMenuMulAfter");
            this.tMenuMulAfter.Click += new System.EventHandler(this.menuIMulAfter_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tMenuCurveReverse
            // 
            this.tMenuCurveReverse.Name = "tMenuCurveReverse";
            resources.ApplyResources(this.tMenuCurveReverse, "tMenuCurveReverse");
            this.tMenuCurveReverse.Click += new System.EventHandler(this.menuICurveReverse_Click);
            // 
            // tMenuCurveMove
            // 
            this.tMenuCurveMove.Name = "tMenuCurveMove";
            resources.ApplyResources(this.tMenuCurveMove, "tMenuCurveMove");
            this.tMenuCurveMove.Click += new System.EventHandler(this.menuICurveMove_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
            // 
            // tMenuModifySamplingIntervalTime
            // 
            this.tMenuModifySamplingIntervalTime.Name = "tMenuModifySamplingIntervalTime";
            resources.ApplyResources(this.tMenuModifySamplingIntervalTime, "tMenuModifySamplingIntervalTime");
            this.tMenuModifySamplingIntervalTime.Click += new System.EventHandler(this.tMenuModifySamplingIntervalTime_Click);
            // 
            // tabPageEco
            // 
            this.tabPageEco.Controls.Add(this.dgvEco);
            resources.ApplyResources(this.tabPageEco, "tabPageEco");
            this.tabPageEco.Name = "tabPageEco";
            this.tabPageEco.UseVisualStyleBackColor = true;
            // 
            // dgvEco
            // 
            this.dgvEco.AllowUserToAddRows = false;
            this.dgvEco.AllowUserToDeleteRows = false;
            this.dgvEco.AllowUserToResizeColumns = false;
            this.dgvEco.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEco.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvEco.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEco.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.dgvEco, "dgvEco");
            this.dgvEco.MergeColumnHeaderBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dgvEco.Name = "dgvEco";
            this.dgvEco.ReadOnly = true;
            this.dgvEco.RowHeadersVisible = false;
            this.dgvEco.RowTemplate.Height = 23;
            // 
            // curvePanel
            // 
            this.curvePanel.AssociatedSplitter = null;
            this.curvePanel.BackColor = System.Drawing.Color.Transparent;
            this.curvePanel.CaptionFont = new System.Drawing.Font("微软雅黑", 11.75F, System.Drawing.FontStyle.Bold);
            this.curvePanel.CaptionHeight = 27;
            this.curvePanel.Controls.Add(this.btnMaxQDecrease);
            this.curvePanel.Controls.Add(this.btnMaxQIncrease);
            this.curvePanel.Controls.Add(this.btnMaxSDecrease);
            this.curvePanel.Controls.Add(this.btnMaxSIncrease);
            this.curvePanel.Controls.Add(this.tabCurves);
            this.curvePanel.Controls.Add(this.label15);
            this.curvePanel.Controls.Add(this.label14);
            this.curvePanel.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(184)))), ((int)(((byte)(184)))));
            this.curvePanel.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.curvePanel.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.curvePanel.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.curvePanel.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.curvePanel.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.curvePanel.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.curvePanel.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.curvePanel.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.curvePanel.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            this.curvePanel.CustomColors.ContentGradientBegin = System.Drawing.SystemColors.ButtonFace;
            this.curvePanel.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.curvePanel.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.curvePanel, "curvePanel");
            this.curvePanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.curvePanel.Image = null;
            this.curvePanel.Name = "curvePanel";
            this.curvePanel.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            this.curvePanel.ShowExpandIcon = true;
            this.curvePanel.ToolTipTextCloseIcon = null;
            this.curvePanel.ToolTipTextExpandIconPanelCollapsed = null;
            this.curvePanel.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // btnMaxQDecrease
            // 
            this.btnMaxQDecrease.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnMaxQDecrease, "btnMaxQDecrease");
            this.btnMaxQDecrease.Name = "btnMaxQDecrease";
            this.btnMaxQDecrease.UseVisualStyleBackColor = false;
            this.btnMaxQDecrease.Click += new System.EventHandler(this.btnMaxQDecrease_Click);
            // 
            // btnMaxQIncrease
            // 
            this.btnMaxQIncrease.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnMaxQIncrease, "btnMaxQIncrease");
            this.btnMaxQIncrease.Name = "btnMaxQIncrease";
            this.btnMaxQIncrease.UseVisualStyleBackColor = false;
            this.btnMaxQIncrease.Click += new System.EventHandler(this.btnMaxQIncrease_Click);
            // 
            // btnMaxSDecrease
            // 
            this.btnMaxSDecrease.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnMaxSDecrease, "btnMaxSDecrease");
            this.btnMaxSDecrease.Name = "btnMaxSDecrease";
            this.btnMaxSDecrease.UseVisualStyleBackColor = false;
            this.btnMaxSDecrease.Click += new System.EventHandler(this.btnMaxSDecrease_Click);
            // 
            // btnMaxSIncrease
            // 
            this.btnMaxSIncrease.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnMaxSIncrease, "btnMaxSIncrease");
            this.btnMaxSIncrease.Name = "btnMaxSIncrease";
            this.btnMaxSIncrease.UseVisualStyleBackColor = false;
            this.btnMaxSIncrease.Click += new System.EventHandler(this.btnMaxSIncrease_Click);
            // 
            // tabCurves
            // 
            this.tabCurves.Controls.Add(this.tabPageQs);
            this.tabCurves.Controls.Add(this.tabPageslgQ);
            this.tabCurves.Controls.Add(this.tabPageslgt);
            this.tabCurves.Controls.Add(this.tabPageEcoQs);
            resources.ApplyResources(this.tabCurves, "tabCurves");
            this.tabCurves.Name = "tabCurves";
            this.tabCurves.SelectedIndex = 0;
            this.tabCurves.SelectedIndexChanged += new System.EventHandler(this.tabCurves_SelectedIndexChanged);
            // 
            // tabPageQs
            // 
            this.tabPageQs.Controls.Add(this.welneriaCurveQs);
            resources.ApplyResources(this.tabPageQs, "tabPageQs");
            this.tabPageQs.Name = "tabPageQs";
            this.tabPageQs.UseVisualStyleBackColor = true;
            // 
            // welneriaCurveQs
            // 
            this.welneriaCurveQs.CurveDesc = "Q-s曲线";
            resources.ApplyResources(this.welneriaCurveQs, "welneriaCurveQs");
            this.welneriaCurveQs.Name = "welneriaCurveQs";
            // 
            // tabPageslgQ
            // 
            this.tabPageslgQ.Controls.Add(this.welneriaCurvelgQ);
            resources.ApplyResources(this.tabPageslgQ, "tabPageslgQ");
            this.tabPageslgQ.Name = "tabPageslgQ";
            this.tabPageslgQ.UseVisualStyleBackColor = true;
            // 
            // welneriaCurvelgQ
            // 
            this.welneriaCurvelgQ.CurveDesc = "Q-s曲线";
            resources.ApplyResources(this.welneriaCurvelgQ, "welneriaCurvelgQ");
            this.welneriaCurvelgQ.Name = "welneriaCurvelgQ";
            // 
            // tabPageslgt
            // 
            this.tabPageslgt.Controls.Add(this.welneriaCurvelgt);
            resources.ApplyResources(this.tabPageslgt, "tabPageslgt");
            this.tabPageslgt.Name = "tabPageslgt";
            this.tabPageslgt.UseVisualStyleBackColor = true;
            // 
            // welneriaCurvelgt
            // 
            this.welneriaCurvelgt.CurveDesc = "Q-s曲线";
            resources.ApplyResources(this.welneriaCurvelgt, "welneriaCurvelgt");
            this.welneriaCurvelgt.Name = "welneriaCurvelgt";
            // 
            // tabPageEcoQs
            // 
            this.tabPageEcoQs.Controls.Add(this.welneriaCurveEcoQs);
            resources.ApplyResources(this.tabPageEcoQs, "tabPageEcoQs");
            this.tabPageEcoQs.Name = "tabPageEcoQs";
            this.tabPageEcoQs.UseVisualStyleBackColor = true;
            // 
            // welneriaCurveEcoQs
            // 
            this.welneriaCurveEcoQs.CurveDesc = "等效Q-s曲线";
            resources.ApplyResources(this.welneriaCurveEcoQs, "welneriaCurveEcoQs");
            this.welneriaCurveEcoQs.Name = "welneriaCurveEcoQs";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // testArgPanel
            // 
            this.testArgPanel.AssociatedSplitter = null;
            this.testArgPanel.BackColor = System.Drawing.Color.Transparent;
            this.testArgPanel.CaptionFont = new System.Drawing.Font("微软雅黑", 11.75F, System.Drawing.FontStyle.Bold);
            this.testArgPanel.CaptionHeight = 27;
            this.testArgPanel.Controls.Add(this.btnNextTab);
            this.testArgPanel.Controls.Add(this.btnUpdateTestParam);
            this.testArgPanel.Controls.Add(this.grpTestInfo);
            this.testArgPanel.Controls.Add(this.grpAditionInfo);
            this.testArgPanel.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(184)))), ((int)(((byte)(184)))));
            this.testArgPanel.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.testArgPanel.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.testArgPanel.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.testArgPanel.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.testArgPanel.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.testArgPanel.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.testArgPanel.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.testArgPanel.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.testArgPanel.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            this.testArgPanel.CustomColors.ContentGradientBegin = System.Drawing.SystemColors.ButtonFace;
            this.testArgPanel.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.testArgPanel.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.testArgPanel, "testArgPanel");
            this.testArgPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.testArgPanel.Image = null;
            this.testArgPanel.Name = "testArgPanel";
            this.testArgPanel.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            this.testArgPanel.ShowExpandIcon = true;
            this.testArgPanel.ToolTipTextCloseIcon = null;
            this.testArgPanel.ToolTipTextExpandIconPanelCollapsed = null;
            this.testArgPanel.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // btnNextTab
            // 
            resources.ApplyResources(this.btnNextTab, "btnNextTab");
            this.btnNextTab.Name = "btnNextTab";
            this.btnNextTab.UseVisualStyleBackColor = true;
            this.btnNextTab.Click += new System.EventHandler(this.btnNextTab_Click);
            // 
            // btnUpdateTestParam
            // 
            resources.ApplyResources(this.btnUpdateTestParam, "btnUpdateTestParam");
            this.btnUpdateTestParam.Name = "btnUpdateTestParam";
            this.btnUpdateTestParam.UseVisualStyleBackColor = true;
            this.btnUpdateTestParam.Click += new System.EventHandler(this.btnUpdateTestParam_Click);
            // 
            // grpTestInfo
            // 
            resources.ApplyResources(this.grpTestInfo, "grpTestInfo");
            this.grpTestInfo.Controls.Add(this.txtTestTime);
            this.grpTestInfo.Controls.Add(this.cmbTestType);
            this.grpTestInfo.Controls.Add(this.cmbTestStandard);
            this.grpTestInfo.Controls.Add(this.lblUnitName);
            this.grpTestInfo.Controls.Add(this.cmbPanelType);
            this.grpTestInfo.Controls.Add(this.label1);
            this.grpTestInfo.Controls.Add(this.label13);
            this.grpTestInfo.Controls.Add(this.txtPanelArea);
            this.grpTestInfo.Controls.Add(this.label19);
            this.grpTestInfo.Controls.Add(this.label6);
            this.grpTestInfo.Controls.Add(this.label12);
            this.grpTestInfo.Controls.Add(this.txtPrjName);
            this.grpTestInfo.Controls.Add(this.txtDesignLoad);
            this.grpTestInfo.Controls.Add(this.txtPileNo);
            this.grpTestInfo.Controls.Add(this.label2);
            this.grpTestInfo.Controls.Add(this.txtPileDiam);
            this.grpTestInfo.Controls.Add(this.label9);
            this.grpTestInfo.Controls.Add(this.label7);
            this.grpTestInfo.Controls.Add(this.txtPileLen);
            this.grpTestInfo.Controls.Add(this.label4);
            this.grpTestInfo.Controls.Add(this.label3);
            this.grpTestInfo.Controls.Add(this.label8);
            this.grpTestInfo.Name = "grpTestInfo";
            this.grpTestInfo.TabStop = false;
            // 
            // txtTestTime
            // 
            resources.ApplyResources(this.txtTestTime, "txtTestTime");
            this.txtTestTime.Name = "txtTestTime";
            this.txtTestTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTestTime_KeyPress);
            // 
            // cmbTestType
            // 
            this.cmbTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTestType, "cmbTestType");
            this.cmbTestType.FormattingEnabled = true;
            this.cmbTestType.Items.AddRange(new object[] {
            resources.GetString("cmbTestType.Items"),
            resources.GetString("cmbTestType.Items1"),
            resources.GetString("cmbTestType.Items2"),
            resources.GetString("cmbTestType.Items3"),
            resources.GetString("cmbTestType.Items4"),
            resources.GetString("cmbTestType.Items5"),
            resources.GetString("cmbTestType.Items6"),
            resources.GetString("cmbTestType.Items7"),
            resources.GetString("cmbTestType.Items8"),
            resources.GetString("cmbTestType.Items9"),
            resources.GetString("cmbTestType.Items10"),
            resources.GetString("cmbTestType.Items11"),
            resources.GetString("cmbTestType.Items12"),
            resources.GetString("cmbTestType.Items13"),
            resources.GetString("cmbTestType.Items14"),
            resources.GetString("cmbTestType.Items15")});
            this.cmbTestType.Name = "cmbTestType";
            // 
            // cmbTestStandard
            // 
            this.cmbTestStandard.FormattingEnabled = true;
            this.cmbTestStandard.Items.AddRange(new object[] {
            resources.GetString("cmbTestStandard.Items"),
            resources.GetString("cmbTestStandard.Items1"),
            resources.GetString("cmbTestStandard.Items2"),
            resources.GetString("cmbTestStandard.Items3"),
            resources.GetString("cmbTestStandard.Items4"),
            resources.GetString("cmbTestStandard.Items5"),
            resources.GetString("cmbTestStandard.Items6"),
            resources.GetString("cmbTestStandard.Items7"),
            resources.GetString("cmbTestStandard.Items8"),
            resources.GetString("cmbTestStandard.Items9"),
            resources.GetString("cmbTestStandard.Items10"),
            resources.GetString("cmbTestStandard.Items11"),
            resources.GetString("cmbTestStandard.Items12"),
            resources.GetString("cmbTestStandard.Items13"),
            resources.GetString("cmbTestStandard.Items14"),
            resources.GetString("cmbTestStandard.Items15"),
            resources.GetString("cmbTestStandard.Items16")});
            resources.ApplyResources(this.cmbTestStandard, "cmbTestStandard");
            this.cmbTestStandard.Name = "cmbTestStandard";
            // 
            // lblUnitName
            // 
            resources.ApplyResources(this.lblUnitName, "lblUnitName");
            this.lblUnitName.Name = "lblUnitName";
            // 
            // cmbPanelType
            // 
            this.cmbPanelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPanelType.FormattingEnabled = true;
            this.cmbPanelType.Items.AddRange(new object[] {
            resources.GetString("cmbPanelType.Items"),
            resources.GetString("cmbPanelType.Items1"),
            resources.GetString("cmbPanelType.Items2")});
            resources.ApplyResources(this.cmbPanelType, "cmbPanelType");
            this.cmbPanelType.Name = "cmbPanelType";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtPanelArea
            // 
            resources.ApplyResources(this.txtPanelArea, "txtPanelArea");
            this.txtPanelArea.Name = "txtPanelArea";
            this.txtPanelArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPanelArea_KeyPress);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtPrjName
            // 
            resources.ApplyResources(this.txtPrjName, "txtPrjName");
            this.txtPrjName.Name = "txtPrjName";
            // 
            // txtDesignLoad
            // 
            resources.ApplyResources(this.txtDesignLoad, "txtDesignLoad");
            this.txtDesignLoad.Name = "txtDesignLoad";
            // 
            // txtPileNo
            // 
            resources.ApplyResources(this.txtPileNo, "txtPileNo");
            this.txtPileNo.Name = "txtPileNo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtPileDiam
            // 
            resources.ApplyResources(this.txtPileDiam, "txtPileDiam");
            this.txtPileDiam.Name = "txtPileDiam";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtPileLen
            // 
            resources.ApplyResources(this.txtPileLen, "txtPileLen");
            this.txtPileLen.Name = "txtPileLen";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // grpAditionInfo
            // 
            resources.ApplyResources(this.grpAditionInfo, "grpAditionInfo");
            this.grpAditionInfo.Controls.Add(this.tbOffsetId);
            this.grpAditionInfo.Controls.Add(this.tbStandard);
            this.grpAditionInfo.Controls.Add(this.tbPressureId);
            this.grpAditionInfo.Controls.Add(this.tbDeviceRatio);
            this.grpAditionInfo.Controls.Add(this.tbJackRatio);
            this.grpAditionInfo.Controls.Add(this.label17);
            this.grpAditionInfo.Controls.Add(this.tbUserName);
            this.grpAditionInfo.Controls.Add(this.tbUserUnit);
            this.grpAditionInfo.Controls.Add(this.tbDeviceOem);
            this.grpAditionInfo.Controls.Add(this.tbDevicdType);
            this.grpAditionInfo.Controls.Add(this.label16);
            this.grpAditionInfo.Controls.Add(this.label18);
            this.grpAditionInfo.Controls.Add(this.label20);
            this.grpAditionInfo.Controls.Add(this.label22);
            this.grpAditionInfo.Controls.Add(this.label23);
            this.grpAditionInfo.Controls.Add(this.label26);
            this.grpAditionInfo.Controls.Add(this.label28);
            this.grpAditionInfo.Controls.Add(this.label29);
            this.grpAditionInfo.Name = "grpAditionInfo";
            this.grpAditionInfo.TabStop = false;
            // 
            // tbOffsetId
            // 
            resources.ApplyResources(this.tbOffsetId, "tbOffsetId");
            this.tbOffsetId.Name = "tbOffsetId";
            // 
            // tbStandard
            // 
            resources.ApplyResources(this.tbStandard, "tbStandard");
            this.tbStandard.Name = "tbStandard";
            // 
            // tbPressureId
            // 
            resources.ApplyResources(this.tbPressureId, "tbPressureId");
            this.tbPressureId.Name = "tbPressureId";
            // 
            // tbDeviceRatio
            // 
            resources.ApplyResources(this.tbDeviceRatio, "tbDeviceRatio");
            this.tbDeviceRatio.Name = "tbDeviceRatio";
            // 
            // tbJackRatio
            // 
            resources.ApplyResources(this.tbJackRatio, "tbJackRatio");
            this.tbJackRatio.Name = "tbJackRatio";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // tbUserName
            // 
            resources.ApplyResources(this.tbUserName, "tbUserName");
            this.tbUserName.Name = "tbUserName";
            // 
            // tbUserUnit
            // 
            resources.ApplyResources(this.tbUserUnit, "tbUserUnit");
            this.tbUserUnit.Name = "tbUserUnit";
            // 
            // tbDeviceOem
            // 
            resources.ApplyResources(this.tbDeviceOem, "tbDeviceOem");
            this.tbDeviceOem.Name = "tbDeviceOem";
            // 
            // tbDevicdType
            // 
            resources.ApplyResources(this.tbDevicdType, "tbDevicdType");
            this.tbDevicdType.Name = "tbDevicdType";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSOpenFile,
            this.toolSSave,
            this.toolSaveAs,
            this.toolStripSeparator8,
            this.toolSPrintPageConfig,
            this.toolSPrintPrew,
            this.toolSPrint,
            this.toolStripSeparator7,
            this.toolSExportWord,
            this.toolSExportExcel,
            this.toolStripSeparator9,
            this.toolSInsRecord,
            this.toolSDelRecord,
            this.toolSInsGrade,
            this.toolSDelGrade,
            this.toolSReverse,
            this.toolSMove,
            this.toolSAddAfter,
            this.toolSMulAfter,
            this.toolStripSeparator16,
            this.toolSUndo,
            this.toolSRedo,
            this.toolStripSeparator19,
            this.toolSRecoveryToOrg,
            this.tsbtnDownload});
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.Name = "toolBar";
            // 
            // toolSOpenFile
            // 
            this.toolSOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSOpenFile.Image = global::SelvaDex.Properties.Resources.打开;
            resources.ApplyResources(this.toolSOpenFile, "toolSOpenFile");
            this.toolSOpenFile.Name = "toolSOpenFile";
            this.toolSOpenFile.Click += new System.EventHandler(this.menuIOpenFile_Click);
            // 
            // toolSSave
            // 
            this.toolSSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSSave.Image = global::SelvaDex.Properties.Resources.保存;
            resources.ApplyResources(this.toolSSave, "toolSSave");
            this.toolSSave.Name = "toolSSave";
            this.toolSSave.Click += new System.EventHandler(this.menuISave_Click);
            // 
            // toolSaveAs
            // 
            this.toolSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSaveAs.Image = global::SelvaDex.Properties.Resources.另存为;
            resources.ApplyResources(this.toolSaveAs, "toolSaveAs");
            this.toolSaveAs.Name = "toolSaveAs";
            this.toolSaveAs.Click += new System.EventHandler(this.menuISaveAs_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // toolSPrintPageConfig
            // 
            this.toolSPrintPageConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolSPrintPageConfig, "toolSPrintPageConfig");
            this.toolSPrintPageConfig.Name = "toolSPrintPageConfig";
            this.toolSPrintPageConfig.Click += new System.EventHandler(this.menuIPageSetup_Click);
            // 
            // toolSPrintPrew
            // 
            this.toolSPrintPrew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSPrintPrew.Image = global::SelvaDex.Properties.Resources.打印预览;
            resources.ApplyResources(this.toolSPrintPrew, "toolSPrintPrew");
            this.toolSPrintPrew.Name = "toolSPrintPrew";
            this.toolSPrintPrew.Click += new System.EventHandler(this.menuIPrintPreview_Click);
            // 
            // toolSPrint
            // 
            this.toolSPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSPrint.Image = global::SelvaDex.Properties.Resources.打印;
            resources.ApplyResources(this.toolSPrint, "toolSPrint");
            this.toolSPrint.Name = "toolSPrint";
            this.toolSPrint.Click += new System.EventHandler(this.menuIPrint_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolSExportWord
            // 
            this.toolSExportWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSExportWord.Image = global::SelvaDex.Properties.Resources.输出到Word;
            resources.ApplyResources(this.toolSExportWord, "toolSExportWord");
            this.toolSExportWord.Name = "toolSExportWord";
            this.toolSExportWord.Click += new System.EventHandler(this.menuIExport2Word_Click);
            // 
            // toolSExportExcel
            // 
            this.toolSExportExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSExportExcel.Image = global::SelvaDex.Properties.Resources.输出到Excel;
            resources.ApplyResources(this.toolSExportExcel, "toolSExportExcel");
            this.toolSExportExcel.Name = "toolSExportExcel";
            this.toolSExportExcel.Click += new System.EventHandler(this.menuIExport2Excel_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolSInsRecord
            // 
            this.toolSInsRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSInsRecord.Image = global::SelvaDex.Properties.Resources.插入行;
            resources.ApplyResources(this.toolSInsRecord, "toolSInsRecord");
            this.toolSInsRecord.Name = "toolSInsRecord";
            this.toolSInsRecord.Click += new System.EventHandler(this.menuIInsRecordFront_Click);
            // 
            // toolSDelRecord
            // 
            this.toolSDelRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSDelRecord.Image = global::SelvaDex.Properties.Resources.删除行;
            resources.ApplyResources(this.toolSDelRecord, "toolSDelRecord");
            this.toolSDelRecord.Name = "toolSDelRecord";
            this.toolSDelRecord.Click += new System.EventHandler(this.menuIDelRecord_Click);
            // 
            // toolSInsGrade
            // 
            this.toolSInsGrade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolSInsGrade, "toolSInsGrade");
            this.toolSInsGrade.Name = "toolSInsGrade";
            this.toolSInsGrade.Click += new System.EventHandler(this.menuIInsGrade_Click);
            // 
            // toolSDelGrade
            // 
            this.toolSDelGrade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolSDelGrade, "toolSDelGrade");
            this.toolSDelGrade.Name = "toolSDelGrade";
            this.toolSDelGrade.Click += new System.EventHandler(this.menuIDelGrade_Click);
            // 
            // toolSReverse
            // 
            this.toolSReverse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolSReverse, "toolSReverse");
            this.toolSReverse.Name = "toolSReverse";
            this.toolSReverse.Click += new System.EventHandler(this.menuICurveReverse_Click);
            // 
            // toolSMove
            // 
            this.toolSMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolSMove, "toolSMove");
            this.toolSMove.Name = "toolSMove";
            this.toolSMove.Click += new System.EventHandler(this.menuICurveMove_Click);
            // 
            // toolSAddAfter
            // 
            this.toolSAddAfter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSAddAfter.Image = global::SelvaDex.Properties.Resources.全加;
            resources.ApplyResources(this.toolSAddAfter, "toolSAddAfter");
            this.toolSAddAfter.Name = "toolSAddAfter";
            this.toolSAddAfter.Click += new System.EventHandler(this.menuIAddAfter_Click);
            // 
            // toolSMulAfter
            // 
            this.toolSMulAfter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSMulAfter.Image = global::SelvaDex.Properties.Resources.全乘;
            resources.ApplyResources(this.toolSMulAfter, "toolSMulAfter");
            this.toolSMulAfter.Name = "toolSMulAfter";
            this.toolSMulAfter.Click += new System.EventHandler(this.menuIMulAfter_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // toolSUndo
            // 
            this.toolSUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSUndo.Image = global::SelvaDex.Properties.Resources.undo2;
            resources.ApplyResources(this.toolSUndo, "toolSUndo");
            this.toolSUndo.Name = "toolSUndo";
            this.toolSUndo.Click += new System.EventHandler(this.menuIUndo_Click);
            // 
            // toolSRedo
            // 
            this.toolSRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSRedo.Image = global::SelvaDex.Properties.Resources.redo;
            resources.ApplyResources(this.toolSRedo, "toolSRedo");
            this.toolSRedo.Name = "toolSRedo";
            this.toolSRedo.Click += new System.EventHandler(this.menuIRedo_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // toolSRecoveryToOrg
            // 
            this.toolSRecoveryToOrg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSRecoveryToOrg.Image = global::SelvaDex.Properties.Resources.恢复;
            resources.ApplyResources(this.toolSRecoveryToOrg, "toolSRecoveryToOrg");
            this.toolSRecoveryToOrg.Name = "toolSRecoveryToOrg";
            this.toolSRecoveryToOrg.Click += new System.EventHandler(this.menuIrecoveryToOrg_Click);
            // 
            // tsbtnDownload
            // 
            this.tsbtnDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDownload.Image = global::SelvaDex.Properties.Resources.download64;
            resources.ApplyResources(this.tsbtnDownload, "tsbtnDownload");
            this.tsbtnDownload.Name = "tsbtnDownload";
            this.tsbtnDownload.Click += new System.EventHandler(this.tsbtnDownload_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.编辑EToolStripMenuItem,
            this.视图VToolStripMenuItem,
            this.menuICurveAbout});
            resources.ApplyResources(this.mainMenu, "mainMenu");
            this.mainMenu.Name = "mainMenu";
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuIOpenFile,
            this.menuISave,
            this.menuISaveAs,
            this.menuICreate,
            this.toolStripSeparator1,
            this.menuIExport,
            this.menuIPageSetup,
            this.menuIPrintPreview,
            this.menuIPrint,
            this.toolStripSeparator14,
            this.menuIRecentFiles,
            this.toolStripSeparator2,
            this.tsmiOpenCloud,
            this.tsmiShareFile,
            this.menuIExit});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            resources.ApplyResources(this.文件ToolStripMenuItem, "文件ToolStripMenuItem");
            // 
            // menuIOpenFile
            // 
            this.menuIOpenFile.Name = "menuIOpenFile";
            resources.ApplyResources(this.menuIOpenFile, "menuIOpenFile");
            this.menuIOpenFile.Click += new System.EventHandler(this.menuIOpenFile_Click);
            // 
            // menuISave
            // 
            this.menuISave.Name = "menuISave";
            resources.ApplyResources(this.menuISave, "menuISave");
            this.menuISave.Click += new System.EventHandler(this.menuISave_Click);
            // 
            // menuISaveAs
            // 
            this.menuISaveAs.Name = "menuISaveAs";
            resources.ApplyResources(this.menuISaveAs, "menuISaveAs");
            this.menuISaveAs.Click += new System.EventHandler(this.menuISaveAs_Click);
            // 
            // menuICreate
            // 
            this.menuICreate.Name = "menuICreate";
            resources.ApplyResources(this.menuICreate, "menuICreate");
            this.menuICreate.Click += new System.EventHandler(this.menuICreate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuIExport
            // 
            this.menuIExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuIExport2Word1,
            this.menuIExport2Word2,
            this.menuIExport2Word3,
            this.toolStripSeparator24,
            this.menuIExport2Excel});
            this.menuIExport.Name = "menuIExport";
            resources.ApplyResources(this.menuIExport, "menuIExport");
            // 
            // menuIExport2Word1
            // 
            this.menuIExport2Word1.Name = "menuIExport2Word1";
            resources.ApplyResources(this.menuIExport2Word1, "menuIExport2Word1");
            this.menuIExport2Word1.Click += new System.EventHandler(this.menuIExport2Word_Click);
            // 
            // menuIExport2Word2
            // 
            this.menuIExport2Word2.Name = "menuIExport2Word2";
            resources.ApplyResources(this.menuIExport2Word2, "menuIExport2Word2");
            this.menuIExport2Word2.Click += new System.EventHandler(this.menuIExport2Word2_Click);
            // 
            // menuIExport2Word3
            // 
            this.menuIExport2Word3.Name = "menuIExport2Word3";
            resources.ApplyResources(this.menuIExport2Word3, "menuIExport2Word3");
            this.menuIExport2Word3.Click += new System.EventHandler(this.menuIExport2Word3_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // menuIExport2Excel
            // 
            this.menuIExport2Excel.Name = "menuIExport2Excel";
            resources.ApplyResources(this.menuIExport2Excel, "menuIExport2Excel");
            this.menuIExport2Excel.Click += new System.EventHandler(this.menuIExport2Excel_Click);
            // 
            // menuIPageSetup
            // 
            this.menuIPageSetup.Name = "menuIPageSetup";
            resources.ApplyResources(this.menuIPageSetup, "menuIPageSetup");
            this.menuIPageSetup.Click += new System.EventHandler(this.menuIPageSetup_Click);
            // 
            // menuIPrintPreview
            // 
            this.menuIPrintPreview.Name = "menuIPrintPreview";
            resources.ApplyResources(this.menuIPrintPreview, "menuIPrintPreview");
            this.menuIPrintPreview.Click += new System.EventHandler(this.menuIPrintPreview_Click);
            // 
            // menuIPrint
            // 
            this.menuIPrint.Name = "menuIPrint";
            resources.ApplyResources(this.menuIPrint, "menuIPrint");
            this.menuIPrint.Click += new System.EventHandler(this.menuIPrint_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // menuIRecentFiles
            // 
            this.menuIRecentFiles.Name = "menuIRecentFiles";
            resources.ApplyResources(this.menuIRecentFiles, "menuIRecentFiles");
            this.menuIRecentFiles.Click += new System.EventHandler(this.menuIRecentFiles_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiOpenCloud
            // 
            this.tsmiOpenCloud.Name = "tsmiOpenCloud";
            resources.ApplyResources(this.tsmiOpenCloud, "tsmiOpenCloud");
            this.tsmiOpenCloud.Click += new System.EventHandler(this.tsmiOpenCloud_Click);
            // 
            // tsmiShareFile
            // 
            this.tsmiShareFile.Name = "tsmiShareFile";
            resources.ApplyResources(this.tsmiShareFile, "tsmiShareFile");
            this.tsmiShareFile.Click += new System.EventHandler(this.tsmiShareFile_Click);
            // 
            // menuIExit
            // 
            this.menuIExit.Name = "menuIExit";
            resources.ApplyResources(this.menuIExit, "menuIExit");
            this.menuIExit.Click += new System.EventHandler(this.menuIExit_Click);
            // 
            // 编辑EToolStripMenuItem
            // 
            this.编辑EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuIUndo,
            this.menuIRedo,
            this.toolStripSeparator17,
            this.menuICopy,
            this.menuIPaste,
            this.toolStripSeparator21,
            this.menuIInsRecordFront,
            this.menuIInsRecordAfter,
            this.menuIDelRecord,
            this.toolStripSeparator13,
            this.menuIInsGrade,
            this.menuIInsGradeAfter,
            this.menuIDelGrade,
            this.toolStripSeparator3,
            this.menuIAddAfter,
            this.menuIMulAfter,
            this.toolStripSeparator4,
            this.menuICurveReverse,
            this.menuICurveMove,
            this.toolStripSeparator18,
            this.menuIrecoveryToOrg});
            this.编辑EToolStripMenuItem.Name = "编辑EToolStripMenuItem";
            resources.ApplyResources(this.编辑EToolStripMenuItem, "编辑EToolStripMenuItem");
            // 
            // menuIUndo
            // 
            this.menuIUndo.Name = "menuIUndo";
            resources.ApplyResources(this.menuIUndo, "menuIUndo");
            this.menuIUndo.Click += new System.EventHandler(this.menuIUndo_Click);
            // 
            // menuIRedo
            // 
            this.menuIRedo.Name = "menuIRedo";
            resources.ApplyResources(this.menuIRedo, "menuIRedo");
            this.menuIRedo.Click += new System.EventHandler(this.menuIRedo_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // menuICopy
            // 
            this.menuICopy.Name = "menuICopy";
            resources.ApplyResources(this.menuICopy, "menuICopy");
            this.menuICopy.Click += new System.EventHandler(this.menuICopy_Click);
            // 
            // menuIPaste
            // 
            this.menuIPaste.Name = "menuIPaste";
            resources.ApplyResources(this.menuIPaste, "menuIPaste");
            this.menuIPaste.Click += new System.EventHandler(this.menuIPaste_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // menuIInsRecordFront
            // 
            this.menuIInsRecordFront.Name = "menuIInsRecordFront";
            resources.ApplyResources(this.menuIInsRecordFront, "menuIInsRecordFront");
            this.menuIInsRecordFront.Click += new System.EventHandler(this.menuIInsRecordFront_Click);
            // 
            // menuIInsRecordAfter
            // 
            this.menuIInsRecordAfter.Name = "menuIInsRecordAfter";
            resources.ApplyResources(this.menuIInsRecordAfter, "menuIInsRecordAfter");
            this.menuIInsRecordAfter.Click += new System.EventHandler(this.menuIInsRecordAfter_Click);
            // 
            // menuIDelRecord
            // 
            this.menuIDelRecord.Name = "menuIDelRecord";
            resources.ApplyResources(this.menuIDelRecord, "menuIDelRecord");
            this.menuIDelRecord.Click += new System.EventHandler(this.menuIDelRecord_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // menuIInsGrade
            // 
            this.menuIInsGrade.Name = "menuIInsGrade";
            resources.ApplyResources(this.menuIInsGrade, "menuIInsGrade");
            this.menuIInsGrade.Click += new System.EventHandler(this.menuIInsGrade_Click);
            // 
            // menuIInsGradeAfter
            // 
            this.menuIInsGradeAfter.Name = "menuIInsGradeAfter";
            resources.ApplyResources(this.menuIInsGradeAfter, "menuIInsGradeAfter");
            this.menuIInsGradeAfter.Click += new System.EventHandler(this.menuIInsGradeAfter_Click);
            // 
            // menuIDelGrade
            // 
            this.menuIDelGrade.Name = "menuIDelGrade";
            resources.ApplyResources(this.menuIDelGrade, "menuIDelGrade");
            this.menuIDelGrade.Click += new System.EventHandler(this.menuIDelGrade_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // menuIAddAfter
            // 
            this.menuIAddAfter.Name = "menuIAddAfter";
            resources.ApplyResources(this.menuIAddAfter, "menuIAddAfter");
            this.menuIAddAfter.Click += new System.EventHandler(this.menuIAddAfter_Click);
            // 
            // menuIMulAfter
            // 
            this.menuIMulAfter.Name = "menuIMulAfter";
            resources.ApplyResources(this.menuIMulAfter, "menuIMulAfter");
            this.menuIMulAfter.Click += new System.EventHandler(this.menuIMulAfter_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // menuICurveReverse
            // 
            this.menuICurveReverse.Name = "menuICurveReverse";
            resources.ApplyResources(this.menuICurveReverse, "menuICurveReverse");
            this.menuICurveReverse.Click += new System.EventHandler(this.menuICurveReverse_Click);
            // 
            // menuICurveMove
            // 
            this.menuICurveMove.Name = "menuICurveMove";
            resources.ApplyResources(this.menuICurveMove, "menuICurveMove");
            this.menuICurveMove.Click += new System.EventHandler(this.menuICurveMove_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // menuIrecoveryToOrg
            // 
            this.menuIrecoveryToOrg.Name = "menuIrecoveryToOrg";
            resources.ApplyResources(this.menuIrecoveryToOrg, "menuIrecoveryToOrg");
            this.menuIrecoveryToOrg.Click += new System.EventHandler(this.menuIrecoveryToOrg_Click);
            // 
            // 视图VToolStripMenuItem
            // 
            this.视图VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuICurveQs,
            this.menuICurveslgQ,
            this.menuICurveslgt,
            this.menuICurveEcoQs,
            this.toolStripSeparator15,
            this.menuIDisplayConfig,
            this.menuIAnalyseConfig,
            this.menuIJackConfig,
            this.toolStripSeparator22,
            this.menuIEquConv});
            this.视图VToolStripMenuItem.Name = "视图VToolStripMenuItem";
            resources.ApplyResources(this.视图VToolStripMenuItem, "视图VToolStripMenuItem");
            // 
            // menuICurveQs
            // 
            this.menuICurveQs.Name = "menuICurveQs";
            resources.ApplyResources(this.menuICurveQs, "menuICurveQs");
            this.menuICurveQs.Click += new System.EventHandler(this.menuICurveQs_Click);
            // 
            // menuICurveslgQ
            // 
            this.menuICurveslgQ.Name = "menuICurveslgQ";
            resources.ApplyResources(this.menuICurveslgQ, "menuICurveslgQ");
            this.menuICurveslgQ.Click += new System.EventHandler(this.menuICurveslgQ_Click);
            // 
            // menuICurveslgt
            // 
            this.menuICurveslgt.Name = "menuICurveslgt";
            resources.ApplyResources(this.menuICurveslgt, "menuICurveslgt");
            this.menuICurveslgt.Click += new System.EventHandler(this.menuICurveslgt_Click);
            // 
            // menuICurveEcoQs
            // 
            this.menuICurveEcoQs.Name = "menuICurveEcoQs";
            resources.ApplyResources(this.menuICurveEcoQs, "menuICurveEcoQs");
            this.menuICurveEcoQs.Click += new System.EventHandler(this.menuICurveEcoQs_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // menuIDisplayConfig
            // 
            this.menuIDisplayConfig.Name = "menuIDisplayConfig";
            resources.ApplyResources(this.menuIDisplayConfig, "menuIDisplayConfig");
            this.menuIDisplayConfig.Click += new System.EventHandler(this.menuIDisplayConfig_Click);
            // 
            // menuIAnalyseConfig
            // 
            this.menuIAnalyseConfig.Name = "menuIAnalyseConfig";
            resources.ApplyResources(this.menuIAnalyseConfig, "menuIAnalyseConfig");
            this.menuIAnalyseConfig.Click += new System.EventHandler(this.menuIAnalyseConfig_Click);
            // 
            // menuIJackConfig
            // 
            this.menuIJackConfig.Name = "menuIJackConfig";
            resources.ApplyResources(this.menuIJackConfig, "menuIJackConfig");
            this.menuIJackConfig.Click += new System.EventHandler(this.menuIJackConfig_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // menuIEquConv
            // 
            this.menuIEquConv.Name = "menuIEquConv";
            resources.ApplyResources(this.menuIEquConv, "menuIEquConv");
            this.menuIEquConv.Click += new System.EventHandler(this.menuIEquConv_Click);
            // 
            // menuICurveAbout
            // 
            this.menuICurveAbout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CALTAVELToolStripMenuItem,
            this.tsmVersionUpdate,
            this.toolStripSeparator23,
            this.访问岩联官网ToolStripMenuItem,
            this.tsmISelectLang});
            this.menuICurveAbout.Name = "menuICurveAbout";
            resources.ApplyResources(this.menuICurveAbout, "menuICurveAbout");
            // 
            // CALTAVELToolStripMenuItem
            // 
            this.CALTAVELToolStripMenuItem.Name = "CALTAVELToolStripMenuItem";
            resources.ApplyResources(this.CALTAVELToolStripMenuItem, "CALTAVELToolStripMenuItem");
            this.CALTAVELToolStripMenuItem.Click += new System.EventHandler(this.CALTAVELToolStripMenuItem_Click);
            // 
            // tsmVersionUpdate
            // 
            this.tsmVersionUpdate.Name = "tsmVersionUpdate";
            resources.ApplyResources(this.tsmVersionUpdate, "tsmVersionUpdate");
            this.tsmVersionUpdate.Click += new System.EventHandler(this.tsmVersionUpdate_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // 访问岩联官网ToolStripMenuItem
            // 
            this.访问岩联官网ToolStripMenuItem.Name = "访问岩联官网ToolStripMenuItem";
            resources.ApplyResources(this.访问岩联官网ToolStripMenuItem, "访问岩联官网ToolStripMenuItem");
            this.访问岩联官网ToolStripMenuItem.Click += new System.EventHandler(this.访问岩联官网ToolStripMenuItem_Click);
            // 
            // tsmISelectLang
            // 
            this.tsmISelectLang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmIChinese,
            this.tsmIEnglish});
            this.tsmISelectLang.Name = "tsmISelectLang";
            resources.ApplyResources(this.tsmISelectLang, "tsmISelectLang");
            // 
            // tsmIChinese
            // 
            this.tsmIChinese.Name = "tsmIChinese";
            resources.ApplyResources(this.tsmIChinese, "tsmIChinese");
            this.tsmIChinese.Click += new System.EventHandler(this.tsmIChinese_Click_1);
            // 
            // tsmIEnglish
            // 
            this.tsmIEnglish.Name = "tsmIEnglish";
            resources.ApplyResources(this.tsmIEnglish, "tsmIEnglish");
            this.tsmIEnglish.Click += new System.EventHandler(this.tsmIEnglish_Click);
            // 
            // 文件OToolStripMenuItem
            // 
            this.文件OToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开ToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.toolStripSeparator10,
            this.输出报告到ToolStripMenuItem,
            this.打印设置ToolStripMenuItem,
            this.打印预览ToolStripMenuItem,
            this.打印ToolStripMenuItem,
            this.toolStripSeparator11,
            this.退出ToolStripMenuItem});
            this.文件OToolStripMenuItem.Name = "文件OToolStripMenuItem";
            resources.ApplyResources(this.文件OToolStripMenuItem, "文件OToolStripMenuItem");
            // 
            // 打开ToolStripMenuItem
            // 
            this.打开ToolStripMenuItem.Name = "打开ToolStripMenuItem";
            resources.ApplyResources(this.打开ToolStripMenuItem, "打开ToolStripMenuItem");
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            resources.ApplyResources(this.保存ToolStripMenuItem, "保存ToolStripMenuItem");
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // 输出报告到ToolStripMenuItem
            // 
            this.输出报告到ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wordToolStripMenuItem,
            this.excelToolStripMenuItem});
            this.输出报告到ToolStripMenuItem.Name = "输出报告到ToolStripMenuItem";
            resources.ApplyResources(this.输出报告到ToolStripMenuItem, "输出报告到ToolStripMenuItem");
            // 
            // wordToolStripMenuItem
            // 
            this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            resources.ApplyResources(this.wordToolStripMenuItem, "wordToolStripMenuItem");
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            resources.ApplyResources(this.excelToolStripMenuItem, "excelToolStripMenuItem");
            // 
            // 打印设置ToolStripMenuItem
            // 
            this.打印设置ToolStripMenuItem.Name = "打印设置ToolStripMenuItem";
            resources.ApplyResources(this.打印设置ToolStripMenuItem, "打印设置ToolStripMenuItem");
            // 
            // 打印预览ToolStripMenuItem
            // 
            this.打印预览ToolStripMenuItem.Name = "打印预览ToolStripMenuItem";
            resources.ApplyResources(this.打印预览ToolStripMenuItem, "打印预览ToolStripMenuItem");
            // 
            // 打印ToolStripMenuItem
            // 
            this.打印ToolStripMenuItem.Name = "打印ToolStripMenuItem";
            resources.ApplyResources(this.打印ToolStripMenuItem, "打印ToolStripMenuItem");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            resources.ApplyResources(this.退出ToolStripMenuItem, "退出ToolStripMenuItem");
            // 
            // BottomToolStripPanel
            // 
            resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // TopToolStripPanel
            // 
            resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // RightToolStripPanel
            // 
            resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // LeftToolStripPanel
            // 
            resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarInfo});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.DoubleClick += new System.EventHandler(this.statusStrip1_DoubleClick);
            // 
            // statusBarInfo
            // 
            this.statusBarInfo.Name = "statusBarInfo";
            resources.ApplyResources(this.statusBarInfo, "statusBarInfo");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripButtonXXX
            // 
            this.toolStripButtonXXX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonXXX, "toolStripButtonXXX");
            this.toolStripButtonXXX.Name = "toolStripButtonXXX";
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "WELNERIAFrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WELNERIAFrmMain_FormClosing);
            this.Load += new System.EventHandler(this.WELNERIAFrmMain_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.dataPanel.ResumeLayout(false);
            this.tabDataTables.ResumeLayout(false);
            this.tabPageSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).EndInit();
            this.tabPageDetail.ResumeLayout(false);
            this.tabPageDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.contextMenuEdit.ResumeLayout(false);
            this.tabPageEco.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEco)).EndInit();
            this.curvePanel.ResumeLayout(false);
            this.curvePanel.PerformLayout();
            this.tabCurves.ResumeLayout(false);
            this.tabPageQs.ResumeLayout(false);
            this.tabPageslgQ.ResumeLayout(false);
            this.tabPageslgt.ResumeLayout(false);
            this.tabPageEcoQs.ResumeLayout(false);
            this.testArgPanel.ResumeLayout(false);
            this.grpTestInfo.ResumeLayout(false);
            this.grpTestInfo.PerformLayout();
            this.grpAditionInfo.ResumeLayout(false);
            this.grpAditionInfo.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private BSE.Windows.Forms.Splitter splitter1;
        private BSE.Windows.Forms.Panel dataPanel;
        private System.Windows.Forms.TabControl tabDataTables;
        private System.Windows.Forms.TabPage tabPageSummary;
        private SelvaDex.DataGridViewEx dgvSummary;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.TabPage tabPageDetail;
        private System.Windows.Forms.TextBox txtInput;
        private SelvaDex.DataGridViewEx dgvDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.ContextMenuStrip contextMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tMenuCellCopy;
        private System.Windows.Forms.ToolStripMenuItem tMenuCellPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem tMenuInsRecordFront;
        private System.Windows.Forms.ToolStripMenuItem tMenuInsRecordAfter;
        private System.Windows.Forms.ToolStripMenuItem tMenuDelRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tMenuInsGrade;
        private System.Windows.Forms.ToolStripMenuItem 后插入级ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tMenuDelGrade;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tMenuAddAfter;
        private System.Windows.Forms.ToolStripMenuItem tMenuMulAfter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tMenuCurveReverse;
        private System.Windows.Forms.ToolStripMenuItem tMenuCurveMove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem tMenuModifySamplingIntervalTime;
        private System.Windows.Forms.TabPage tabPageEco;
        private SelvaDex.DataGridViewEx dgvEco;
        private BSE.Windows.Forms.Panel curvePanel;
        private System.Windows.Forms.Button btnMaxQDecrease;
        private System.Windows.Forms.Button btnMaxQIncrease;
        private System.Windows.Forms.Button btnMaxSDecrease;
        private System.Windows.Forms.Button btnMaxSIncrease;
        private System.Windows.Forms.TabControl tabCurves;
        private System.Windows.Forms.TabPage tabPageQs;
        private SelvaDex.WELNERIACurve welneriaCurveQs;
        private System.Windows.Forms.TabPage tabPageslgQ;
        private SelvaDex.WELNERIACurve welneriaCurvelgQ;
        private System.Windows.Forms.TabPage tabPageslgt;
        private SelvaDex.WELNERIACurve welneriaCurvelgt;
        private System.Windows.Forms.TabPage tabPageEcoQs;
        private SelvaDex.WELNERIACurve welneriaCurveEcoQs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private BSE.Windows.Forms.Panel testArgPanel;
        private System.Windows.Forms.Button btnNextTab;
        private System.Windows.Forms.Button btnUpdateTestParam;
        private System.Windows.Forms.GroupBox grpTestInfo;
        private System.Windows.Forms.TextBox txtTestTime;
        private System.Windows.Forms.ComboBox cmbTestType;
        private System.Windows.Forms.ComboBox cmbTestStandard;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.ComboBox cmbPanelType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPanelArea;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPrjName;
        private System.Windows.Forms.TextBox txtDesignLoad;
        private System.Windows.Forms.TextBox txtPileNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPileDiam;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPileLen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox grpAditionInfo;
        private System.Windows.Forms.TextBox tbOffsetId;
        private System.Windows.Forms.TextBox tbStandard;
        private System.Windows.Forms.TextBox tbPressureId;
        private System.Windows.Forms.TextBox tbDeviceRatio;
        private System.Windows.Forms.TextBox tbJackRatio;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.TextBox tbUserUnit;
        private System.Windows.Forms.TextBox tbDeviceOem;
        private System.Windows.Forms.TextBox tbDevicdType;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolSOpenFile;
        private System.Windows.Forms.ToolStripButton toolSSave;
        private System.Windows.Forms.ToolStripButton toolSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolSPrintPageConfig;
        private System.Windows.Forms.ToolStripButton toolSPrintPrew;
        private System.Windows.Forms.ToolStripButton toolSPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolSExportWord;
        private System.Windows.Forms.ToolStripButton toolSExportExcel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolSInsRecord;
        private System.Windows.Forms.ToolStripButton toolSDelRecord;
        private System.Windows.Forms.ToolStripButton toolSInsGrade;
        private System.Windows.Forms.ToolStripButton toolSDelGrade;
        private System.Windows.Forms.ToolStripButton toolSReverse;
        private System.Windows.Forms.ToolStripButton toolSMove;
        private System.Windows.Forms.ToolStripButton toolSAddAfter;
        private System.Windows.Forms.ToolStripButton toolSMulAfter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripButton toolSUndo;
        private System.Windows.Forms.ToolStripButton toolSRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripButton toolSRecoveryToOrg;
        private System.Windows.Forms.ToolStripButton tsbtnDownload;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuIOpenFile;
        private System.Windows.Forms.ToolStripMenuItem menuISave;
        private System.Windows.Forms.ToolStripMenuItem menuISaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuICreate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuIExport;
        private System.Windows.Forms.ToolStripMenuItem menuIExport2Word1;
        private System.Windows.Forms.ToolStripMenuItem menuIExport2Word2;
        private System.Windows.Forms.ToolStripMenuItem menuIExport2Word3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem menuIExport2Excel;
        private System.Windows.Forms.ToolStripMenuItem menuIPageSetup;
        private System.Windows.Forms.ToolStripMenuItem menuIPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuIPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem menuIRecentFiles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenCloud;
        private System.Windows.Forms.ToolStripMenuItem tsmiShareFile;
        private System.Windows.Forms.ToolStripMenuItem menuIExit;
        private System.Windows.Forms.ToolStripMenuItem 编辑EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuIUndo;
        private System.Windows.Forms.ToolStripMenuItem menuIRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem menuICopy;
        private System.Windows.Forms.ToolStripMenuItem menuIPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem menuIInsRecordFront;
        private System.Windows.Forms.ToolStripMenuItem menuIInsRecordAfter;
        private System.Windows.Forms.ToolStripMenuItem menuIDelRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem menuIInsGrade;
        private System.Windows.Forms.ToolStripMenuItem menuIInsGradeAfter;
        private System.Windows.Forms.ToolStripMenuItem menuIDelGrade;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuIAddAfter;
        private System.Windows.Forms.ToolStripMenuItem menuIMulAfter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuICurveReverse;
        private System.Windows.Forms.ToolStripMenuItem menuICurveMove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem menuIrecoveryToOrg;
        private System.Windows.Forms.ToolStripMenuItem 视图VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuICurveQs;
        private System.Windows.Forms.ToolStripMenuItem menuICurveslgQ;
        private System.Windows.Forms.ToolStripMenuItem menuICurveslgt;
        private System.Windows.Forms.ToolStripMenuItem menuICurveEcoQs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem menuIDisplayConfig;
        private System.Windows.Forms.ToolStripMenuItem menuIAnalyseConfig;
        private System.Windows.Forms.ToolStripMenuItem menuIJackConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem menuIEquConv;
        private System.Windows.Forms.ToolStripMenuItem menuICurveAbout;
        private System.Windows.Forms.ToolStripMenuItem CALTAVELToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmVersionUpdate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem 访问岩联官网ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmISelectLang;
        private System.Windows.Forms.ToolStripMenuItem tsmIChinese;
        private System.Windows.Forms.ToolStripMenuItem tsmIEnglish;
        private System.Windows.Forms.ToolStripMenuItem 文件OToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem 输出报告到ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打印设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打印预览ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打印ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusBarInfo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonXXX;
        private System.Windows.Forms.Timer timerUpdate;
    }
}
