/*
 * Backs the device list window: it adds, probes, deletes and renames transducers kept in
 * Program.SysParam.Transducer, downloads stored records from RS485 devices into the database,
 * erases them on the device, and prints the list's current readings. Adding, deleting and renaming
 * each change Program.SysParam and then call FrmMain.SaveSysParam; adding also rebuilds the list
 * with LoadDev. The new-device button is a two-step state machine driven by its own caption and
 * EditState: the first click opens the form for input, the second validates, probes and stores the
 * device. Network types are probed over UDP and serial ones through CheckTransducerRS485. Record
 * download pages through the device 25 records at a time with retries, handing each page to
 * SaveDownloadData, while printing keeps its position in the Rowindex and PrintItem fields so
 * successive PrintPage calls continue where the last page stopped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Agent;
using Module;

namespace ZenmeFen
{
    /// <summary>
    /// 设备列表
    /// </summary>
    public partial class frmList : DockContent
    {
        /// <summary>
        /// 验证联网型设备
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private Boolean CheckTransducerETH(ref Transducer trans)
        {
            // sign stays empty unless the top bits of the type word select a suffix.
            int type;
            string sign = string.Empty;
            byte[] ip_addr = new byte[4];
            byte[] btReq = new byte[6];
            // Lets the window handle pending messages before the send and the blocking receive
            // below.
            Application.DoEvents();
            try
            {
                byte[] reply = new byte[0];
                // The four octets are read out of the stored integer into reversed slots and
                // packed back with ByteToInt, so Param.IPAddress is rewritten from the same array
                // that builds the endpoint.
                ip_addr[3] = IPAddress.IP_1(trans.Param.IPAddress);
                ip_addr[2] = IPAddress.IP_2(trans.Param.IPAddress);
                ip_addr[1] = IPAddress.IP_3(trans.Param.IPAddress);
                ip_addr[0] = IPAddress.IP_4(trans.Param.IPAddress);
                trans.Param.IPAddress = IPAddress.ByteToInt(ip_addr[0], ip_addr[1], ip_addr[2], ip_addr[3]);
                // System.Net.IPAddress takes the byte array with the first dotted octet at index
                // 0, so ip_addr must hold the octets in that order for the endpoint to reach the
                // device.
                System.Net.IPEndPoint ipep = new System.Net.IPEndPoint(new System.Net.IPAddress(ip_addr), trans.Param.Port);
                using (UdpClient sender = new UdpClient())
                {
                    // With ReceiveTimeout set, Receive throws a SocketException when no datagram
                    // arrives in time; the catch below turns that into a false result.
                    sender.Client.ReceiveTimeout = DelayTime_UDP;
                    // The request is built by m_protocol from the last byte of ip_addr and sent
                    // once; there is no retry here.
                    btReq = m_protocol.GetDevType(ip_addr[3]);
                    sender.Send(btReq, btReq.Length, ipep);
                    reply = sender.Receive(ref ipep);
                }
                // Only a 13-byte reply whose CRC checks is accepted; any other length or a bad CRC
                // falls through to return false.
                if ((reply != null) && (reply.Length == 13))
                {
                    if (m_protocol.checkCRC(ref reply, reply.Length))
                    {
                        // Bytes 3 and 4 form a big-endian 16-bit type word, e.g. 0x80 and 0x0C
                        // give 0x800C.
                        type = (reply[3] << 8 | reply[4]);
                        // Only the top two bits of the type word pick the suffix: 0x8000 adds Y,
                        // 0xC000 adds YK, and any other value leaves it empty.
                        switch ((type & 0xC000))
                        {
                            case 0x0000: break;
                            case 0x0001: break;
                            case 0x8000:
                                sign = "Y";
                                break;
                            case 0xc000:
                                sign = "YK";
                                break;
                        }
                        // The low 14 bits become the model number, so 0x800C gives 12 with suffix
                        // Y and is stored as 12Y.
                        trans.Param.DevType = Convert.ToString((type & 0x3FFF)) + sign;
                        // Bytes 7 to 10 are packed big-endian into the device ID.
                        trans.Param.DevID = reply[7] << 24 | reply[8] << 16 | reply[9] << 8 | reply[10];
                        trans.Read = true;
                        // On success AddrType is set to ETH_TYPE whatever it held before, which
                        // also applies to devices the caller created as NEWPORT.
                        trans.AddrType = Program.ETH_TYPE;
                        return true;
                    }
                }
            }
            catch
            {
            }
            // Reached on a wrong-length or bad-CRC reply and on any exception, including the
            // receive timeout; trans keeps the repacked address, and its other fields stay as the
            // caller set them.
            return false;
        }

        /// <summary>
        /// 验证433型设备
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private Boolean CheckTransducer433(ref Transducer trans)
        {
            // Performs no check and always reports the device as not found.
            return false;
        }

        /// <summary>
        /// 新建设备按钮
        /// </summary>
        private void btn_newdev_Click(object sender, EventArgs e)
        {
            // When the settings lock is on, adding devices is refused before any state changes.
            if (Program.SysParam.Setting.Passwordcheck)
            {
                MessageBox.Show("系统已经禁用设置功能请启用设置功能后新建！", "警告",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The button caption doubles as the state: 新建设备 opens the form for a new device, 测试设备
            // validates and stores it, and any other caption does nothing.
            if (btn_newdev.Text == "新建设备")
            {
                btn_newdev.Text = "测试设备";
                menuTool_newDev.Text = "测试设备"; 
                // EditState NewDev marks the form as holding an unsaved device. Validation
                // failures below return without resetting it, so the form stays in test mode and
                // the user can correct the input.
                EditState = "NewDev";
                groupType.Enabled = true;
                txt_Address.Enabled = true;
                // Fills the form with starting values for the new device.
                LoadDefaultValue();
                rdi_type485.Focus();
                btn_save.Text = "取消新建";
                保存参数ToolStripMenuItem.Text = "取消新建";
                lab_title.Text = "新建设备";
            }
            else if (btn_newdev.Text == "测试设备")
            {
                // Combo indexes 1 and 2 take an IP address and index 0 a serial address from 1 to
                // 255; the address is checked and compared with existing devices before anything
                // is built.
                if ((cmbType.SelectedIndex == 2) || (cmbType.SelectedIndex == 1))
                {
                    //校验ip地址是否合法
                    System.Net.IPAddress ip;
                    try
                    {
                        // Parse throws FormatException on malformed text, which the catch turns
                        // into the invalid-address message.
                        ip = System.Net.IPAddress.Parse(txt_Address.Text);
                        for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                        {
                            // A duplicate is an existing ETH_TYPE device whose stored address,
                            // converted back to dotted text, equals the typed text exactly;
                            // indexes 1 and 2 are both checked only against ETH_TYPE entries.
                            if ((txt_Address.Text == IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress))
                                && (Program.SysParam.Transducer[i].AddrType == Program.ETH_TYPE))
                            {
                                MessageBox.Show("相同地址的设备已经存在请重新输入！", "错误",MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txt_Address.Focus();
                                return;
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show("输入的IP地址不合法请输新输入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txt_Address.Focus();
                        return;
                    }

                }
                else if (cmbType.SelectedIndex == 0)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(txt_Address.Text))
                        {
                            MessageBox.Show("输入的地址不合法请重新输入介于1到255之间的整数！", "错误", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txt_Address.Focus();
                            return;  
                        }
                        // Convert.ToInt32 throws on non-numeric or overflowing text, which the
                        // catch reports with the same range message; e.g. 0 and 256 are rejected
                        // here, and 1 and 255 pass.
                        if ((Convert.ToInt32(txt_Address.Text) > 255) || (Convert.ToInt32(txt_Address.Text) <= 0))
                        {
                            MessageBox.Show("输入的地址不合法请重新输入介于1到255之间的整数！", "错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txt_Address.Focus();
                            return;
                        }
                        for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                        {
                            // Duplicates are found by comparing the typed text with the stored
                            // address as a string, and only among RS485_TYPE devices.
                            if ((txt_Address.Text == Program.SysParam.Transducer[i].Param.Address.ToString())
                                && (Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE))
                            {
                                MessageBox.Show("相同地址的设备已经存在请重新输入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txt_Address.Focus();
                                return;
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show("输入的地址不合法请重新输入介于1到255之间的整数！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txt_Address.Focus();
                        return;
                    }

                }
                else
                {
                    // Any index other than 0, 1 or 2 lands here and is checked against AddrType 3
                    // devices; the switch below stores it for index 3.
                    try
                    {
                        if (string.IsNullOrEmpty(txt_Address.Text))
                        {
                            MessageBox.Show("输入的地址不合法请重新输入介于1到255之间的整数！", "错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txt_Address.Focus();
                            return;
                        }
                        if ((Convert.ToInt32(txt_Address.Text) > 255) || (Convert.ToInt32(txt_Address.Text) <= 0))
                        {
                            MessageBox.Show("输入的地址不合法请重新输入介于1到255之间的整数！", "错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txt_Address.Focus();
                            return;
                        }
                        for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                        {
                            // Same checks as the serial branch, but duplicates are sought only
                            // among WIFI_TYPE devices.
                            if ((txt_Address.Text == Program.SysParam.Transducer[i].Param.Address.ToString())
                                && (Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE))
                            {
                                MessageBox.Show("相同地址的设备已经存在请重新输入！", "错误",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txt_Address.Focus();
                                return;
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show("输入的地址不合法请重新输入介于1到255之间的整数！", "错误",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txt_Address.Focus();
                        return;
                    }
                }

                // The buzzer thresholds need low strictly below high, so equal values are rejected
                // too.
                if (num_lowHumi.Value >= num_topHumi.Value)
                {
                    MessageBox.Show("输入的高湿报警值不能小于低湿报警值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    num_topHumi.Focus();
                    return;
                }
                if (num_lowTemp.Value >= num_topTemp.Value)
                {
                    MessageBox.Show("输入的高温报警值不能小于低温报警值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    num_topTemp.Focus();
                    return;
                }
                // The alarm upper limit must be greater than the lower limit plus both hysteresis
                // values, e.g. a min of 20 with errors of 2 and 3 needs a max above 25, so 25
                // itself is refused.
                if (num_humiAlarmMaxVal.Value <= (num_humiAlarmMinVal.Value+num_humiAlarmMinErr.Value+num_humiAlarmMaxErr.Value))
                {
                    MessageBox.Show("输入的湿度上限值不能小于湿度下限值与回差值的和！", "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    num_humiAlarmMaxVal.Focus();
                    return;
                }
                if (num_tempAlarmMaxVal.Value <= (num_tempAlarmMinVal.Value + num_tempAlarmMinErr.Value + num_tempAlarmMaxErr.Value))
                {
                    MessageBox.Show("输入的温度上限值不能小于低温报警值与回差值的和！", "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    num_tempAlarmMaxVal.Focus();
                    return;
                } 
                #region 创建仪表
                // The new Transducer is built from the form fields only after all checks pass;
                // nothing has been stored up to this point.
                Transducer trans = new Transducer();
                trans.AutoScan = false;
                // Set from the combo index first; the switch below sets it again for 0..3 and
                // CheckTransducerETH may change 2 into 1.
                trans.AddrType = cmbType.SelectedIndex;
                trans.AlarmFrequency = (int)num_freq.Value;
                trans.EmailAddress = getAlarmEmail();
                trans.EmailAlarm = chk_emailalarm.Checked;
                trans.DisableHumi = chk_showhumi.Checked;
                trans.DisableTemp = chk_showtemp.Checked;
                // A field still showing its placeholder DefaultText is treated as empty and
                // replaced by a fixed fallback.
                if (txt_name.Text != txt_name.DefaultText)
                    trans.Name = txt_name.Text;
                else
                    trans.Name = "未命名";
                if (txt_path.Text != txt_path.DefaultText)
                    trans.FullPath = txt_path.Text;
                else
                    trans.FullPath = "未指定"; 
                if (txt_memo.Text != txt_memo.DefaultText)
                    trans.Memo = txt_memo.Text;
                else
                    trans.Memo = string.Empty;
                trans.PhoneCode = getAlarmPhone();
                trans.Read = true;
                trans.RingAlarm = false;
                trans.SMSAlarm = chk_smsalarm.Checked;
                trans.SoftAdjust = chk_softAdjust.Checked;
                switch (cmbType.SelectedIndex)
                {
                    case 0:
                        trans.Param.Address = UInt16.Parse(txt_Address.Text);
                        trans.AddrType    = Program.RS485_TYPE;
                        break;
                    case 1:
                        // IPAddress.Address packs an IPv4 address into a long with the first octet
                        // in the lowest byte; CheckTransducerETH reads this value back to build
                        // its endpoint.
                        trans.Param.IPAddress = System.Net.IPAddress.Parse(txt_Address.Text).Address;
                        trans.AddrType        = Program.ETH_TYPE;
                        break;
                    case 2:
                        trans.Param.IPAddress = System.Net.IPAddress.Parse(txt_Address.Text).Address;
                        trans.AddrType = Program.NEWPORT;
                        break;
                    case 3:
                        // Index 3 stores a numeric address as the serial branch does; an index
                        // above 3 matches no case and keeps the AddrType copied from the combo.
                        trans.Param.Address = UInt16.Parse(txt_Address.Text);
                        trans.AddrType = Program.WIFI_TYPE;
                        break;
                }
                // The adjustment, hysteresis, alarm and buzzer values are copied straight from the
                // numeric controls and converted from decimal to float.
                trans.Param.Humi_Adjust = Convert.ToSingle(num_humiAdjust.Value);
                trans.Param.Temp_Adjust = Convert.ToSingle(num_tempAdjust.Value);
                trans.Param.Humi_Error_Max = Convert.ToSingle(num_humiAlarmMaxErr.Value);
                trans.Param.Humi_Error_Min = Convert.ToSingle(num_humiAlarmMinErr.Value);
                trans.Param.Temp_Error_Max = Convert.ToSingle(num_tempAlarmMaxErr.Value);
                trans.Param.Temp_Error_Min = Convert.ToSingle(num_tempAlarmMinErr.Value);
                trans.Param.HumiAlarmMax = Convert.ToSingle(num_humiAlarmMaxVal.Value);
                trans.Param.HumiAlarmMin = Convert.ToSingle(num_humiAlarmMinVal.Value);
                trans.Param.TempAlarmMax = Convert.ToSingle(num_tempAlarmMaxVal.Value);
                trans.Param.TempAlarmMin = Convert.ToSingle(num_tempAlarmMinVal.Value);
                trans.Param.HumiBuzzerCtl_Max = chk_topHumi.Checked;
                trans.Param.HumiBuzzerCtl_Min = chk_lowHumi.Checked;
                trans.Param.TempBuzzerCtl_Max = chk_topTemp.Checked;
                trans.Param.TempBuzzerCtl_Min = chk_lowTemp.Checked;
                trans.Param.HumiBuzzerVal_Max = Convert.ToSingle(num_topHumi.Value);
                trans.Param.HumiBuzzerVal_Min = Convert.ToSingle(num_lowHumi.Value);
                trans.Param.TempBuzzerVal_Max = Convert.ToSingle(num_topTemp.Value);
                trans.Param.TempBuzzerVal_Min = Convert.ToSingle(num_lowTemp.Value);
                trans.Param.Port = (int)num_port.Value;
                // DevType starts as the unrecognised marker; a successful network probe replaces
                // it with the reported model.
                trans.Param.DevType = "未识别";
                trans.Param.SaveType = 1;
                trans.Param.SaveFrq = 5;
                bool CheckOk = false ;
                // The probe is chosen by the AddrType just set. A type without a case here is not
                // probed, so CheckOk stays false and the user is asked whether to add the device
                // anyway.
                switch (trans.AddrType)
                {
                    case Program.RS485_TYPE:
                        CheckOk = CheckTransducerRS485(ref trans);
                        break;
                    case Program.ETH_TYPE:
                        CheckOk = CheckTransducerETH(ref trans);
                        break;
                    case Program.NEWPORT:
                        CheckOk = CheckTransducerETH(ref trans);
                        break;
                }
                if ( CheckOk == false )
                {
                    // Answering No abandons the new device: it is not added, and the form returns
                    // to the normal, non-editing state.
                    if ( MessageBox.Show("无法检测到新设备要继续添加吗？", "错误", 
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        groupType.Enabled = false;
                        txt_Address.Enabled = false;
                        btn_newdev.Text = "新建设备";
                        menuTool_newDev.Text = "新建设备"; 
                        btn_save.Text = "保存参数";
                        保存参数ToolStripMenuItem.Text = "保存参数";
                        EditState = "Normal";
                        return;
                    }
                }
                // Reached when the probe succeeded or the user chose to add anyway. The device is
                // appended, the whole parameter set is saved, the list is rebuilt with LoadDev and
                // the new device is selected.
                Program.SysParam.Transducer.Add(trans);
                FrmMain.SaveSysParam(Program.SysParam);
                LoadDev();
                SelectCurrent(trans);
                // Resetting the captions returns the button to its first state for the next new
                // device.
                btn_newdev.Text = "新建设备";
                menuTool_newDev.Text = "新建设备";
                btn_save.Text = "保存参数";
                保存参数ToolStripMenuItem.Text = "保存参数";
                groupType.Enabled = false;
                txt_Address.Enabled = false;
                EditState = "Normal";
                #endregion
            }
        }

        /// <summary>
        /// 删除设备
        /// </summary>
        private void menu_delete_dev_Click(object sender, EventArgs e)
        {
            // With the settings lock on, deletion needs the password dialog to return OK;
            // otherwise the same steps run directly.
            if (Program.SysParam.Setting.Passwordcheck)
            {
                using (frmPassword pass = new frmPassword())
                {
                    if (pass.ShowDialog()== DialogResult.OK)
                    {
                        // Only the first selected item is deleted, and only after a Yes/No
                        // confirmation.
                        if (listView1.SelectedItems == null)
                            return;
                        if (listView1.SelectedItems.Count <= 0)
                            return;
                        if (MessageBox.Show("确定要删除设备" + listView1.SelectedItems [ 0 ].Text + "吗？", "警告", 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                        // The list row is removed only when DeleteDev found the device in the
                        // parameter list.
                        if (DeleteDev ((Transducer)listView1.SelectedItems[0].Tag))
                        {
                            listView1.SelectedItems[0].Remove();
                        }
                    }
                }
            }
            else
            {
                if (listView1.SelectedItems == null)
                    return;
                if (listView1.SelectedItems.Count <= 0)
                    return;
                if (MessageBox.Show("确定要删除设备" + listView1.SelectedItems[0].Text + "吗？", "警告",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                // Same rule as the locked path: the row goes only when DeleteDev returns true.
                if (DeleteDev((Transducer)listView1.SelectedItems[0].Tag))
                {
                    listView1.SelectedItems[0].Remove();
                }
            }
            
        }

        /// <summary>
        /// 删除设备(数组)
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private Boolean DeleteDev(Transducer trans)
        {
            //1 首先在数据库中删除最后数据
            BLL.CurData data = new BLL.CurData(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
            // Current data for the key is deleted before the device is looked up, so it is gone
            // even when the loop below finds no match and the method returns false.
            data.Delete(trans.GetKey);
            //从数组中删除仪表
            for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
            {
                // Devices are matched by GetKey. Only the first match is removed, and returning at
                // once keeps the loop from stepping over the shifted list.
                if (Program.SysParam.Transducer[i].GetKey == trans.GetKey)
                {
                    Program.SysParam.Transducer.Remove(Program.SysParam.Transducer[i]);
                    // The parameter set is saved right after the removal, before the caller
                    // updates the list view.
                    FrmMain.SaveSysParam(Program.SysParam);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 窗口
        /// </summary>
        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            // Hover feedback: the border appears on enter and is cleared on leave.
            pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {          
            // Clicking opens contextMenuStrip3 at the current cursor position, in screen
            // coordinates.
            contextMenuStrip3.Show (Control.MousePosition);         
        }

        /// <summary>
        /// 下载仪表参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_downParam_Click(object sender, EventArgs e)
        {
            //根据通信类型下载参数
            if (rdi_type485.Checked)
            {
                // The routine is chosen by the communication radio buttons, not by the stored
                // AddrType; when neither 485 nor Ethernet is checked, the 433 routine runs. Each
                // routine gets the device found by CurrentKey.
                DownloadParam_5485(Program.SysParam.GetTransducer(CurrentKey));
            }
            else if (rdi_typeEth.Checked)
            {
                DownloadParam_5045(Program.SysParam.GetTransducer(CurrentKey));
            }
            else
            {
                DownloadParam_5433(Program.SysParam.GetTransducer(CurrentKey));
            }    
        }

        /// <summary>
        /// 上传仪表参数
        /// </summary>
        private void 上传参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //根据通信类型上传参数
            if (rdi_type485.Checked)
            {
                // Same selection rule as the download menu, here for reading parameters back from
                // the device.
                GetDev5485Param( Program.SysParam.GetTransducer (CurrentKey) );
            }
            else if (rdi_typeEth.Checked)
            {
                GetDev5045Param(Program.SysParam.GetTransducer(CurrentKey));
            }
            else
            {
                GetDev5433Param(Program.SysParam.GetTransducer(CurrentKey));
            }   
        }

        /// <summary>
        /// 获取仪表类型菜单
        /// </summary>
        private void menu_getType_Click(object sender, EventArgs e)
        {
            //根据通信类型获取类型
            if (rdi_type485.Checked)
            {
                // Same selection rule again, here for asking the device for its type.
                GetDev5485Type(Program.SysParam.GetTransducer(CurrentKey));
            }
            else if (rdi_typeEth.Checked)
            {
                GetDev5045Type(Program.SysParam.GetTransducer(CurrentKey));
            }
            else
            {
                GetDev5433Type(Program.SysParam.GetTransducer(CurrentKey));
            }   
        }

        /// <summary>
        /// 添加电话号码
        /// </summary>
        private void btn_addtel_Click(object sender, EventArgs e)
        {
            // Both buttons show the same frmTelNumber dialog, and both the phone and the email
            // lists are reloaded after it closes.
            using (frmTelNumber tel = new frmTelNumber())
            {
                tel.ShowDialog();
                loadPhoneList();
                loadEmailList();
            }
        }

        /// <summary>
        /// 添加email
        /// </summary>
        private void btn_addEmail_Click(object sender, EventArgs e)
        {
            using (frmTelNumber tel = new frmTelNumber())
            {
                tel.ShowDialog();
                loadEmailList();
                loadPhoneList();
            }
        }

        /// <summary>
        /// 监控菜单
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row runs the same handler as the menu_showline item.
            menu_showline.PerformClick();
        }

        /// <summary>
        /// 修改仪表名称
        /// </summary>
        private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            Transducer trans = (Transducer)listView1.Items[e.Item].Tag;
            string newName = e.Label;
            // Label is null when the edit ends without a change and empty when the text was
            // cleared; both cancel the edit so the old name stays.
            if (string.IsNullOrEmpty(newName))
            {
                e.CancelEdit = true;
            }
            else if (newName.Length >15)
            {
                // Names longer than 15 characters are rejected and the edit is cancelled.
                MessageBox.Show("设备名称长度不能大于15个字符。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
            }
            else
            {
              //1，首先保存到参数配置
              SaveEditName(trans.GetKey,newName);
              //2，保存到数据库中  
              BLL.DataItem item = new BLL.DataItem(Program.SysParam.Setting.ConnectionString,
                      Program.SysParam.Setting.DataBaseType);
              // UpdateContex receives trans.Name from the row's Tag, so it carries the new name
              // only if that Tag is the same object SaveEditName changed.
              item.UpdateContex(trans.GetKey, trans.Name, trans.FullPath);                
            }
        }

        /// <summary>
        /// 从列表中修改名称
        /// </summary>
        private void SaveEditName(string key, string name)
        {
            // Finds the device by key, renames the first match and saves the parameter set; an
            // unknown key changes nothing and saves nothing.
            for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
            {
                if (Program.SysParam.Transducer[i].GetKey == key)
                {
                    Program.SysParam.Transducer[i].Name = name;
                    FrmMain.SaveSysParam(Program.SysParam);
                    return;
                }
            }
        }

        /// <summary>
        /// 打印实时数据
        /// </summary>
        public void PrintRunTimeData()
        {
            try
            {
                // An empty list prints nothing and shows no dialog.
                if (listView1.Items.Count > 0)
                {
                    using (PrintDialog pd = new PrintDialog())
                    {
                        if (pd.ShowDialog() == DialogResult.OK)
                        {
                            printDocument1.PrinterSettings = pd.PrinterSettings;
                            // Both print cursors are reset before Print so each job starts from
                            // the first list item.
                            Rowindex = 0;
                            PrintItem = 0;
                            printDocument1.Print();
                        }
                    }                    
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only Win32Exception, raised when the printer cannot be reached, is caught here;
                // other exceptions propagate.
                MessageBox.Show(ex.Message + "无法连接打印机。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 打印页面
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float leftMargin    = 10;
            float topMargin     = 10;
            // Boxes span the page width less 20 units; the column divider and the right-hand text
            // start at half of this width.
            float x             = e.PageBounds.Width -20;
            float y             = 0;
            // This is the row limit per page: margin height divided by 42, while
            // each row advances 50 units.
            float maxRows       = e.MarginBounds.Height /42;
            // Height / 42 is integer division done before the float conversion, so a margin height
            // of 1000 gives 23 and 23 items print per page.
            int   count         = 0;
            // Rowindex moves 40 per item against a limit of items times 40. Because it starts at
            // zero together with PrintItem, it stays at PrintItem * 40 and the loop stops after
            // the last item; e.g. 3 items give a limit of 120.
            int   _ItemCount    = listView1.Items.Count * 40;

            StringBuilder sb    = new StringBuilder();
            while((count < maxRows)&&(Rowindex < _ItemCount))
            {
                y = topMargin + count * fongHeight.GetHeight(e.Graphics);
                e.Graphics.DrawRectangle(new Pen(Color.Black),
                    leftMargin, topMargin + count * 50, x,40);

                e.Graphics.DrawLine(new Pen(Color.Black),
                    leftMargin, topMargin + count * 50+20, x+10, topMargin + count * 50+20);

                // The first row holds the name on the left and the location in the right half.
                e.Graphics.DrawString("设备名称: " + listView1.Items[PrintItem].Text,
                    fongHeight, Brushes.Black, leftMargin + 2, topMargin + count * 50 + 5);

                // Subitem indexes 2 to 8 follow the list column order: location, temperature,
                // humidity, then temperature min/max and humidity min/max.
                e.Graphics.DrawString("设备位置: " + listView1.Items[ PrintItem ].SubItems [ 2 ].Text,
                    fongHeight, Brushes.Black, x / 2 + 2, topMargin + count * 50 + 5);

                // The left half of the readings row shows temperature with its min and max; the
                // right half shows humidity the same way.
                sb.Append("温度:" + listView1.Items[PrintItem].SubItems[3].Text);
                sb.Append("  ");
                sb.Append("最小:" + listView1.Items[PrintItem].SubItems[5].Text);
                sb.Append("  ");
                sb.Append("最大:" + listView1.Items[PrintItem].SubItems[6].Text);
                e.Graphics.DrawLine(new Pen(Color.Black),
                   x/2, topMargin + count * 50, x/2, count*50+50);
                e.Graphics.DrawString(sb.ToString(),
                    fongHeight, Brushes.Black, leftMargin + 2, topMargin + count * 50 + 25);
               sb = new StringBuilder();
               sb.Append("湿度:" + listView1.Items [ PrintItem ].SubItems [ 4 ].Text);
               sb.Append("  ");
               sb.Append("最小:" + listView1.Items [ PrintItem ].SubItems [ 7 ].Text);
               sb.Append("  ");
               sb.Append("最大:" + listView1.Items [ PrintItem ].SubItems [ 8 ].Text);
               e.Graphics.DrawString(sb.ToString(),
                   fongHeight, Brushes.Black, x / 2 + 2, topMargin + count * 50 + 25);

                // A fresh builder per item keeps the previous item's text out of the next row.
                sb          =  new StringBuilder();
                count++;
                // PrintItem and Rowindex are fields, so the next PrintPage call continues from the
                // first item that did not fit; e.g. 30 items at 23 per page print items 0 to 22 on
                // page one and 23 to 29 on page two.
                Rowindex += 40;
                PrintItem ++;
            }
            //是否有后序页
            if (Rowindex >= _ItemCount)
                e.HasMorePages = false;
            else
                e.HasMorePages = true;

        }

        /// <summary>
        /// 保存下载数据
        /// </summary>    
        private UInt16 SaveDownloadData(byte[] Data, Transducer trans)
        {
            //1，获取记录
            UInt16 year = 0;//年
            UInt16 month = 0;//月
            UInt16 day = 0;//日
            UInt16 hour = 0;//时
            UInt16 minute = 0;//分
            UInt16 second = 0;//秒
            UInt16 rawHumi = 0;//湿度原始值
            UInt16 offset;
            Byte count;
            UInt16 saved = 0;

            // Byte 3 of the page reply is the number of records it carries; each record is 10
            // bytes, starting at byte 4.
            count = Data[3];
            BLL.DataItem item = new BLL.DataItem(Program.SysParam.Setting.ConnectionString,
                      Program.SysParam.Setting.DataBaseType);
            for (UInt16 i = 0; i < count; i++)
            {            
                // Any exception within one record, such as an invalid date or an index past the
                // end of Data, skips only that record.
                try
                {
                    UInt16 rawTemp;
                    float tenths;
                    // Record i begins at byte 4 + 10*i: six date and time bytes, then humidity and
                    // temperature as big-endian 16-bit values.
                    offset = (UInt16)(10 * i);
                    year = Data[offset + 4];
                    month = Data[offset + 5];
                    day = Data[offset + 6];
                    hour = Data[offset + 7];
                    minute = Data[offset + 8];
                    second = Data[offset + 9];

                    rawHumi = Data[offset + 10];
                    rawHumi <<= 8;
                    rawHumi += Data[offset + 11];
                    // A high byte whose top four bits are all set marks a negative temperature,
                    // read as 16-bit two's complement: 0xFF 0x9C is 65436, and minus 65536 gives
                    // -100.
                    if ((Data[offset + 12] & 0xF0) == 0xF0)
                    {
                        rawTemp = (UInt16)((Data[offset + 12] << 8) + (Data[offset + 13]));
                        tenths = ((float)rawTemp - 65536);
                    }
                    else
                    {
                        rawTemp = (UInt16)((Data[offset + 12] << 8) + (Data[offset + 13]));
                        // Otherwise the value is used as is, e.g. 0x01 0x05 is 261.
                        tenths = ((float)rawTemp);
                    }
                    // Both readings are in tenths: -100 gives -10.0 degrees, 261 gives 26.1, and a
                    // humidity word of 0x02 0x3A (570) gives 57.0.
                    float Temp = tenths / 10f;
                    float Humi = Convert.ToSingle(rawHumi/10.0);

                    DataItemInfo info   = new DataItemInfo();
                    info.DevID          = trans.GetKey;
                    // ETH_TYPE devices record their address as dotted text from Param.IPAddress;
                    // every other type records the numeric address.
                    if (trans.AddrType == Program.ETH_TYPE)
                        info.DevAddress = IPAddress.LongToString(trans.Param.IPAddress);
                    else
                        info.DevAddress = trans.Param.Address.ToString();
                    info.DevLocation    = trans.FullPath;
                    info.DevModel       = trans.Param.DevType;
                    info.DevName        = trans.Name;
                    info.DevType        = trans.AddrType;
                    info.Humi = Humi;
                    info.Temp = Temp;
                    info.TempRange = trans.Param.TempAlarmMin.ToString() + " ～ " + trans.Param.TempAlarmMax.ToString();
                    info.HumiRange = trans.Param.HumiAlarmMin.ToString() + " ～ " + trans.Param.HumiAlarmMax.ToString();
                    // The year byte is the year less 2000 (as the clock sync sends it); an invalid
                    // date throws and that record is skipped.
                    info.ReadTime = Convert.ToDateTime(
                             (2000 + year) + "-" + month.ToString("00") + "-" +
                            day.ToString("00") + " " +
                            hour.ToString("00") + ":" +
                            minute.ToString("00") + ":" +
                            second.ToString("00"));
                    item.Add(info);
                    saved++;
                }
                catch
                {
                    continue;
                }
            }
            // Returns the count actually saved; skipped records are not counted.
            return saved;
        }

        /// <summary>
        /// 下载记录
        /// </summary>
        private void menu_DownloadData_Click(object sender, EventArgs e)
        {
            // reply is sized for the 256-byte page reply; the count query reuses it with an
            // expected length of 7.
            byte[] reply = new byte [256];
            byte[] request = new Byte[8];
            byte[] crc = new Byte[2];
            Boolean IsError = false;
            UInt16 count = 0;//记录条数
            UInt16 pagecount = 0;//总页数
            UInt16 repetition = 0;//重复次数
            int downcount = 0;//成功下载的有效条数

            if (listView1.SelectedItems == null)
            {
                return;
            }
            if (listView1.SelectedItems.Count <= 0)
            {
                return;
            }
            if (listView1.SelectedItems[0].Tag == null)
            {
                return;
            }
            Transducer trans = (Transducer)listView1.SelectedItems[0].Tag;
            if (trans.AddrType == Program.RS485_TYPE)
            {
                #region 取出数据总条数
                // Count query: the device address, 0x03, bytes 0x00 0x22, then 0x00 0x01, with the
                // 2-byte CRC of those six bytes placed in bytes 6 and 7.
                request[0] = (Byte)trans.Param.Address;
                request[1] = 0x03;
                request[2] = 0x00;
                request[3] = 0x22;
                request[4] = 0x00;
                request[5] = 0x01;
                crc = CRCStuff.calculateCRC(ref request, 6);
                request[6] = crc[0];
                request[7] = crc[1];
                //写设备,判断设备是否正常
                int ret = writePort(request, ref reply, 7, DelayTime_485);
                // writePort's result is compared with the expected reply length. Anything other
                // than 7 is reported as a timeout, while a 7-byte reply with a bad CRC ends the
                // handler without a message.
                if (ret == 7)
                {
                    if (CRCStuff.checkCRC(ref reply, 7))
                    {
                        frmDownloadProcess process = new frmDownloadProcess();
                        #region 计算有效记录
                        // Bytes 3 and 4 hold the record count, big-endian.
                        count = reply[3];
                        count <<= 8;
                        count += reply[4];
                        //计算共有多少页
                        pagecount = (UInt16)(count / 25);
                        // Pages hold 25 records, rounded up: 60 records give 2 full pages plus a
                        // remainder of 10, so 3 pages. A count of 0 gives no pages, and the loop
                        // is skipped.
                        if ((count % 25) != 0)
                            pagecount++;
                        process.Show(pagecount);
                        #endregion
                        // Page numbers start at 1 and go into bytes 4 and 5 of a read at register
                        // 0x1000. A failed last page keeps the loop going for its retries.
                        for (UInt16 i = 1; (i <= pagecount) || (IsError && (repetition < 3)); i++)
                        {
                            // Retry trace for a failing page 5: after the failure i becomes 6, and
                            // this block moves it back to 5 while counting repetition 1, 2 and 3
                            // over three retries. On the fourth failure repetition is already 3,
                            // so the test fails, repetition resets and page 6 is requested; each
                            // page gets four attempts before it is skipped.
                            if (IsError)
                            {
                                IsError = false;
                                if (repetition++ < 3)
                                {
                                    i--;
                                }
                                else
                                {
                                    repetition = 0;
                                }
                            }
                            // Keeps the progress window and main form responsive between pages.
                            Application.DoEvents();
                            request[0] = (Byte)trans.Param.Address;
                            request[1] = 0x03;
                            request[2] = 0x10;
                            request[3] = 0x00;
                            // The page number goes into bytes 4 and 5, high byte first.
                            request[4] = (Byte)(i >> 8);
                            request[5] = (Byte)(i & 0xFF);
                            crc = CRCStuff.calculateCRC(ref request, 6);
                            request[6] = crc[0];
                            request[7] = crc[1];
                            //写设备,判断设备是否正常
                            ret = writePort(request, ref reply, 256, DelayTime_485);
                            // Only a reply of the right length and a good CRC clears the retry state;
                            // any other reply is retried like a timeout.
                            if ((ret == 256) && CRCStuff.checkCRC(ref reply, 256))
                            {
                                repetition = 0;
                                IsError = false;
                                // downcount adds only the records SaveDownloadData actually
                                // stored, so it can be lower than count.
                                downcount += SaveDownloadData(reply, trans);
                            }
                            else
                            {
                                IsError = true;
                            }
                            // Progress is updated after every attempt, including retries.
                            process.Process = i;
                        }
                        // The summary shows the device's total count next to the number actually
                        // stored.
                        process.Dispose();
                        MessageBox.Show("下载完成!共 " + count.ToString() +
                            "条记录 成功下载：" + downcount.ToString() + " 条记录",
                        "下载完成", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("设备通信超时请检查通信设置！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #endregion
            }
            else
            {
                MessageBox.Show("所选的设备不支持数据下载请重新选择RS485型设备", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 删除全部记录
        /// </summary>
       private void menu_DeleteData_Click(object sender, EventArgs e)
        {
            byte[] reply        = new byte[256];
            byte[] request      = new Byte[11];
            byte[] crc          = new Byte[2];

            if (listView1.SelectedItems == null)
            {
                return;
            }
            if (listView1.SelectedItems.Count <= 0)
            {
                return;
            }
            if (listView1.SelectedItems[0].Tag == null)
            {
                return;
            }
            Transducer trans = (Transducer)listView1.SelectedItems[0].Tag;
            if (trans.AddrType == Program.RS485_TYPE)
            {
                // Only RS485 devices are handled, and the user must confirm because the records
                // are erased on the device itself.
                if (MessageBox.Show("确认要删除远程设备上的记录吗?", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                    == DialogResult.No)
                {
                    return;
                }
                // Command frame: the device address, 0x06, bytes 0x00 0x23, then 0x00 0x01, with
                // the CRC of the first six bytes in bytes 6 and 7.
                request[0] = (Byte)trans.Param.Address;
                request[1] = 0x06;
                request[2] = 0x00;
                request[3] = 0x23;
                request[4] = 0x00;
                request[5] = 0x01;
                crc = CRCStuff.calculateCRC(ref request, 6);
                request[6] = crc[0];
                request[7] = crc[1];
                //写设备,判断设备是否正常
                int ret = writePort(request, ref reply, 8, DelayTime_485);
                // Success needs an 8-byte reply with a good CRC. A wrong length is reported as a
                // timeout, and an 8-byte reply with a bad CRC shows no message.
                if (ret == 8)
                {
                    if (CRCStuff.checkCRC(ref reply, 8))
                    {
                        MessageBox.Show("指令执行成功设备正在删除数据...！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("设备通信超时请检查通信设置！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("所选的设备不支持指令请重新选择RS485型设备", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }
}
