/*
 * Lets the user keep a list of alarm phone numbers or e-mail addresses. The radio buttons pick
 * which of the two types is shown. LoadList fetches entries of that type through a BLL.PhoneCode
 * instance, built from Program.SysParam settings on each use. Adding and deleting go through the
 * same layer and then call LoadList again, so the grid always comes from stored data. Each row's
 * Tag carries the entry id that delete sends back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Module;

namespace ZenmeFen
{
    /// <summary>
    /// 报警电话号码与邮件地址管理（t_gsm）
    /// </summary>
    public partial class frmTelNumber : Form
    {
        public frmTelNumber()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The stored type value: "Tel" for phone numbers, "Email" for mail addresses.
        /// </summary>
        private string CurrentType
        {
            // The same string filters GetItem in LoadList and is written into Type for new
            // entries, so the two radio buttons and the stored rows stay in step.
            get { return rdo_email.Checked ? "Email" : "Tel"; }
        }

        private BLL.PhoneCode CreateBll()
        {
            // A fresh BLL object is built for every call, so no connection state is shared between
            // loads, adds and deletes, and settings changed elsewhere take effect on the next
            // call.
            return new BLL.PhoneCode(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
        }

        /// <summary>
        /// Lists the stored entries of the chosen type; each row's Tag holds the entry's id.
        /// </summary>
        private void LoadList()
        {
            listView1.Items.Clear();
            columnHeader1.Text = rdo_email.Checked ? "邮件地址" : "号码";
            label1.Text = rdo_email.Checked ? "邮件地址：" : "电话号码：";
            try
            {
                IList<PhoneCodeInfo> list = CreateBll().GetItem(CurrentType);
                // The list and the labels were already reset above, so a null result just leaves
                // an empty grid for the chosen type.
                if (list == null)
                {
                    return;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = list[i].Number;
                    item.SubItems.Add(list[i].Memo);
                    // btn_delete_Click later turns this Tag into a string for
                    // BLL.PhoneCode.Delete, so the Tag must stay the entry id.
                    item.Tag = list[i].ID;
                    listView1.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取列表失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmTelNumber_Load(object sender, EventArgs e)
        {
            LoadList();
        }

        private void rdo_tel_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; only the one being checked reloads.
            if (((RadioButton)sender).Checked)
            {
                // Without this check, a single switch would raise the handler for both buttons and
                // query the list twice.
                LoadList();
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            string number = txt_number.Text.Trim();
            if (number.Length == 0)
            {
                MessageBox.Show(rdo_email.Checked ? "请输入邮件地址！" : "请输入电话号码！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_number.Focus();
                return;
            }
            // IndexOf returns -1 when there is no '@' and 0 when it comes first, so both are
            // rejected. For example, "@x.com" fails while "a@" passes.
            if (rdo_email.Checked && number.IndexOf('@') <= 0)
            {
                MessageBox.Show("邮件地址格式不正确！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_number.Focus();
                return;
            }
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (string.Equals(listView1.Items[i].Text, number, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(rdo_email.Checked ? "该邮件地址已存在！" : "该号码已存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            PhoneCodeInfo item = new PhoneCodeInfo();
            item.Number = number;
            item.Memo = txt_memo.Text.Trim();
            item.Type = CurrentType;
            try
            {
                // A false result and an exception both return early, and the text boxes keep their
                // contents so the user can retry.
                if (!CreateBll().AddItem(item))
                {
                    MessageBox.Show("添加失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("添加失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            txt_number.Clear();
            txt_memo.Clear();
            LoadList();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请先选择要删除的项目！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // MultiSelect is off, so index 0 is the only selected row.
            ListViewItem sel = listView1.SelectedItems[0];
            if (MessageBox.Show("确定要删除 " + sel.Text + " 吗？", "警告",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                CreateBll().Delete(sel.Tag.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show("删除失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The grid reloads even after a failed delete, so the rows shown always match what
            // storage returns.
            LoadList();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
