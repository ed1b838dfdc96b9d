namespace SelvaDex
{
    partial class WELNERIAFrmEquConv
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmEquConv));
            this.lblEp = new System.Windows.Forms.Label();
            this.txtEp = new System.Windows.Forms.TextBox();
            this.lblUpPileLength = new System.Windows.Forms.Label();
            this.txtUpPileLength = new System.Windows.Forms.TextBox();
            this.lblOmega = new System.Windows.Forms.Label();
            this.txtOmega = new System.Windows.Forms.TextBox();
            this.lblPileDensity = new System.Windows.Forms.Label();
            this.txtPileDensity = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEp
            // 
            resources.ApplyResources(this.lblEp, "lblEp");
            this.lblEp.Name = "lblEp";
            // 
            // txtEp
            // 
            resources.ApplyResources(this.txtEp, "txtEp");
            this.txtEp.Name = "txtEp";
            // 
            // lblUpPileLength
            // 
            resources.ApplyResources(this.lblUpPileLength, "lblUpPileLength");
            this.lblUpPileLength.Name = "lblUpPileLength";
            // 
            // txtUpPileLength
            // 
            resources.ApplyResources(this.txtUpPileLength, "txtUpPileLength");
            this.txtUpPileLength.Name = "txtUpPileLength";
            // 
            // lblOmega
            // 
            resources.ApplyResources(this.lblOmega, "lblOmega");
            this.lblOmega.Name = "lblOmega";
            // 
            // txtOmega
            // 
            resources.ApplyResources(this.txtOmega, "txtOmega");
            this.txtOmega.Name = "txtOmega";
            // 
            // lblPileDensity
            // 
            resources.ApplyResources(this.lblPileDensity, "lblPileDensity");
            this.lblPileDensity.Name = "lblPileDensity";
            // 
            // txtPileDensity
            // 
            resources.ApplyResources(this.txtPileDensity, "txtPileDensity");
            this.txtPileDensity.Name = "txtPileDensity";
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
            // WELNERIAFrmEquConv
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPileDensity);
            this.Controls.Add(this.lblPileDensity);
            this.Controls.Add(this.txtOmega);
            this.Controls.Add(this.lblOmega);
            this.Controls.Add(this.txtUpPileLength);
            this.Controls.Add(this.lblUpPileLength);
            this.Controls.Add(this.txtEp);
            this.Controls.Add(this.lblEp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WELNERIAFrmEquConv";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblEp;
        private System.Windows.Forms.TextBox txtEp;
        private System.Windows.Forms.Label lblUpPileLength;
        private System.Windows.Forms.TextBox txtUpPileLength;
        private System.Windows.Forms.Label lblOmega;
        private System.Windows.Forms.TextBox txtOmega;
        private System.Windows.Forms.Label lblPileDensity;
        private System.Windows.Forms.TextBox txtPileDensity;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
