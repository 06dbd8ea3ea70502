/*
 * Lets the user choose devices, a time window and optional temperature and humidity ranges, and
 * turns them into a condition string for BLL.DataItem.GetDataItems. The constructor fills a
 * checkable device list from Program.SysParam.Transducer, and each checkbox enables its group box.
 * btn_ok_Click validates the input, builds the condition with GetSqlString, runs the query and
 * stores the rows in _findItem before setting DialogResult.OK. Callers should read FindItem only
 * after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Module;

namespace ZenmeFen
{
    /// <summary>
    /// 历史数据查找
    /// </summary>
    public partial class frmFind : Form
    {
        private IList<DataItemInfo> _findItem = null;

        public frmFind()
        {
            InitializeComponent();

            // Each item's Tag carries the device key, which is the DevID stored with every
            // history row.
            for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = Program.SysParam.Transducer[i].Name;
                item.Tag = Program.SysParam.Transducer[i].GetKey;
                listView1.Items.Add(item);
            }
            // The default window runs from midnight today to the current moment.
            dateTimePicker1.Value = DateTime.Today;
            dateTimePicker2.Value = DateTime.Now;
        }

        /// <summary>
        /// 查找结果; set only when the search found at least one row.
        /// </summary>
        public IList<DataItemInfo> FindItem
        {
            get { return _findItem; }
        }

        private void chk_time_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = chk_time.Checked;
        }

        private void chk_temp_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Enabled = chk_temp.Checked;
        }

        private void chk_humi_CheckedChanged(object sender, EventArgs e)
        {
            groupBox3.Enabled = chk_humi.Checked;
        }

        private string ConvterTime(DateTime time)
        {
            // The text does not depend on culture, so it fits both the #...# literal and the
            // cast(... as datetime) form that GetSqlString builds.
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string Num(decimal value)
        {
            // Invariant culture keeps the decimal point a '.', whatever the system locale.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Without a time filter the last 7 days are searched, as in the alarm search.
            DateTime eT = DateTime.Now;
            DateTime sT = eT.AddDays(-7);
            if (chk_time.Checked)
            {
                sT = dateTimePicker1.Value;
                eT = dateTimePicker2.Value;
                // Equal start and end values pass this check and give a window of a single
                // instant.
                if (sT > eT)
                {
                    MessageBox.Show("开始日期不能大于结束日期！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                // Writing the default window back to the disabled pickers shows the user which
                // range was searched.
                dateTimePicker1.Value = sT;
                dateTimePicker2.Value = eT;
            }
            // Range checks run only for enabled filters, so a reversed pair in an unchecked group
            // is ignored.
            if (chk_temp.Checked && txtTMin.Value > txtTMax.Value)
            {
                MessageBox.Show("温度下限不能大于上限！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (chk_humi.Checked && txtHMin.Value > txtHMax.Value)
            {
                MessageBox.Show("湿度下限不能大于上限！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            IList<DataItemInfo> items = null;
            try
            {
                // The same DataBaseType flag also selects the date syntax in GetSqlString.
                BLL.DataItem did = new BLL.DataItem(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
                items = did.GetDataItems(GetSqlString(sT, eT));
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is reported here, and the dialog
                // stays open.
                MessageBox.Show("查询失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The dialog stays open when nothing matches; OK is returned only with rows.
            if (items == null || items.Count <= 0)
            {
                MessageBox.Show("未找到符合条件的数据", "查找", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The rows are stored before DialogResult is set, because setting it closes a form
            // shown with ShowDialog.
            _findItem = items;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the condition only, with no SELECT. No checked device means every device; an
        /// unchecked value range adds no condition for that value.
        /// </summary>
        private string GetSqlString(DateTime sT, DateTime eT)
        {
            StringBuilder condition = new StringBuilder();
            string dev = string.Empty;
            // Checked devices are joined with OR; for example, keys A and B give (DevID='A' or
            // DevID='B'). A single quote inside a key is doubled so the literal stays closed.
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (listView1.Items[i].Checked)
                {
                    if (dev.Length > 0)
                    {
                        dev += " or ";
                    }
                    dev += "DevID='" + listView1.Items[i].Tag.ToString().Replace("'", "''") + "'";
                }
            }
            if (dev.Length > 0)
            {
                condition.Append("(" + dev + ") and ");
            }
            if (chk_temp.Checked)
            {
                // Both bounds are inclusive. Each filter ends in " and " because the time clause
                // is always appended last and completes the chain.
                condition.Append("([temp] >= " + Num(txtTMin.Value) + " and [temp] <= " + Num(txtTMax.Value) + ") and ");
            }
            if (chk_humi.Checked)
            {
                condition.Append("(humi >= " + Num(txtHMin.Value) + " and humi <= " + Num(txtHMax.Value) + ") and ");
            }
            // When true, the time range uses #...# literals with >= and <=; otherwise it uses
            // between with casts. Both forms include the end points.
            if (Program.SysParam.Setting.DataBaseType)
            {
                condition.Append("(ReadTime>=#" + ConvterTime(sT) + "# and ReadTime<=#" + ConvterTime(eT) + "#)");
            }
            else
            {
                condition.Append("ReadTime between cast('" + ConvterTime(sT) + "' as datetime) and cast('" + ConvterTime(eT) + "' as datetime)");
            }
            return condition.ToString();
        }

        private void btn_all_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                listView1.Items[i].Checked = true;
            }
        }

        private void btn_not_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                listView1.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Each item is flipped on its own, so inverting an empty selection checks every device.
        /// </summary>
        private void btn_xor_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                listView1.Items[i].Checked = !listView1.Items[i].Checked;
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel is also triggered by the Esc key through CancelButton, and it returns without
            // running a search.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
