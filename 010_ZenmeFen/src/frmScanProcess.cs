using System;
using System.Windows.Forms;

namespace ZenmeFen
{
    /// <summary>
    /// 设备搜索进度窗口（非模态，由搜索循环通过 Application.DoEvents 刷新）
    /// </summary>
    public partial class frmScanProcess : Form
    {
        private bool _stoped = false;
        private int _found = 0;

        public frmScanProcess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string SetText
        {
            set { lab_text.Text = value; }
        }

        /// <summary>
        /// 总步数（进度条最大值）
        /// </summary>
        public uint Count
        {
            set
            {
                progressBar1.Maximum = value > int.MaxValue ? int.MaxValue : (int)value;
            }
        }

        /// <summary>
        /// 当前探测的地址。Values above 0xFFFF can only be packed IP addresses, so they are shown
        /// in dotted form; bus and group addresses are shown as numbers.
        /// </summary>
        public long Addr
        {
            set
            {
                lab_addr.Text = "当前地址：" + (value > 0xFFFF ? IPAddress.LongToString(value) : value.ToString());
            }
        }

        /// <summary>
        /// 当前步数. The scan loops run one pass past their range, so the value is clamped to the
        /// bar's range.
        /// </summary>
        public int Process
        {
            set
            {
                int step = value;
                if (step < progressBar1.Minimum) step = progressBar1.Minimum;
                if (step > progressBar1.Maximum) step = progressBar1.Maximum;
                progressBar1.Value = step;
            }
        }

        /// <summary>
        /// True once the user has asked to stop; the scan loop checks it after each pass.
        /// </summary>
        public bool Stoped
        {
            get { return _stoped; }
        }

        /// <summary>
        /// 找到一个设备
        /// </summary>
        public void Inc()
        {
            _found++;
            lab_count.Text = "已找到 " + _found.ToString() + " 个设备";
        }

        private void btn_stop_Click(object sender, EventArgs e)
        {
            _stoped = true;
            btn_stop.Enabled = false;
            btn_stop.Text = "正在停止";
        }

        /// <summary>
        /// The caller still writes to this form until its loop ends, so a user close is turned
        /// into a stop request and the form stays until the caller disposes it.
        /// </summary>
        private void frmScanProcess_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                btn_stop_Click(sender, EventArgs.Empty);
            }
        }
    }
}
