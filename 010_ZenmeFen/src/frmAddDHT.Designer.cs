using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Module;

namespace ZenmeFen
{
    public class frmAddDHT:Form
    {
        private IList<short> usedAddresses;
        private DHT _item;

        public frmAddDHT()
        {
            InitializeComponent();
            loadPhoneList();
            loadAddress();
            loadLine();
            loadEmailList();
        }
        public DHT ItemInfo
        {
            get { return _item; }
            set { _item = value; }

        }
        public DialogResult ShowDialog(string id)
        {
            DHT item = Program.dht.GetModule(id);
            if (item==null)
            {
                return DialogResult.No;
            }
            _item = item;
            if (item.Address==0)
            {
                cmb_address.SelectedIndex = 0;
            }
            else
            {
                cmb_address.Items.Insert(0,item.Address.ToString());
            }
            cmb_address.Text = item.Address.ToString();
            txt_Hmax.Text = item.hAlarmMax.ToString();
            txt_Hmin.Text = item.hAlarmMin.ToString();
            txt_Tmax.Text = item.tAlarmMax.ToString();
            txt_Tmin.Text = item.tAlarmMin.ToString();
            txt_memo.Text = item.Memo;
            chk_alarm.Checked = item.SendAlarm;
            chk_use.Checked = item.Read;
            chkTelAlarm.Checked = item.RingAlarm;
            chk_emailalarm.Checked = item.EmailAlarm;
            numericUpDown1.Value = item.AlarmFreq;
            cmb_lineID.Text = item.Line;
            selAlarmEmail(item.EmailAddress);
            selAlarmPhone(item.PhoneCode);
            txt_name.Text = item.Name;
            this.Text = "传感器 " + id;
            return ShowDialog();
        }
        private void loadLine()
        {
            try
            {
                IList<LineInfo> items = Program.line.GetModuleForParentID("");
                if (items == null)
                {
                    return;
                }
                cmb_line.Items.Clear();
                cmb_lineID.Items.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    cmb_line.Items.Add(items[i].Name);
                    cmb_lineID.Items.Add(items[i].ID.ToString());
                }

            }
            catch { }
        }

