using System;
using System.Windows.Forms;

namespace ZenmeFen
{
    /// <summary>
    /// 设备记录下载进度窗口（非模态，按页显示进度）
    /// </summary>
    public partial class frmDownloadProcess : Form
    {
        private ushort _pages = 0;

        public frmDownloadProcess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="pages">要下载的页数（每页25条记录）</param>
        public void Show(ushort pages)
        {
            _pages = pages;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = pages;
            progressBar1.Value = 0;
            lab_info.Text = "共 " + pages.ToString() + " 页，正在下载...";
            base.Show();
            this.Refresh();
        }

        /// <summary>
        /// 当前已下载的页. Retries can move the value back by one page; values past the total are
        /// clamped.
        /// </summary>
        public ushort Process
        {
            set
            {
                progressBar1.Value = value > progressBar1.Maximum ? progressBar1.Maximum : value;
                lab_info.Text = "正在下载第 " + value.ToString() + " / " + _pages.ToString() + " 页";
            }
        }

        /// <summary>
        /// The caller keeps writing to this form until its loop ends and then disposes it, so a
        /// user close only hides the window; the download goes on.
        /// </summary>
        private void frmDownloadProcess_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
