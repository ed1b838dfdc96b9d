namespace SelvaDex
{
    partial class WELNERIAFrmCloud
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmCloud));
            this.btnDelete = new System.Windows.Forms.Button();
            this.cbxReverse = new System.Windows.Forms.CheckBox();
            this.cbxSelectAll = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSuccesCount = new System.Windows.Forms.Label();
            this.lblCurFileName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cbxProject = new System.Windows.Forms.ComboBox();
            this.btnLoadFile = new System.Windows.Forms.Button();
            this.colCreateTime = new System.Windows.Forms.ColumnHeader();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.lvFileList = new System.Windows.Forms.ListView();
            this.tbxDevNo = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cbxReverse
            // 
            resources.ApplyResources(this.cbxReverse, "cbxReverse");
            this.cbxReverse.ForeColor = System.Drawing.Color.Blue;
            this.cbxReverse.Name = "cbxReverse";
            this.cbxReverse.UseVisualStyleBackColor = true;
            this.cbxReverse.CheckedChanged += new System.EventHandler(this.cbxReverse_CheckedChanged);
            // 
            // cbxSelectAll
            // 
            resources.ApplyResources(this.cbxSelectAll, "cbxSelectAll");
            this.cbxSelectAll.ForeColor = System.Drawing.Color.Blue;
            this.cbxSelectAll.Name = "cbxSelectAll";
            this.cbxSelectAll.UseVisualStyleBackColor = true;
            this.cbxSelectAll.CheckedChanged += new System.EventHandler(this.cbxSelectAll_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblSuccesCount
            // 
            resources.ApplyResources(this.lblSuccesCount, "lblSuccesCount");
            this.lblSuccesCount.Name = "lblSuccesCount";
            // 
            // lblCurFileName
            // 
            resources.ApplyResources(this.lblCurFileName, "lblCurFileName");
            this.lblCurFileName.Name = "lblCurFileName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cbxProject
            // 
            resources.ApplyResources(this.cbxProject, "cbxProject");
            this.cbxProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProject.FormattingEnabled = true;
            this.cbxProject.Name = "cbxProject";
            this.cbxProject.SelectedIndexChanged += new System.EventHandler(this.cbxProject_SelectedIndexChanged);
            // 
            // btnLoadFile
            // 
            resources.ApplyResources(this.btnLoadFile, "btnLoadFile");
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.UseVisualStyleBackColor = true;
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // colCreateTime
            // 
            resources.ApplyResources(this.colCreateTime, "colCreateTime");
            // 
            // colFileName
            // 
            resources.ApplyResources(this.colFileName, "colFileName");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lvFileList
            // 
            resources.ApplyResources(this.lvFileList, "lvFileList");
            this.lvFileList.CheckBoxes = true;
            this.lvFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colCreateTime});
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.GridLines = true;
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = System.Windows.Forms.View.Details;
            this.lvFileList.SelectedIndexChanged += new System.EventHandler(this.lvFileList_SelectedIndexChanged);
            // 
            // tbxDevNo
            // 
            resources.ApplyResources(this.tbxDevNo, "tbxDevNo");
            this.tbxDevNo.Name = "tbxDevNo";
            this.tbxDevNo.TextChanged += new System.EventHandler(this.tbxDevNo_TextChanged);
            // 
            // btnLogin
            // 
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WELNERIAFrmCloud
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cbxReverse);
            this.Controls.Add(this.cbxSelectAll);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblSuccesCount);
            this.Controls.Add(this.lblCurFileName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.cbxProject);
            this.Controls.Add(this.btnLoadFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lvFileList);
            this.Controls.Add(this.tbxDevNo);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.label1);
            this.Name = "WELNERIAFrmCloud";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WELNERIAFrmCloud_FormClosed);
            this.Load += new System.EventHandler(this.WELNERIAFrmCloud_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.CheckBox cbxReverse;
        private System.Windows.Forms.CheckBox cbxSelectAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSuccesCount;
        private System.Windows.Forms.Label lblCurFileName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ComboBox cbxProject;
        private System.Windows.Forms.Button btnLoadFile;
        private System.Windows.Forms.ColumnHeader colCreateTime;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lvFileList;
        private System.Windows.Forms.TextBox tbxDevNo;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Label label1;
    }
}
