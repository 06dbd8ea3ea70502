/*
 * Holds the serializable system settings: database connection, collection schedule, alarm sound
 * and phone, mail server, device scanning ranges and timing, other switches, and the default Param
 * given to new devices. The constructor fills working defaults for scheduling, scanning, mail port
 * and alarm thresholds. The connection, mail account and password strings stay null.
 */
using System;
using System.Drawing;

namespace Module
{
    /// <summary>
    /// 系统设置
    /// </summary>
    [Serializable]
    public class Setting
    {
        public Setting()
        {
            // HighFrequency 5 is the number of minutes between collections. The fixed window ends
            // at 23:59 and starts at 00:00, because sHour and sMinute stay 0.
            HighFrequency = 5;
            eHour = 23;
            eMinute = 59;
            // CollectionDate takes the date of construction, with the time cleared to midnight.
            CollectionDate = DateTime.Now.Date;
            OneDay = true;
            CommDelay = 100;
            ScanDelay = 20;
            ScanPort = 5045;
            ScanRSDrv = true;
            // The RS485 scan covers addresses 1 to 32; because the bounds are bytes, neither can
            // exceed 255.
            Rs485Addr_start = 1;
            Rs485Addr_end = 32;
            IpAddr_s = 0xC0A80101;
            IpAddr_e = 0xC0A801FE;
            SmtpPort = 25;
            AlarmColor = Color.Yellow;
            DefaultDataBase = true;
            // Param is a class, so handing this instance to a device shares it rather than copying
            // it.
            Param = new Param();
            // Default buzzer thresholds lie outside the control-output limits. Temperature alarms
            // above 35 or below 5, while its control limits are 30 and 10; humidity alarms above
            // 80 or below 20, against 70 and 30. All four buzzer sides start enabled.
            Param.TempBuzzerVal_Max = 35;
            Param.TempBuzzerVal_Min = 5;
            Param.HumiBuzzerVal_Max = 80;
            Param.HumiBuzzerVal_Min = 20;
            Param.TempBuzzerCtl_Max = Param.TempBuzzerCtl_Min = true;
            Param.HumiBuzzerCtl_Max = Param.HumiBuzzerCtl_Min = true;
            Param.TempAlarmMax = 30;
            Param.TempAlarmMin = 10;
            Param.HumiAlarmMax = 70;
            Param.HumiAlarmMin = 30;
            // Hysteresis defaults to 1 for temperature and 2 for humidity, the same on both sides.
            Param.Temp_Error_Max = Param.Temp_Error_Min = 1;
            Param.Humi_Error_Max = Param.Humi_Error_Min = 2;
        }

        /// <summary>数据库：连接串，类型（true 为 Access），是否连接成功</summary>
        public string ConnectionString { get; set; }
        public bool DataBaseType { get; set; }
        public bool DataBaseSucceed { get; set; }
        public bool DefaultDataBase { get; set; }
        public string DataBasePath { get; set; }
        public int LogoDataType { get; set; }
        public string SQLObjectName { get; set; }
        public string SQLName { get; set; }
        public string SQLUserName { get; set; }
        public string SQLPassword { get; set; }

        /// <summary>数据采集：频率（分钟），固定时段，每天或指定日期</summary>
        public Int16 HighFrequency { get; set; }
        public bool Fixed { get; set; }
        public bool OneDay { get; set; }
        public DateTime CollectionDate { get; set; }
        public Int16 sHour { get; set; }
        public Int16 sMinute { get; set; }
        public Int16 eHour { get; set; }
        public Int16 eMinute { get; set; }

        /// <summary>报警：声音文件，报警电话，列表报警颜色</summary>
        public string SoundPath { get; set; }
        public string AlarmTel { get; set; }
        public Color AlarmColor { get; set; }

        /// <summary>邮件</summary>
        public string SmtpAddress { get; set; }
        public uint SmtpPort { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string EmailAddress { get; set; }

        /// <summary>设备扫描</summary>
        public bool ScanRSDrv { get; set; }
        public bool ScanWifiDrv { get; set; }
        public bool ScanEthDrv { get; set; }
        public bool Downparam { get; set; }
        public long IpAddr_s { get; set; }
        public long IpAddr_e { get; set; }
        public byte Rs485Addr_start { get; set; }
        public byte Rs485Addr_end { get; set; }
        public int ScanPort { get; set; }
        public int ScanDelay { get; set; }
        public int CommDelay { get; set; }
        public bool Collector5045 { get; set; }
        public bool Collector5433 { get; set; }
        public bool Collector5485 { get; set; }

        /// <summary>其它</summary>
        public bool Netsrv { get; set; }
        public bool Checksms { get; set; }
        public bool Checkmodem { get; set; }
        public bool Passwordcheck { get; set; }
        /// <summary>设置功能的密码（frmPassword 核对）</summary>
        public string SysPassword { get; set; }
        public byte Delay_Out { get; set; }

        /// <summary>新设备的默认参数</summary>
        public Param Param { get; set; }
    }
}
