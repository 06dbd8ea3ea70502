/*
 * Dialog that lists found devices and downloads parameters to the checked ones. ShowDialog fills
 * one row per Transducer, stores the Transducer in the row's Tag and fills the address and type
 * columns according to AddrType. The download button walks the rows in order on the UI thread,
 * calls the frmList download routine for each device's type, and writes success or failure into
 * the result column, subitem 3.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Module;

namespace ZenmeFen
{
    /// <summary>
    /// 搜索后下载参数到设备
    /// </summary>
    public partial class frmDownParam : Form
    {
        public frmDownParam()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 列出搜索到的设备并显示窗口. Every device starts checked; each row's Tag holds its
        /// Transducer.
        /// </summary>
        public DialogResult ShowDialog(IList<Transducer> items)
        {
            // The list is cleared so the dialog can be shown again with a new list; a null list
            // opens the dialog empty.
            listView1.Items.Clear();
            if (items != null)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    Transducer trans = items[i];
                    ListViewItem item = new ListViewItem();
                    item.Text = trans.Name;
                    item.Tag = trans;
                    item.Checked = true;
                    // Ethernet and NEWPORT rows show the IP address, Wi-Fi rows show group and
                    // address (for example group 3, address 12 gives "3-12"), and any other type
                    // shows the plain address.
                    switch (trans.AddrType)
                    {
                        case Program.ETH_TYPE:
                            item.SubItems.Add(IPAddress.LongToString(trans.Param.IPAddress));
                            item.SubItems.Add("5045型");
                            break;
                        case Program.NEWPORT:
                            item.SubItems.Add(IPAddress.LongToString(trans.Param.IPAddress));
                            item.SubItems.Add("NEWPORT");
                            break;
                        case Program.WIFI_TYPE:
                            item.SubItems.Add(trans.Param.WFGroupAddress.ToString() + "-" + trans.Param.Address.ToString());
                            item.SubItems.Add("5433型");
                            break;
                        default:
                            item.SubItems.Add(trans.Param.Address.ToString());
                            item.SubItems.Add(trans.AddrType == Program.RS485_TYPE ? "5485型" : "未知");
                            break;
                    }
                    // This blank subitem is index 3, the result column that btn_down_Click writes
                    // to.
                    item.SubItems.Add("");
                    listView1.Items.Add(item);
                }
            }
            return base.ShowDialog();
        }

        /// <summary>
        /// Writes the parameters of each checked device, one at a time, and shows the result in
        /// its row.
        /// </summary>
        private void btn_down_Click(object sender, EventArgs e)
        {
            int checkedCount = 0;
            // Both buttons stay disabled while the loop runs, so a second download cannot start
            // and the dialog cannot be closed; the finally block re-enables them even if something
            // throws.
            btn_down.Enabled = false;
            btn_close.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    ListViewItem item = listView1.Items[i];
                    if (!item.Checked)
                    {
                        continue;
                    }
                    checkedCount++;
                    Transducer trans = (Transducer)item.Tag;
                    item.SubItems[3].Text = "正在下载";
                    // Refresh repaints the "downloading" text now, because the download call that
                    // follows blocks the UI thread.
                    listView1.Refresh();
                    string result;
                    try
                    {
                        bool ok;
                        // Ethernet and NEWPORT devices share the 5045 download routine.
                        switch (trans.AddrType)
                        {
                            case Program.RS485_TYPE:
                                ok = frmList.CallDownload5485Param(trans);
                                break;
                            case Program.ETH_TYPE:
                            case Program.NEWPORT:
                                ok = frmList.CallDownload5045Param(trans);
                                break;
                            case Program.WIFI_TYPE:
                                ok = frmList.CallDownload5433Param(trans);
                                break;
                            default:
                                // Unknown address types are marked as failed without any download
                                // call.
                                ok = false;
                                break;
                        }
                        result = ok ? "成功" : "失败";
                    }
                    catch
                    {
                        // An exception from one device counts as a failure, so the loop goes on to
                        // the remaining rows.
                        result = "失败";
                    }
                    item.SubItems[3].Text = result;
                    // Lets pending window messages run between devices so the row results repaint.
                    Application.DoEvents();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
                btn_down.Enabled = true;
                btn_close.Enabled = true;
            }
            // The prompt appears only after the loop, when no row was checked.
            if (checkedCount == 0)
            {
                MessageBox.Show("请选择要下载参数的设备！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
