namespace SelvaDex
{
    partial class WELNERIAFrmReportLayout
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmReportLayout));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.numMarginTop = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.numMarginRight = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.numMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbPageNumsStyle = new System.Windows.Forms.ComboBox();
            this.cbPageNumLocation = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbPrintPageNum = new System.Windows.Forms.CheckBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cbFieldSize = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbTitleSize = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cbFooterSize = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbFooterLocation = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFooterData = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbPrintFooter = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbHeaderSize = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbHeaderLocation = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHeaderData = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPrintHeader = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRows = new System.Windows.Forms.ComboBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbPCurveMerge = new System.Windows.Forms.CheckBox();
            this.cbPCurveslgt = new System.Windows.Forms.CheckBox();
            this.cbPCurveslgQ = new System.Windows.Forms.CheckBox();
            this.cbPCurveQs = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbPEquConv = new System.Windows.Forms.CheckBox();
            this.cbPrjAditionAlInfo = new System.Windows.Forms.CheckBox();
            this.cbPTableDetail = new System.Windows.Forms.CheckBox();
            this.cbPTableSummary = new System.Windows.Forms.CheckBox();
            this.cbTitleData = new System.Windows.Forms.ComboBox();
            this.btnPrintview = new System.Windows.Forms.Button();
            this.btnExportWord1 = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnExportWord2 = new System.Windows.Forms.Button();
            this.btnExportWord3 = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numMarginBottom);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.numMarginTop);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.numMarginRight);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.numMarginLeft);
            this.groupBox2.Controls.Add(this.label21);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numMarginBottom
            // 
            resources.ApplyResources(this.numMarginBottom, "numMarginBottom");
            this.numMarginBottom.Name = "numMarginBottom";
            this.numMarginBottom.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // numMarginTop
            // 
            resources.ApplyResources(this.numMarginTop, "numMarginTop");
            this.numMarginTop.Name = "numMarginTop";
            this.numMarginTop.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // numMarginRight
            // 
            resources.ApplyResources(this.numMarginRight, "numMarginRight");
            this.numMarginRight.Name = "numMarginRight";
            this.numMarginRight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // numMarginLeft
            // 
            resources.ApplyResources(this.numMarginLeft, "numMarginLeft");
            this.numMarginLeft.Name = "numMarginLeft";
            this.numMarginLeft.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbPageNumsStyle);
            this.groupBox1.Controls.Add(this.cbPageNumLocation);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cbPrintPageNum);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbPageNumsStyle
            // 
            this.cbPageNumsStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPageNumsStyle.FormattingEnabled = true;
            this.cbPageNumsStyle.Items.AddRange(new object[] {
            resources.GetString("cbPageNumsStyle.Items"),
            resources.GetString("cbPageNumsStyle.Items1"),
            resources.GetString("cbPageNumsStyle.Items2")});
            resources.ApplyResources(this.cbPageNumsStyle, "cbPageNumsStyle");
            this.cbPageNumsStyle.Name = "cbPageNumsStyle";
            // 
            // cbPageNumLocation
            // 
            this.cbPageNumLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPageNumLocation.FormattingEnabled = true;
            this.cbPageNumLocation.Items.AddRange(new object[] {
            resources.GetString("cbPageNumLocation.Items"),
            resources.GetString("cbPageNumLocation.Items1"),
            resources.GetString("cbPageNumLocation.Items2")});
            resources.ApplyResources(this.cbPageNumLocation, "cbPageNumLocation");
            this.cbPageNumLocation.Name = "cbPageNumLocation";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // cbPrintPageNum
            // 
            resources.ApplyResources(this.cbPrintPageNum, "cbPrintPageNum");
            this.cbPrintPageNum.Name = "cbPrintPageNum";
            this.cbPrintPageNum.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblStatus.Name = "lblStatus";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Name = "label15";
            // 
            // cbFieldSize
            // 
            this.cbFieldSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFieldSize.FormattingEnabled = true;
            this.cbFieldSize.Items.AddRange(new object[] {
            resources.GetString("cbFieldSize.Items"),
            resources.GetString("cbFieldSize.Items1"),
            resources.GetString("cbFieldSize.Items2"),
            resources.GetString("cbFieldSize.Items3"),
            resources.GetString("cbFieldSize.Items4"),
            resources.GetString("cbFieldSize.Items5"),
            resources.GetString("cbFieldSize.Items6"),
            resources.GetString("cbFieldSize.Items7"),
            resources.GetString("cbFieldSize.Items8"),
            resources.GetString("cbFieldSize.Items9"),
            resources.GetString("cbFieldSize.Items10")});
            resources.ApplyResources(this.cbFieldSize, "cbFieldSize");
            this.cbFieldSize.Name = "cbFieldSize";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.Blue;
            this.label11.Name = "label11";
            // 
            // cbTitleSize
            // 
            this.cbTitleSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTitleSize.FormattingEnabled = true;
            this.cbTitleSize.Items.AddRange(new object[] {
            resources.GetString("cbTitleSize.Items"),
            resources.GetString("cbTitleSize.Items1"),
            resources.GetString("cbTitleSize.Items2"),
            resources.GetString("cbTitleSize.Items3"),
            resources.GetString("cbTitleSize.Items4"),
            resources.GetString("cbTitleSize.Items5"),
            resources.GetString("cbTitleSize.Items6"),
            resources.GetString("cbTitleSize.Items7"),
            resources.GetString("cbTitleSize.Items8"),
            resources.GetString("cbTitleSize.Items9"),
            resources.GetString("cbTitleSize.Items10"),
            resources.GetString("cbTitleSize.Items11"),
            resources.GetString("cbTitleSize.Items12")});
            resources.ApplyResources(this.cbTitleSize, "cbTitleSize");
            this.cbTitleSize.Name = "cbTitleSize";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Name = "label13";
            // 
            // cbFooterSize
            // 
            this.cbFooterSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFooterSize.FormattingEnabled = true;
            this.cbFooterSize.Items.AddRange(new object[] {
            resources.GetString("cbFooterSize.Items"),
            resources.GetString("cbFooterSize.Items1"),
            resources.GetString("cbFooterSize.Items2"),
            resources.GetString("cbFooterSize.Items3"),
            resources.GetString("cbFooterSize.Items4"),
            resources.GetString("cbFooterSize.Items5"),
            resources.GetString("cbFooterSize.Items6"),
            resources.GetString("cbFooterSize.Items7"),
            resources.GetString("cbFooterSize.Items8")});
            resources.ApplyResources(this.cbFooterSize, "cbFooterSize");
            this.cbFooterSize.Name = "cbFooterSize";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbFooterLocation
            // 
            this.cbFooterLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFooterLocation.FormattingEnabled = true;
            this.cbFooterLocation.Items.AddRange(new object[] {
            resources.GetString("cbFooterLocation.Items"),
            resources.GetString("cbFooterLocation.Items1"),
            resources.GetString("cbFooterLocation.Items2")});
            resources.ApplyResources(this.cbFooterLocation, "cbFooterLocation");
            this.cbFooterLocation.Name = "cbFooterLocation";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtFooterData
            // 
            resources.ApplyResources(this.txtFooterData, "txtFooterData");
            this.txtFooterData.Name = "txtFooterData";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbPrintFooter
            // 
            resources.ApplyResources(this.cbPrintFooter, "cbPrintFooter");
            this.cbPrintFooter.Name = "cbPrintFooter";
            this.cbPrintFooter.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Name = "label9";
            // 
            // cbHeaderSize
            // 
            this.cbHeaderSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeaderSize.FormattingEnabled = true;
            this.cbHeaderSize.Items.AddRange(new object[] {
            resources.GetString("cbHeaderSize.Items"),
            resources.GetString("cbHeaderSize.Items1"),
            resources.GetString("cbHeaderSize.Items2"),
            resources.GetString("cbHeaderSize.Items3"),
            resources.GetString("cbHeaderSize.Items4"),
            resources.GetString("cbHeaderSize.Items5"),
            resources.GetString("cbHeaderSize.Items6"),
            resources.GetString("cbHeaderSize.Items7"),
            resources.GetString("cbHeaderSize.Items8")});
            resources.ApplyResources(this.cbHeaderSize, "cbHeaderSize");
            this.cbHeaderSize.Name = "cbHeaderSize";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbHeaderLocation
            // 
            this.cbHeaderLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeaderLocation.FormattingEnabled = true;
            this.cbHeaderLocation.Items.AddRange(new object[] {
            resources.GetString("cbHeaderLocation.Items"),
            resources.GetString("cbHeaderLocation.Items1"),
            resources.GetString("cbHeaderLocation.Items2")});
            resources.ApplyResources(this.cbHeaderLocation, "cbHeaderLocation");
            this.cbHeaderLocation.Name = "cbHeaderLocation";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtHeaderData
            // 
            resources.ApplyResources(this.txtHeaderData, "txtHeaderData");
            this.txtHeaderData.Name = "txtHeaderData";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbPrintHeader
            // 
            resources.ApplyResources(this.cbPrintHeader, "cbPrintHeader");
            this.cbPrintHeader.Name = "cbPrintHeader";
            this.cbPrintHeader.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbRows
            // 
            this.cbRows.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRows.FormattingEnabled = true;
            this.cbRows.Items.AddRange(new object[] {
            resources.GetString("cbRows.Items"),
            resources.GetString("cbRows.Items1"),
            resources.GetString("cbRows.Items2"),
            resources.GetString("cbRows.Items3"),
            resources.GetString("cbRows.Items4")});
            resources.ApplyResources(this.cbRows, "cbRows");
            this.cbRows.Name = "cbRows";
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbPCurveMerge);
            this.groupBox3.Controls.Add(this.cbPCurveslgt);
            this.groupBox3.Controls.Add(this.cbPCurveslgQ);
            this.groupBox3.Controls.Add(this.cbPCurveQs);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // cbPCurveMerge
            // 
            resources.ApplyResources(this.cbPCurveMerge, "cbPCurveMerge");
            this.cbPCurveMerge.Name = "cbPCurveMerge";
            this.cbPCurveMerge.UseVisualStyleBackColor = true;
            // 
            // cbPCurveslgt
            // 
            resources.ApplyResources(this.cbPCurveslgt, "cbPCurveslgt");
            this.cbPCurveslgt.Name = "cbPCurveslgt";
            this.cbPCurveslgt.UseVisualStyleBackColor = true;
            // 
            // cbPCurveslgQ
            // 
            resources.ApplyResources(this.cbPCurveslgQ, "cbPCurveslgQ");
            this.cbPCurveslgQ.Name = "cbPCurveslgQ";
            this.cbPCurveslgQ.UseVisualStyleBackColor = true;
            // 
            // cbPCurveQs
            // 
            resources.ApplyResources(this.cbPCurveQs, "cbPCurveQs");
            this.cbPCurveQs.Name = "cbPCurveQs";
            this.cbPCurveQs.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbPEquConv);
            this.groupBox4.Controls.Add(this.cbPrjAditionAlInfo);
            this.groupBox4.Controls.Add(this.cbPTableDetail);
            this.groupBox4.Controls.Add(this.cbPTableSummary);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // cbPEquConv
            // 
            resources.ApplyResources(this.cbPEquConv, "cbPEquConv");
            this.cbPEquConv.Name = "cbPEquConv";
            this.cbPEquConv.UseVisualStyleBackColor = true;
            // 
            // cbPrjAditionAlInfo
            // 
            resources.ApplyResources(this.cbPrjAditionAlInfo, "cbPrjAditionAlInfo");
            this.cbPrjAditionAlInfo.Name = "cbPrjAditionAlInfo";
            this.cbPrjAditionAlInfo.UseVisualStyleBackColor = true;
            // 
            // cbPTableDetail
            // 
            resources.ApplyResources(this.cbPTableDetail, "cbPTableDetail");
            this.cbPTableDetail.Name = "cbPTableDetail";
            this.cbPTableDetail.UseVisualStyleBackColor = true;
            // 
            // cbPTableSummary
            // 
            resources.ApplyResources(this.cbPTableSummary, "cbPTableSummary");
            this.cbPTableSummary.Name = "cbPTableSummary";
            this.cbPTableSummary.UseVisualStyleBackColor = true;
            // 
            // cbTitleData
            // 
            resources.ApplyResources(this.cbTitleData, "cbTitleData");
            this.cbTitleData.FormattingEnabled = true;
            this.cbTitleData.Items.AddRange(new object[] {
            resources.GetString("cbTitleData.Items"),
            resources.GetString("cbTitleData.Items1"),
            resources.GetString("cbTitleData.Items2"),
            resources.GetString("cbTitleData.Items3"),
            resources.GetString("cbTitleData.Items4"),
            resources.GetString("cbTitleData.Items5"),
            resources.GetString("cbTitleData.Items6"),
            resources.GetString("cbTitleData.Items7"),
            resources.GetString("cbTitleData.Items8"),
            resources.GetString("cbTitleData.Items9"),
            resources.GetString("cbTitleData.Items10"),
            resources.GetString("cbTitleData.Items11"),
            resources.GetString("cbTitleData.Items12"),
            resources.GetString("cbTitleData.Items13"),
            resources.GetString("cbTitleData.Items14"),
            resources.GetString("cbTitleData.Items15")});
            this.cbTitleData.Name = "cbTitleData";
            // 
            // btnPrintview
            // 
            resources.ApplyResources(this.btnPrintview, "btnPrintview");
            this.btnPrintview.Name = "btnPrintview";
            this.btnPrintview.UseVisualStyleBackColor = true;
            this.btnPrintview.Click += new System.EventHandler(this.btnPrintview_Click);
            // 
            // btnExportWord1
            // 
            resources.ApplyResources(this.btnExportWord1, "btnExportWord1");
            this.btnExportWord1.Name = "btnExportWord1";
            this.btnExportWord1.UseVisualStyleBackColor = true;
            this.btnExportWord1.Click += new System.EventHandler(this.btnExportWord_Click);
            // 
            // btnExportExcel
            // 
            resources.ApplyResources(this.btnExportExcel, "btnExportExcel");
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnExportWord2
            // 
            resources.ApplyResources(this.btnExportWord2, "btnExportWord2");
            this.btnExportWord2.Name = "btnExportWord2";
            this.btnExportWord2.UseVisualStyleBackColor = true;
            this.btnExportWord2.Click += new System.EventHandler(this.btnExportWord2_Click);
            // 
            // btnExportWord3
            // 
            resources.ApplyResources(this.btnExportWord3, "btnExportWord3");
            this.btnExportWord3.Name = "btnExportWord3";
            this.btnExportWord3.UseVisualStyleBackColor = true;
            this.btnExportWord3.Click += new System.EventHandler(this.btnExportWord3_Click);
            // 
            // WELNERIAFrmReportLayout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbTitleData);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbPrintHeader);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.btnExportWord3);
            this.Controls.Add(this.btnExportWord2);
            this.Controls.Add(this.btnExportWord1);
            this.Controls.Add(this.btnPrintview);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.cbRows);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.cbFieldSize);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cbTitleSize);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.cbFooterSize);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbFooterLocation);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtFooterData);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbPrintFooter);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.cbHeaderSize);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbHeaderLocation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtHeaderData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WELNERIAFrmReportLayout";
            this.ShowInTaskbar = false;
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numMarginBottom;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown numMarginTop;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numMarginRight;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numMarginLeft;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbPageNumsStyle;
        private System.Windows.Forms.ComboBox cbPageNumLocation;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox cbPrintPageNum;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.ComboBox cbFieldSize;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbTitleSize;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ComboBox cbFooterSize;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbFooterLocation;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtFooterData;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbPrintFooter;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ComboBox cbHeaderSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbHeaderLocation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHeaderData;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbPrintHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbRows;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbPCurveMerge;
        private System.Windows.Forms.CheckBox cbPCurveslgt;
        private System.Windows.Forms.CheckBox cbPCurveslgQ;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cbPTableDetail;
        private System.Windows.Forms.CheckBox cbPTableSummary;
        private System.Windows.Forms.CheckBox cbPCurveQs;
        private System.Windows.Forms.ComboBox cbTitleData;
        private System.Windows.Forms.CheckBox cbPrjAditionAlInfo;
        private System.Windows.Forms.Button btnPrintview;
        private System.Windows.Forms.Button btnExportWord1;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.CheckBox cbPEquConv;
        private System.Windows.Forms.Button btnExportWord2;
        private System.Windows.Forms.Button btnExportWord3;
    }
}
