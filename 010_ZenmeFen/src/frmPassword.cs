using System;
using System.Windows.Forms;

namespace ZenmeFen
{
    /// <summary>
    /// 系统密码验证框
    /// </summary>
    public partial class frmPassword : Form
    {
        public frmPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DialogResult is set to OK only here, and only when the typed text equals the stored
        /// system password exactly. When no password is stored, nothing passes.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            string password = null;
            if (Program.SysParam != null && Program.SysParam.Setting != null)
            {
                password = Program.SysParam.Setting.SysPassword;
            }
            if (string.IsNullOrEmpty(password))
            {
                MessageBox.Show("未设置系统密码，请先在系统设置中设置密码！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!string.Equals(txt_password.Text, password, StringComparison.Ordinal))
            {
                MessageBox.Show("密码错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_password.SelectAll();
                txt_password.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
