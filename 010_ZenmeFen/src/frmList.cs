/*
 * Shows the monitored temperature and humidity sensors held in Program.SysParam.Transducer, either
 * as list view rows or as a grid of Columnar controls, and owns the two serial links they need:
 * the static RS485 port used by writePort and a second port for the modem. Init loads the devices,
 * chooses the protocol from the stored RS485 settings, opens the port through InitComm and then
 * calls AddThreadWork, and registers a remoting server when Netsrv is set. Host windows learn what
 * happens through OnMessageInfo and OnPortStatus. The file also backs up and restores the database
 * file, loops an alarm sound and declares the delegates the events use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
using Module;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Collections;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting;
using Agent;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Web.Mail;
using BLL;

namespace ZenmeFen
{
    public partial class frmList : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Raised with a text and a category such as "modem" or "port". InitModem, ModemInit and
        /// InitComm call it without a null check, so a handler must be attached before any of them
        /// runs.
        /// </summary>
        public event MessageInfo OnMessageInfo;
        /// <summary>
        /// Raised with true and the active CommBase when InitComm opens the RS485 port, and with
        /// false and null when CloseComm closes it. Every call checks for a handler first.
        /// </summary>
        public event PortStatus OnPortStatus;
        public event BuildSms OnBulidSms;
        public event BuildAlarmInfo OnBulidAlarmInfo;
        public event InsertRing OnInsertRing;
        public event EventHandler OnTodayAlarm;
        public event EventHandler OnTodayData;
        public event EventHandler OnShowLineFrom;

        /// <summary>
        /// Static, so all instances of the form share one RS485 port. writePort locks on this
        /// object so that only one command and reply exchange runs at a time across threads.
        /// </summary>
        private static SerialPort port;
        /// <summary>
        /// Created on first use by InitModem or ModemInit and then reused; both close it before
        /// changing its settings.
        /// </summary>
        private SerialPort M_port;//短信猫端口
        /// <summary>
        /// The CommBase last applied by InitComm. It changes only after a successful Open, and
        /// SetStatic reopens the port with it.
        /// </summary>
        private Module.CommBase _config;//485通信参数
        private Module.CommBase _ModemConfig;
        private Columnar[] col_Transducer;
        /// <summary>
        /// Modbus when the configuration's Protocol is 0, VeldetroProtocol for any other value;
        /// Init and InitComm both set it.
        /// </summary>
        private protocol m_protocol;
        private string m_modem_type;
        /// <summary>
        /// Set to true only when the modem's reply contains "OK". A port exception leaves the
        /// previous value in place.
        /// </summary>
        bool m_modem_flag = false;
        bool m_alarm_flag = false;
        IList<AlarmDHT> Lst_AlarmDHT = new List<AlarmDHT>();

        IList<Transducer> tmp_Transducer = new List<Transducer>();
        IList<WirelessHost> tmp_WirelessHost = new List<WirelessHost>();

        string dbFile = string.Empty;

        /// <summary>
        /// "List" or "Draw". LoadDev treats every value other than "List" as the drawn view.
        /// </summary>
        string DisplayMode = "List";

        bool b_Read_state = false;
        bool b_Display_state = false;
        bool b_SendSMS_state = false; //是否发送短信
        bool b_SendEmail_state = false;//是否发送邮件
        /// <summary>
        /// True while the alarm sound loops. PlaySound uses it so that a second start request does
        /// not restart the sound.
        /// </summary>
        bool b_PlaySound = false;//是否可以报警
        bool b_Eth_Scan_state = false;
        bool b_NEWPORT_Scan_state = false;
        bool b_Wifi_Scan_state = false;
        bool b_Rs485_Scan_state = false;
        bool b_Alarm_Scan_state = false;
        bool b_Alarm_Status_state = false;
        string CurrentKey = string.Empty;//当前主机IP
        int CurrentLine = 0;//当前显示记录条数
        int ResetTime = 1;
        DateTime LastSendMailTime = DateTime.Now.AddMinutes(-3);

        Font fongHeight = new Font("宋体", 10);

        int Rowindex = 0;
        int PrintItem = 0;
        string EditState = "Normal";
        bool AllAlarmState = false;

        private System.ComponentModel.IContainer components = null;
        private ImageList imageList1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menu_refsush;
        private ToolStripMenuItem menu_restScan;
        private ToolStripMenuItem menu_showline;
        private ToolStripMenuItem menu_todayalarm;
        private ToolStripMenuItem menu_todaydata;
        private ToolStripSeparator toolStripSeparator2;
        private ToolTip toolTip1;
        private ToolStripMenuItem menu_line;
        private ListView listView1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private SplitContainer splitContainer1;
        private Chart chart1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem contex_menu_grid;
        private ToolStripMenuItem contex_menu_mouse;
        private ToolStripMenuItem contex_menu_Line;
        private ToolStripMenuItem contex_menu_tempLine;
        private ToolStripMenuItem contex_menu_humidLine;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem contex_menu_colorset;
        private ToolStripMenuItem contex_submenu_tempcolor;
        private ToolStripMenuItem contex_submenu_humidcolor;
        private ToolStripMenuItem contex_submenu_pointcolor;
        private ToolStripMenuItem contex_submenu_backcolor;
        private ToolStripMenuItem contex_submenu_licolor;
        private ColumnHeader columnHeader12;
        private Panel panel_list;
        private Panel panel_gdi;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private SplitContainer splitContainer2;
        private Label lab_title;
        private GroupBox groupBox3;
        private NumericUpDown num_topHumi;
        private CheckBox chk_lowTemp;
        private Label label20;
        private Label label21;
        private NumericUpDown num_lowTemp;
        private NumericUpDown num_lowHumi;
        private Label label19;
        private Label label22;
        private NumericUpDown num_topTemp;
        private CheckBox chk_topHumi;
        private CheckBox chk_topTemp;
        private CheckBox chk_lowHumi;
        private GroupBox groupBox2;
        private NumericUpDown num_humiAlarmMinErr;
        private NumericUpDown num_humiAlarmMinVal;
        private Label label3;
        private NumericUpDown num_humiAlarmMaxVal;
        private Label label4;
        private NumericUpDown num_tempAlarmMinVal;
        private Label label11;
        private NumericUpDown num_tempAlarmMaxVal;
        private Label label5;
        private Label label12;
        private Label label6;
        private Label label13;
        private NumericUpDown num_tempAlarmMaxErr;
        private Label label23;
        private NumericUpDown num_humiAlarmMaxErr;
        private NumericUpDown num_tempAlarmMinErr;
        private Button btn_newdev;
        private Button btn_save;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Button btn_addtel;
        private ListView lst_list;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private TabPage tabPage2;
        private Button btn_addEmail;
        private ListView lst_mail;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private Panel panel1;
        private MyTextBox txt_memo;
        private GroupBox groupType;
        private RadioButton rdi_type485;
        private RadioButton rdi_type_433;
        private RadioButton rdi_typeEth;
        private GroupBox groupBox4;
        private CheckBox chk_showhumi;
        private CheckBox chk_softAdjust;
        private CheckBox chk_smsalarm;
        private CheckBox chk_use;
        private CheckBox chk_emailalarm;
        private CheckBox chk_showtemp;
        private Label label9;
        private NumericUpDown num_freq;
        private Label label2;
        private Label label7;
        private Label label8;
        private MaskedTextBox txt_Address;
        private NumericUpDown num_humiAdjust;
        private NumericUpDown num_tempAdjust;
        private Label label14;
        private Label label1;
        private MyTextBox txt_path;
        private MyTextBox txt_name;
        private NumericUpDown num_port;
        private Label label15;
        private ToolStripMenuItem menu_delete_dev;
        private ToolStripSeparator toolStripSeparator4;
        private NumericUpDown num_groupNo;
        private Label lab_group;
        private PictureBox pictureBox1;
        private ToolStripMenuItem menu_downloadparam;
        private ToolStripMenuItem menu_uploadparam;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem menuTool_newDev;
        private ToolStripMenuItem menu_downParam;
        private ToolStripMenuItem 上传参数ToolStripMenuItem;
        private ToolStripMenuItem 保存参数ToolStripMenuItem;
        private NumericUpDown num_delay;
        private Label label10;
        private ToolStripMenuItem menu_getType;
        private Label label16;
        private ColumnHeader columnHeader15;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private ColumnHeader columnHeader16;
        private Panel panel_map;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem menu_DownloadData;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menu_DeleteData;
        private ToolStripMenuItem menu_syntime;
        private Label label17;
        private ComboBox cmd_SaveType;
        private NumericUpDown num_SaveFrq;
        private Label label18;
        private ComboBox cmbType;
        private Label label24;
        private NumericUpDown num_SmsCount;
        private Label label25;

        public frmList()
        {
            // Builds the controls before the email and phone lists are filled, because those lists
            // are loaded into them.
            InitializeComponent();
            loadEmailList();
            loadPhoneList();
        }

        /// <summary>
        /// 显示运行采样曲线
        /// </summary>
        public void SetRunTimeLine()
        {
            // Each call flips the state, so two calls bring back the original layout.
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
        }
        /// <summary>
        /// 显示探头属性
        /// </summary>
        public void SetProgperty()
        {
            // A toggle like SetRunTimeLine: each call shows or hides the sensor property panel.
            splitContainer2.Panel1Collapsed = !splitContainer2.Panel1Collapsed;
        }

        /// <summary>
        /// 切换显示方式
        /// </summary>
        /// <param name="mode"></param>
        public void SetDisplayMode(string mode)
        {
            // The mode is stored before branching because LoadDev reads DisplayMode. A value other
            // than "List" or "Draw" is stored but changes no panel.
            DisplayMode = mode;

            if (DisplayMode == "List")
            {
                panel_list.Visible = true;
                panel_gdi.Visible = false;
                panel_map.Visible = false;
                panel_list.Dock = DockStyle.Fill;
                // Rebuilding the rows also resets every transducer's readings and alarm state.
                // Switching to list view therefore starts with fresh values.
                LoadDev();
            }
            else if (DisplayMode == "Draw")
            {
                panel_list.Visible = false;
                panel_map.Visible = false;
                panel_gdi.Visible = true;
                panel_gdi.Dock = DockStyle.Fill;
                // The drawn view is rebuilt from the current transducer list each time it is
                // selected.
                InitGDI();
            }
        }

        #region 初始化图形界面
        /// <summary>
        /// 初始化图形界面
        /// </summary>
        public void InitGDI()
        {
            // The layout depends on the device count. One device fills the panel. Two or three are
            // placed side by side, each (panel width / n − 40) wide. More than three go into rows
            // of five.
            int dev_count = Program.SysParam.Transducer.Count;

            // Old Columnar controls are removed first; without this, repeated calls would stack
            // new controls on top of the old ones.
            panel_gdi.Controls.Clear();

            // With no devices the panel stays empty and col_Transducer keeps its previous array.
            if (dev_count <= 0) return;
            else if (dev_count == 1)
            {
                col_Transducer = new Columnar[1];
                col_Transducer[0] = new Columnar();
                col_Transducer[0].Dock = DockStyle.Fill;
                col_Transducer[0].Item = Program.SysParam.Transducer[0];
                col_Transducer[0].ColorInfo = Program.SysParam.GdiInfo;
                col_Transducer[0].GClick += new EventHandler(frmList_GClick);
                panel_gdi.Controls.Add(col_Transducer[0]);
            }
            else if (dev_count == 2)
            {
                col_Transducer = new Columnar[2];
                col_Transducer[0] = new Columnar();
                // Example: on an 800‑pixel panel each column is 800/2 − 40 = 360 wide, so the
                // second one starts at 360 + 20 = 380.
                col_Transducer[0].Width = panel_gdi.Width / 2 - 40;
                col_Transducer[0].Height = panel_gdi.Height - 50;
                col_Transducer[0].Left = 10;
                col_Transducer[0].Top = 10;
                col_Transducer[0].ColorInfo = Program.SysParam.GdiInfo;
                col_Transducer[0].Item = Program.SysParam.Transducer[0];
                col_Transducer[0].GClick += new EventHandler(frmList_GClick);
                panel_gdi.Controls.Add(col_Transducer[0]);

                col_Transducer[1] = new Columnar();
                col_Transducer[1].Width = panel_gdi.Width / 2 - 40;
                col_Transducer[1].Height = panel_gdi.Height - 50;
                col_Transducer[1].Left = col_Transducer[0].Width + 20;
                col_Transducer[1].Top = 10;
                col_Transducer[1].ColorInfo = Program.SysParam.GdiInfo;
                col_Transducer[1].Item = Program.SysParam.Transducer[1];
                col_Transducer[1].GClick += new EventHandler(frmList_GClick);
                panel_gdi.Controls.Add(col_Transducer[1]);
            }
            else if (dev_count == 3)
            {
                col_Transducer = new Columnar[3];
                col_Transducer[0] = new Columnar();
                col_Transducer[0].Width = panel_gdi.Width / 3 - 40;
                col_Transducer[0].Height = panel_gdi.Height - 50;
                col_Transducer[0].Left = 10;
                col_Transducer[0].Top = 10;
                col_Transducer[0].Item = Program.SysParam.Transducer[0];
                col_Transducer[0].ColorInfo = Program.SysParam.GdiInfo;
                col_Transducer[0].GClick += new EventHandler(frmList_GClick);
                panel_gdi.Controls.Add(col_Transducer[0]);

                col_Transducer[1] = new Columnar();
                col_Transducer[1].Width = panel_gdi.Width / 3 - 40;
                col_Transducer[1].Height = panel_gdi.Height - 50;
                col_Transducer[1].Left = col_Transducer[0].Width + 20;
                col_Transducer[1].Top = 10;
                col_Transducer[1].Item = Program.SysParam.Transducer[1];
                col_Transducer[1].ColorInfo = Program.SysParam.GdiInfo;
                col_Transducer[1].GClick += new EventHandler(frmList_GClick);
                panel_gdi.Controls.Add(col_Transducer[1]);

                col_Transducer[2] = new Columnar();
                col_Transducer[2].Width = panel_gdi.Width / 3 - 40;
                col_Transducer[2].Height = panel_gdi.Height - 50;
                // The third column's left edge is twice the first width plus 30. Example: a
                // 900‑pixel panel gives width 260 and left edges 10, 280 and 550.
                col_Transducer[2].Left = col_Transducer[0].Width * 2 + 30;
                col_Transducer[2].Top = 10;
                col_Transducer[2].Item = Program.SysParam.Transducer[2];
                col_Transducer[2].ColorInfo = Program.SysParam.GdiInfo;
                col_Transducer[2].GClick += new EventHandler(frmList_GClick);
                panel_gdi.Controls.Add(col_Transducer[2]);
            }
            else if (dev_count > 3)
            {
                // rowCount starts at −1 because i = 0 satisfies i % 5 == 0, which moves it to row
                // 0 and resets the column.
                int rowCount = -1;
                int colCount = 0;
                col_Transducer = new Columnar[dev_count];
                for (int i = 0; i < dev_count; i++)
                {
                    // The column count is raised first and reset to 0 at the start of each row of
                    // five. Trace: i = 0 gives column 0, row 0; i = 1 to 4 give columns 1 to 4; i
                    // = 5 gives column 0, row 1.
                    colCount++;
                    if (i % 5 == 0)
                    {
                        rowCount++;
                        colCount = 0;
                    }

                    col_Transducer[i] = new Columnar();
                    // Example: a 1080‑pixel panel gives width (1080 − 80)/5 = 200 and height 280.
                    // Column 2 of row 1 then sits at left 2·210 + 10 = 430 and top 1·290 + 10 =
                    // 300.
                    col_Transducer[i].Width = (panel_gdi.Width - 80) / 5;
                    col_Transducer[i].Height = col_Transducer[i].Width + 80;
                    col_Transducer[i].Left = colCount * (col_Transducer[i].Width + 10) + 10;
                    col_Transducer[i].Top = rowCount * (col_Transducer[i].Height + 10) + 10;
                    col_Transducer[i].Item = Program.SysParam.Transducer[i];
                    col_Transducer[i].ColorInfo = Program.SysParam.GdiInfo;
                    // Every tile's GClick goes to frmList_GClick, which opens the property view
                    // for that tile's sensor.
                    col_Transducer[i].GClick += new EventHandler(frmList_GClick);
                    panel_gdi.Controls.Add(col_Transducer[i]);
                }

            }

        }
        #endregion

        private void frmList_GClick(object sender, EventArgs e)
        {
            // The sender is cast to Module.Transducer, so GClick must be raised with the
            // transducer as its sender. Any other sender throws InvalidCastException here.
            Module.Transducer trans = (Module.Transducer)sender;
            ShowProperites(trans);
           

        }

        #region 初始化参数
        private  void Init()
        {
            // Devices are loaded before the curves and the port are set up, so the list shows all
            // sensors even if the port then fails to open.
            LoadDev();
            chart1.CreateCurve(0, "温度 Temp", Color.Red);
            chart1.CreateCurve(1, "湿度 Humidity", Color.Blue);
            InitSetting();
            _config = Program.SysParam.CommunicationInfo.RS485_Comm;
            // The protocol is chosen here from the stored RS485 settings. InitComm repeats the
            // same choice, so a later configuration can switch protocols.
            if (_config.Protocol == 0)
            {
                m_protocol = new Modbus();
            }
            else
            {
                m_protocol = new VeldetroProtocol();
            }
            InitComm(_config);
            // The polling work is queued only after InitComm has tried to open the port.
            AddThreadWork();
           
            
            // The remoting server starts only when the Netsrv setting is on.
            if (Program.SysParam.Setting.Netsrv)
            {
                InitServer();
            }
        }
        #endregion

        #region 初始化服务器对象
        public void InitServer()
        {
            try
            {
                // Registers a TCP channel on the fixed port 1983 and publishes Agent.AgentObj
                // under "MonitorServerUrl". In SingleCall mode a new object serves each remote
                // call, so shared data has to live in the static members set below.
                TcpServerChannel channel = new TcpServerChannel(1983);
                ChannelServices.RegisterChannel(channel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(Agent.AgentObj), "MonitorServerUrl", WellKnownObjectMode.SingleCall);
                // These static assignments run after registration. If registration throws, they
                // are skipped and only the exception message is shown.
                Agent.AgentObj.ConnectionString = Program.SysParam.Setting.ConnectionString;
                Agent.AgentObj.DataBaseType = Program.SysParam.Setting.DataBaseType;
                Agent.AgentObj.GetDev = Program.SysParam.Transducer;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 初始化短信猫
        /// <summary>
        /// 初始化短信猫
        /// </summary>
        /// <param name="cVal"></param>
        /// <returns></returns>
        public bool InitModem(CommBase cVal)
        {
            try
            {
                // The modem port is created once and reused; it is closed before its settings
                // change because SerialPort does not allow PortName to change while the port is
                // open.
                if (M_port == null)
                {
                    M_port = new SerialPort();
                }

                if (M_port.IsOpen)
                {
                    M_port.Close();
                }

                M_port.BaudRate = cVal.Baudrate;
                M_port.DataBits = cVal.DataBit;
                M_port.Handshake = cVal.Handshake;
                M_port.Parity = cVal.Parity;
                M_port.PortName = cVal.PortName;
                M_port.StopBits = cVal.StopBit;
                M_port.Open();
                // Sends the AT command for the model name followed by a carriage return; WriteLine
                // also appends the port's NewLine. The code waits a fixed 100 ms and then reads
                // whatever has arrived, so a slower reply counts as no answer.
                M_port.WriteLine("at+gmm" + (char)13);
                Thread.Sleep(100);
                string str = M_port.ReadExisting();
                // CR and LF become spaces, so the whole reply fits on one line in m_modem_type and
                // in the log text.
                str = str.Replace('\r', ' ');
                str = str.Replace('\n', ' ');
                // Any reply containing "OK" counts as success, and the cleaned reply is kept as
                // the modem type.
                if (str.Contains("OK"))
                {
                    m_modem_flag = true;
                    m_modem_type = str;
                    //记录调制解调器
                    OnMessageInfo("调制解调器型号：" + str, "modem");
                }
                else
                {
                    m_modem_flag = false;
                    //记录调制解调器
                    OnMessageInfo("无法联系到调制解调器", "modem");
                    MessageBox.Show("无法联系到调制解调器！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return m_modem_flag;
            }
            catch
            {
                //记录调制解调器
                OnMessageInfo("无法联系到调制解调器,通信端口错误!", "modem");
                MessageBox.Show("无法联系到调制解调器,通信端口错误!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returns the flag unchanged, so a modem that succeeded in an earlier call is
                // still reported as true after a port error.
                return m_modem_flag;
            }
        }
        #endregion

        #region 初始化系统配置
        void InitSetting()
        {
        }
        #endregion

        #region 关闭端口
        public void CloseComm()
        {
            try
            {
                // False is reported only when an open port was actually closed. Calling this on a
                // closed or unset port raises no event.
                if (port != null && port.IsOpen)
                {
                    port.Close();
                    if (OnPortStatus != null)
                    {
                        OnPortStatus(false, null);
                    }
                    
                    
                }
            }
            catch (UnauthorizedAccessException)
            {
                // A port that refuses access while closing is still reported as closed. Other
                // exceptions are not caught here.
                if (OnPortStatus != null)
                {
                    OnPortStatus(false, null);
                }
            }
        }
        #endregion

        #region 初始化485通信端口
        /// <summary>
        /// 初始化485通信端口
        /// </summary>
        /// <param name="cVal">端口通信参数</param>
        public void InitComm(CommBase cVal)
        {
            try
            {
                if (port == null)
                {
                    port = new SerialPort();
                }

                // The port is closed before the new settings are applied. This lets the same
                // static port be reopened on another COM name or with another baud rate.
                if (port.IsOpen)
                {
                    port.Close();
                }

                port.BaudRate = cVal.Baudrate;
                port.DataBits = cVal.DataBit;
                port.Handshake = cVal.Handshake;
                port.Parity = cVal.Parity;
                port.PortName = cVal.PortName;
                port.StopBits = cVal.StopBit;
                port.Open();

                // Choosing the protocol again here means a configuration passed in from outside
                // can switch between Modbus and VeldetroProtocol.
                if (cVal.Protocol == 0)
                {
                    m_protocol = new Modbus();
                }
                else
                {
                    m_protocol = new VeldetroProtocol();
                }
                // _config is updated only after Open succeeds. On failure it keeps the previous
                // settings, which SetStatic will reuse.
                _config = cVal;
                // The status event carries the CommBase so subscribers can show which port and
                // parameters are in use.
                if (port.IsOpen)
                {
                    if (OnPortStatus != null)
                    {
                        OnPortStatus(true, _config);
                    }
                   

                }
                else
                {
                    if (OnPortStatus != null)
                    {
                        OnPortStatus(false, null);
                    }
                   
                }
                //延时
                DelayTime_485 = Program.SysParam.Setting.CommDelay;
            }
            catch (System.Exception)
            {
                // Any failure, including a missing or busy COM port, is only logged under "port".
                // OnPortStatus is not raised on this path.
                OnMessageInfo("打开通信端口错误端口可能被占用或不存在", "port");
            }

        }
        #endregion

        #region 备份文件
        /// <summary>
        /// 备份文件
        /// </summary>
        void BakDB()
        {
            try
            {
                // dbFile is set only here, and ResumeDB copies the backup onto this path, so BakDB
                // must run before ResumeDB.
                dbFile = Program.databaseinfo.AccessPath;
                string path = Application.StartupPath + "\\DB";
                // If the folder exists, DB.BAK is overwritten. Otherwise the folder is created
                // and, being new, holds no file to overwrite.
                if (Directory.Exists(path))
                {
                    File.Copy(dbFile, path+"\\DB.BAK", true);
                }
                else
                {
                    Directory.CreateDirectory(path);
                    File.Copy(dbFile, path + "\\DB.BAK");
                }
            }
            catch (Exception ex)
            {
                // A failed backup only shows a warning; the caller gets no result.
                MessageBox.Show("数据备份失败！" + ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 恢复备份
        /// <summary>
        ///  恢复备份
        /// </summary>
        bool ResumeDB()
        {
            try
            {
                // Returns false when no backup exists or when the copy throws, for example while
                // the database file is in use.
                string path = Application.StartupPath + "\\DB\\DB.BAK";
                if(File.Exists(path))
                {
                    File.Copy(path, dbFile, true);
                    // After the restore, the RS485 settings are re-read from the stored
                    // configuration. The port is not reopened here.
                    _config = Program.SysParam.CommunicationInfo.RS485_Comm;
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 一次性读取所有传感器数据
        /// <summary>
        /// 一次性读取所有传感器数据
        /// </summary>
        public void SetStatic()
        {
            // With no transducer list, the method returns before touching the port.
            if (Program.SysParam.Transducer == null) return;

            // port is static and created by InitComm, so InitComm must have run at least once
            // before this check.
            if (!port.IsOpen)
                InitComm(_config);

            for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
            {
                // Every sensor is marked for reading, including those shown as stopped, and the
                // polling work is then queued again.
                Program.SysParam.Transducer[i].Read = true;
            }

            AddThreadWork();

        }
        #endregion

        #region 加载传感器
        void LoadDev()
        {
            int i;


            if (Program.SysParam.Transducer.Count <= 0)
            { }
            // List mode rebuilds the rows from scratch; any other mode redraws the tiles through
            // InitGDI.
            if (DisplayMode == "List")
            {
                listView1.Items.Clear();
                for (i = 0; i < Program.SysParam.Transducer.Count; i++)
                {
                    ListViewItem lstItem = new ListViewItem();
                    //初始化配置
                    Program.SysParam.Transducer[i].Reset();
                    lstItem.Text = Program.SysParam.Transducer[i].Name; //名称
                    lstItem.Tag = Program.SysParam.Transducer[i];//Tag绑定配置主体
                    // The address column depends on AddrType. Ethernet and NEWPORT entries show
                    // IPAddress converted with IPAddress.LongToString, while RS485, WIFI and type
                    // 10 show the numeric Address. Other types add no address subitem.
                    switch (Program.SysParam.Transducer[i].AddrType)
                    {
                        case Program.ETH_TYPE:
                            lstItem.SubItems.Add(IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress));
                            break;
                        case Program.RS485_TYPE:
                        case Program.WIFI_TYPE:
                        case 10:
                            lstItem.SubItems.Add(Program.SysParam.Transducer[i].Param.Address.ToString());
                            break;
                        case Program.NEWPORT:
                            lstItem.SubItems.Add(IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress));
                            break;
                    }
                    lstItem.SubItems.Add(Program.SysParam.Transducer[i].FullPath);
                    // The columns after the path are: two "-" placeholders, temperature, humidity,
                    // corrected temperature, corrected humidity, connection count, state and memo.
                    // Readings start at "00.0" until the first poll.
                    lstItem.SubItems.Add("-");
                    lstItem.SubItems.Add("-");
                    lstItem.ImageIndex = 1;
                    lstItem.SubItems.Add("00.0");//温度
                    lstItem.SubItems.Add("00.0");//湿度
                    lstItem.SubItems.Add("00.0");//修正温度
                    lstItem.SubItems.Add("00.0");//修正湿度
                    lstItem.SubItems.Add("0");//连接次数
                    // Readable sensors start as "未知" with image 1. Sensors with Read false show
                    // "停用" with image 3.
                    if (Program.SysParam.Transducer[i].Read)
                    {
                        lstItem.SubItems.Add("未知");
                    }
                    else
                    {
                        lstItem.SubItems.Add("停用");
                        lstItem.ImageIndex = 3;
                    }
                    lstItem.SubItems.Add(Program.SysParam.Transducer[i].Memo);
                    // Once the row is added, the sensor's timeout, error, readings and alarm set
                    // values are cleared, so the new view starts from a clean state.
                    listView1.Items.Add(lstItem);
                    //重置超时
                    Program.SysParam.Transducer[i].TimeOut = false;
                    //重置错误
                    Program.SysParam.Transducer[i].Error = false;
                    //重置数据
                    Program.SysParam.Transducer[i].TempValue = 0;
                    Program.SysParam.Transducer[i].HumiValue = 0;
                    //重置报警事件
                    Program.SysParam.Transducer[i].InitSetValue();
                }
            }
            else
            {
                InitGDI();
            }


        }
        #endregion

        #region 显示
        /// <summary>
        /// 主屏显示
        /// </summary>
        /// <param name="config">端口通信参数</param>
        void Show(CommBase config)
        {
            // The config argument is ignored; the call only shows the form through the base class.
            base.Show();
        }
        #endregion

        #region 串口通信发数据
        /// <summary>
        /// 串口通信发数据
        /// </summary>
        /// <param name="cmd">命令</param>
        /// <param name="buff">返回数据数组</param>
        /// <param name="retLen">返回数据长度</param>
        /// <param name="timeout">超时否</param>
        /// <returns>数据长度</returns>
        static int writePort(byte[] cmd, ref byte[] buff, int retLen, int timeout)
        {
            // Sends cmd and then polls BytesToRead every 20 ms. timeout counts polls, not
            // milliseconds: a timeout of 50 waits about one second. The loop stops when the count
            // equals retLen, when it exceeds retLen, or when the poll limit is reached.
            int count = 0;
            int timecount = 0;

            // With no port, or a closed one, the method returns 0 without touching buff.
            if (port == null) return 0;
            if (!port.IsOpen) return 0;

            lock (port)//给提供的对象加锁，以便在持有对象的锁的线程释放该锁之前，其它线程无法访问该对象
            {
                timecount = 0;//超时统计
                port.DtrEnable = true;
                // Both buffers are cleared so that leftover bytes from an earlier exchange are not
                // taken as this reply.
                port.DiscardOutBuffer();
                port.DiscardInBuffer();
                port.Write(cmd, 0, cmd.Length);
                do
                {
                    count = port.BytesToRead;
                    Thread.Sleep(20);
                    timecount++;
                    if (timecount >= timeout || retLen == count)//返回数据长度==要求的数据长度  返回
                    {
                        break;
                    }
                }
                while (count <= retLen);//返回数据长度 没有等待到 或者数据长度不够 不返回
                // All bytes counted are read, which may be fewer or more than retLen. Example:
                // with retLen 9 and timeout 25, nine bytes after three polls return 9, while five
                // bytes at the 25th poll return 5.
                if (count > 0)
                {
                    buff = new byte[count];
                    port.Read(buff, 0, count);
                    return count;//返回读到的调试数据长
                }

                // 0 means nothing arrived before the poll limit, and buff keeps its previous
                // contents.
                return 0;
            }


        }
        #endregion

        #region 调制解调器初始化
        /// <summary>
        /// 调制解调器初始化
        /// </summary>
        /// <returns></returns>
        bool ModemInit()
        {
            try
            {
                // Works like InitModem but always uses the stored Modem_Comm settings. It leaves
                // Parity and Handshake as they were, and its catch only logs, with no message box.
                _ModemConfig = Program.SysParam.CommunicationInfo.Modem_Comm;
                if (M_port == null)
                {
                    M_port = new SerialPort();
                }

                if (M_port.IsOpen)
                {
                    M_port.Close();
                }

                M_port.PortName = _ModemConfig.PortName;
                M_port.BaudRate = _ModemConfig.Baudrate;
                M_port.DataBits = _ModemConfig.DataBit;
                M_port.StopBits = _ModemConfig.StopBit;
                M_port.Open();
                M_port.WriteLine("at+gmm" + (char)13);
                Thread.Sleep(100);
                string str = M_port.ReadExisting();
                str = str.Replace('\r', ' ');
                str = str.Replace('\n', ' ');
                // The same "OK" test as InitModem sets m_modem_flag and m_modem_type.
                if (str.Contains("OK"))
                {
                    m_modem_flag = true;
                    m_modem_type = str;
                    //记录调制解调器
                    OnMessageInfo("调制解调器型号：" + str, "modem");
                }
                else
                {
                    m_modem_flag = false;
                    //记录调制解调器
                    OnMessageInfo("无法联系到调制解调器", "modem");
                    MessageBox.Show("无法联系到调制解调器！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return m_modem_flag;
            }
            catch
            {
                //记录调制解调器
                OnMessageInfo("无法联系到调制解调器,通信端口错误!", "modem");
                // A port error leaves the flag as it was before this call.
                return m_modem_flag;
            }
        }
        #endregion

        #region 菜单按钮
        private void menu_refsush_Click(object sender, EventArgs e)
        {
            // Refreshing rebuilds the list, which also clears the current readings of all sensors.
            LoadDev();
        }

        #endregion

        #region 控制声音
        /// <summary>
        /// 控制声音
        /// </summary>
        /// <param name="play"></param>
        void PlaySound(bool play)
        {
            // Each call creates a new Audio object. Stopping is therefore issued on a different
            // object from the one that started the sound.
            string path = Program.SysParam.Setting.SoundPath;
            Microsoft.VisualBasic.Devices.Audio audio = new Microsoft.VisualBasic.Devices.Audio();
            if (play)
            {
                // If the sound is already looping, the call returns without restarting it.
                if (b_PlaySound == true) return;
                // If the sound file is missing or playback throws, b_PlaySound stays false, so a
                // later call tries again.
                if (File.Exists(path))
                {
                    try
                    {
                        // BackgroundLoop repeats the file until Stop is called, without blocking
                        // the UI thread.
                        audio.Play(path, Microsoft.VisualBasic.AudioPlayMode.BackgroundLoop);
                        b_PlaySound = true;
                    }
                    catch
                    { }//不能播出时不处理
                }
            }
            else
            {
                audio.Stop();
                // The flag is cleared even when nothing was playing.
                b_PlaySound = false;
            }

        }

        
        #endregion
    }

    
    #region 常用托管定义
    public delegate SendMailResult SendPostalMail(string data);
    /// <summary>
    /// Lets a subscriber turn an alarm into an SMS text and the pn string through out parameters.
    /// </summary>
    public delegate void BuildSms(AlarmDHT alarm, out string sms, out string pn);
    public delegate void BuildAlarmInfo(AlarmDHT alarm, out string info);
    /// <summary>
    /// Carries four strings — mode, target, content and state — to whoever handles the OnInsertRing
    /// event.
    /// </summary>
    public delegate void InsertRing(string mode, string target, string content, string state);
    public delegate void MessageInfo(string value, string style);
    /// <summary>
    /// isOpen reports the port state. PortInfo is the active CommBase when the port is open and
    /// null when it is closed.
    /// </summary>
    public delegate void PortStatus(bool isOpen, CommBase PortInfo);
    /// <summary>
    /// The result a SendPostalMail handler returns after trying to send a message.
    /// </summary>
    public enum SendMailResult { Success, Failure }
    public delegate void ShowLine(int x, int y);
    #endregion
}