        private void loadAddress()
        {
            usedAddresses = Program.dht.CheckAddress();
            if (usedAddresses==null)
            {
                for (int i = 1; i <256; i++)
                {
                    cmb_address.Items.Add(i.ToString()); 
                }
            }
            else
            {
                for (short i = 1; i < 256; i++)
                {
                    if (!CheckNumber(i))
                    {
                        cmb_address.Items.Add(i.ToString()); 
                    }
                }
            }
        }
        bool CheckNumber(short address)
        {
            for (int i = 0; i < usedAddresses.Count; i++)
            {
                if (address==usedAddresses[i])
                {
                  return true; 
                }
            }
            return false;
        }
        private void loadPhoneList()
        {
            IList<PhoneCodeInfo> list = new List<PhoneCodeInfo>();
            list = Program.phonecode.GetItem("Tel");
            lst_list.Items.Clear();
            if (list == null)
            {  
                return; 
            }
            for (int i = 0; i < list.Count; i++)
            {
              var item=new ListViewItem();
              item.Text=list[i].Number;
              item.SubItems.Add(list[i].Memo);
              lst_list.Items.Add(item);
            }

        }
        private void loadEmailList()
        {
            IList<PhoneCodeInfo> list = new List<PhoneCodeInfo>();
            list = Program.phonecode.GetItem("Email");
            lst_mail.Items.Clear();
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                var item = new ListViewItem();
                item.Text = list[i].Number;
                item.SubItems.Add(list[i].Memo);
                lst_mail.Items.Add(item);
            }

        }
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void selAlarmPhone(string phone)
        {
            if (string.IsNullOrEmpty(phone))
            {
                return;
            }
            for (int i = lst_list.Items.Count, j = 0; j < i; j++)
            {
                if (Array.IndexOf(phone.Split('|'), lst_list.Items[j].Text) >= 0)
                {
                    lst_list.Items[j].Checked = true;
                }
            }
        }
        private void selAlarmEmail(string mail)
        {
            if (string.IsNullOrEmpty(mail))
            {
                return;
            }
            for (int i = lst_mail.Items.Count, j = 0; j < i; j++)
            {
                if (Array.IndexOf(mail.Split(','), lst_mail.Items[j].Text) >= 0)
                {
                    lst_mail.Items[j].Checked = true;
                }
            }
        }
        private string getAlarmPhone()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = lst_list.Items.Count, j = 0; j < i; j++)
            {
                if (lst_list.Items[j].Checked)
                {
                    sb.Append(lst_list.Items[j].Text);
                    sb.Append("|");
                }
            }
            return sb.ToString();
        }
        private string getAlarmEmail()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = lst_mail.Items.Count, j = 0; j < i; j++)
            {
                if (lst_mail.Items[j].Checked)
                {
                    sb.Append(lst_mail.Items[j].Text);
                    sb.Append(",");
                }
            }
            return sb.ToString();
        }
        private void btn_save_Click(object sender, EventArgs e)
        {
            if (chk_alarm.Checked && lst_list.CheckedItems.Count <= 0)
            {
                MessageBox.Show("请选择要报警的电话,最少要选择一个！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                Int16 Hmax = Convert.ToInt16(txt_Hmax.Text);
                Int16 Hmin = Convert.ToInt16(txt_Hmin.Text);
                Int16 Tmax = Convert.ToInt16(txt_Tmax.Text);
                Int16 Tmin = Convert.ToInt16(txt_Tmin.Text);
                Int16 address = Convert.ToInt16(cmb_address.Text);
                if (Hmax > 100 || Hmin < 0)
                {        
                    MessageBox.Show("湿度数值范围错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Tmax > 150 || Tmin < -50)
                {
                    MessageBox.Show("温度数值范围错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   return;
                }
                if (Hmax < Hmin)
                {
                    MessageBox.Show("上限值不能比下限值小！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Tmax < Tmin)
                {
                    MessageBox.Show("上限值不能比下限值小！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

               
                string Fullpath = string.Empty;
                _item.Address = Int16.Parse(cmb_address.Text);
                _item.tAlarmMax = Tmax;
                _item.tAlarmMin = Tmin;
                _item.hAlarmMax = Hmax;
                _item.hAlarmMin = Hmin;
                _item.Line = cmb_lineID.Items[cmb_line.SelectedIndex].ToString();
                _item.SendAlarm = chk_alarm.Checked;
                _item.Read = chk_use.Checked;
                _item.Memo = txt_memo.Text;
                _item.AlarmFreq = (int)numericUpDown1.Value;
                _item.PhoneCode = getAlarmPhone();
                _item.FullPath = Program.line.GetFullPath(_item.Line, ref Fullpath);
                _item.RingAlarm = chkTelAlarm.Checked;
                _item.EmailAddress = getAlarmEmail();
                _item.EmailAlarm = chk_emailalarm.Checked;
                _item.Name = txt_name.Text;
                Program.dht.EditDHL(_item);
                MessageBox.Show("修改参数成功", "修改", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch(System.Data.OleDb.OleDbException) { MessageBox.Show("传感器名称可能有重复请重新设定！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            txt_name.Focus();
            txt_name.SelectAll();
            }
            catch
            {
                MessageBox.Show("参数错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
           
            
        }

        private void cmb_lineID_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_line.SelectedIndex = cmb_lineID.SelectedIndex;
        }

        private void lst_list_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (lst_list.CheckedItems.Count > 0)
            {
                chk_alarm.Checked = true;
            }
            else
            {
                chk_alarm.Checked = false;
            }
        }

        private void btn_doneAll_Click(object sender, EventArgs e)
        {
            if (chk_alarm.Checked && lst_list.CheckedItems.Count <= 0)
            {
                MessageBox.Show("请选择要报警的电话,最少要选择一个！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                Int16 Hmax = Convert.ToInt16(txt_Hmax.Text);
                Int16 Hmin = Convert.ToInt16(txt_Hmin.Text);
                Int16 Tmax = Convert.ToInt16(txt_Tmax.Text);
                Int16 Tmin = Convert.ToInt16(txt_Tmin.Text);
                Int16 address = Convert.ToInt16(cmb_address.Text);
                if (Hmax > 100 || Hmin < 0)
                {
                    MessageBox.Show("湿度数值范围错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Tmax > 150 || Tmin < -50)
                {
                    MessageBox.Show("温度数值范围错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Hmax < Hmin)
                {
                    MessageBox.Show("上限值不能比下限值小！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Tmax < Tmin)
                {
                    MessageBox.Show("上限值不能比下限值小！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (MessageBox.Show("确定要将当前参数设置到所有传感器吗？", "确定", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                string Fullpath = string.Empty;
                _item.Address = Int16.Parse(cmb_address.Text);
                _item.tAlarmMax = Tmax;
                _item.tAlarmMin = Tmin;
                _item.hAlarmMax = Hmax;
                _item.hAlarmMin = Hmin;
                _item.Line = cmb_lineID.Items[cmb_line.SelectedIndex].ToString();
                _item.SendAlarm = chk_alarm.Checked;
                _item.Read = chk_use.Checked;
                _item.Memo = txt_memo.Text;
                _item.AlarmFreq = (int)numericUpDown1.Value;
                _item.PhoneCode = getAlarmPhone();
                _item.FullPath = Program.line.GetFullPath(_item.Line, ref Fullpath);
                _item.RingAlarm = chkTelAlarm.Checked;
                _item.EmailAddress = getAlarmEmail();
                _item.EmailAlarm = chk_emailalarm.Checked;
                Program.dht.EditDHL(_item, true);
                MessageBox.Show("修改参数成功", "修改", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show("参数错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void btn_lineedit_Click(object sender, EventArgs e)
        {
            using (frmLine line = new frmLine())
            {
                line.ShowDialog();
                loadLine();
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            using (Font font = new Font("宋体", 12, FontStyle.Bold))
            {
                e.Graphics.DrawString("参数编辑", font, Brushes.White, 5, 7);
            }
              
        }

        private void btn_addtel_Click(object sender, EventArgs e)
        {
            using (frmTelNumber form = new frmTelNumber())
            {
                form.ShowDialog();
                loadPhoneList();
                selAlarmPhone(_item.PhoneCode);

            }
        }

        private void btn_addEmail_Click(object sender, EventArgs e)
        {
            using (frmTelNumber form = new frmTelNumber())
            {
                form.ShowDialog();
                loadEmailList();
                selAlarmEmail(_item.EmailAddress);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddDHT));
            this.cmb_line = new System.Windows.Forms.ComboBox();
            this.chk_alarm = new System.Windows.Forms.CheckBox();
            this.cmb_address = new System.Windows.Forms.ComboBox();
            this.lst_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Tmax = new System.Windows.Forms.TextBox();
            this.txt_Tmin = new System.Windows.Forms.TextBox();
            this.txt_Hmin = new System.Windows.Forms.TextBox();
            this.txt_Hmax = new System.Windows.Forms.TextBox();
            this.txt_memo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chk_use = new System.Windows.Forms.CheckBox();
            this.cmb_lineID = new System.Windows.Forms.ComboBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btn_lineedit = new System.Windows.Forms.Button();
            this.btn_doneAll = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkTelAlarm = new System.Windows.Forms.CheckBox();
            this.lst_mail = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btn_addtel = new System.Windows.Forms.Button();
            this.btn_addEmail = new System.Windows.Forms.Button();
            this.chk_emailalarm = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_name = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmb_line
            // 
            this.cmb_line.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_line.FormattingEnabled = true;
            this.cmb_line.Location = new System.Drawing.Point(88, 173);
            this.cmb_line.Name = "cmb_line";
            this.cmb_line.Size = new System.Drawing.Size(197, 20);
            this.cmb_line.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmb_line, "选择传感器的位置");
            // 
            // chk_alarm
            // 
            this.chk_alarm.AutoSize = true;
            this.chk_alarm.Location = new System.Drawing.Point(88, 114);
            this.chk_alarm.Name = "chk_alarm";
            this.chk_alarm.Size = new System.Drawing.Size(72, 16);
            this.chk_alarm.TabIndex = 1;
            this.chk_alarm.Text = "短信报警";
            this.toolTip1.SetToolTip(this.chk_alarm, "当发生报警时是否自动发送短信到指定的手机号码");
            this.chk_alarm.UseVisualStyleBackColor = true;
            // 
            // cmb_address
            // 
            this.cmb_address.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_address.FormattingEnabled = true;
            this.cmb_address.Location = new System.Drawing.Point(88, 46);
            this.cmb_address.Name = "cmb_address";
            this.cmb_address.Size = new System.Drawing.Size(72, 20);
            this.cmb_address.TabIndex = 0;
            // 
            // lst_list
            // 
            this.lst_list.CheckBoxes = true;
            this.lst_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lst_list.Dock = System.Windows.Forms.DockStyle.Top;
            this.lst_list.FullRowSelect = true;
            this.lst_list.GridLines = true;
            this.lst_list.Location = new System.Drawing.Point(3, 3);
            this.lst_list.Name = "lst_list";
            this.lst_list.Size = new System.Drawing.Size(333, 300);
            this.lst_list.TabIndex = 9;
            this.toolTip1.SetToolTip(this.lst_list, "可用的报警电话");
            this.lst_list.UseCompatibleStateImageBehavior = false;
            this.lst_list.View = System.Windows.Forms.View.Details;
            this.lst_list.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lst_list_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "号码";
            this.columnHeader1.Width = 113;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "说明";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 372;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "线路：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "传感器地址：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "温度上阀：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 251);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "温度下阀：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(187, 251);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "湿度下阀：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(187, 214);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "湿度上阀：";
            // 
            // txt_Tmax
            // 
            this.txt_Tmax.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_Tmax.Location = new System.Drawing.Point(88, 209);
            this.txt_Tmax.Name = "txt_Tmax";
            this.txt_Tmax.Size = new System.Drawing.Size(84, 21);
            this.txt_Tmax.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txt_Tmax, "温度报警上限");
            // 
            // txt_Tmin
            // 
            this.txt_Tmin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_Tmin.Location = new System.Drawing.Point(88, 246);
            this.txt_Tmin.Name = "txt_Tmin";
            this.txt_Tmin.Size = new System.Drawing.Size(84, 21);
            this.txt_Tmin.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txt_Tmin, "温度报警下限");
            // 
            // txt_Hmin
            // 
            this.txt_Hmin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_Hmin.Location = new System.Drawing.Point(258, 246);
            this.txt_Hmin.Name = "txt_Hmin";
            this.txt_Hmin.Size = new System.Drawing.Size(84, 21);
            this.txt_Hmin.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txt_Hmin, "湿度报警下限");
            // 
            // txt_Hmax
            // 
            this.txt_Hmax.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_Hmax.Location = new System.Drawing.Point(258, 209);
            this.txt_Hmax.Name = "txt_Hmax";
            this.txt_Hmax.Size = new System.Drawing.Size(84, 21);
            this.txt_Hmax.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txt_Hmax, "湿度报警上限");
            // 
            // txt_memo
            // 
            this.txt_memo.Location = new System.Drawing.Point(88, 283);
            this.txt_memo.MaxLength = 100;
            this.txt_memo.Multiline = true;
            this.txt_memo.Name = "txt_memo";
            this.txt_memo.Size = new System.Drawing.Size(254, 108);
            this.txt_memo.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txt_memo, "填写传感器的备注信息");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(41, 283);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 22;
            this.label8.Text = "备注：";
            // 
            // chk_use
            // 
            this.chk_use.AutoSize = true;
            this.chk_use.Location = new System.Drawing.Point(268, 114);
            this.chk_use.Name = "chk_use";
            this.chk_use.Size = new System.Drawing.Size(72, 16);
            this.chk_use.TabIndex = 2;
            this.chk_use.Text = "使用设备";
            this.toolTip1.SetToolTip(this.chk_use, "使用或禁用设备");
            this.chk_use.UseVisualStyleBackColor = true;
            // 
            // cmb_lineID
            // 
            this.cmb_lineID.FormattingEnabled = true;
            this.cmb_lineID.Location = new System.Drawing.Point(199, 283);
            this.cmb_lineID.Name = "cmb_lineID";
            this.cmb_lineID.Size = new System.Drawing.Size(97, 20);
            this.cmb_lineID.TabIndex = 24;
            this.cmb_lineID.Visible = false;
            this.cmb_lineID.SelectedIndexChanged += new System.EventHandler(this.cmb_lineID_SelectedIndexChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(268, 45);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(42, 21);
            this.numericUpDown1.TabIndex = 29;
            this.toolTip1.SetToolTip(this.numericUpDown1, "设置发送短信的频率");
            this.numericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(197, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 30;
            this.label7.Text = "报警频率：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(313, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 31;
            this.label10.Text = "分钟";
            // 
            // btn_lineedit
            // 
            this.btn_lineedit.Location = new System.Drawing.Point(291, 173);
            this.btn_lineedit.Name = "btn_lineedit";
            this.btn_lineedit.Size = new System.Drawing.Size(51, 20);
            this.btn_lineedit.TabIndex = 32;
            this.btn_lineedit.Text = "编辑";
            this.toolTip1.SetToolTip(this.btn_lineedit, "编辑位置线路");
            this.btn_lineedit.UseVisualStyleBackColor = true;
            this.btn_lineedit.Click += new System.EventHandler(this.btn_lineedit_Click);
            // 
            // btn_doneAll
            // 
            this.btn_doneAll.Image = global::ZenmeFen.Properties.Resources._23;
            this.btn_doneAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_doneAll.Location = new System.Drawing.Point(12, 398);
            this.btn_doneAll.Name = "btn_doneAll";
            this.btn_doneAll.Size = new System.Drawing.Size(172, 33);
            this.btn_doneAll.TabIndex = 11;
            this.btn_doneAll.Text = "参数应用到所有传感器(&S)";
            this.btn_doneAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btn_doneAll, "把当前的设置参数应用到所有传感器");
            this.btn_doneAll.UseVisualStyleBackColor = true;
            this.btn_doneAll.Click += new System.EventHandler(this.btn_doneAll_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(716, 29);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // btn_close
            // 
            this.btn_close.Image = global::ZenmeFen.Properties.Resources.home_next;
            this.btn_close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_close.Location = new System.Drawing.Point(621, 398);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(83, 33);
            this.btn_close.TabIndex = 12;
            this.btn_close.Text = "关闭(&C)";
            this.btn_close.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btn_close, "退出本窗口");
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_save
            // 
            this.btn_save.Image = global::ZenmeFen.Properties.Resources._46;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(532, 398);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(83, 33);
            this.btn_save.TabIndex = 10;
            this.btn_save.Text = "保存(&S)";
            this.btn_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btn_save, "保存当前参置");
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "提示";
            // 
            // chkTelAlarm
            // 
            this.chkTelAlarm.AutoSize = true;
            this.chkTelAlarm.Location = new System.Drawing.Point(268, 144);
            this.chkTelAlarm.Name = "chkTelAlarm";
            this.chkTelAlarm.Size = new System.Drawing.Size(72, 16);
            this.chkTelAlarm.TabIndex = 2;
            this.chkTelAlarm.Text = "电话报警";
            this.toolTip1.SetToolTip(this.chkTelAlarm, "当有报警信息时拨打指定的电话号码");
            this.chkTelAlarm.UseVisualStyleBackColor = true;
            // 
            // lst_mail
            // 
            this.lst_mail.CheckBoxes = true;
            this.lst_mail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lst_mail.Dock = System.Windows.Forms.DockStyle.Top;
            this.lst_mail.FullRowSelect = true;
            this.lst_mail.GridLines = true;
            this.lst_mail.Location = new System.Drawing.Point(3, 3);
            this.lst_mail.Name = "lst_mail";
            this.lst_mail.Size = new System.Drawing.Size(333, 300);
            this.lst_mail.TabIndex = 10;
            this.toolTip1.SetToolTip(this.lst_mail, "可用的报警电话");
            this.lst_mail.UseCompatibleStateImageBehavior = false;
            this.lst_mail.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "邮件地址";
            this.columnHeader3.Width = 135;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "说明";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 372;
            // 
            // btn_addtel
            // 
            this.btn_addtel.Image = global::ZenmeFen.Properties.Resources._48;
            this.btn_addtel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_addtel.Location = new System.Drawing.Point(254, 305);
            this.btn_addtel.Name = "btn_addtel";
            this.btn_addtel.Size = new System.Drawing.Size(83, 25);
            this.btn_addtel.TabIndex = 34;
            this.btn_addtel.Text = "添加号码";
            this.btn_addtel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btn_addtel, "退出本窗口");
            this.btn_addtel.UseVisualStyleBackColor = true;
            this.btn_addtel.Click += new System.EventHandler(this.btn_addtel_Click);
            // 
            // btn_addEmail
            // 
            this.btn_addEmail.Image = global::ZenmeFen.Properties.Resources._00162;
            this.btn_addEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_addEmail.Location = new System.Drawing.Point(234, 305);
            this.btn_addEmail.Name = "btn_addEmail";
            this.btn_addEmail.Size = new System.Drawing.Size(103, 25);
            this.btn_addEmail.TabIndex = 35;
            this.btn_addEmail.Text = "添加邮件地址";
            this.btn_addEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btn_addEmail, "退出本窗口");
            this.btn_addEmail.UseVisualStyleBackColor = true;
            this.btn_addEmail.Click += new System.EventHandler(this.btn_addEmail_Click);
            // 
            // chk_emailalarm
            // 
            this.chk_emailalarm.AutoSize = true;
            this.chk_emailalarm.Location = new System.Drawing.Point(88, 144);
            this.chk_emailalarm.Name = "chk_emailalarm";
            this.chk_emailalarm.Size = new System.Drawing.Size(72, 16);
            this.chk_emailalarm.TabIndex = 34;
            this.chk_emailalarm.Text = "邮件报警";
            this.toolTip1.SetToolTip(this.chk_emailalarm, "当有报警信息时拨打指定的电话号码");
            this.chk_emailalarm.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(357, 35);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(347, 357);
            this.tabControl1.TabIndex = 33;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btn_addtel);
            this.tabPage1.Controls.Add(this.lst_list);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(339, 332);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "短信报警";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btn_addEmail);
            this.tabPage2.Controls.Add(this.lst_mail);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(339, 332);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "邮件报警";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 36;
            this.label9.Text = "传感器名称：";
            // 
            // txt_name
            // 
            this.txt_name.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_name.Location = new System.Drawing.Point(88, 81);
            this.txt_name.MaxLength = 10;
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(254, 21);
            this.txt_name.TabIndex = 35;
            this.toolTip1.SetToolTip(this.txt_name, "温度报警上限");
            // 
            // frmAddDHT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 439);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txt_name);
            this.Controls.Add(this.chk_emailalarm);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btn_lineedit);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.btn_doneAll);
            this.Controls.Add(this.txt_memo);
            this.Controls.Add(this.cmb_line);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chkTelAlarm);
            this.Controls.Add(this.chk_use);
            this.Controls.Add(this.chk_alarm);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.cmb_address);
            this.Controls.Add(this.txt_Hmin);
            this.Controls.Add(this.cmb_lineID);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txt_Hmax);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Tmin);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_Tmax);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddDHT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数编辑";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cmb_line;
        private System.Windows.Forms.CheckBox chk_alarm;
        private System.Windows.Forms.ComboBox cmb_address;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.ListView lst_list;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TextBox txt_Tmax;
        private System.Windows.Forms.TextBox txt_Tmin;
        private System.Windows.Forms.TextBox txt_Hmin;
        private System.Windows.Forms.TextBox txt_Hmax;
        private System.Windows.Forms.TextBox txt_memo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chk_use;
        private System.Windows.Forms.ComboBox cmb_lineID;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btn_doneAll;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btn_lineedit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkTelAlarm;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView lst_mail;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btn_addtel;
        private System.Windows.Forms.Button btn_addEmail;
        private System.Windows.Forms.CheckBox chk_emailalarm;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_name;
             
    }
}
