/*
 * Edits the top-level lines held by Program.line. The form loads them into listView1; the add,
 * edit and delete buttons validate the name in txt_name, call the store, then reload the whole
 * list. The duplicate check in CheckName reads the LineInfo objects kept in the row Tags, so it is
 * only as current as the last LoadLine, and every change ends with a reload to keep it current.
 * Selecting a row copies its name into the text box, and that text is what the edit button saves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Module;

namespace ZenmeFen
{
    /// <summary>
    /// 线路编辑（tab_line）
    /// </summary>
    public partial class frmLine : Form
    {
        public frmLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the top-level lines (parent id 0), the only level this editor adds; each row's Tag
        /// holds its LineInfo.
        /// </summary>
        private void LoadLine()
        {
            // Cleared before the call, so a failed or empty read leaves an empty list rather than
            // stale rows.
            listView1.Items.Clear();
            try
            {
                IList<LineInfo> items = Program.line.GetModuleForParentID("0");
                // A null result is treated like no lines, and the list simply stays empty.
                if (items == null)
                {
                    return;
                }
                for (int i = 0; i < items.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = items[i].Name;
                    item.Tag = items[i];
                    listView1.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取线路失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the trimmed name, or null after telling the user when it is empty or already
        /// used by another line.
        /// </summary>
        private string CheckName(LineInfo self)
        {
            string name = txt_name.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("请输入线路名称！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_name.Focus();
                return null;
            }
            // Compares against every listed line except self, ignoring case. Renaming a line to a
            // different casing of its own name passes, while "Main" is refused if another row
            // already holds "main".
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                LineInfo line = (LineInfo)listView1.Items[i].Tag;
                if (line != self && string.Equals(line.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("线路名称已存在！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txt_name.Focus();
                    return null;
                }
            }
            return name;
        }

        private void frmLine_Load(object sender, EventArgs e)
        {
            LoadLine();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                txt_name.Text = listView1.SelectedItems[0].Text;
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // A null self means no row is exempt from the duplicate check.
            string name = CheckName(null);
            if (name == null)
            {
                return;
            }
            LineInfo line = new LineInfo();
            // New lines are always created at the top level, which is the level LoadLine lists.
            line.ParentID = 0;
            line.Name = name;
            try
            {
                if (!Program.line.AddLine(line))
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
            // The box is cleared only after a successful add, so on failure the typed name stays
            // for another try.
            txt_name.Clear();
            LoadLine();
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请先选择要修改的线路！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            LineInfo old = (LineInfo)listView1.SelectedItems[0].Tag;
            string name = CheckName(old);
            if (name == null)
            {
                return;
            }
            // A new LineInfo carrying the old ID and ParentID is sent, so the row's Tag object is
            // left untouched until LoadLine replaces it.
            LineInfo line = new LineInfo();
            line.ID = old.ID;
            line.ParentID = old.ParentID;
            line.Name = name;
            try
            {
                if (!Program.line.EditLine(line))
                {
                    MessageBox.Show("修改失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("修改失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            LoadLine();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请先选择要删除的线路！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            LineInfo line = (LineInfo)listView1.SelectedItems[0].Tag;
            if (MessageBox.Show("确定要删除线路" + line.Name + "吗？", "警告",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // The id is passed as a string. A thrown exception is reported, and the text box
                // is cleared and the list reloaded in either case.
                Program.line.Delete(line.ID.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show("删除失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            txt_name.Clear();
            LoadLine();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
