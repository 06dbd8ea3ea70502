/*
 * Lets the user filter alarm records by device, alarm type, value range and time range, and runs
 * the resulting condition through BLL.Alarm. The constructor lists each transducer from
 * Program.SysParam, with its key stored in the item's Tag. The OK handler collects the filters,
 * GetSqlString turns them and the checked devices into condition text, and the matching AlarmDHT
 * list is kept for FindItem. DialogResult is set to OK only when at least one record matched, so
 * callers read FindItem after that result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Module;
using BLL;

using System.Collections;

namespace ZenmeFen
{
    public partial class frmFindAlarm : Form
    {
        /// <summary>
        /// This stays null until OK is clicked, and it is replaced on every click, even by a null
        /// or empty list when nothing matched.
        /// </summary>
        private IList<AlarmDHT> _findItem = null;

        public frmFindAlarm()
        {
            InitializeComponent();
            // The time filter starts on the default window, the last 7 days.
            dateTimePicker1.Value = dateTimePicker2.Value.AddDays(-7);

            // Tag keeps the transducer key, which GetSqlString later matches against the [_Number]
            // column.
            for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = Program.SysParam.Transducer[i].Name;
                item.Tag = Program.SysParam.Transducer[i].GetKey;
                listView1.Items.Add(item);
            }
        }
        public IList<AlarmDHT> FindItem
        {
            get
            {
                return _findItem;
            }
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = checkBox1.Checked;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Enabled = checkBox2.Checked;
        }
        /// <summary>
        /// Produces yyyy-MM-dd HH:mm:ss with two-digit 24-hour fields; for example, 2:05:09 PM
        /// becomes 14:05:09 after the date.
        /// </summary>
        private string ConvterTime(DateTime time)
        {
            StringBuilder text = new StringBuilder();
            text.Append(time.Date.ToString("yyyy-MM-dd"));
            text.Append(" ");
            text.Append(time.Hour.ToString("00"));
            text.Append(":");
            text.Append(time.Minute.ToString("00"));
            text.Append(":");
            text.Append(time.Second.ToString("00"));
            return text.ToString();
        }
        private void btn_ok_Click(object sender, EventArgs e)
        {
            BLL.Alarm alarm = new BLL.Alarm(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);

            // The default window is the last 7 days.
            DateTime eT = DateTime.Now;
            DateTime sT = eT.AddDays(-7);
            string type = string.Empty;
            string condition = string.Empty;

            // When the time filter is unchecked, the default range is written back to the pickers
            // so they show the range that was searched.
            if (checkBox2.Checked)
            {
                sT = dateTimePicker1.Value;
                eT = dateTimePicker2.Value;
                // An inverted range is rejected before any query runs.
                if (sT > eT)
                {
                    MessageBox.Show("开始日期不能大于结束日期！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                dateTimePicker1.Value = sT;
                dateTimePicker2.Value = eT;
            }

            // If neither radio button is checked, type stays empty and GetSqlString adds no type
            // clause, so every type matches.
            if (rdoHumid.Checked)
            {
                type = "湿度";
            }
            else if (rdoTemp.Checked)
            {
                type = "温度";
            }
            float max, min;

            // Without the value filter, -50..150 is used, which matches the Minimum and Maximum
            // set on both pickers.
            if (checkBox1.Checked)
            {
                max = (float)txtTMax.Value;
                min = (float)txtTMin.Value;
            }
            else 
            {
                max = 150;
                min = -50;
            }
            condition = GetSqlString(max, min, type, sT, eT);

            _findItem = alarm.GetModule(condition);
            // Returning without setting DialogResult keeps the dialog open so the user can change
            // the filter.
            if (_findItem == null || _findItem.Count <= 0)
            {
                MessageBox.Show("未找到符合条件的数据", "查找", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The result reads: device OR group, and value range, and time range, plus a type clause
        /// if one was chosen. For example, with devices 'A' and 'B' checked, min -50 and max 150,
        /// it starts ([_Number]='A' or [_Number]='B' ) and  ([_value] &gt;= -50 and  [_value]
        /// &lt;=150), followed by the time clause.
        /// </summary>
        public string GetSqlString(float Max, float Min, string type, DateTime sT, DateTime eT)
        {
            string sql = string.Empty;
            StringBuilder condition = new StringBuilder();
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (listView1.Items[i].Checked)
                {
                    // Single quotes in a key are doubled so the quoted literal stays intact.
                    sql += "[_Number]='" + listView1.Items[i].Tag.ToString().Replace("'", "''") + "' or ";
                }
            }

            // When no device is checked, no device clause is added, so all devices are searched.
            if (!string.IsNullOrEmpty(sql))
            {
                sql = "(" + sql;
                // Removes the trailing "or " (3 characters) that the loop leaves after the last
                // device.
                sql = sql.Substring(0, sql.Length - 3);
                sql += ")";
                condition.Append(sql);
                condition.Append(" and ");
            }
            condition.Append(" ([_value] >= " + Min + " and  [_value] <=" + Max + ")");
            // When DataBaseType is true, the range is written with #-delimited date literals;
            // otherwise it uses between with cast(... as datetime).
            if (Program.SysParam.Setting.DataBaseType)
            {
                condition.Append(" and [_alarmtime]>=#" + ConvterTime(sT) + "# and [_alarmtime]<=#" + ConvterTime(eT) + "# ");
            }
            else
            {
                condition.Append(" and _alarmtime between cast('" + ConvterTime(sT) + "' as datetime) and cast('" + ConvterTime(eT) + "' as datetime) ");
            }
            if (!string.IsNullOrEmpty(type))
            {
                // The clause starts without a leading space because both time clauses end with
                // one.
                condition.Append("and  [_type]='" + type + "'");
            }
            return condition.ToString();
        }

        /// <summary>
        /// These three handlers only change which keys GetSqlString includes.
        /// </summary>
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

        private void btn_xor_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                listView1.Items[i].Checked = !listView1.Items[i].Checked;
            }
        }
    }
}
