/*
 * Edits the display settings of the CPLTSystemConfig the caller passes: the time and pressure
 * columns, the zero-minute records and the three number formats
 * (F0 to F4). OK writes into that object; saving and refreshing are the caller's part. A format
 * outside F0 to F4 shows no selection and is kept.
 */
using System;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 显示设置窗口
    /// </summary>
    public partial class WELNERIAFrmDisplayConfig : Form
    {
        private CPLTSystemConfig _config;

        public WELNERIAFrmDisplayConfig(CPLTSystemConfig config)
        {
            InitializeComponent();
            _config = config;

            chkTime.Checked = config.SysDisplayTime;
            chkPressure.Checked = config.SysDisplayPressure;
            chkZeroHour.Checked = config.SysShowTheZeroHourData;
            cbFormat.SelectedIndex = cbFormat.Items.IndexOf(config.SysDisplayFormat);
            cbSampleFormat.SelectedIndex = cbSampleFormat.Items.IndexOf(config.SysSampleDisplayFormat);
            cbControlLoadFormat.SelectedIndex = cbControlLoadFormat.Items.IndexOf(config.SysControlLoadDisplayFormat);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _config.SysDisplayTime = chkTime.Checked;
            _config.SysDisplayPressure = chkPressure.Checked;
            _config.SysShowTheZeroHourData = chkZeroHour.Checked;
            if (cbFormat.SelectedIndex >= 0) _config.SysDisplayFormat = cbFormat.Text;
            if (cbSampleFormat.SelectedIndex >= 0) _config.SysSampleDisplayFormat = cbSampleFormat.Text;
            if (cbControlLoadFormat.SelectedIndex >= 0) _config.SysControlLoadDisplayFormat = cbControlLoadFormat.Text;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
