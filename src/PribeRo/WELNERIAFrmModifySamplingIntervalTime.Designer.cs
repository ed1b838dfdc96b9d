namespace SelvaDex.PribeRo
{
    partial class WELNERIAFrmModifySamplingIntervalTime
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELNERIAFrmModifySamplingIntervalTime));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbLoad1 = new System.Windows.Forms.TextBox();
            this.tbLoad2 = new System.Windows.Forms.TextBox();
            this.tbLoad3 = new System.Windows.Forms.TextBox();
            this.tbLoad4 = new System.Windows.Forms.TextBox();
            this.tbLoad5 = new System.Windows.Forms.TextBox();
            this.tbLoad6 = new System.Windows.Forms.TextBox();
            this.tbLoad7 = new System.Windows.Forms.TextBox();
            this.tbUnLoad1 = new System.Windows.Forms.TextBox();
            this.tbUnLoad2 = new System.Windows.Forms.TextBox();
            this.tbUnLoad3 = new System.Windows.Forms.TextBox();
            this.tbUnLoad4 = new System.Windows.Forms.TextBox();
            this.tbUnLoad5 = new System.Windows.Forms.TextBox();
            this.tbUnLoad6 = new System.Windows.Forms.TextBox();
            this.tbUnLoad7 = new System.Windows.Forms.TextBox();
            this.tbLoad0 = new System.Windows.Forms.TextBox();
            this.tbUnLoad0 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // tbLoad1
            // 
            resources.ApplyResources(this.tbLoad1, "tbLoad1");
            this.tbLoad1.Name = "tbLoad1";
            // 
            // tbLoad2
            // 
            resources.ApplyResources(this.tbLoad2, "tbLoad2");
            this.tbLoad2.Name = "tbLoad2";
            // 
            // tbLoad3
            // 
            resources.ApplyResources(this.tbLoad3, "tbLoad3");
            this.tbLoad3.Name = "tbLoad3";
            // 
            // tbLoad4
            // 
            resources.ApplyResources(this.tbLoad4, "tbLoad4");
            this.tbLoad4.Name = "tbLoad4";
            // 
            // tbLoad5
            // 
            resources.ApplyResources(this.tbLoad5, "tbLoad5");
            this.tbLoad5.Name = "tbLoad5";
            // 
            // tbLoad6
            // 
            resources.ApplyResources(this.tbLoad6, "tbLoad6");
            this.tbLoad6.Name = "tbLoad6";
            // 
            // tbLoad7
            // 
            resources.ApplyResources(this.tbLoad7, "tbLoad7");
            this.tbLoad7.Name = "tbLoad7";
            // 
            // tbUnLoad1
            // 
            resources.ApplyResources(this.tbUnLoad1, "tbUnLoad1");
            this.tbUnLoad1.Name = "tbUnLoad1";
            // 
            // tbUnLoad2
            // 
            resources.ApplyResources(this.tbUnLoad2, "tbUnLoad2");
            this.tbUnLoad2.Name = "tbUnLoad2";
            // 
            // tbUnLoad3
            // 
            resources.ApplyResources(this.tbUnLoad3, "tbUnLoad3");
            this.tbUnLoad3.Name = "tbUnLoad3";
            // 
            // tbUnLoad4
            // 
            resources.ApplyResources(this.tbUnLoad4, "tbUnLoad4");
            this.tbUnLoad4.Name = "tbUnLoad4";
            // 
            // tbUnLoad5
            // 
            resources.ApplyResources(this.tbUnLoad5, "tbUnLoad5");
            this.tbUnLoad5.Name = "tbUnLoad5";
            // 
            // tbUnLoad6
            // 
            resources.ApplyResources(this.tbUnLoad6, "tbUnLoad6");
            this.tbUnLoad6.Name = "tbUnLoad6";
            // 
            // tbUnLoad7
            // 
            resources.ApplyResources(this.tbUnLoad7, "tbUnLoad7");
            this.tbUnLoad7.Name = "tbUnLoad7";
            // 
            // tbLoad0
            // 
            resources.ApplyResources(this.tbLoad0, "tbLoad0");
            this.tbLoad0.Name = "tbLoad0";
            // 
            // tbUnLoad0
            // 
            resources.ApplyResources(this.tbUnLoad0, "tbUnLoad0");
            this.tbUnLoad0.Name = "tbUnLoad0";
            // 
            // WELNERIAFrmModifySamplingIntervalTime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbUnLoad7);
            this.Controls.Add(this.tbLoad7);
            this.Controls.Add(this.tbUnLoad6);
            this.Controls.Add(this.tbLoad6);
            this.Controls.Add(this.tbUnLoad5);
            this.Controls.Add(this.tbLoad5);
            this.Controls.Add(this.tbUnLoad4);
            this.Controls.Add(this.tbLoad4);
            this.Controls.Add(this.tbUnLoad3);
            this.Controls.Add(this.tbLoad3);
            this.Controls.Add(this.tbUnLoad2);
            this.Controls.Add(this.tbLoad2);
            this.Controls.Add(this.tbUnLoad0);
            this.Controls.Add(this.tbUnLoad1);
            this.Controls.Add(this.tbLoad0);
            this.Controls.Add(this.tbLoad1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "WELNERIAFrmModifySamplingIntervalTime";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox tbLoad1;
        private System.Windows.Forms.TextBox tbLoad2;
        private System.Windows.Forms.TextBox tbLoad3;
        private System.Windows.Forms.TextBox tbLoad4;
        private System.Windows.Forms.TextBox tbLoad5;
        private System.Windows.Forms.TextBox tbLoad6;
        private System.Windows.Forms.TextBox tbLoad7;
        private System.Windows.Forms.TextBox tbUnLoad1;
        private System.Windows.Forms.TextBox tbUnLoad2;
        private System.Windows.Forms.TextBox tbUnLoad3;
        private System.Windows.Forms.TextBox tbUnLoad4;
        private System.Windows.Forms.TextBox tbUnLoad5;
        private System.Windows.Forms.TextBox tbUnLoad6;
        private System.Windows.Forms.TextBox tbUnLoad7;
        private System.Windows.Forms.TextBox tbLoad0;
        private System.Windows.Forms.TextBox tbUnLoad0;
    }
}
