/*
 * Asks for one number. The curve's context menu uses it for a point's displacement (mm); the main
 * form reuses it for add/multiply and curve shift, setting the title through Text. OK with text
 * that is not a number shows an error and keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 输入位移窗口
    /// </summary>
    public partial class YLFrmInputDisplacement : Form
    {
        /// <summary>
        /// 输入的数值，确定后有效
        /// </summary>
        public float Displacement { get; private set; }

        public YLFrmInputDisplacement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 读取输入框中的数；不是数时提示并返回 false（各输入对话框共用）
        /// </summary>
        internal static bool ReadNumber(TextBox txt, out float value)
        {
            if (float.TryParse(txt.Text.Trim(), out value))
            {
                return true;
            }
            ComponentResourceManager resources = new ComponentResourceManager(typeof(YLFrmInputDisplacement));
            MessageBox.Show(resources.GetString("InvalidNumber"), SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            float value;
            if (!ReadNumber(txtValue, out value))
            {
                return;
            }
            Displacement = value;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
