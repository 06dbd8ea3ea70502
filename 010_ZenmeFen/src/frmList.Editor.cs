/*
 * Drives the device property panel, the alarm phone and email pick lists, and the real-time chart
 * of frmList. Clicking a device makes it current through SelectCurrent, and ShowProperites and
 * ShowParam fill the editor from its Transducer and Param. LoadDefaultValue fills the same
 * controls for a new device, and UpdataTransducer writes an edited device back to
 * Program.SysParam, saves it and refreshes its list row. Alarm numbers and addresses are stored on
 * the device as separator-joined strings, which SelectCodes and CheckedCodes convert to and from
 * checked items, while the chart menu handlers toggle curves and colours on chart1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Module;

namespace ZenmeFen
{
    public partial class frmList : DockContent
    {
        #region 选择设备与属性编辑
        /// <summary>
        /// 选中设备：记录当前设备并显示其属性
        /// </summary>
        private void listView1_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while a new device is being entered, so the editor keeps the
            // values being typed.
            if (EditState == "NewDev" || listView1.SelectedItems.Count <= 0) return;
            Transducer trans = (Transducer)listView1.SelectedItems[0].Tag;
            SelectCurrent(trans);
            ShowProperites(trans);
        }

        /// <summary>
        /// 当前设备：实时曲线从该设备的读数重新开始
        /// </summary>
        private void SelectCurrent(Transducer trans)
        {
            // The chart is cleared only when the current device changes, so clicking the same
            // device again keeps its curve.
            if (CurrentKey != trans.GetKey) chart1.Clear();
            CurrentKey = trans.GetKey;
            CurrentLine = Program.SysParam.Transducer.IndexOf(trans);
            chart1.Title = trans.Name;
        }

        private static void SetValue(NumericUpDown num, decimal value)
        {
            // Clamps the value into the control's range before assigning, because
            // NumericUpDown.Value throws for an out-of-range value. With Minimum 0 and Maximum
            // 100, 150 becomes 100 and -5 becomes 0.
            num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        private static void SetText(MyTextBox box, string text)
        {
            // An empty or null value shows the box's DefaultText in light gray as a placeholder,
            // and real text is shown in black.
            box.Text = string.IsNullOrEmpty(text) ? box.DefaultText : text;
            box.ForeColor = string.IsNullOrEmpty(text) ? Color.LightGray : Color.Black;
        }

        /// <summary>
        /// 显示设备属性
        /// </summary>
        private void ShowProperites(Transducer trans)
        {
            if (trans == null) return;
            lab_title.Text = trans.Name;
            SetText(txt_name, trans.Name);
            SetText(txt_path, trans.FullPath);
            SetText(txt_memo, trans.Memo);
            // Each radio button is set from the address type independently, and several type codes
            // map to the same button.
            rdi_type485.Checked = trans.AddrType == Program.RS485_TYPE || trans.AddrType == 10;
            rdi_typeEth.Checked = trans.AddrType == Program.ETH_TYPE || trans.AddrType == Program.NEWPORT;
            rdi_type_433.Checked = trans.AddrType == Program.WIFI_TYPE;
            // Only codes 0 to 2 select a cmbType entry; for any other code the combo keeps its
            // previous selection.
            if (trans.AddrType <= 2) cmbType.SelectedIndex = trans.AddrType;
            // Ethernet devices show their stored IP number converted by IPAddress.LongToString,
            // and all other devices show the numeric bus address.
            txt_Address.Text = rdi_typeEth.Checked ? IPAddress.LongToString(trans.Param.IPAddress) : trans.Param.Address.ToString();
            SetValue(num_groupNo, trans.Param.WFGroupAddress);
            SetValue(num_port, trans.Param.Port);
            SetValue(num_freq, trans.AlarmFrequency);
            chk_use.Checked = trans.Read;
            chk_emailalarm.Checked = trans.EmailAlarm;
            chk_smsalarm.Checked = trans.SMSAlarm;
            chk_showhumi.Checked = trans.DisableHumi;
            chk_showtemp.Checked = trans.DisableTemp;
            chk_softAdjust.Checked = trans.SoftAdjust;
            ShowParam(trans.Param);
            SelectCodes(lst_list, trans.PhoneCode);
            SelectCodes(lst_mail, trans.EmailAddress);
            // Called last so the group and port fields are enabled to match the radio buttons just
            // set.
            rdi_type_433_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// 显示设备参数
        /// </summary>
        private void ShowParam(Param param)
        {
            SetValue(num_tempAdjust, (decimal)param.Temp_Adjust);
            SetValue(num_humiAdjust, (decimal)param.Humi_Adjust);
            SetValue(num_tempAlarmMaxVal, (decimal)param.TempAlarmMax);
            SetValue(num_tempAlarmMinVal, (decimal)param.TempAlarmMin);
            SetValue(num_humiAlarmMaxVal, (decimal)param.HumiAlarmMax);
            SetValue(num_humiAlarmMinVal, (decimal)param.HumiAlarmMin);
            SetValue(num_tempAlarmMaxErr, (decimal)param.Temp_Error_Max);
            SetValue(num_tempAlarmMinErr, (decimal)param.Temp_Error_Min);
            SetValue(num_humiAlarmMaxErr, (decimal)param.Humi_Error_Max);
            SetValue(num_humiAlarmMinErr, (decimal)param.Humi_Error_Min);
            SetValue(num_topTemp, (decimal)param.TempBuzzerVal_Max);
            SetValue(num_lowTemp, (decimal)param.TempBuzzerVal_Min);
            SetValue(num_topHumi, (decimal)param.HumiBuzzerVal_Max);
            SetValue(num_lowHumi, (decimal)param.HumiBuzzerVal_Min);
            chk_topTemp.Checked = param.TempBuzzerCtl_Max;
            chk_lowTemp.Checked = param.TempBuzzerCtl_Min;
            chk_topHumi.Checked = param.HumiBuzzerCtl_Max;
            chk_lowHumi.Checked = param.HumiBuzzerCtl_Min;
            SetValue(num_delay, param.DelayOutput);
            SetValue(num_SaveFrq, param.SaveFrq);
            // SaveType is 1-based while the combo is 0-based, so SaveType 2 selects index 1. A
            // SaveType of 0, or one beyond the item count, clears the selection with -1.
            cmd_SaveType.SelectedIndex = param.SaveType >= 1 && param.SaveType <= cmd_SaveType.Items.Count ? param.SaveType - 1 : -1;
        }

        /// <summary>
        /// 新建设备的默认值
        /// </summary>
        private void LoadDefaultValue()
        {
            SetText(txt_name, null);
            SetText(txt_path, null);
            SetText(txt_memo, null);
            txt_Address.Text = string.Empty;
            cmbType.SelectedIndex = 0;
            rdi_type485.Checked = true;
            // A new device starts with frequency 5, the configured scan port and the system-wide
            // default Param, with no alarm numbers or addresses ticked.
            SetValue(num_freq, 5);
            SetValue(num_port, Program.SysParam.Setting.ScanPort);
            chk_use.Checked = true;
            chk_emailalarm.Checked = chk_smsalarm.Checked = chk_showhumi.Checked = chk_showtemp.Checked = chk_softAdjust.Checked = false;
            ShowParam(Program.SysParam.Setting.Param);
            SelectCodes(lst_list, null);
            SelectCodes(lst_mail, null);
            rdi_type_433_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// 设备类型：无线型用组号，网络型用端口
        /// </summary>
        private void rdi_type_433_Click(object sender, EventArgs e)
        {
            num_groupNo.Enabled = lab_group.Enabled = rdi_type_433.Checked;
            // While a new device is being entered the port stays editable for every type, not only
            // for Ethernet.
            num_port.Enabled = label15.Enabled = rdi_typeEth.Checked || EditState == "NewDev";
        }

        private void frmList_Resize(object sender, EventArgs e)
        {
            if (DisplayMode == "Draw") InitGDI();
        }

        /// <summary>
        /// 保存参数（新建设备时为取消新建）
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            // The button's caption decides the action. While it reads the cancel-new text it calls
            // DownloadParam_5485 with null; otherwise it saves the edited properties.
            if (btn_save.Text == "取消新建")
                DownloadParam_5485(null);
            else
                SaveProperites();
        }

        /// <summary>
        /// 保存修改后的设备并刷新列表行
        /// </summary>
        private void UpdataTransducer(Transducer trans)
        {
            // Stores the device and saves the whole parameter set before touching the UI. Rows are
            // matched by GetKey, and sub-items 2 and 11 hold the path and memo, so each row needs
            // at least twelve columns.
            Program.SysParam.SetTransducer(trans);
            FrmMain.SaveSysParam(Program.SysParam);
            foreach (ListViewItem row in listView1.Items)
            {
                if (((Transducer)row.Tag).GetKey != trans.GetKey) continue;
                row.Tag = trans;
                row.Text = trans.Name;
                row.SubItems[2].Text = trans.FullPath;
                row.SubItems[11].Text = trans.Memo;
            }
            lab_title.Text = trans.Name;
        }

        /// <summary>
        /// 验证RS485型设备：读取设备型号
        /// </summary>
        private Boolean CheckTransducerRS485(ref Transducer trans)
        {
            try
            {
                // Opens the RS485 port if needed, then expects exactly 13 reply bytes with a valid
                // CRC. A short reply or a bad CRC returns false before trans is touched, and any
                // exception also returns false.
                if (port == null || !port.IsOpen) InitComm(Program.SysParam.CommunicationInfo.RS485_Comm);
                byte[] rcv = new byte[13];
                int retv = writePort(m_protocol.GetDevType(trans.Param.Address), ref rcv, 13, DelayTime_485);
                if (retv != 13 || !CRCStuff.checkCRC(ref rcv, rcv.Length)) return false;
                // Bytes 3 and 4 form a big-endian type word whose top two bits pick a suffix. For
                // 0x8012, 0x8012 & 0xC000 is 0x8000, giving "Y", and the low 14 bits give 18, so
                // DevType becomes "18Y". 0xC000 in those bits gives "YK", and any other pattern
                // gives no suffix.
                int type = rcv[3] << 8 | rcv[4];
                string sign = (type & 0xC000) == 0x8000 ? "Y" : (type & 0xC000) == 0xC000 ? "YK" : string.Empty;
                trans.Param.DevType = Convert.ToString(type & 0x3FFF) + sign;
                // Bytes 7 to 10 form the device ID, most significant byte first.
                trans.Param.DevID = rcv[7] << 24 | rcv[8] << 16 | rcv[9] << 8 | rcv[10];
                trans.Read = true;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 报警电话与邮件地址
        /// <summary>
        /// 从 t_gsm 读取号码或邮件地址到列表
        /// </summary>
        private void LoadCodes(ListView list, string type)
        {
            list.Items.Clear();
            // The list stays empty when the database is not available or the phone code store is
            // missing.
            if (!Program.SysParam.Setting.DataBaseSucceed || Program.phonecode == null) return;
            IList<PhoneCodeInfo> codes = Program.phonecode.GetItem(type);
            if (codes == null) return;
            foreach (PhoneCodeInfo code in codes)
            {
                ListViewItem item = new ListViewItem(code.Number);
                item.SubItems.Add(code.Memo);
                list.Items.Add(item);
            }
            Transducer trans = Program.SysParam.GetTransducer(CurrentKey);
            // After reloading, the current device's saved entries are ticked again; lst_list uses
            // PhoneCode and the other list uses EmailAddress.
            if (trans != null) SelectCodes(list, list == lst_list ? trans.PhoneCode : trans.EmailAddress);
        }

        private void loadPhoneList()
        {
            LoadCodes(lst_list, "Tel");
        }

        private void loadEmailList()
        {
            LoadCodes(lst_mail, "Email");
        }

        /// <summary>
        /// 勾选 codes 中列出的号码（电话以 | 分隔，邮件以 , 分隔）
        /// </summary>
        private static void SelectCodes(ListView list, string codes)
        {
            // Splits on both '|' and ',' so one routine serves both the phone and email lists.
            // Matching is exact and case-sensitive, and null unticks every item.
            string[] entries = (codes ?? string.Empty).Split(new char[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (ListViewItem item in list.Items)
            {
                item.Checked = Array.IndexOf(entries, item.Text) >= 0;
            }
        }

        private static string CheckedCodes(ListView list, string separator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in list.CheckedItems)
            {
                sb.Append(item.Text);
                sb.Append(separator);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 勾选的报警电话，用“|”分隔
        /// </summary>
        private string getAlarmPhone()
        {
            return CheckedCodes(lst_list, "|");
        }

        /// <summary>
        /// 勾选的报警邮件地址，用“,”分隔
        /// </summary>
        private string getAlarmEmail()
        {
            return CheckedCodes(lst_mail, ",");
        }
        #endregion

        #region 查看曲线、报警与数据
        private Transducer SelectedTransducer
        {
            // Null when no row is selected, and each menu handler below checks for that.
            get { return listView1.SelectedItems.Count > 0 ? (Transducer)listView1.SelectedItems[0].Tag : null; }
        }

        /// <summary>
        /// 实时曲线显示所选设备
        /// </summary>
        private void menu_showline_Click(object sender, EventArgs e)
        {
            Transducer trans = SelectedTransducer;
            if (trans == null) return;
            SelectCurrent(trans);
            // Un-collapsing Panel2 makes the chart visible.
            splitContainer1.Panel2Collapsed = false;
        }

        private void menu_todayalarm_Click(object sender, EventArgs e)
        {
            if (SelectedTransducer != null && OnTodayAlarm != null) OnTodayAlarm(SelectedTransducer, EventArgs.Empty);
        }

        private void menu_todaydata_Click(object sender, EventArgs e)
        {
            if (SelectedTransducer != null && OnTodayData != null) OnTodayData(SelectedTransducer, EventArgs.Empty);
        }

        private void menu_line_Click(object sender, EventArgs e)
        {
            if (SelectedTransducer != null && OnShowLineFrom != null) OnShowLineFrom(SelectedTransducer, EventArgs.Empty);
        }

        /// <summary>
        /// 当前设备的读数送入实时曲线
        /// </summary>
        private void OnShowLine(int x, int y)
        {
            // Series 0 is the temperature curve and series 1 is humidity, the same indexes the
            // curve toggles use.
            chart1.AddValue(0, x);
            chart1.AddValue(1, y);
        }
        #endregion

        #region 实时曲线菜单
        private void chart1_Resize(object sender, EventArgs e)
        {
            chart1.Invalidate();
        }

        private void ToggleCurve(ToolStripMenuItem item, int index)
        {
            // The menu tick is flipped first and the curve visibility follows it, so the tick
            // always reflects what is shown.
            item.Checked = !item.Checked;
            chart1.ShowCurve(index, item.Checked);
        }

        private void contex_menu_tempLine_Click(object sender, EventArgs e)
        {
            ToggleCurve(contex_menu_tempLine, 0);
        }

        private void contex_menu_humidLine_Click(object sender, EventArgs e)
        {
            ToggleCurve(contex_menu_humidLine, 1);
        }

        private void contex_menu_grid_Click(object sender, EventArgs e)
        {
            chart1.ShowGrid = contex_menu_grid.Checked = !contex_menu_grid.Checked;
            chart1.Invalidate();
        }

        private void contex_menu_mouse_Click(object sender, EventArgs e)
        {
            chart1.SetMousePoint = contex_menu_mouse.Checked = !contex_menu_mouse.Checked;
            chart1.Invalidate();
        }

        private void contex_menu_Line_Click(object sender, EventArgs e)
        {
            chart1.LinearGradient = contex_menu_Line.Checked = !contex_menu_Line.Checked;
            chart1.Invalidate();
        }

        /// <summary>
        /// 选择颜色，取消时返回原色
        /// </summary>
        private static Color PickColor(Color color)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = color;
                // Cancelling returns the colour passed in, so callers can assign the result
                // unconditionally.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.Color : color;
            }
        }

        private void contex_submenu_tempcolor_Click(object sender, EventArgs e)
        {
            chart1.SetCurveColor(0, PickColor(chart1.GetCurveColor(0)));
        }

        private void contex_submenu_humidcolor_Click(object sender, EventArgs e)
        {
            chart1.SetCurveColor(1, PickColor(chart1.GetCurveColor(1)));
        }

        private void contex_submenu_pointcolor_Click(object sender, EventArgs e)
        {
            chart1.SetLineColor = PickColor(chart1.SetLineColor);
            chart1.Invalidate();
        }

        private void contex_submenu_backcolor_Click(object sender, EventArgs e)
        {
            // The chosen background colour also becomes the chart's StartColor.
            chart1.SetBackColor = chart1.StartColor = PickColor(chart1.SetBackColor);
            chart1.Invalidate();
        }

        private void contex_submenu_licolor_Click(object sender, EventArgs e)
        {
            chart1.EndColor = PickColor(chart1.EndColor);
            chart1.Invalidate();
        }
        #endregion
    }
}
