/*
 * Holds the process-wide constants and static state, and starts the single-instance monitoring
 * application. Main takes a named mutex and runs FrmMain only when the mutex is new; otherwise it
 * shows a message and returns. The static queues, device list, configuration, control board and
 * data access objects are public fields with no locking here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Module;
using System.Runtime.Remoting;
using BLL;

namespace ZenmeFen
{
    static class Program
    {
        /// <summary>
        /// Numeric code kept with the address types below.
        /// </summary>
        public const int SAME_TYPE = 10;            //同类查询

        /// <summary>
        /// Address type codes compared with Transducer.AddrType; Columnar's tooltip, for example,
        /// checks ETH_TYPE to choose the address format.
        /// </summary>
        public const int RS485_TYPE = 0;            //RS485
        public const int ETH_TYPE = 1;              //以太网
        public const int WIFI_TYPE = 3;             //WIFI
        public const int NEWPORT = 2;               //NEWPORT

        public static bool b_Modem_flag = false;                //是否存在下载LED文本的GPRS
        public static string strModem_Type = String.Empty;      //生产商
        public static string strModem_Com = String.Empty;       //设备所占的端口

        public static Queue<SmsInfo> que_SMS = new Queue<SmsInfo>();                    //需要发送的短信队列
        public static Queue<System.Net.Mail.MailMessage> que_Email = new Queue<System.Net.Mail.MailMessage>();  //需要发送的邮件队列
        public static IList<Transducer> lst_Transducer = new List<Transducer>();        //当前实时数值队列
        public static Config SysParam = new Config();                                                           //系统参数
        /// <summary>
        /// Single ControlBroad instance shared by the whole program.
        /// </summary>
        public static ControlBroad Broad = new ControlBroad();                          //控制板实例
        public static bool SysExit = false;                                             //系统退出
        public static DatabaseInfo databaseinfo;
        public static IDAL.IDHT dht;                                                    //传感器表（tab_dht）
        public static IDAL.ILine line;                                                  //机房表（tab_line）
        public static PhoneCode phonecode;                                              //报警电话与邮件地址

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                bool blnCreatedNew;
                // The mutex is named after the process name and owned at creation. blnCreatedNew
                // is false when another process already holds that name.
                System.Threading.Mutex appMutex = new System.Threading.Mutex(true, System.Diagnostics.Process.GetCurrentProcess().ProcessName,out blnCreatedNew);
                if (blnCreatedNew)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Blocks until the main form closes.
                    Application.Run(new FrmMain());
                    // Keeps the mutex reachable until the program ends, so a collection during
                    // Application.Run cannot release it and let a second copy start.
                    GC.KeepAlive(appMutex);
                }
                else
                {
                    MessageBox.Show("温湿度监控系统已经在运行中", "警告", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);    
                }
            }
            catch
            {
                // Any exception that escapes startup or the message loop ends the program with
                // this generic message.
                MessageBox.Show("温湿度监控系统运行错误", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
