/*
 * Main window. It loads the Config.xml database settings and the binary-serialized system
 * parameters into static Program fields, connects to Access or SQL Server, and builds the
 * data-access objects only if that connection succeeds. It then creates the docked views and
 * routes events from the shared device list MainList into them: today's alarms, data and curves
 * open the matching view; alarms and SMS get their text; send results go to the status bar and the
 * database. LoadConfig must run before InitializeComponent, because the status label reads
 * DataBaseSucceed.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Module;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ZenmeFen.Tests")]

namespace ZenmeFen
{
    /// <summary>
    /// 主窗口：读取配置，停靠设备列表、报警数据、历史数据与历史曲线
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// 运行中的设备列表（设置对话框测试调制解调器时使用）
        /// </summary>
        public static frmList MainList;

        private DockPanel dockPanel;
        /// <summary>
        /// The three history views are created once in InitializeComponent and reused each time
        /// ShowView brings them forward.
        /// </summary>
        private frmAlarmData alarmData;
        private frmData data;
        private frmDataLine dataLine;
        private ToolStripStatusLabel lab_port;
        private ToolStripStatusLabel lab_info;

        /// <summary>
        /// 系统参数文件
        /// </summary>
        static string ParamFile
        {
            // Lives next to the executable and is shared by SaveSysParam and LoadSysParam.
            get { return Path.Combine(Application.StartupPath, "SysParam.dat"); }
        }

        /// <summary>
        /// 保存系统参数
        /// </summary>
        public static void SaveSysParam(Config config)
        {
            // FileMode.Create replaces the whole file on each save.
            using (FileStream fs = new FileStream(ParamFile, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, config);
            }
        }

        /// <summary>
        /// 读取系统参数，没有参数文件时使用默认参数
        /// </summary>
        public static Config LoadSysParam()
        {
            // When the file is missing, defaults are returned and nothing is written until
            // SaveSysParam runs.
            if (!File.Exists(ParamFile)) return new Config();
            using (FileStream fs = new FileStream(ParamFile, FileMode.Open))
            {
                return (Config)new BinaryFormatter().Deserialize(fs);
            }
        }

        /// <summary>
        /// 读取数据库配置（Config.xml）与系统参数，连接数据库
        /// </summary>
        public static void LoadConfig()
        {
            try
            {
                // Any failure reading Config.xml leaves databaseinfo null, so the connection
                // settings already stored in SysParam stay as they were.
                Program.databaseinfo = new XML.ReadWriteXML(Application.StartupPath + "\\Config.xml").ReadDataBaseInfo();
            }
            catch
            {
                Program.databaseinfo = null;
            }
            Program.SysParam = LoadSysParam();
            Setting setting = Program.SysParam.Setting;
            if (Program.databaseinfo != null)
            {
                // A DatabaseType of "1" selects Access and uses AccessPath; any other value
                // selects SQL Server and uses ConnectString.
                setting.DataBaseType = Program.databaseinfo.DatabaseType == "1";
                setting.ConnectionString = setting.DataBaseType ? Program.databaseinfo.AccessPath : Program.databaseinfo.ConnectString;
            }
            try
            {
                // A thrown exception counts as a failed connection, the same as a false return.
                setting.DataBaseSucceed = setting.DataBaseType ? DBHelper.ACCESS.ConnectDB(setting.ConnectionString) : DBHelper.SQLHelper.ConnectDB(setting.ConnectionString);
            }
            catch
            {
                setting.DataBaseSucceed = false;
            }
            // On failure, Program.dht, line and phonecode are not assigned here, so they keep
            // whatever value they had before.
            if (setting.DataBaseSucceed)
            {
                Program.dht = setting.DataBaseType ? (IDAL.IDHT)new AccessDAL.DHT(setting.ConnectionString) : new SQLDAL.DHT(setting.ConnectionString);
                Program.line = setting.DataBaseType ? (IDAL.ILine)new AccessDAL.Line(setting.ConnectionString) : new SQLDAL.Line(setting.ConnectionString);
                Program.phonecode = new BLL.PhoneCode(setting.ConnectionString, setting.DataBaseType);
            }
            // The board port is applied whether or not the database connected.
            ApplyBoard();
        }

        /// <summary>
        /// 控制板使用短信端口的设置
        /// </summary>
        static void ApplyBoard()
        {
            // The board reuses the SMS port settings, copied field by field. After the parameter
            // dialog returns OK, this runs again so the board picks up any changes.
            CommBase board = Program.SysParam.CommunicationInfo.SmsComm;
            Program.Broad.PortName = board.PortName;
            Program.Broad.Baudrate = board.Baudrate;
            Program.Broad.Databit = board.DataBit;
            Program.Broad.Handshake = board.Handshake;
            Program.Broad.Parity = board.Parity;
            Program.Broad.Stopbits = board.StopBit;
        }

        public FrmMain()
        {
            // This comes before InitializeComponent because the status label's starting text
            // depends on DataBaseSucceed.
            LoadConfig();
            InitializeComponent();
            MainList = new frmList();
            // Empty messages are ignored, so the status bar keeps the last message that was not
            // empty.
            MainList.OnMessageInfo += delegate(string value, string style) { if (!string.IsNullOrEmpty(value)) lab_info.Text = value; };
            MainList.OnPortStatus += delegate(bool isOpen, CommBase info)
            {
                lab_port.Text = isOpen ? "端口 " + info.PortName + " " + info.Baudrate + " 已打开" : "端口已关闭";
            };
            // Each of these handlers casts sender to Transducer and passes its GetKey to the view,
            // so the view shows that one device.
            MainList.OnTodayAlarm += delegate(object sender, EventArgs e) { ShowView(alarmData); alarmData.ShowTodayAlarm(((Transducer)sender).GetKey); };
            MainList.OnTodayData += delegate(object sender, EventArgs e) { ShowView(data); data.ShowTodayData(((Transducer)sender).GetKey); };
            MainList.OnShowLineFrom += delegate(object sender, EventArgs e) { ShowView(dataLine); dataLine.ShowDataLine(((Transducer)sender).GetKey); };
            MainList.OnBulidAlarmInfo += BuildAlarmInfo;
            MainList.OnBulidSms += BuildSms;
            MainList.OnInsertRing += InsertRing;
            // MainList is shown last, so it ends up as the active document.
            ShowView(alarmData);
            ShowView(MainList);
            MainList.SetDisplayMode("List");
            if (Program.SysParam.Setting.Checkmodem)
            {
                // The modem is initialized only when Checkmodem is set.
                MainList.InitModem(Program.SysParam.CommunicationInfo.Modem_Comm);
            }
        }

        /// <summary>
        /// 显示并激活一个窗口（设备列表、报警数据、历史数据、历史曲线）
        /// </summary>
        private void ShowView(DockContent view)
        {
            view.Show(dockPanel, DockState.Document);
        }

        /// <summary>
        /// 报警记录：写入报警数据窗口，返回报警说明
        /// </summary>
        private void BuildAlarmInfo(AlarmDHT alarm, out string info)
        {
            // The alarm is recorded in the alarm view first; the returned text comes from
            // frmList.AlarmText.
            alarmData.AddAlarm(alarm);
            info = frmList.AlarmText(alarm);
        }

        /// <summary>
        /// 报警短信：内容与接收号码（设备选中的号码，用“|”分隔）
        /// </summary>
        private void BuildSms(AlarmDHT alarm, out string sms, out string pn)
        {
            Transducer trans = Program.SysParam.GetTransducer(alarm.Number);
            sms = frmList.AlarmText(alarm);
            // An alarm whose Number matches no transducer still gets SMS text, but with an empty
            // recipient string.
            pn = trans == null ? string.Empty : trans.PhoneCode;
        }

        /// <summary>
        /// 记录短信、电话、邮件的发送结果
        /// </summary>
        private void InsertRing(string mode, string target, string content, string state)
        {
            Setting setting = Program.SysParam.Setting;
            // The status bar is updated for every result, even when nothing can be stored.
            lab_info.Text = mode + " " + target + " " + state;
            if (!setting.DataBaseSucceed) return;
            // Only "SMS" and "Ring" are stored; any other mode reaches only the status bar.
            if (mode == "SMS")
            {
                SmsInfo sms = new SmsInfo();
                sms.DHT = string.Empty;
                sms.Contex = content;
                sms.AskDate = DateTime.Now;
                sms.SendDate = DateTime.Now;
                sms.Flag = state;
                sms.SendPhone = target;
                sms.Name = string.Empty;
                new BLL.SMS(setting.ConnectionString, setting.DataBaseType).AddItem(sms);
            }
            else if (mode == "Ring")
            {
                RingInfo ring = new RingInfo();
                // The ring time is stored as a formatted string, while SMS records take DateTime
                // values.
                ring.RingTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                ring.AskContex = state;
                ring.Number = target;
                new BLL.Ring(setting.ConnectionString, setting.DataBaseType).AddItem(ring);
            }
        }

        private ToolStripMenuItem Item(string text, EventHandler click)
        {
            return new ToolStripMenuItem(text, null, click);
        }

        private void InitializeComponent()
        {
            dockPanel = new DockPanel();
            dockPanel.Theme = new StubTheme();
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            alarmData = new frmAlarmData();
            data = new frmData();
            dataLine = new frmDataLine();

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem sys = new ToolStripMenuItem("系统");
            sys.DropDownItems.Add(Item("参数设置", delegate
            {
                using (frmParamDlg dlg = new frmParamDlg())
                {
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    MainList.UpdateComm(Program.SysParam.CommunicationInfo.RS485_Comm);
                    ApplyBoard();
                }
            }));
            sys.DropDownItems.Add(Item("退出", delegate { Close(); }));
            ToolStripMenuItem view = new ToolStripMenuItem("视图");
            view.DropDownItems.Add(Item("列表显示", delegate { ShowView(MainList); MainList.SetDisplayMode("List"); }));
            view.DropDownItems.Add(Item("图形显示", delegate { ShowView(MainList); MainList.SetDisplayMode("Draw"); }));
            view.DropDownItems.Add(Item("实时曲线", delegate { ShowView(MainList); MainList.SetRunTimeLine(); }));
            view.DropDownItems.Add(Item("设备属性", delegate { ShowView(MainList); MainList.SetProgperty(); }));
            view.DropDownItems.Add(new ToolStripSeparator());
            view.DropDownItems.Add(Item("报警数据", delegate { ShowView(alarmData); }));
            view.DropDownItems.Add(Item("历史数据", delegate { ShowView(data); }));
            view.DropDownItems.Add(Item("历史曲线", delegate { ShowView(dataLine); }));
            ToolStripMenuItem dev = new ToolStripMenuItem("设备");
            dev.DropDownItems.Add(Item("扫描设备", delegate { MainList.ScanDrv(); }));
            dev.DropDownItems.Add(Item("重新连接", delegate { MainList.RestScan(); }));
            dev.DropDownItems.Add(Item("打印实时数据", delegate { MainList.PrintRunTimeData(); }));
            menu.Items.AddRange(new ToolStripItem[] { sys, view, dev });

            StatusStrip status = new StatusStrip();
            lab_port = new ToolStripStatusLabel("端口未打开");
            lab_info = new ToolStripStatusLabel(Program.SysParam.Setting.DataBaseSucceed ? "数据库已连接" : "数据库未连接");
            status.Items.AddRange(new ToolStripItem[] { lab_port, lab_info });

            Controls.Add(dockPanel);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;
            IsMdiContainer = true;
            Text = "温湿度监控系统";
            Size = new System.Drawing.Size(1024, 720);
            FormClosing += delegate
            {
                Program.SysExit = false;
                MainList.CloseComm();
            };
        }
    }
}
