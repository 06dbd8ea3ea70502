/*
 * Shows and edits the program's system settings in a dialog whose tree on the left switches
 * between panels stacked on the same spot. The constructor gives each combo a default selection,
 * and ReadParam then copies Program.SysParam into the controls. On OK, WriteParam checks the page,
 * writes the page values back into Program.SysParam and saves them through FrmMain.SaveSysParam.
 * If WriteParam throws, its message is shown and the dialog stays open. Test buttons try the SMS
 * modem through sms.dll, e-mail through frmList.SendMail and the modem through
 * FrmMain.MainList.InitModem. The password button saves on its own, apart from OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZenmeFen;
using System.IO.Ports;
using System.IO;
using System.Runtime.InteropServices;    // 引用动态链接库命名空间

namespace ZenmeFen
{
    public partial class frmParamDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Collection date; WriteParam checks it against today only when comboBox1 is at index 1.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        /// <summary>
        /// When checked, collection runs on the fixed schedule; WriteParam then checks the date and
        /// start/end times, and stores the choice as Setting.Fixed.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        /// <summary>
        /// Index 0 is stored as Setting.OneDay = true; index 1 asks for a specific date in
        /// dateTimePicker1.
        /// </summary>
        private ComboBox comboBox1;
        private Label label7;
        private Label label8;
        private Label label5;
        private Label label6;
        private Label label4;
        private Label label3;
        /// <summary>
        /// End minute; numsH/numsM and numeH/numeM hold the start and end times joined as
        /// hour:minute text by WriteParam.
        /// </summary>
        private NumericUpDown numeM;
        private NumericUpDown numeH;
        private NumericUpDown numsM;
        private NumericUpDown numsH;
        private Label label9;
        private RadioButton radioButton2;
        /// <summary>
        /// Stored as Setting.HighFrequency through an Int16 cast.
        /// </summary>
        private NumericUpDown txtf;
        private TextBox txtPath;
        private Button btnPath;
        private Label label10;
        private Button btnOK;
        private Button btn_cancel;
        /// <summary>
        /// Alarm telephone text; btn_SmsTest_Click sends only to the first number found in it.
        /// </summary>
        private TextBox txt_alarmTel;
        private Label label11;
        private TextBox txt_smtp;
        private Label label12;
        private Label label13;
        private GroupBox groupBox2;
        private TextBox txt_mailpassword;
        private Label label14;
        private TextBox txt_email;
        private Label label15;
        private GroupBox groupBox1;
        private Button btn_testemail;
        /// <summary>
        /// Despite its name, this holds the SMTP port, stored as Setting.SmtpPort.
        /// </summary>
        private NumericUpDown num_smtpaddress;
        private Label label16;
        /// <summary>
        /// Sender address; the e-mail test uses it as both sender and receiver.
        /// </summary>
        private TextBox txtmailaddress;
        private CheckBox chk_password;
        /// <summary>
        /// Declared here, but no shown method reads or sets it.
        /// </summary>
        private CheckBox chk_autorun;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls, gives each combo a default selection, stacks the setting panels,
        /// then loads the stored settings over those defaults.
        /// </summary>
        public frmParamDlg()
        {
            // Must run first: every control field used below is null until the designer code
            // creates it.
            InitializeComponent();
            treeView1.ExpandAll();

            // A starting selection for each combo, so every combo has a value even before
            // ReadParam runs; ReadParam later replaces most of them with stored values.
            cmbstopbit.SelectedIndex = 0;
            cmbport.SelectedIndex = 0;
            cmbparity.SelectedIndex = 0;
            cmbhand.SelectedIndex = 0;
            cmbdatabit.SelectedIndex = 0;
            cmbbaudrate.SelectedIndex = 0;
            cmb_protocol.SelectedIndex = 0;

            cmb_Modem_baudrate.SelectedIndex = 0;
            cmb_Modem_databit.SelectedIndex = 0;
            cmb_Modem_protocol.SelectedIndex = 0;
            cmb_Modem_parity.SelectedIndex = 0;
            cmb_Modem_port.SelectedIndex = 0;
            cmb_protocol.SelectedIndex = 0;
            cmb_Modem_stopbit.SelectedIndex = 0;

            cmb_SmsBaud.SelectedIndex = 0;
            cmb_SmsDataBit.SelectedIndex = 0;
            cmb_SmsHank.SelectedIndex = 0;
            cmb_Smspar.SelectedIndex = 0;
            cmb_SmsStopBit.SelectedIndex = 0;
            // All pages share one position and size, so which page shows depends only on Visible,
            // which treeView1_AfterSelect switches.
            p_db.Location = new System.Drawing.Point(196, 51);
            p_485.Location = new System.Drawing.Point(196, 51);
            p_alarm.Location = new System.Drawing.Point(196, 51);
            p_base.Location = new System.Drawing.Point(196, 51);
            p_c.Location = new System.Drawing.Point(196, 51);
            p_pic.Location = new System.Drawing.Point(196, 51);
            p_scan.Location = new System.Drawing.Point(196, 51);
            p_modem.Location = new System.Drawing.Point(196, 51);
            p_param.Location = new System.Drawing.Point(196, 51);
            p_out.Location = new System.Drawing.Point(196, 51);
            p12.Location = new System.Drawing.Point(196, 51);

            // The RS485 page is the one shown when the dialog opens.
            p_db.Visible = false;
            p_485.Visible = true;
            p_modem.Visible = false;
            p_alarm.Visible = false;
            p_base.Visible = false;
            p_c.Visible = false;
            p_pic.Visible = false;
            p_scan.Visible = false;
            p_param.Visible = false;
            p_out.Visible = false;

           
            p_db.Size = new System.Drawing.Size(400, 302);
            p_485.Size = new System.Drawing.Size(400, 302);
            p_modem.Size = new System.Drawing.Size(400, 302);
            p_alarm.Size = new System.Drawing.Size(400, 302);
            p_base.Size = new System.Drawing.Size(400, 302);
            p_c.Size = new System.Drawing.Size(400, 302);
            p_pic.Size = new System.Drawing.Size(400, 302);
            p_scan.Size = new System.Drawing.Size(400, 302);
            p_param.Size = new System.Drawing.Size(400, 302);
            p_out.Size = new System.Drawing.Size(400, 302);
            p12.Size = new System.Drawing.Size(400, 302);

            // Default is index 0; ReadParam then sets it from Setting.OneDay.
            comboBox1.SelectedIndex = 0;
            columnar1.SetValue(25.9f, 68.8f);

            // Runs last so the stored values overwrite the defaults chosen above.
            ReadParam();
        }
        /// <summary>
        /// Each node's Tag holds the Panel that treeView1_AfterSelect shows.
        /// </summary>
        private TreeView treeView1;
        /// <summary>
        /// RS485 protocol, stored by its index rather than its text.
        /// </summary>
        private ComboBox cmb_protocol;
        private Label label33;
        private ComboBox cmbhand;
        private Label label34;
        private ComboBox cmbparity;
        private Label label35;
        private ComboBox cmbdatabit;
        private Label label36;
        private ComboBox cmbstopbit;
        private Label label37;
        private ComboBox cmbbaudrate;
        private Label label38;
        private ComboBox cmbport;
        private Label label39;
        /// <summary>
        /// The setting pages; each is shown when its tree node is selected.
        /// </summary>
        private Panel p_485;
        private Panel p_alarm;
        private Panel p_c;
        private Panel p_base;
        private Panel p_scan;
        private Panel p_pic;
        private Panel p_modem;
        /// <summary>
        /// Lists only the serial ports found on this computer, filled by FillPortLists.
        /// </summary>
        private ListBox listBox1;
        private Button btn_TestModem;
        /// <summary>
        /// Despite its name, its text holds a Handshake member name, read as Modem_Comm.Handshake.
        /// </summary>
        private ComboBox cmb_Modem_protocol;
        private Label label40;
        private ComboBox cmb_Modem_parity;
        private Label label41;
        private ComboBox cmb_Modem_databit;
        private Label label42;
        private ComboBox cmb_Modem_stopbit;
        private Label label43;
        private ComboBox cmb_Modem_baudrate;
        private Label label44;
        private ComboBox cmb_Modem_port;
        private Label label45;
        private Panel p_param;
        /// <summary>
        /// Humidity adjustment, stored as Param.Humi_Adjust.
        /// </summary>
        private NumericUpDown num_humi_adjust;
        private Label label46;
        private NumericUpDown num_temp_adjust;
        private Label label47;
        /// <summary>
        /// Humidity margin; added with num_h_abs_min to the lower humidity limit in WriteParam's
        /// range check.
        /// </summary>
        private NumericUpDown num_h_abs_max;
        private Label label48;
        /// <summary>
        /// Temperature margin; added with num_t_abs_min to the lower temperature limit in
        /// WriteParam's range check.
        /// </summary>
        private NumericUpDown num_t_abs_max;
        private Label label49;
        private NumericUpDown num_h_abs_min;
        private Label label50;
        private NumericUpDown num_t_abs_min;
        private Label label51;
        private Label label52;
        private Label label53;
        private Label label56;
        private Label label57;
        private Label label55;
        private CheckBox chk_downloadparam;
        private Panel p_db;
        private Button btn_DBInit;
        private Button btnBak;
        private CheckBox chk_sms;
        private CheckBox chk_restore;
        private CheckBox chk_Alarm;
        private Label label59;
        /// <summary>
        /// One control stored twice, as Param.DelayOutput and Setting.Delay_Out.
        /// </summary>
        private NumericUpDown num_delay_output;
        private Label label58;
        private NumericUpDown num_humimax_alarm;
        private NumericUpDown num_humimin_alarm;
        private NumericUpDown num_tempmax_alarm;
        private NumericUpDown num_tempmin_alarm;
        private CheckBox chk_checksms;
        private Panel p_out;
        private CheckBox chk_tempmax_out;
        /// <summary>
        /// Buzzer thresholds; each max must be above its min, as WriteParam checks.
        /// </summary>
        private NumericUpDown num_humi_maxring_val;
        private NumericUpDown num_temp_maxring_val;
        private Label label62;
        private NumericUpDown num_humi_minring_val;
        private Label label65;
        private NumericUpDown num_temp_minring_val;
        private Label label68;
        private Label label70;
        private CheckBox chk_humimin_out;
        private CheckBox chk_humimax_out;
        private CheckBox chk_tempmin_out;
        private Label label54;
        private NumericUpDown num_port;
        private Label label60;
        private GroupBox groupBox4;
        private CheckBox chk5433;
        private CheckBox chk5045;
        private CheckBox chk_485;
        private CheckBox chk_runnet;
        private CheckBox chk_checkmodem;
        /// <summary>
        /// When checked, the path in txt_DBPath is not required to exist.
        /// </summary>
        private CheckBox chk_useDefaultDB;
        private Button btn_SelectDB;
        private TextBox txt_DBPath;
        private GroupBox groupBox5;
        private Button btn_h_max_color;
        private Label label24;
        private Button btn_t_max_color;
        private Label label25;
        private Button btn_h_min_color;
        private Label label22;
        private Button btn_t_min_color;
        private Label label23;
        private Button btn_h_color;
        private Label label21;
        private Button btn_t_normal;
        private Label label20;
        private CheckBox chk_firsh;
        /// <summary>
        /// Preview that UpdatePreview repaints with the colours chosen on the page.
        /// </summary>
        private Columnar columnar1;
        private GroupBox groupBox3;
        private Button btn_back_color;
        private Label label27;
        private Button btn_frame_color;
        private Label label28;
        private Button btn_panel_color;
        private Label label26;
        private Button btn_font_color;
        private Label label29;
        private Button btn_setpw;
        private Label label18;
        private Label label17;
        /// <summary>
        /// RS485 scan address range; WriteParam needs max above min and stores both as bytes.
        /// </summary>
        private NumericUpDown rs485_max;
        private NumericUpDown rs485_min;
        private CheckBox chk_scanwifi;
        private CheckBox chk_scaneth;
        private CheckBox chk_scan485;
        /// <summary>
        /// The eight IP boxes are octets of the start (_s) and end (_e) addresses of the Ethernet
        /// scan range.
        /// </summary>
        private NumericUpDown num_IP4_e;
        private NumericUpDown num_IP3_e;
        private NumericUpDown num_IP1_e;
        private NumericUpDown num_IP2_e;
        private NumericUpDown num_IP4_s;
        private NumericUpDown num_IP3_s;
        private NumericUpDown num_IP1_s;
        private NumericUpDown num_IP2_s;
        private Label label30;
        private Label label19;
        private NumericUpDown num_wifi_e;
        private NumericUpDown num_wifi_s;
        private Label label31;
        private Label label32;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private RadioButton rdo_sql;
        /// <summary>
        /// Checked means Access; stored as Setting.DataBaseType = true.
        /// </summary>
        private RadioButton rdo_access;
        private Button btn_Attach;
        private Button btnTest;
        private ComboBox cmb_Logo_type;
        private TextBox txt_Password;
        private TextBox txt_UserName;
        private TextBox txt_Data_Name;
        private TextBox txt_SQL_Name;
        private Label label61;
        private Label label63;
        private Label label64;
        private Label label66;
        private Label label67;
        private Label label71;
        /// <summary>
        /// Alarm colour button; its BackColor is stored as Setting.AlarmColor.
        /// </summary>
        private Button btn_color;
        private Label label69;
        private NumericUpDown num_delay;
        private Button button1;
        private Panel p12;
        /// <summary>
        /// Same content as listBox1: the serial ports found on this computer.
        /// </summary>
        private ListBox listBox2;
        private Button button3;
        private ComboBox cmb_SmsHank;
        private Label label72;
        private ComboBox cmb_Smspar;
        private Label label73;
        private ComboBox cmb_SmsDataBit;
        private Label label74;
        private ComboBox cmb_SmsStopBit;
        private Label label75;
        private ComboBox cmb_SmsBaud;
        private Label label76;
        private ComboBox cmb_SmsPort;
        private Label label77;
        private Button btn_SmsTest;
        private Label label78;
        /// <summary>
        /// Text for the SMS test message; an empty box uses a default text.
        /// </summary>
        private MaskedTextBox maskedTextBox1;
        private Button btn_PortRef;
        private Button button2;
        private Button button4;
        private NumericUpDown num_CommDelay;
        private Label label79;

        #region DLL调用函数
        //为简化已知参数设置过程，设计包括了连接计算机的GSM Modem,该装置自动设置计算机窗口已知参数，
        // ***MobileType为引用参数，得到手机类型。
        [DllImport("sms.dll")]
        public static extern uint Sms_Connection(string CopyRight, uint Com_Port, uint Com_BaudRate, out string Mobile_Type, out string CopyRightToCOM);
        //断开手机连接
        [DllImport("sms.dll")]
        public static extern uint Sms_Disconnection();
        /// <summary>
        /// Returns 1 on success, the value btn_SmsTest_Click checks for.
        /// </summary>
        [DllImport("sms.dll")]
        public static extern uint Sms_Send(string Sms_TelNum, string Sms_Text);
	    #endregion
        /// <summary>
        /// 写参数
        /// </summary>
        private void WriteParam()
        {
            // The modem and the RS485 line cannot share one serial port, so an equal port name is
            // rejected before anything is stored.
            if (cmbport.Text == cmb_Modem_port.Text)
            {
                throw new Exception("调制解调器端口和通信端口不能重用请重新选择");
            }
            // The date and time checks apply only to the fixed schedule; otherwise these values
            // are stored without checks.
            if (radioButton1.Checked == true)
            {
                if (comboBox1.SelectedIndex == 1)
                {
                    // A specific collection date (index 1) must not lie in the past; today is
                    // allowed. Index 0 means every day, so no date check is made for it.
                    if (dateTimePicker1.Value.Date < DateTime.Today)
                    {
                        throw new Exception("选择的日期已经过期");
                    }
                }
                // Hour and minute are joined as text and parsed to a time on today's date; for
                // example, 8 and 30 give "8:30", which is 08:30 today.
                DateTime start = Convert.ToDateTime(numsH.Value + ":" + numsM.Value);
                DateTime end = Convert.ToDateTime(numeH.Value + ":" + numeM.Value);
                // Equal times are rejected too; for example, 08:30 to 08:30 throws.
                if (start >= end)
                {
                    throw new Exception("选择的开始时间不能大于结整时间");
                }
            }

            // Equal addresses are also rejected; for example, min 1 and max 1 throws.
            if (rs485_max.Value <= rs485_min.Value)
            {
                throw new Exception("RS485开始地址不能大于结束地址");
            }
            // IP limits are checked only when the Ethernet scan is on.
            if (chk_scaneth.Checked)
            {
                if (num_IP1_e.Value != num_IP1_s.Value || num_IP2_e.Value != num_IP2_s.Value || num_IP3_e.Value != num_IP3_s.Value)
                {
                    throw new Exception("请设置开始IP与结束IP在同一网段");
                }
                if (num_IP4_e.Value <= num_IP4_s.Value)
                {
                    throw new Exception("开始IP不能大于结束IP");
                }
            }
            if (!chk_scan485.Checked && !chk_scaneth.Checked && !chk_scanwifi.Checked)
            {
                throw new Exception("最少要扫描一种类型的设备");
            }

            // Equal buzzer values are rejected as well as inverted ones.
            if (num_temp_maxring_val.Value <= num_temp_minring_val.Value)
            {
                throw new Exception("高温报警值不能小于或等于低温报警值");
            }
            if (num_humi_maxring_val.Value <= num_humi_minring_val.Value)
            {
                throw new Exception("高湿报警值不能小于或等于低湿报警值");
            }
            // The upper limit must exceed the lower limit plus both margins; for example, with min
            // 10 and margins 2 and 3 the max must be above 15, so 15 throws.
            if (num_tempmax_alarm.Value <= num_tempmin_alarm.Value+num_t_abs_max.Value+num_t_abs_min.Value)
            {
                throw new Exception("温度上限值不能小于下限值+回差值");
            }
            if (num_humimax_alarm.Value <= num_humimin_alarm.Value + num_h_abs_max.Value + num_h_abs_min.Value)
            {
                throw new Exception("湿度上限值不能小于下限值+回差值");
            }
            if (num_port.Value < 0)
            {
                throw new Exception("扫描网络端口错误");
            }
            // The file is required to exist only when the default database is not used; the path
            // is stored either way.
            if (this.chk_useDefaultDB.Checked == false)
            {
                if (File.Exists(this.txt_DBPath.Text) == false)
                {
                    throw new Exception("指定的数据库文不存在");
                }
            }
            // From here on, each line writes a page value into Program.SysParam. A parse error
            // below throws after the lines before it have already been assigned in memory, and
            // SaveSysParam is then not reached.
            Program.SysParam.Setting.DefaultDataBase = this.chk_useDefaultDB.Checked;
            Program.SysParam.Setting.DataBasePath = this.txt_DBPath.Text;
            if (this.rdo_access.Checked == true) Program.SysParam.Setting.DataBaseType = true;
            else Program.SysParam.Setting.DataBaseType = false;
            // Stored by index, so -1 is kept if nothing is selected.
            Program.SysParam.Setting.LogoDataType = cmb_Logo_type.SelectedIndex;
            Program.SysParam.Setting.SQLObjectName = this.txt_SQL_Name.Text;
            Program.SysParam.Setting.SQLName = this.txt_Data_Name.Text;
            Program.SysParam.Setting.SQLPassword = this.txt_Password.Text;
            Program.SysParam.Setting.SQLUserName = this.txt_UserName.Text;

            // Convert.ToInt32 throws on text that is not a number; btnOK_Click shows that message.
            Program.SysParam.CommunicationInfo.RS485_Comm.Baudrate = Convert.ToInt32(cmbbaudrate.Text);
            Program.SysParam.CommunicationInfo.RS485_Comm.DataBit = Convert.ToInt32(cmbdatabit.Text);
            // Enum.Parse needs the text to be a member name such as "None" or "Even"; these are
            // the names ReadComm writes back with ToString.
            Program.SysParam.CommunicationInfo.RS485_Comm.Parity = (Parity)Enum.Parse(typeof(Parity), cmbparity.Text);
            Program.SysParam.CommunicationInfo.RS485_Comm.PortName = cmbport.Text;
            Program.SysParam.CommunicationInfo.RS485_Comm.Protocol = cmb_protocol.SelectedIndex;
            Program.SysParam.CommunicationInfo.RS485_Comm.StopBit = (StopBits)Enum.Parse(typeof(StopBits), cmbstopbit.Text);
            Program.SysParam.CommunicationInfo.RS485_Comm.Handshake = (Handshake)Enum.Parse(typeof(Handshake), cmbhand.Text);

            // Modem_Comm.Protocol is not written here, so the stored value is kept;
            // btn_TestModem_Click copies it from there.
            Program.SysParam.CommunicationInfo.Modem_Comm.Baudrate = Convert.ToInt32(cmb_Modem_baudrate.Text);
            Program.SysParam.CommunicationInfo.Modem_Comm.DataBit = Convert.ToInt32(cmb_Modem_databit.Text);
            Program.SysParam.CommunicationInfo.Modem_Comm.Parity = (Parity)Enum.Parse(typeof(Parity), cmb_Modem_parity.Text);
            Program.SysParam.CommunicationInfo.Modem_Comm.PortName = cmb_Modem_port.Text;
            Program.SysParam.CommunicationInfo.Modem_Comm.Handshake = (Handshake)Enum.Parse(typeof(Handshake), cmb_Modem_protocol.Text);
            Program.SysParam.CommunicationInfo.Modem_Comm.StopBit = (StopBits)Enum.Parse(typeof(StopBits), cmb_Modem_stopbit.Text);

            Program.SysParam.CommunicationInfo.SmsComm.Baudrate = Convert.ToInt32(cmb_SmsBaud.Text);
            Program.SysParam.CommunicationInfo.SmsComm.DataBit = Convert.ToInt32(cmb_SmsDataBit.Text);
            Program.SysParam.CommunicationInfo.SmsComm.Parity = (Parity)Enum.Parse(typeof(Parity), cmb_Smspar.Text);
            Program.SysParam.CommunicationInfo.SmsComm.PortName = cmb_SmsPort.Text;
            Program.SysParam.CommunicationInfo.SmsComm.Handshake = (Handshake)Enum.Parse(typeof(Handshake), cmb_SmsHank.Text);
            Program.SysParam.CommunicationInfo.SmsComm.StopBit = (StopBits)Enum.Parse(typeof(StopBits), cmb_SmsStopBit.Text);

            // Each colour is the BackColor of its button, which ColorButton_Click sets.
            Program.SysParam.GdiInfo.Back_color = btn_back_color.BackColor;
            Program.SysParam.GdiInfo.Frame_color = btn_frame_color.BackColor;
            Program.SysParam.GdiInfo.H_max_alarm_color = btn_h_max_color.BackColor;
            Program.SysParam.GdiInfo.H_min_alarm_color = btn_h_min_color.BackColor;
            Program.SysParam.GdiInfo.T_max_alarm_color = btn_t_max_color.BackColor;
            Program.SysParam.GdiInfo.T_min_alarm_color = btn_t_min_color.BackColor;
            Program.SysParam.GdiInfo.H_normal_color = btn_h_color.BackColor;
            Program.SysParam.GdiInfo.T_normal_color = btn_t_normal.BackColor;
            Program.SysParam.GdiInfo.FontColor = btn_font_color.BackColor;
            Program.SysParam.GdiInfo.Flashing = chk_firsh.Checked;
            Program.SysParam.GdiInfo.Panel_color = btn_panel_color.BackColor;

            Program.SysParam.Setting.SoundPath = txtPath.Text;
            Program.SysParam.Setting.AlarmTel = txt_alarmTel.Text;

            Program.SysParam.Setting.SmtpAddress = txt_smtp.Text;
            Program.SysParam.Setting.Password = txt_mailpassword.Text;
            Program.SysParam.Setting.User = txt_email.Text;
            Program.SysParam.Setting.EmailAddress = txtmailaddress.Text;
            // Explicit decimal to integer casts like this throw OverflowException when the value
            // does not fit.
            Program.SysParam.Setting.SmtpPort = (uint)num_smtpaddress.Value;

            Program.SysParam.Setting.ScanRSDrv = chk_scan485.Checked;
            Program.SysParam.Setting.ScanWifiDrv = chk_scanwifi.Checked;
            Program.SysParam.Setting.ScanEthDrv = chk_scaneth.Checked;

            Program.SysParam.Setting.Downparam = chk_downloadparam.Checked;

            // Packs the four octets into one int through IPAddress.ByteToInt; ReadParam unpacks it
            // with IP_1 to IP_4.
            Program.SysParam.Setting.IpAddr_s = IPAddress.ByteToInt((byte)(num_IP1_s.Value), (byte)(num_IP2_s.Value), (byte)(num_IP3_s.Value), (byte)(num_IP4_s.Value));
            Program.SysParam.Setting.IpAddr_e = IPAddress.ByteToInt((byte)(num_IP1_e.Value), (byte)(num_IP2_e.Value), (byte)(num_IP3_e.Value), (byte)(num_IP4_e.Value));
            // Decimal to byte casts throw OverflowException above 255, so the control range bounds
            // these addresses.
            Program.SysParam.Setting.Rs485Addr_end = (byte)(rs485_max.Value);
            Program.SysParam.Setting.Rs485Addr_start = (byte)(rs485_min.Value);
            Program.SysParam.Setting.ScanPort = (int)num_port.Value;

            Program.SysParam.Setting.Collector5045 = chk5045.Checked;
            Program.SysParam.Setting.Collector5433 = chk5433.Checked;
            Program.SysParam.Setting.Collector5485 = chk_485.Checked;

            // Buzzer thresholds and on/off flags go into the device parameter block Setting.Param.
            Program.SysParam.Setting.Param.HumiBuzzerVal_Max = (float)num_humi_maxring_val.Value;
            Program.SysParam.Setting.Param.HumiBuzzerVal_Min = (float)num_humi_minring_val.Value;
            Program.SysParam.Setting.Param.TempBuzzerVal_Max = (float)num_temp_maxring_val.Value;
            Program.SysParam.Setting.Param.TempBuzzerVal_Min = (float)num_temp_minring_val.Value;
            Program.SysParam.Setting.Param.HumiBuzzerCtl_Max = chk_humimax_out.Checked;
            Program.SysParam.Setting.Param.HumiBuzzerCtl_Min = chk_humimin_out.Checked;
            Program.SysParam.Setting.Param.TempBuzzerCtl_Max = chk_tempmax_out.Checked;
            Program.SysParam.Setting.Param.TempBuzzerCtl_Min = chk_tempmin_out.Checked;
            Program.SysParam.Setting.Param.DelayOutput = (ushort)num_delay_output.Value;
            Program.SysParam.Setting.Netsrv =  chk_runnet.Checked;
            Program.SysParam.Setting.Checksms = chk_checksms.Checked;
            Program.SysParam.Setting.Checkmodem = chk_checkmodem.Checked;
            Program.SysParam.Setting.Passwordcheck = chk_password.Checked;
            Program.SysParam.Setting.ScanDelay = (int)num_delay.Value;
            Program.SysParam.Setting.AlarmColor = this.btn_color.BackColor;

            // Communication delay as a whole number from the control.
            Program.SysParam.Setting.CommDelay = (int)this.num_CommDelay.Value;

            // Adjustments, margins and alarm limits are stored as float; ReadParam reads them back
            // through the float SetNum overload.
            Program.SysParam.Setting.Param.Temp_Adjust = (float)num_temp_adjust.Value;
            Program.SysParam.Setting.Param.Humi_Adjust = (float)num_humi_adjust.Value;
            Program.SysParam.Setting.Param.Humi_Error_Max = (float)num_h_abs_max.Value;
            Program.SysParam.Setting.Param.Humi_Error_Min = (float)num_h_abs_min.Value;
            Program.SysParam.Setting.Param.Temp_Error_Max = (float)num_t_abs_max.Value;
            Program.SysParam.Setting.Param.Temp_Error_Min = (float)num_t_abs_min.Value;
            Program.SysParam.Setting.Param.TempAlarmMax = (float)num_tempmax_alarm.Value;
            Program.SysParam.Setting.Param.TempAlarmMin = (float)num_tempmin_alarm.Value;
            Program.SysParam.Setting.Param.HumiAlarmMax = (float)num_humimax_alarm.Value;
            Program.SysParam.Setting.Param.HumiAlarmMin = (float)num_humimin_alarm.Value;
            Program.SysParam.Setting.Delay_Out = (byte)num_delay_output.Value;
            Program.SysParam.Setting.HighFrequency = (Int16)txtf.Value;
            // The radio choice becomes a bool; ReadParam sets both radios from it.
            if (radioButton1.Checked == true) Program.SysParam.Setting.Fixed = true;
            else Program.SysParam.Setting.Fixed = false;
            if (comboBox1.SelectedIndex == 0) Program.SysParam.Setting.OneDay = true;
            else Program.SysParam.Setting.OneDay = false;
            // The date is stored even when it is not used by the schedule.
            Program.SysParam.Setting.CollectionDate = dateTimePicker1.Value;
            Program.SysParam.Setting.sHour = (Int16)numsH.Value;
            Program.SysParam.Setting.sMinute = (Int16)numsM.Value;
            Program.SysParam.Setting.eHour = (Int16)numeH.Value;
            Program.SysParam.Setting.eMinute = (Int16)numeM.Value;
            // Persists the whole SysParam; any exception from it also reaches btnOK_Click, and the
            // dialog stays open.
            FrmMain.SaveSysParam(Program.SysParam);
        }

        /// <summary>
        /// 读参数: the mirror of WriteParam. Every control WriteParam reads is filled from
        /// Program.SysParam, so OK without changes stores the same values.
        /// </summary>
        private void ReadParam()
        {
            // Local aliases for the parts of Program.SysParam read below.
            Module.Setting set = Program.SysParam.Setting;
            // A missing Param block is read as a fresh Param, so its fields show whatever defaults
            // a new Param has.
            Module.Param par = set.Param ?? new Module.Param();
            Module.CommunicationInfo comm = Program.SysParam.CommunicationInfo;
            Module.GDI_Info gdi = Program.SysParam.GdiInfo;

            chk_useDefaultDB.Checked = set.DefaultDataBase;
            txt_DBPath.Text = set.DataBasePath;
            // Both radios are set, so the page matches the stored bool whichever radio was checked
            // before.
            rdo_access.Checked = set.DataBaseType;
            rdo_sql.Checked = !set.DataBaseType;
            // An index outside the list leaves the constructor's default selection.
            SelectIndex(cmb_Logo_type, set.LogoDataType);
            txt_SQL_Name.Text = set.SQLObjectName;
            txt_Data_Name.Text = set.SQLName;
            txt_Password.Text = set.SQLPassword;
            txt_UserName.Text = set.SQLUserName;

            // The port, baud, data bit, parity, stop bit and handshake are matched by text, the
            // same text WriteParam parses.
            ReadComm(comm.RS485_Comm, cmbport, cmbbaudrate, cmbdatabit, cmbparity, cmbstopbit, cmbhand);
            SelectIndex(cmb_protocol, comm.RS485_Comm.Protocol);
            // WriteParam reads the modem handshake from cmb_Modem_protocol.
            ReadComm(comm.Modem_Comm, cmb_Modem_port, cmb_Modem_baudrate, cmb_Modem_databit, cmb_Modem_parity, cmb_Modem_stopbit, cmb_Modem_protocol);
            ReadComm(comm.SmsComm, cmb_SmsPort, cmb_SmsBaud, cmb_SmsDataBit, cmb_Smspar, cmb_SmsStopBit, cmb_SmsHank);

            btn_back_color.BackColor = gdi.Back_color;
            btn_frame_color.BackColor = gdi.Frame_color;
            btn_h_max_color.BackColor = gdi.H_max_alarm_color;
            btn_h_min_color.BackColor = gdi.H_min_alarm_color;
            btn_t_max_color.BackColor = gdi.T_max_alarm_color;
            btn_t_min_color.BackColor = gdi.T_min_alarm_color;
            btn_h_color.BackColor = gdi.H_normal_color;
            btn_t_normal.BackColor = gdi.T_normal_color;
            btn_font_color.BackColor = gdi.FontColor;
            chk_firsh.Checked = gdi.Flashing;
            btn_panel_color.BackColor = gdi.Panel_color;
            // Runs after all colour buttons are set, so the preview shows the stored colours.
            UpdatePreview();

            txtPath.Text = set.SoundPath;
            txt_alarmTel.Text = set.AlarmTel;

            txt_smtp.Text = set.SmtpAddress;
            txt_mailpassword.Text = set.Password;
            txt_email.Text = set.User;
            txtmailaddress.Text = set.EmailAddress;
            // The uint port goes through the long overload of SetNum and is clamped to the control
            // range.
            SetNum(num_smtpaddress, set.SmtpPort);

            chk_scan485.Checked = set.ScanRSDrv;
            chk_scanwifi.Checked = set.ScanWifiDrv;
            chk_scaneth.Checked = set.ScanEthDrv;

            chk_downloadparam.Checked = set.Downparam;

            // First octet in the high byte, as IPAddress.ByteToInt packs it.
            SetNum(num_IP1_s, IPAddress.IP_1(set.IpAddr_s));
            SetNum(num_IP2_s, IPAddress.IP_2(set.IpAddr_s));
            SetNum(num_IP3_s, IPAddress.IP_3(set.IpAddr_s));
            SetNum(num_IP4_s, IPAddress.IP_4(set.IpAddr_s));
            SetNum(num_IP1_e, IPAddress.IP_1(set.IpAddr_e));
            SetNum(num_IP2_e, IPAddress.IP_2(set.IpAddr_e));
            SetNum(num_IP3_e, IPAddress.IP_3(set.IpAddr_e));
            SetNum(num_IP4_e, IPAddress.IP_4(set.IpAddr_e));
            // Byte addresses use the long overload; values outside the control range are clamped.
            SetNum(rs485_max, set.Rs485Addr_end);
            SetNum(rs485_min, set.Rs485Addr_start);
            SetNum(num_port, set.ScanPort);

            chk5045.Checked = set.Collector5045;
            chk5433.Checked = set.Collector5433;
            chk_485.Checked = set.Collector5485;

            // Float values use the float overload, which also maps NaN to Minimum.
            SetNum(num_humi_maxring_val, par.HumiBuzzerVal_Max);
            SetNum(num_humi_minring_val, par.HumiBuzzerVal_Min);
            SetNum(num_temp_maxring_val, par.TempBuzzerVal_Max);
            SetNum(num_temp_minring_val, par.TempBuzzerVal_Min);
            chk_humimax_out.Checked = par.HumiBuzzerCtl_Max;
            chk_humimin_out.Checked = par.HumiBuzzerCtl_Min;
            chk_tempmax_out.Checked = par.TempBuzzerCtl_Max;
            chk_tempmin_out.Checked = par.TempBuzzerCtl_Min;
            // WriteParam stores this one control both as Param.DelayOutput and as
            // Setting.Delay_Out; the device default is read back.
            SetNum(num_delay_output, par.DelayOutput);
            chk_runnet.Checked = set.Netsrv;
            chk_checksms.Checked = set.Checksms;
            chk_checkmodem.Checked = set.Checkmodem;
            chk_password.Checked = set.Passwordcheck;
            // Scan delay as stored; clamped to the control range.
            SetNum(num_delay, set.ScanDelay);
            btn_color.BackColor = set.AlarmColor;

            SetNum(num_CommDelay, set.CommDelay);

            SetNum(num_temp_adjust, par.Temp_Adjust);
            SetNum(num_humi_adjust, par.Humi_Adjust);
            SetNum(num_h_abs_max, par.Humi_Error_Max);
            SetNum(num_h_abs_min, par.Humi_Error_Min);
            SetNum(num_t_abs_max, par.Temp_Error_Max);
            SetNum(num_t_abs_min, par.Temp_Error_Min);
            SetNum(num_tempmax_alarm, par.TempAlarmMax);
            SetNum(num_tempmin_alarm, par.TempAlarmMin);
            SetNum(num_humimax_alarm, par.HumiAlarmMax);
            SetNum(num_humimin_alarm, par.HumiAlarmMin);
            SetNum(txtf, set.HighFrequency);
            radioButton1.Checked = set.Fixed;
            radioButton2.Checked = !set.Fixed;
            // Reverses WriteParam's mapping: OneDay true gives index 0, false gives index 1.
            comboBox1.SelectedIndex = set.OneDay ? 0 : 1;
            DateTime date = set.CollectionDate;
            // DateTimePicker.Value throws outside MinDate..MaxDate, so the date is clamped first;
            // an unset DateTime in year 1 becomes MinDate.
            if (date < dateTimePicker1.MinDate) date = dateTimePicker1.MinDate;
            if (date > dateTimePicker1.MaxDate) date = dateTimePicker1.MaxDate;
            dateTimePicker1.Value = date;
            // Int16 hours and minutes go through the long overload.
            SetNum(numsH, set.sHour);
            SetNum(numsM, set.sMinute);
            SetNum(numeH, set.eHour);
            SetNum(numeM, set.eMinute);
        }

        #region 读参数辅助
        /// <summary>
        /// Shows one stored serial setting in its six combos; a null setting leaves all six as they
        /// are. Enum values are shown by their ToString names, for example Parity.None as "None"
        /// and StopBits.One as "One", which Enum.Parse in WriteParam reads back.
        /// </summary>
        private static void ReadComm(Module.CommBase comm, ComboBox port, ComboBox baud, ComboBox dataBit, ComboBox parity, ComboBox stopBit, ComboBox handshake)
        {
            if (comm == null) return;
            SelectText(port, comm.PortName);
            SelectText(baud, comm.Baudrate.ToString());
            SelectText(dataBit, comm.DataBit.ToString());
            SelectText(parity, comm.Parity.ToString());
            SelectText(stopBit, comm.StopBit.ToString());
            SelectText(handshake, comm.Handshake.ToString());
        }

        /// <summary>
        /// Selects the item whose text equals text exactly (case matters for device paths); a
        /// value not in the list is added, so every stored value can be shown and saved again.
        /// </summary>
        private static void SelectText(ComboBox combo, string text)
        {
            // A missing value clears the selection instead of adding an empty item.
            if (string.IsNullOrEmpty(text))
            {
                combo.SelectedIndex = -1;
                // A DropDownList combo has no free text to clear; other styles would keep showing
                // the old text.
                if (combo.DropDownStyle != ComboBoxStyle.DropDownList) combo.Text = "";
                return;
            }
            int index = -1;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                // Ordinal comparison: "com3" does not match "COM3" and is added as its own item.
                if (string.Equals(combo.Items[i].ToString(), text, StringComparison.Ordinal))
                {
                    index = i;
                    break;
                }
            }
            // Items.Add returns the index of the new item; for example, "COM7" with the list COM1,
            // COM3 is appended at index 2 and selected.
            if (index < 0) index = combo.Items.Add(text);
            combo.SelectedIndex = index;
        }

        /// <summary>An index outside the list (other than -1) keeps the current selection.</summary>
        private static void SelectIndex(ComboBox combo, int index)
        {
            // -1 is allowed and clears the selection.
            if (index >= -1 && index < combo.Items.Count) combo.SelectedIndex = index;
        }

        /// <summary>Values outside Minimum..Maximum are clamped only so that Value does not throw.</summary>
        private static void SetNum(NumericUpDown num, long value)
        {
            // For example, Minimum 0, Maximum 255 and value 300 give 255; -5 gives 0.
            if (value < num.Minimum) num.Value = num.Minimum;
            else if (value > num.Maximum) num.Value = num.Maximum;
            else num.Value = value;
        }

        /// <summary>
        /// Float version of the clamp. NaN fails every comparison, so without the IsNaN test it
        /// would reach the decimal cast, which throws.
        /// </summary>
        private static void SetNum(NumericUpDown num, float value)
        {
            // Bounds are compared as float; for example, 150.5 with Maximum 100 gives 100.
            if (float.IsNaN(value) || value < (float)num.Minimum) num.Value = num.Minimum;
            else if (value > (float)num.Maximum) num.Value = num.Maximum;
            else num.Value = (decimal)value;
        }

        /// <summary>
        /// Fills the three port combos with the serial ports of this computer plus the stored
        /// port names, keeping each combo's text; the two list boxes show the ports found.
        /// </summary>
        private void FillPortLists()
        {
            // Ports found on this computer, without empty names or duplicates.
            List<string> found = new List<string>();
            try
            {
                foreach (string name in SerialPort.GetPortNames())
                {
                    if (!string.IsNullOrEmpty(name) && !found.Contains(name)) found.Add(name);
                }
            }
            catch (Exception)
            {
                // No port list (e.g. no permission): the stored names are still offered.
            }
            // Ordinal sort compares character by character, so "COM10" comes before "COM2".
            found.Sort(StringComparer.Ordinal);

            // Stored port names that were not found are appended after the sorted found ports, so
            // a saved port is still offered when its device is absent.
            List<string> names = new List<string>(found);
            Module.CommunicationInfo comm = Program.SysParam == null ? null : Program.SysParam.CommunicationInfo;
            if (comm != null)
            {
                foreach (Module.CommBase c in new Module.CommBase[] { comm.RS485_Comm, comm.Modem_Comm, comm.SmsComm })
                {
                    if (c != null && !string.IsNullOrEmpty(c.PortName) && !names.Contains(c.PortName)) names.Add(c.PortName);
                }
            }
            // The constructor selects index 0 of the port combos, so the list is never empty.
            if (names.Count == 0) names.Add("COM1");

            foreach (ComboBox combo in new ComboBox[] { cmbport, cmb_Modem_port, cmb_SmsPort })
            {
                // The text is kept before Clear resets the selection; SelectText then reselects
                // it, or adds it back if it is not in the new list.
                string text = combo.Text;
                // BeginUpdate/EndUpdate stop the combo from redrawing for each added item.
                combo.BeginUpdate();
                combo.Items.Clear();
                combo.Items.AddRange(names.ToArray());
                combo.EndUpdate();
                SelectText(combo, text);
            }
            // The list boxes show only the found ports, not the stored names added above.
            foreach (ListBox list in new ListBox[] { listBox1, listBox2 })
            {
                list.Items.Clear();
                list.Items.AddRange(found.ToArray());
            }
        }

        /// <summary>Shows the colours of the page in the columnar1 preview.</summary>
        private void UpdatePreview()
        {
            // The preview is built from the buttons, not from Program.SysParam, so unsaved colour
            // choices show at once.
            Module.GDI_Info info = new Module.GDI_Info();
            info.Back_color = btn_back_color.BackColor;
            info.Frame_color = btn_frame_color.BackColor;
            info.H_max_alarm_color = btn_h_max_color.BackColor;
            info.H_min_alarm_color = btn_h_min_color.BackColor;
            info.T_max_alarm_color = btn_t_max_color.BackColor;
            info.T_min_alarm_color = btn_t_min_color.BackColor;
            info.H_normal_color = btn_h_color.BackColor;
            info.T_normal_color = btn_t_normal.BackColor;
            info.FontColor = btn_font_color.BackColor;
            info.Panel_color = btn_panel_color.BackColor;
            info.Flashing = chk_firsh.Checked;
            columnar1.ColorInfo = info;
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Switches the visible page to the panel held in the selected node's Tag.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node whose Tag is not a Panel leaves the current page showing.
            Panel page = e.Node == null ? null : e.Node.Tag as Panel;
            if (page == null) return;
            foreach (Panel p in Pages)
            {
                // The matching panel is shown and every other panel in Pages is hidden.
                p.Visible = p == page;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // WriteParam throws with a readable message for each rule it checks, and for parse
                // or save errors.
                WriteParam();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here keeps the dialog open with the user's edits, so they can be
                // corrected.
                return;
            }
            // DialogResult is set before Close, so the caller sees OK only after a successful
            // save.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Nothing from the page is written, but a password already set with btn_setpw has been
            // saved and stays saved.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            // The using block disposes the file dialog after it closes.
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "选择报警声音";
                dlg.Filter = "声音文件 (*.wav)|*.wav|所有文件 (*.*)|*.*";
                // The current file is preselected only if it exists.
                if (File.Exists(txtPath.Text)) dlg.FileName = txtPath.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK) txtPath.Text = dlg.FileName;
            }
        }

        private void btn_SelectDB_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "选择数据库文件";
                dlg.Filter = "Access 数据库 (*.mdb)|*.mdb|所有文件 (*.*)|*.*";
                // Like the sound file, the current database path is preselected only if it exists.
                if (File.Exists(txt_DBPath.Text)) dlg.FileName = txt_DBPath.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK) txt_DBPath.Text = dlg.FileName;
            }
        }

        /// <summary>btn_color and the ten GDI colour buttons: the chosen colour becomes the BackColor.</summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // The cast needs sender to be a Button, as it is for each button this handler is wired
            // to.
            Button button = (Button)sender;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = button.BackColor;
                dlg.FullOpen = true;
                // Cancelling leaves the colour as it was and skips the preview update.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                button.BackColor = dlg.Color;
            }
            // Refreshes the preview after any colour change, including btn_color.
            UpdatePreview();
        }

        private void btn_PortRef_Click(object sender, EventArgs e)
        {
            // Scans the serial ports again and refills the three port combos and the two lists.
            FillPortLists();
        }

        /// <summary>
        /// The only place the system password is set: asked twice, then saved at once.
        /// </summary>
        private void btn_setpw_Click(object sender, EventArgs e)
        {
            // A stored password must be given before it can be changed.
            if (!string.IsNullOrEmpty(Program.SysParam.Setting.SysPassword))
            {
                // frmPassword must return OK before a new password can be entered.
                using (frmPassword pass = new frmPassword())
                {
                    if (pass.ShowDialog() != DialogResult.OK) return;
                }
            }
            string first = AskPassword("请输入新密码:");
            // null means the box was cancelled; an empty string means it was confirmed with
            // nothing typed.
            if (first == null) return;
            if (first.Length == 0)
            {
                MessageBox.Show("密码不能为空！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string second = AskPassword("请再次输入新密码:");
            if (second == null) return;
            // Ordinal comparison, so the two entries must match exactly, including case.
            if (!string.Equals(first, second, StringComparison.Ordinal))
            {
                MessageBox.Show("两次输入的密码不一致！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // Only the password is new in memory; the page's other edits are not in SysParam
                // yet, because WriteParam has not run.
                Program.SysParam.Setting.SysPassword = first;
                FrmMain.SaveSysParam(Program.SysParam);
                MessageBox.Show("系统密码已设置。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // If the save fails, the new password is still set in memory and is written by the
                // next successful save.
                MessageBox.Show("保存密码失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>A small password box built in code; null when cancelled.</summary>
        private string AskPassword(string prompt)
        {
            // The using block disposes the form and its child controls; box.Text is read by the
            // return below before the disposal happens.
            using (Form form = new Form())
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 12);
                label.Text = prompt;
                TextBox box = new TextBox();
                box.Location = new Point(12, 34);
                box.Width = 236;
                box.PasswordChar = '*';
                Button ok = new Button();
                ok.Text = "确定";
                // A button with a DialogResult closes the modal form and becomes its result.
                ok.DialogResult = DialogResult.OK;
                ok.Location = new Point(92, 66);
                Button cancel = new Button();
                cancel.Text = "取消";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.Location = new Point(173, 66);
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                // Enter presses OK and Escape presses Cancel.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Text = "设置系统密码";
                form.ClientSize = new Size(260, 100);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                // Owned by this dialog, so it centres on it; the typed text is returned only for
                // OK.
                return form.ShowDialog(this) == DialogResult.OK ? box.Text : null;
            }
        }

        /// <summary>
        /// Sends a test message through sms.dll with the port and baud rate on the page, to the
        /// first number in the alarm telephone box.
        /// </summary>
        private void btn_SmsTest_Click(object sender, EventArgs e)
        {
            // The port number is taken from the trailing digits; for example, "COM3" gives 3 and
            // "COM12 " gives 12, while a name that does not end in digits is rejected.
            Match match = Regex.Match(cmb_SmsPort.Text, @"(\d+)\s*$");
            uint com;
            // TryParse also rejects digit strings too long for a uint.
            if (!match.Success || !uint.TryParse(match.Groups[1].Value, out com))
            {
                MessageBox.Show("短信猫端口名称必须以端口号结尾，例如 COM3。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            uint baud;
            if (!uint.TryParse(cmb_SmsBaud.Text, out baud))
            {
                MessageBox.Show("波特率无效。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string tel = "";
            // Splits on ASCII and full-width commas and semicolons, and on spaces; for example,
            // ";A;B" gives "A".
            foreach (string part in txt_alarmTel.Text.Split(new char[] { ',', ';', '，', '；', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                tel = part.Trim();
                break;
            }
            if (tel.Length == 0)
            {
                MessageBox.Show("请先在报警页填写报警电话。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string text = maskedTextBox1.Text.Trim();
            // An empty message box falls back to a fixed test text.
            if (text.Length == 0) text = "短信猫测试";

            // The wait cursor is reset by the finally block below, even on the early returns
            // inside this try.
            Cursor = Cursors.WaitCursor;
            try
            {
                string mobileType, copyRight;
                // Connection result 1 is treated as success; any other value stops the test.
                if (Sms_Connection("", com, baud, out mobileType, out copyRight) != 1)
                {
                    MessageBox.Show("短信猫连接失败。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                uint sent;
                // Disconnects after the send even if Sms_Send throws.
                try
                {
                    sent = Sms_Send(tel, text);
                }
                finally
                {
                    Sms_Disconnection();
                }
                // Only a send result of 1 is reported as success.
                if (sent == 1)
                    MessageBox.Show("测试短信已发送到 " + tel + "。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("测试短信发送失败。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (DllNotFoundException)
            {
                // Raised on the first call into sms.dll when the library cannot be loaded.
                MessageBox.Show("找不到短信组件 sms.dll，无法测试短信猫。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (EntryPointNotFoundException)
            {
                // Raised when sms.dll loads but lacks one of the imported functions.
                MessageBox.Show("短信组件 sms.dll 版本不符，无法测试短信猫。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("短信猫测试失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sends "测试邮件" from and to the address on the page through frmList.SendMail, which
        /// uses the SMTP server, port and account saved in Program.SysParam, not the page's.
        /// </summary>
        private void btn_testemail_Click(object sender, EventArgs e)
        {
            // The trimmed address is both sender and receiver.
            string address = txtmailaddress.Text.Trim();
            if (address.Length == 0)
            {
                MessageBox.Show("请先填写发件人地址。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // MailMessage throws for text that is not a valid address, which the catch below
                // shows.
                using (System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(address, address, "测试邮件", "测试邮件"))
                {
                    // UTF-8 so the Chinese subject and body survive sending.
                    mail.SubjectEncoding = System.Text.Encoding.UTF8;
                    mail.BodyEncoding = System.Text.Encoding.UTF8;
                    // frmList.SendMail reports its outcome as a SendMailResult; only Success
                    // counts as sent.
                    if (frmList.SendMail(mail) == SendMailResult.Success)
                        MessageBox.Show("测试邮件已发送到 " + address + "。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("测试邮件发送失败。\n发送使用已保存的SMTP服务器、端口和账号；修改这些设置后请先按确定保存。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("测试邮件发送失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>Opens the modem with the settings on the page; InitModem shows its own messages.</summary>
        private void btn_TestModem_Click(object sender, EventArgs e)
        {
            // The test runs through the main window's list, which must exist first.
            if (FrmMain.MainList == null)
            {
                MessageBox.Show("主窗口尚未就绪，无法测试调制解调器。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The settings are taken from the page, so unsaved values can be tested before
                // pressing OK.
                Module.CommBase comm = new Module.CommBase();
                comm.PortName = cmb_Modem_port.Text;
                // Parse errors here reach the catch below before the wait cursor is set.
                comm.Baudrate = Convert.ToInt32(cmb_Modem_baudrate.Text);
                comm.DataBit = Convert.ToInt32(cmb_Modem_databit.Text);
                comm.Parity = (Parity)Enum.Parse(typeof(Parity), cmb_Modem_parity.Text);
                comm.StopBit = (StopBits)Enum.Parse(typeof(StopBits), cmb_Modem_stopbit.Text);
                comm.Handshake = (Handshake)Enum.Parse(typeof(Handshake), cmb_Modem_protocol.Text);
                // The page has no modem protocol control, so the saved protocol is used.
                comm.Protocol = Program.SysParam.CommunicationInfo.Modem_Comm.Protocol;
                Cursor = Cursors.WaitCursor;
                // InitModem shows its own result; only an exception it throws reaches the catch
                // here.
                FrmMain.MainList.InitModem(comm);
            }
            catch (Exception ex)
            {
                MessageBox.Show("调制解调器测试失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
