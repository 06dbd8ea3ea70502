using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeFen
{
    partial class frmParamDlg
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Items of the serial-port combos. WriteParam parses the text, so the enum items are the
        // member names. StopBits.None is left out because a SerialPort rejects it.
        private static readonly object[] BaudRates = { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };
        private static readonly object[] DataBits = { "5", "6", "7", "8" };
        private static readonly object[] Parities = { "None", "Odd", "Even", "Mark", "Space" };
        private static readonly object[] StopBitNames = { "One", "Two", "OnePointFive" };
        private static readonly object[] Handshakes = { "None", "XOnXOff", "RequestToSend", "RequestToSendXOnXOff" };

        /// <summary>
        /// Every page is a panel; the constructor moves them to (196,51) and sizes them 400x302.
        /// Rows are a label at x=12 and the control at x=130, 28 pixels apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.p_485 = NewPage("p_485", true);
            this.p_modem = NewPage("p_modem", false);
            this.p12 = NewPage("p12", false);
            this.p_db = NewPage("p_db", false);
            this.p_c = NewPage("p_c", false);
            this.p_scan = NewPage("p_scan", false);
            this.p_alarm = NewPage("p_alarm", false);
            this.p_out = NewPage("p_out", false);
            this.p_param = NewPage("p_param", false);
            this.p_pic = NewPage("p_pic", false);
            this.p_base = NewPage("p_base", false);

            // 通信端口 (RS485)
            AddRow(p_485, 12, this.label39 = new Label(), "通信端口:", this.cmbport = NewCombo(true));
            this.btn_PortRef = Place(p_485, new Button(), 290, 11, 90, "刷新端口");
            this.btn_PortRef.Click += new EventHandler(this.btn_PortRef_Click);
            AddRow(p_485, 40, this.label38 = new Label(), "波特率:", this.cmbbaudrate = NewCombo(false, BaudRates));
            AddRow(p_485, 68, this.label36 = new Label(), "数据位:", this.cmbdatabit = NewCombo(false, DataBits));
            AddRow(p_485, 96, this.label37 = new Label(), "停止位:", this.cmbstopbit = NewCombo(false, StopBitNames));
            AddRow(p_485, 124, this.label35 = new Label(), "校验位:", this.cmbparity = NewCombo(false, Parities));
            AddRow(p_485, 152, this.label34 = new Label(), "握手协议:", this.cmbhand = NewCombo(false, Handshakes));
            AddRow(p_485, 180, this.label33 = new Label(), "通信协议:", this.cmb_protocol = NewCombo(false, "Modbus", "Veldetro"));
            AddRow(p_485, 208, this.label79 = new Label(), "通信延时(毫秒):", this.num_CommDelay = NewNum(0, 60000, 0), 80);
            // button2 and button4 have no known job: created, but hidden.
            this.button2 = Place(p_485, new Button(), 290, 40, 90, "button2");
            this.button4 = Place(p_485, new Button(), 290, 68, 90, "button4");
            this.button2.Visible = this.button4.Visible = false;

            // 调制解调器
            AddRow(p_modem, 12, this.label45 = new Label(), "端口:", this.cmb_Modem_port = NewCombo(true));
            AddRow(p_modem, 40, this.label44 = new Label(), "波特率:", this.cmb_Modem_baudrate = NewCombo(false, BaudRates));
            AddRow(p_modem, 68, this.label42 = new Label(), "数据位:", this.cmb_Modem_databit = NewCombo(false, DataBits));
            AddRow(p_modem, 96, this.label43 = new Label(), "停止位:", this.cmb_Modem_stopbit = NewCombo(false, StopBitNames));
            AddRow(p_modem, 124, this.label41 = new Label(), "校验位:", this.cmb_Modem_parity = NewCombo(false, Parities));
            AddRow(p_modem, 152, this.label40 = new Label(), "握手协议:", this.cmb_Modem_protocol = NewCombo(false, Handshakes));
            this.chk_checkmodem = Place(p_modem, new CheckBox(), 12, 180, 260, "启动时检测调制解调器");
            this.btn_TestModem = Place(p_modem, new Button(), 130, 210, 120, "测试调制解调器");
            this.btn_TestModem.Click += new EventHandler(this.btn_TestModem_Click);
            Place(p_modem, new Label(), 292, 16, 0, "本机串口:");
            this.listBox1 = Place(p_modem, new ListBox(), 292, 36, 100, 170, null);

            // 短信猫
            AddRow(p12, 12, this.label77 = new Label(), "端口:", this.cmb_SmsPort = NewCombo(true));
            AddRow(p12, 40, this.label76 = new Label(), "波特率:", this.cmb_SmsBaud = NewCombo(false, BaudRates));
            AddRow(p12, 68, this.label74 = new Label(), "数据位:", this.cmb_SmsDataBit = NewCombo(false, DataBits));
            AddRow(p12, 96, this.label75 = new Label(), "停止位:", this.cmb_SmsStopBit = NewCombo(false, StopBitNames));
            AddRow(p12, 124, this.label73 = new Label(), "校验位:", this.cmb_Smspar = NewCombo(false, Parities));
            AddRow(p12, 152, this.label72 = new Label(), "握手协议:", this.cmb_SmsHank = NewCombo(false, Handshakes));
            AddRow(p12, 180, this.label78 = new Label(), "测试短信内容:", this.maskedTextBox1 = new MaskedTextBox());
            this.maskedTextBox1.Text = "短信猫测试";
            this.chk_checksms = Place(p12, new CheckBox(), 12, 208, 260, "启动时检测短信猫");
            this.btn_SmsTest = Place(p12, new Button(), 130, 238, 150, "发送测试短信(报警电话)");
            this.btn_SmsTest.Click += new EventHandler(this.btn_SmsTest_Click);
            Place(p12, new Label(), 292, 16, 0, "本机串口:");
            this.listBox2 = Place(p12, new ListBox(), 292, 36, 100, 170, null);
            this.button3 = Place(p12, new Button(), 292, 238, 100, "button3");
            this.button3.Visible = false;

            // 数据库
            this.rdo_access = Place(p_db, new RadioButton(), 12, 8, 150, "Access 数据库");
            this.rdo_sql = Place(p_db, new RadioButton(), 180, 8, 180, "SQL Server 数据库");
            this.tabControl1 = Place(p_db, new TabControl(), 8, 38, 384, 258, null);
            this.tabControl1.Controls.Add(this.tabPage1 = new TabPage("Access"));
            this.tabControl1.Controls.Add(this.tabPage2 = new TabPage("SQL Server"));
            this.chk_useDefaultDB = Place(tabPage1, new CheckBox(), 12, 10, 250, "使用默认数据库");
            this.label71 = Place(tabPage1, new Label(), 12, 44, 0, "数据库文件:");
            this.txt_DBPath = Place(tabPage1, new TextBox(), 12, 64, 270, null);
            this.btn_SelectDB = Place(tabPage1, new Button(), 288, 62, 75, "浏览...");
            this.btn_SelectDB.Click += new EventHandler(this.btn_SelectDB_Click);
            // The database tool does these jobs; the buttons stay visible but disabled.
            this.btn_DBInit = Place(tabPage1, new Button(), 12, 100, 110, "初始化数据库");
            this.btnBak = Place(tabPage1, new Button(), 130, 100, 110, "备份数据库");
            AddRow(tabPage2, 10, this.label61 = new Label(), "服务器名称:", this.txt_SQL_Name = new TextBox());
            AddRow(tabPage2, 38, this.label63 = new Label(), "数据库名称:", this.txt_Data_Name = new TextBox());
            AddRow(tabPage2, 66, this.label64 = new Label(), "登录方式:", this.cmb_Logo_type = NewCombo(false, "Windows集成验证", "SQL用户验证"));
            AddRow(tabPage2, 94, this.label66 = new Label(), "用户名:", this.txt_UserName = new TextBox());
            AddRow(tabPage2, 122, this.label67 = new Label(), "密码:", this.txt_Password = new TextBox());
            this.txt_Password.PasswordChar = '*';
            this.btnTest = Place(tabPage2, new Button(), 12, 160, 110, "测试连接");
            this.btn_Attach = Place(tabPage2, new Button(), 130, 160, 110, "附加数据库");
            this.btn_DBInit.Enabled = this.btnBak.Enabled = this.btnTest.Enabled = this.btn_Attach.Enabled = false;

            // 数据采集
            AddRow(p_c, 12, this.label9 = new Label(), "采集间隔(分钟):", this.txtf = NewNum(1, 1440, 0), 80);
            this.radioButton2 = Place(p_c, new RadioButton(), 12, 42, 200, "全天采集");
            this.radioButton1 = Place(p_c, new RadioButton(), 12, 68, 200, "固定时段采集");
            this.groupBox1 = Place(p_c, new GroupBox(), 8, 98, 384, 140, "固定时段");
            AddRow(groupBox1, 20, this.label1 = new Label(), "采集日期:", this.comboBox1 = NewCombo(false, "每天", "指定日期"), 100);
            AddRow(groupBox1, 48, this.label2 = new Label(), "指定日期:", this.dateTimePicker1 = new DateTimePicker());
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            AddRow(groupBox1, 76, this.label7 = new Label(), "开始时间:", this.numsH = NewNum(0, 23, 0), 50);
            this.label3 = Place(groupBox1, new Label(), 183, 80, 0, "时");
            this.numsM = Place(groupBox1, NewNum(0, 59, 0), 205, 76, 50, null);
            this.label4 = Place(groupBox1, new Label(), 258, 80, 0, "分");
            AddRow(groupBox1, 104, this.label8 = new Label(), "结束时间:", this.numeH = NewNum(0, 23, 0), 50);
            this.label5 = Place(groupBox1, new Label(), 183, 108, 0, "时");
            this.numeM = Place(groupBox1, NewNum(0, 59, 0), 205, 104, 50, null);
            this.label6 = Place(groupBox1, new Label(), 258, 108, 0, "分");

            // 设备扫描
            this.chk_scan485 = Place(p_scan, new CheckBox(), 12, 6, 200, "扫描RS485设备");
            this.label17 = Place(p_scan, new Label(), 30, 36, 0, "起始地址:");
            this.rs485_min = Place(p_scan, NewNum(0, 255, 0), 95, 32, 55, null);
            this.label18 = Place(p_scan, new Label(), 160, 36, 0, "结束地址:");
            this.rs485_max = Place(p_scan, NewNum(0, 255, 0), 225, 32, 55, null);
            this.chk_scaneth = Place(p_scan, new CheckBox(), 12, 60, 200, "扫描以太网设备");
            this.label30 = Place(p_scan, new Label(), 30, 90, 0, "起始IP:");
            this.num_IP1_s = Place(p_scan, NewNum(0, 255, 0), 95, 86, 45, null);
            this.num_IP2_s = Place(p_scan, NewNum(0, 255, 0), 145, 86, 45, null);
            this.num_IP3_s = Place(p_scan, NewNum(0, 255, 0), 195, 86, 45, null);
            this.num_IP4_s = Place(p_scan, NewNum(0, 255, 0), 245, 86, 45, null);
            this.label19 = Place(p_scan, new Label(), 30, 116, 0, "结束IP:");
            this.num_IP1_e = Place(p_scan, NewNum(0, 255, 0), 95, 112, 45, null);
            this.num_IP2_e = Place(p_scan, NewNum(0, 255, 0), 145, 112, 45, null);
            this.num_IP3_e = Place(p_scan, NewNum(0, 255, 0), 195, 112, 45, null);
            this.num_IP4_e = Place(p_scan, NewNum(0, 255, 0), 245, 112, 45, null);
            this.label60 = Place(p_scan, new Label(), 30, 142, 0, "网络端口:");
            this.num_port = Place(p_scan, NewNum(0, 65535, 0), 95, 138, 80, null);
            this.chk_scanwifi = Place(p_scan, new CheckBox(), 12, 164, 200, "扫描WiFi设备");
            // The WiFi group range has no field in Setting, so it is shown disabled.
            this.label31 = Place(p_scan, new Label(), 30, 194, 0, "起始组号:");
            this.num_wifi_s = Place(p_scan, NewNum(0, 65535, 0), 95, 190, 55, null);
            this.label32 = Place(p_scan, new Label(), 160, 194, 0, "结束组号:");
            this.num_wifi_e = Place(p_scan, NewNum(0, 65535, 0), 225, 190, 55, null);
            this.num_wifi_s.Enabled = this.num_wifi_e.Enabled = false;
            AddRow(p_scan, 220, this.label69 = new Label(), "扫描延时(毫秒):", this.num_delay = NewNum(0, 60000, 0), 80);
            this.chk_downloadparam = Place(p_scan, new CheckBox(), 12, 250, 280, "发现新设备后下载默认参数");
            this.groupBox4 = Place(p_scan, new GroupBox(), 298, 4, 96, 100, "采集器型号");
            this.chk5045 = Place(groupBox4, new CheckBox(), 10, 20, 80, "5045");
            this.chk5433 = Place(groupBox4, new CheckBox(), 10, 44, 80, "5433");
            this.chk_485 = Place(groupBox4, new CheckBox(), 10, 68, 80, "5485");
            this.button1 = Place(p_scan, new Button(), 298, 220, 96, "button1");
            this.button1.Visible = false;

            // 报警
            AddRow(p_alarm, 10, this.label10 = new Label(), "报警声音:", this.txtPath = new TextBox(), 180);
            this.btnPath = Place(p_alarm, new Button(), 315, 9, 75, "浏览...");
            this.btnPath.Click += new EventHandler(this.btnPath_Click);
            AddRow(p_alarm, 38, this.label11 = new Label(), "报警电话:", this.txt_alarmTel = new TextBox(), 180);
            AddColorRow(p_alarm, 66, this.label54 = new Label(), "列表报警颜色:", this.btn_color = new Button(), 130);
            // These three have no field in Setting, so they are shown disabled.
            this.chk_Alarm = Place(p_alarm, new CheckBox(), 12, 94, 110, "声音报警");
            this.chk_sms = Place(p_alarm, new CheckBox(), 130, 94, 110, "短信报警");
            this.chk_restore = Place(p_alarm, new CheckBox(), 250, 94, 140, "恢复时通知");
            this.chk_Alarm.Enabled = this.chk_sms.Enabled = this.chk_restore.Enabled = false;
            this.groupBox2 = Place(p_alarm, new GroupBox(), 8, 122, 384, 172, "邮件设置");
            AddRow(groupBox2, 20, this.label12 = new Label(), "SMTP服务器:", this.txt_smtp = new TextBox());
            AddRow(groupBox2, 46, this.label13 = new Label(), "SMTP端口:", this.num_smtpaddress = NewNum(0, 65535, 0), 80);
            AddRow(groupBox2, 72, this.label15 = new Label(), "用户名:", this.txt_email = new TextBox());
            AddRow(groupBox2, 98, this.label14 = new Label(), "密码:", this.txt_mailpassword = new TextBox());
            this.txt_mailpassword.PasswordChar = '*';
            AddRow(groupBox2, 124, this.label16 = new Label(), "发件人地址:", this.txtmailaddress = new TextBox());
            this.btn_testemail = Place(groupBox2, new Button(), 290, 123, 85, "测试邮件");
            this.btn_testemail.Click += new EventHandler(this.btn_testemail_Click);

            // 报警器输出
            this.chk_tempmax_out = Place(p_out, new CheckBox(), 12, 12, 120, "温度高于");
            this.num_temp_maxring_val = Place(p_out, NewNum(-50, 150, 1), 140, 12, 80, null);
            this.label62 = Place(p_out, new Label(), 225, 16, 0, "℃ 时报警");
            this.chk_tempmin_out = Place(p_out, new CheckBox(), 12, 42, 120, "温度低于");
            this.num_temp_minring_val = Place(p_out, NewNum(-50, 150, 1), 140, 42, 80, null);
            this.label65 = Place(p_out, new Label(), 225, 46, 0, "℃ 时报警");
            this.chk_humimax_out = Place(p_out, new CheckBox(), 12, 72, 120, "湿度高于");
            this.num_humi_maxring_val = Place(p_out, NewNum(0, 100, 1), 140, 72, 80, null);
            this.label68 = Place(p_out, new Label(), 225, 76, 0, "%RH 时报警");
            this.chk_humimin_out = Place(p_out, new CheckBox(), 12, 102, 120, "湿度低于");
            this.num_humi_minring_val = Place(p_out, NewNum(0, 100, 1), 140, 102, 80, null);
            this.label70 = Place(p_out, new Label(), 225, 106, 0, "%RH 时报警");

            // 默认参数 (new devices): temperature column on the left, humidity on the right
            this.label55 = Place(p_param, new Label(), 12, 10, 0, "新设备的默认控制参数:");
            AddPair(p_param, 12, 34, this.label53 = new Label(), "温度上限:", this.num_tempmax_alarm = NewNum(-50, 150, 1));
            AddPair(p_param, 12, 62, this.label52 = new Label(), "温度下限:", this.num_tempmin_alarm = NewNum(-50, 150, 1));
            AddPair(p_param, 12, 90, this.label49 = new Label(), "温度上限回差:", this.num_t_abs_max = NewNum(0, 50, 1));
            AddPair(p_param, 12, 118, this.label51 = new Label(), "温度下限回差:", this.num_t_abs_min = NewNum(0, 50, 1));
            AddPair(p_param, 12, 146, this.label47 = new Label(), "温度校正:", this.num_temp_adjust = NewNum(-50, 50, 1));
            AddPair(p_param, 200, 34, this.label57 = new Label(), "湿度上限:", this.num_humimax_alarm = NewNum(0, 100, 1));
            AddPair(p_param, 200, 62, this.label56 = new Label(), "湿度下限:", this.num_humimin_alarm = NewNum(0, 100, 1));
            AddPair(p_param, 200, 90, this.label48 = new Label(), "湿度上限回差:", this.num_h_abs_max = NewNum(0, 50, 1));
            AddPair(p_param, 200, 118, this.label50 = new Label(), "湿度下限回差:", this.num_h_abs_min = NewNum(0, 50, 1));
            AddPair(p_param, 200, 146, this.label46 = new Label(), "湿度校正:", this.num_humi_adjust = NewNum(-50, 50, 1));
            // Delay_Out is a byte, so the delay stops at 255.
            AddPair(p_param, 12, 174, this.label59 = new Label(), "控制输出延时:", this.num_delay_output = NewNum(0, 255, 0));
            this.label58 = Place(p_param, new Label(), 185, 178, 0, "秒");

            // 显示颜色
            this.groupBox5 = Place(p_pic, new GroupBox(), 8, 4, 200, 166, "温湿度颜色");
            AddColorRow(groupBox5, 18, this.label20 = new Label(), "温度正常:", this.btn_t_normal = new Button());
            AddColorRow(groupBox5, 42, this.label21 = new Label(), "湿度正常:", this.btn_h_color = new Button());
            AddColorRow(groupBox5, 66, this.label25 = new Label(), "温度上限报警:", this.btn_t_max_color = new Button());
            AddColorRow(groupBox5, 90, this.label23 = new Label(), "温度下限报警:", this.btn_t_min_color = new Button());
            AddColorRow(groupBox5, 114, this.label24 = new Label(), "湿度上限报警:", this.btn_h_max_color = new Button());
            AddColorRow(groupBox5, 138, this.label22 = new Label(), "湿度下限报警:", this.btn_h_min_color = new Button());
            this.groupBox3 = Place(p_pic, new GroupBox(), 8, 174, 200, 122, "面板颜色");
            AddColorRow(groupBox3, 18, this.label26 = new Label(), "面板:", this.btn_panel_color = new Button());
            AddColorRow(groupBox3, 42, this.label28 = new Label(), "边框:", this.btn_frame_color = new Button());
            AddColorRow(groupBox3, 66, this.label27 = new Label(), "背景:", this.btn_back_color = new Button());
            AddColorRow(groupBox3, 90, this.label29 = new Label(), "字体:", this.btn_font_color = new Button());
            this.columnar1 = Place(p_pic, new Columnar(), 220, 10, 170, 250, null);
            this.chk_firsh = Place(p_pic, new CheckBox(), 220, 268, 170, "报警时闪烁");

            // 系统
            this.chk_autorun = Place(p_base, new CheckBox(), 12, 12, 300, "开机自动运行");
            this.chk_autorun.Enabled = false;     // no field in Setting
            this.chk_runnet = Place(p_base, new CheckBox(), 12, 40, 300, "启动网络服务");
            this.chk_password = Place(p_base, new CheckBox(), 12, 68, 300, "禁用设备设置功能");
            this.btn_setpw = Place(p_base, new Button(), 12, 102, 120, "设置系统密码...");
            this.btn_setpw.Click += new EventHandler(this.btn_setpw_Click);

            // The tree names the pages; each node's Tag is its panel.
            this.treeView1 = Place(this, new TreeView(), 8, 51, 180, 302, null);
            this.treeView1.HideSelection = false;
            AddNode("通信端口", p_485);
            AddNode("调制解调器", p_modem);
            AddNode("短信猫", p12);
            AddNode("数据库", p_db);
            AddNode("数据采集", p_c);
            AddNode("设备扫描", p_scan);
            AddNode("报警", p_alarm);
            AddNode("报警器输出", p_out);
            AddNode("默认参数", p_param);
            AddNode("显示颜色", p_pic);
            AddNode("系统", p_base);
            this.treeView1.SelectedNode = this.treeView1.Nodes[0];
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);

            Label title = Place(this, new Label(), 8, 18, 0, "系统参数设置");
            title.Font = new Font(this.Font, FontStyle.Bold);
            foreach (Panel page in Pages) this.Controls.Add(page);

            this.btnOK = Place(this, new Button(), 430, 364, 75, "确定");
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btn_cancel = Place(this, new Button(), 517, 364, 75, "取消");
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);

            FillPortLists();

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(604, 398);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmParamDlg";
            this.Text = "系统设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>All pages, in tree order.</summary>
        private Panel[] Pages
        {
            get { return new Panel[] { p_485, p_modem, p12, p_db, p_c, p_scan, p_alarm, p_out, p_param, p_pic, p_base }; }
        }

        private static Panel NewPage(string name, bool visible)
        {
            Panel page = new Panel();
            page.Name = name;
            page.Location = new Point(196, 51);
            page.Size = new Size(400, 302);
            page.Visible = visible;
            return page;
        }

        private void AddNode(string text, Panel page)
        {
            TreeNode node = this.treeView1.Nodes.Add(text);
            node.Tag = page;
        }

        /// <summary>Puts control into parent; width 0 means AutoSize.</summary>
        private static T Place<T>(Control parent, T control, int x, int y, int width, string text) where T : Control
        {
            control.Location = new Point(x, y);
            if (width > 0) control.Width = width;
            else control.AutoSize = true;
            if (text != null) control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        private static T Place<T>(Control parent, T control, int x, int y, int width, int height, string text) where T : Control
        {
            Place(parent, control, x, y, width, text);
            if (height > 0) control.Height = height;
            return control;
        }

        /// <summary>A label at x=12 and its control at x (130 by default) on the same row.</summary>
        private static void AddRow(Control parent, int y, Label label, string text, Control control, int width = 150, int x = 130)
        {
            Place(parent, label, 12, y + 4, 0, text);
            Place(parent, control, x, y, width, null);
        }

        /// <summary>A label at x and a 70-pixel numeric box 98 pixels to its right.</summary>
        private static void AddPair(Control parent, int x, int y, Label label, string text, NumericUpDown control)
        {
            Place(parent, label, x, y + 4, 0, text);
            Place(parent, control, x + 98, y, 70, null);
        }

        /// <summary>A colour row: the button's BackColor is the colour, a click opens a ColorDialog.</summary>
        private void AddColorRow(Control parent, int y, Label label, string text, Button button, int x = 120)
        {
            AddRow(parent, y, label, text, button, 60, x);
            button.Height = 21;
            button.UseVisualStyleBackColor = false;
            button.Click += new EventHandler(this.ColorButton_Click);
        }

        private static ComboBox NewCombo(bool editable, params object[] items)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            combo.Items.AddRange(items);
            return combo;
        }

        private static NumericUpDown NewNum(decimal min, decimal max, int decimals)
        {
            NumericUpDown num = new NumericUpDown();
            num.Maximum = max;
            num.Minimum = min;
            num.DecimalPlaces = decimals;
            if (decimals > 0) num.Increment = 0.1m;
            return num;
        }

        #endregion
    }
}
