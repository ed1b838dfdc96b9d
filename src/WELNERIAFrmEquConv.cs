/*
 * Edits the equivalent-conversion parameters of the CPLTEquConvParam the caller passes: Ep (GPa,
 * CPLTController.EquConv multiplies it by 1e6 to get kPa), the upper pile length (m), the
 * correction factor γ (Omega) and the pile density (t/m³; the weight is A·L·ρ·10 kN). OK writes
 * into that object only when all four boxes hold numbers; otherwise the dialog stays open.
 */
using System;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 等效转换参数窗口
    /// </summary>
    public partial class WELNERIAFrmEquConv : Form
    {
        private CPLTEquConvParam _param;

        public WELNERIAFrmEquConv(CPLTEquConvParam param)
        {
            InitializeComponent();
            _param = param;
            txtEp.Text = param.Ep.ToString();
            txtUpPileLength.Text = param.UpPileLength.ToString();
            txtOmega.Text = param.Omega.ToString();
            txtPileDensity.Text = param.PileDensity.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            float ep, upPileLength, omega, pileDensity;
            if (!YLFrmInputDisplacement.ReadNumber(txtEp, out ep) || !YLFrmInputDisplacement.ReadNumber(txtUpPileLength, out upPileLength)
                || !YLFrmInputDisplacement.ReadNumber(txtOmega, out omega) || !YLFrmInputDisplacement.ReadNumber(txtPileDensity, out pileDensity))
            {
                return;
            }
            _param.Ep = ep;
            _param.UpPileLength = upPileLength;
            _param.Omega = omega;
            _param.PileDensity = pileDensity;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
