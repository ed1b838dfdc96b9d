/*
 * Edits the jack factors k and b (pressure = (sample load * area - b) / k, CPLTData.Edit.cs). The
 * caller reads JackK and JackB after OK. Text that is not a number keeps the dialog open.
 */
using System;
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            float k, b;
            if (!YLFrmInputDisplacement.ReadNumber(txtK, out k) || !YLFrmInputDisplacement.ReadNumber(txtB, out b))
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
