/*
 * Edits the jack factors k and b (pressure = (sample load * area - b) / k, CPLTData.3.cs). The
 * caller reads JackK and JackB after OK. Text that is not a number keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 千斤顶系数窗口
    /// </summary>
    public partial class WELNERIAFrmJackConfig : Form
    {
        public float JackK { get; private set; }
        public float JackB { get; private set; }

        public WELNERIAFrmJackConfig(float jackK, float jackB)
        {
            InitializeComponent();
            JackK = jackK;
            JackB = jackB;
            txtK.Text = jackK.ToString();
            txtB.Text = jackB.ToString();
        }

        private bool readValue(TextBox txt, out float value)
        {
            if (float.TryParse(txt.Text.Trim(), out value))
            {
                return true;
            }
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WELNERIAFrmJackConfig));
            MessageBox.Show(resources.GetString("InvalidNumber"), SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            float k, b;
            if (!readValue(txtK, out k) || !readValue(txtB, out b))
            {
                return;
            }
            JackK = k;
            JackB = b;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
