/*
 * Shows sixteen text boxes prefilled with default sampling intervals and converts the entered text
 * into two integer arrays. OK parses every box, then sets DialogResult, which closes the modal
 * dialog. Callers should read the arrays through the two getters only after the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace SelvaDex.PribeRo
{
    public partial class WELNERIAFrmModifySamplingIntervalTime : Form
    {
        /// <summary>
        /// Holds eight load intervals, where index i comes from tbLoad i. It stays all zeros until
        /// OK succeeds.
        /// </summary>
        int[] ret = new int[8];
        /// <summary>
        /// Holds only four unload intervals, taken from tbUnLoad0 to tbUnLoad3. Boxes 4 to 7 are
        /// never read.
        /// </summary>
        int[] retUnload = new int[4];
        public WELNERIAFrmModifySamplingIntervalTime()
        {
            InitializeComponent();
            this.tbLoad0.Text = "0";
            this.tbLoad1.Text = "5";
            this.tbLoad2.Text = "10";
            this.tbLoad3.Text = "15";
            this.tbLoad4.Text = "15";
            this.tbLoad5.Text = "15";
            this.tbLoad6.Text = "30";
            this.tbLoad7.Text = "30";
            this.tbUnLoad0.Text = "0";
            this.tbUnLoad1.Text = "15";
            this.tbUnLoad2.Text = "15";
            this.tbUnLoad3.Text = "30";
            this.tbUnLoad4.Text = "30";
            this.tbUnLoad5.Text = "30";
            this.tbUnLoad6.Text = "30";
            this.tbUnLoad7.Text = "30";

            // These hidden unload boxes keep their defaults but feed no value.
            tbUnLoad4.Visible = false;
            tbUnLoad5.Visible = false;
            tbUnLoad6.Visible = false;
            tbUnLoad7.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Trim lets " 15 " parse as 15. Empty text or "1.5" throws, and the catch returns
                // without setting DialogResult, so the dialog stays open. Any elements parsed
                // before the failure keep their new values.
                this.ret[0] = int.Parse(this.tbLoad0.Text.Trim());
                this.ret[1] = int.Parse(this.tbLoad1.Text.Trim());
                this.ret[2] = int.Parse(this.tbLoad2.Text.Trim());
                this.ret[3] = int.Parse(this.tbLoad3.Text.Trim());
                this.ret[4] = int.Parse(this.tbLoad4.Text.Trim());
                this.ret[5] = int.Parse(this.tbLoad5.Text.Trim());
                this.ret[6] = int.Parse(this.tbLoad6.Text.Trim());
                this.ret[7] = int.Parse(this.tbLoad7.Text.Trim());

                this.retUnload[0] = int.Parse(this.tbUnLoad0.Text.Trim());
                this.retUnload[1] = int.Parse(this.tbUnLoad1.Text.Trim());
                this.retUnload[2] = int.Parse(this.tbUnLoad2.Text.Trim());
                this.retUnload[3] = int.Parse(this.tbUnLoad3.Text.Trim());
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Returns the form's own array, so a caller that changes it also changes this form's
        /// result.
        /// </summary>
        public int[] GetLoadSamplingIntervalTime()
        {
            return this.ret;
        }

        public int[] GetUnLoadSamplingIntervalTime()
        {
            return this.retUnload;
        }
    }
}
