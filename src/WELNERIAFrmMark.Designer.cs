namespace SelvaDex
{
    partial class WELNERIAFrmMark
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmMark));
            this.rbLoad = new System.Windows.Forms.RadioButton();
            this.txtLoad = new System.Windows.Forms.TextBox();
            this.rbOffset = new System.Windows.Forms.RadioButton();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblMm = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbLoad
            // 
            resources.ApplyResources(this.rbLoad, "rbLoad");
            this.rbLoad.Name = "rbLoad";
            this.rbLoad.UseVisualStyleBackColor = true;
            this.rbLoad.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // txtLoad
            // 
            resources.ApplyResources(this.txtLoad, "txtLoad");
            this.txtLoad.Name = "txtLoad";
            // 
            // rbOffset
            // 
            resources.ApplyResources(this.rbOffset, "rbOffset");
            this.rbOffset.Name = "rbOffset";
            this.rbOffset.UseVisualStyleBackColor = true;
            this.rbOffset.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // txtOffset
            // 
            resources.ApplyResources(this.txtOffset, "txtOffset");
            this.txtOffset.Name = "txtOffset";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // lblMm
            // 
            resources.ApplyResources(this.lblMm, "lblMm");
            this.lblMm.Name = "lblMm";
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
            // WELNERIAFrmMark
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMm);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtOffset);
            this.Controls.Add(this.rbOffset);
            this.Controls.Add(this.txtLoad);
            this.Controls.Add(this.rbLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WELNERIAFrmMark";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rbLoad;
        private System.Windows.Forms.TextBox txtLoad;
        private System.Windows.Forms.RadioButton rbOffset;
        private System.Windows.Forms.TextBox txtOffset;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblMm;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
