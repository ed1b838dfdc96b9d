/*
 * Asks for a curve mark: by load (MarkType 1, the load goes to UpMarkPoint.Load and
 * DownMarkPoint.Load) or by displacement (MarkType 2, the value goes to both Offsets).
 * CPLTData.CalMarkPoint later finds the other coordinate on the curve. UnitName is the unit text
 * the caller passes ("kN" or "kPa"). OK with text that is not a number keeps the dialog open.
 */
using System;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 添加标记窗口
    /// </summary>
    public partial class WELNERIAFrmMark : Form
    {
        private string _unitText;

        /// <summary>
        /// 标记点，确定后有效
        /// </summary>
        public CPLTMarkPoint MarkPoint { get; private set; }

        /// <param name="unitText">荷载单位 kN/kPa</param>
        public WELNERIAFrmMark(string unitText)
        {
            InitializeComponent();
            _unitText = unitText;
            lblUnit.Text = unitText;
            rbLoad.Checked = true;
            rbType_CheckedChanged(null, null);
        }

        private void rbType_CheckedChanged(object sender, EventArgs e)
        {
            txtLoad.Enabled = rbLoad.Checked;
            txtOffset.Enabled = rbOffset.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            float value;
            if (!YLFrmInputDisplacement.ReadNumber(rbLoad.Checked ? txtLoad : txtOffset, out value))
            {
                return;
            }
            CPLTMarkPoint markPoint = new CPLTMarkPoint();
            markPoint.UnitName = _unitText;
            if (rbLoad.Checked)
            {
                markPoint.MarkType = 1;
                markPoint.UpMarkPoint.Load = value;
                markPoint.DownMarkPoint.Load = value;
            }
            else
            {
                markPoint.MarkType = 2;
                markPoint.UpMarkPoint.Offset = value;
                markPoint.DownMarkPoint.Offset = value;
            }
            MarkPoint = markPoint;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
