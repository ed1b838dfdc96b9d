namespace SelvaDex
{
    partial class WELNERIAFrmAnalyseConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmAnalyseConfig));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbSType7 = new System.Windows.Forms.ComboBox();
            this.cbSType3 = new System.Windows.Forms.ComboBox();
            this.cbSType8 = new System.Windows.Forms.ComboBox();
            this.cbSType4 = new System.Windows.Forms.ComboBox();
            this.cbSType6 = new System.Windows.Forms.ComboBox();
            this.cbSType5 = new System.Windows.Forms.ComboBox();
            this.cbSType2 = new System.Windows.Forms.ComboBox();
            this.cbSType1 = new System.Windows.Forms.ComboBox();
            this.chkChn8 = new System.Windows.Forms.CheckBox();
            this.chkChn4 = new System.Windows.Forms.CheckBox();
            this.chkChn7 = new System.Windows.Forms.CheckBox();
            this.chkChn3 = new System.Windows.Forms.CheckBox();
            this.chkChn6 = new System.Windows.Forms.CheckBox();
            this.chkChn2 = new System.Windows.Forms.CheckBox();
            this.chkChn5 = new System.Windows.Forms.CheckBox();
            this.chkChn1 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbSType7);
            this.groupBox1.Controls.Add(this.cbSType3);
            this.groupBox1.Controls.Add(this.cbSType8);
            this.groupBox1.Controls.Add(this.cbSType4);
            this.groupBox1.Controls.Add(this.cbSType6);
            this.groupBox1.Controls.Add(this.cbSType5);
            this.groupBox1.Controls.Add(this.cbSType2);
            this.groupBox1.Controls.Add(this.cbSType1);
            this.groupBox1.Controls.Add(this.chkChn8);
            this.groupBox1.Controls.Add(this.chkChn4);
            this.groupBox1.Controls.Add(this.chkChn7);
            this.groupBox1.Controls.Add(this.chkChn3);
            this.groupBox1.Controls.Add(this.chkChn6);
            this.groupBox1.Controls.Add(this.chkChn2);
            this.groupBox1.Controls.Add(this.chkChn5);
            this.groupBox1.Controls.Add(this.chkChn1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbSType7
            // 
            this.cbSType7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType7.FormattingEnabled = true;
            this.cbSType7.Items.AddRange(new object[] {
            resources.GetString("cbSType7.Items"),
            resources.GetString("cbSType7.Items1")});
            resources.ApplyResources(this.cbSType7, "cbSType7");
            this.cbSType7.Name = "cbSType7";
            // 
            // cbSType3
            // 
            this.cbSType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType3.FormattingEnabled = true;
            this.cbSType3.Items.AddRange(new object[] {
            resources.GetString("cbSType3.Items"),
            resources.GetString("cbSType3.Items1")});
            resources.ApplyResources(this.cbSType3, "cbSType3");
            this.cbSType3.Name = "cbSType3";
            // 
            // cbSType8
            // 
            this.cbSType8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType8.FormattingEnabled = true;
            this.cbSType8.Items.AddRange(new object[] {
            resources.GetString("cbSType8.Items"),
            resources.GetString("cbSType8.Items1")});
            resources.ApplyResources(this.cbSType8, "cbSType8");
            this.cbSType8.Name = "cbSType8";
            // 
            // cbSType4
            // 
            this.cbSType4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType4.FormattingEnabled = true;
            this.cbSType4.Items.AddRange(new object[] {
            resources.GetString("cbSType4.Items"),
            resources.GetString("cbSType4.Items1")});
            resources.ApplyResources(this.cbSType4, "cbSType4");
            this.cbSType4.Name = "cbSType4";
            // 
            // cbSType6
            // 
            this.cbSType6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType6.FormattingEnabled = true;
            this.cbSType6.Items.AddRange(new object[] {
            resources.GetString("cbSType6.Items"),
            resources.GetString("cbSType6.Items1")});
            resources.ApplyResources(this.cbSType6, "cbSType6");
            this.cbSType6.Name = "cbSType6";
            // 
            // cbSType5
            // 
            this.cbSType5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType5.FormattingEnabled = true;
            this.cbSType5.Items.AddRange(new object[] {
            resources.GetString("cbSType5.Items"),
            resources.GetString("cbSType5.Items1")});
            resources.ApplyResources(this.cbSType5, "cbSType5");
            this.cbSType5.Name = "cbSType5";
            // 
            // cbSType2
            // 
            this.cbSType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType2.FormattingEnabled = true;
            this.cbSType2.Items.AddRange(new object[] {
            resources.GetString("cbSType2.Items"),
            resources.GetString("cbSType2.Items1")});
            resources.ApplyResources(this.cbSType2, "cbSType2");
            this.cbSType2.Name = "cbSType2";
            // 
            // cbSType1
            // 
            this.cbSType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType1.FormattingEnabled = true;
            this.cbSType1.Items.AddRange(new object[] {
            resources.GetString("cbSType1.Items"),
            resources.GetString("cbSType1.Items1")});
            resources.ApplyResources(this.cbSType1, "cbSType1");
            this.cbSType1.Name = "cbSType1";
            // 
            // chkChn8
            // 
            resources.ApplyResources(this.chkChn8, "chkChn8");
            this.chkChn8.Name = "chkChn8";
            this.chkChn8.UseVisualStyleBackColor = true;
            // 
            // chkChn4
            // 
            resources.ApplyResources(this.chkChn4, "chkChn4");
            this.chkChn4.Name = "chkChn4";
            this.chkChn4.UseVisualStyleBackColor = true;
            // 
            // chkChn7
            // 
            resources.ApplyResources(this.chkChn7, "chkChn7");
            this.chkChn7.Name = "chkChn7";
            this.chkChn7.UseVisualStyleBackColor = true;
            // 
            // chkChn3
            // 
            resources.ApplyResources(this.chkChn3, "chkChn3");
            this.chkChn3.Name = "chkChn3";
            this.chkChn3.UseVisualStyleBackColor = true;
            // 
            // chkChn6
            // 
            resources.ApplyResources(this.chkChn6, "chkChn6");
            this.chkChn6.Name = "chkChn6";
            this.chkChn6.UseVisualStyleBackColor = true;
            // 
            // chkChn2
            // 
            resources.ApplyResources(this.chkChn2, "chkChn2");
            this.chkChn2.Name = "chkChn2";
            this.chkChn2.UseVisualStyleBackColor = true;
            // 
            // chkChn5
            // 
            resources.ApplyResources(this.chkChn5, "chkChn5");
            this.chkChn5.Name = "chkChn5";
            this.chkChn5.UseVisualStyleBackColor = true;
            // 
            // chkChn1
            // 
            resources.ApplyResources(this.chkChn1, "chkChn1");
            this.chkChn1.Name = "chkChn1";
            this.chkChn1.UseVisualStyleBackColor = true;
            // 
            // WELNERIAFrmAnalyseConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WELNERIAFrmAnalyseConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkChn8;
        private System.Windows.Forms.CheckBox chkChn4;
        private System.Windows.Forms.CheckBox chkChn7;
        private System.Windows.Forms.CheckBox chkChn3;
        private System.Windows.Forms.CheckBox chkChn6;
        private System.Windows.Forms.CheckBox chkChn2;
        private System.Windows.Forms.CheckBox chkChn5;
        private System.Windows.Forms.CheckBox chkChn1;
        private System.Windows.Forms.ComboBox cbSType1;
        private System.Windows.Forms.ComboBox cbSType7;
        private System.Windows.Forms.ComboBox cbSType3;
        private System.Windows.Forms.ComboBox cbSType8;
        private System.Windows.Forms.ComboBox cbSType4;
        private System.Windows.Forms.ComboBox cbSType6;
        private System.Windows.Forms.ComboBox cbSType5;
        private System.Windows.Forms.ComboBox cbSType2;
    }
}
