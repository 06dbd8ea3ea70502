/*
 * A marquee-progress dialog: the caller writes the record count to the write-only Max property,
 * which only rewrites the label's message.
 */
using System;
using System.Windows.Forms;

namespace ZenmeFen
{
    /// <summary>
    /// 数据加载提示窗口（非模态）
    /// </summary>
    public partial class frmExport : Form
    {
        public frmExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要处理的记录数
        /// </summary>
        public int Max
        {
            set
            {
                lab_info.Text = "共 " + value.ToString() + " 条记录，正在加载，请稍候...";
            }
        }
    }
}
