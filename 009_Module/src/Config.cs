/*
 * Groups the serializable settings the program keeps: the monitored transducer list, the system
 * Setting, three serial port configurations and the drawing colours. Each constructor fills its
 * sub-objects with defaults, so a new Config has no null members. Transducers are found and
 * replaced by their GetKey string, which combines the address type with an address, an IP or a
 * group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;

namespace Module
{
    /// <summary>
    /// 系统参数：设备列表、系统设置、通信端口与图形显示颜色
    /// </summary>
    [Serializable]
    public class Config
    {
        public Config()
        {
            // The list starts empty, so GetTransducer returns null and SetTransducer returns false
            // until entries are added.
            Transducer = new List<Transducer>();
            Setting = new Setting();
            CommunicationInfo = new CommunicationInfo();
            GdiInfo = new GDI_Info();
        }

        public IList<Transducer> Transducer { get; set; }
        public Setting Setting { get; set; }
        public CommunicationInfo CommunicationInfo { get; set; }
        public GDI_Info GdiInfo { get; set; }
        /// <summary>报警声音</summary>
        public bool SoundAlarm { get; set; }

        /// <summary>
        /// 按键值查找设备，找不到返回 null
        /// </summary>
        public Transducer GetTransducer(string key)
        {
            // Linear search that returns the first match; with duplicate keys, the later
            // transducer is never returned.
            foreach (Transducer t in Transducer)
            {
                if (t.GetKey == key) return t;
            }
            return null;
        }

        /// <summary>
        /// 用同一键值的设备替换列表中的设备
        /// </summary>
        public bool SetTransducer(Transducer trans)
        {
            // Replaces the entry in place and returns true; when no entry has the same key, the
            // list is left unchanged and the result is false.
            for (int i = 0; i < Transducer.Count; i++)
            {
                if (Transducer[i].GetKey == trans.GetKey)
                {
                    Transducer[i] = trans;
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 通信端口参数
    /// </summary>
    [Serializable]
    public class CommBase
    {
        /// <summary>
        /// Defaults are COM1 at 9600 baud, 8 data bits, no parity, one stop bit and no handshake;
        /// Protocol is left at 0.
        /// </summary>
        public CommBase()
        {
            PortName = "COM1";
            Baudrate = 9600;
            DataBit = 8;
            Parity = Parity.None;
            StopBit = StopBits.One;
            Handshake = Handshake.None;
        }

        public string PortName { get; set; }
        public int Baudrate { get; set; }
        public int DataBit { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBit { get; set; }
        public Handshake Handshake { get; set; }
        /// <summary>0 Modbus，1 Veldetro</summary>
        public int Protocol { get; set; }
    }

    /// <summary>
    /// 通信端口：RS485、调制解调器、短信猫
    /// </summary>
    [Serializable]
    public class CommunicationInfo
    {
        public CommunicationInfo()
        {
            // All three ports share the CommBase defaults and differ only in name: COM1, COM2 and
            // COM3.
            RS485_Comm = new CommBase();
            Modem_Comm = new CommBase();
            Modem_Comm.PortName = "COM2";
            SmsComm = new CommBase();
            SmsComm.PortName = "COM3";
        }

        public CommBase RS485_Comm { get; set; }
        public CommBase Modem_Comm { get; set; }
        public CommBase SmsComm { get; set; }
    }

    /// <summary>
    /// 图形显示颜色
    /// </summary>
    [Serializable]
    public class GDI_Info
    {
        public GDI_Info()
        {
            // Temperature is drawn in reds and orange, humidity in blues and cyan; Flashing starts
            // false.
            T_normal_color = Color.Red;
            H_normal_color = Color.Blue;
            T_max_alarm_color = Color.DarkRed;
            T_min_alarm_color = Color.Orange;
            H_max_alarm_color = Color.DarkBlue;
            H_min_alarm_color = Color.Cyan;
            Panel_color = Color.Gray;
            Frame_color = Color.Black;
            Back_color = Color.LightGray;
            FontColor = Color.White;
        }

        public Color T_normal_color { get; set; }
        public Color H_normal_color { get; set; }
        public Color T_max_alarm_color { get; set; }
        public Color T_min_alarm_color { get; set; }
        public Color H_max_alarm_color { get; set; }
        public Color H_min_alarm_color { get; set; }
        public Color Panel_color { get; set; }
        public Color Frame_color { get; set; }
        public Color Back_color { get; set; }
        public Color FontColor { get; set; }
        public bool Flashing { get; set; }
    }

    /// <summary>
    /// 曲线点
    /// </summary>
    [Serializable]
    public class CurvePoint
    {
        /// <summary>
        /// One sample of both quantities for a curve; Time is text, so ordering samples by time
        /// needs parsing.
        /// </summary>
        public string Time { get; set; }
        public float TempValue { get; set; }
        public float HumiValue { get; set; }
    }

    /// <summary>
    /// 无线主机
    /// </summary>
    public class WirelessHost
    {
        /// <summary>
        /// Runtime state of a wireless host; unlike the classes above, it is not marked
        /// Serializable.
        /// </summary>
        public UInt16 GroupAddress { get; set; }
        public bool Error { get; set; }
        public bool State { get; set; }
        public bool ScanState { get; set; }
    }
}
