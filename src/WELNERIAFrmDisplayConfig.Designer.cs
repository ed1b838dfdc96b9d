namespace SelvaDex
{
    partial class WELNERIAFrmDisplayConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmDisplayConfig));
            this.chkTime = new System.Windows.Forms.CheckBox();
            this.chkPressure = new System.Windows.Forms.CheckBox();
            this.chkZeroHour = new System.Windows.Forms.CheckBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.cbFormat = new System.Windows.Forms.ComboBox();
            this.lblSampleFormat = new System.Windows.Forms.Label();
            this.cbSampleFormat = new System.Windows.Forms.ComboBox();
            this.lblControlLoadFormat = new System.Windows.Forms.Label();
            this.cbControlLoadFormat = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkTime
            // 
            resources.ApplyResources(this.chkTime, "chkTime");
            this.chkTime.Name = "chkTime";
            this.chkTime.UseVisualStyleBackColor = true;
            // 
            // chkPressure
            // 
            resources.ApplyResources(this.chkPressure, "chkPressure");
            this.chkPressure.Name = "chkPressure";
            this.chkPressure.UseVisualStyleBackColor = true;
            // 
            // chkZeroHour
            // 
            resources.ApplyResources(this.chkZeroHour, "chkZeroHour");
            this.chkZeroHour.Name = "chkZeroHour";
            this.chkZeroHour.UseVisualStyleBackColor = true;
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // cbFormat
            // 
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.Items.AddRange(new object[] {
            "F0",
            "F1",
            "F2",
            "F3",
            "F4"});
            resources.ApplyResources(this.cbFormat, "cbFormat");
            this.cbFormat.Name = "cbFormat";
            // 
            // lblSampleFormat
            // 
            resources.ApplyResources(this.lblSampleFormat, "lblSampleFormat");
            this.lblSampleFormat.Name = "lblSampleFormat";
            // 
            // cbSampleFormat
            // 
            this.cbSampleFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleFormat.FormattingEnabled = true;
            this.cbSampleFormat.Items.AddRange(new object[] {
            "F0",
            "F1",
            "F2",
            "F3",
            "F4"});
            resources.ApplyResources(this.cbSampleFormat, "cbSampleFormat");
            this.cbSampleFormat.Name = "cbSampleFormat";
            // 
            // lblControlLoadFormat
            // 
            resources.ApplyResources(this.lblControlLoadFormat, "lblControlLoadFormat");
            this.lblControlLoadFormat.Name = "lblControlLoadFormat";
            // 
            // cbControlLoadFormat
            // 
            this.cbControlLoadFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbControlLoadFormat.FormattingEnabled = true;
            this.cbControlLoadFormat.Items.AddRange(new object[] {
            "F0",
            "F1",
            "F2",
            "F3",
            "F4"});
            resources.ApplyResources(this.cbControlLoadFormat, "cbControlLoadFormat");
            this.cbControlLoadFormat.Name = "cbControlLoadFormat";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WELNERIAFrmDisplayConfig
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbControlLoadFormat);
            this.Controls.Add(this.lblControlLoadFormat);
            this.Controls.Add(this.cbSampleFormat);
            this.Controls.Add(this.lblSampleFormat);
            this.Controls.Add(this.cbFormat);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.chkZeroHour);
            this.Controls.Add(this.chkPressure);
            this.Controls.Add(this.chkTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WELNERIAFrmDisplayConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkTime;
        private System.Windows.Forms.CheckBox chkPressure;
        private System.Windows.Forms.CheckBox chkZeroHour;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ComboBox cbFormat;
        private System.Windows.Forms.Label lblSampleFormat;
        private System.Windows.Forms.ComboBox cbSampleFormat;
        private System.Windows.Forms.Label lblControlLoadFormat;
        private System.Windows.Forms.ComboBox cbControlLoadFormat;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
