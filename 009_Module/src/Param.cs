/*
 * Stores one device's parameters: addresses, logging settings, control-output limits with
 * hysteresis, calibration offsets, and buzzer thresholds with per-side enable flags. Every member
 * defaults to zero or false. Setting seeds a default instance, and Transducer.Prepare turns the
 * buzzer values and flags into its alarm limits.
 */
using System;

namespace Module
{
    /// <summary>
    /// 设备参数（地址、报警与控制输出设置）
    /// </summary>
    [Serializable]
    public class Param
    {
        /// <summary>设备地址</summary>
        public UInt16 Address { get; set; }
        /// <summary>无线组号</summary>
        public UInt16 WFGroupAddress { get; set; }
        /// <summary>IP地址（System.Net.IPAddress.Address）</summary>
        public long IPAddress { get; set; }
        /// <summary>网络端口</summary>
        public int Port { get; set; }
        /// <summary>设备型号</summary>
        public string DevType { get; set; }
        /// <summary>设备ID</summary>
        public int DevID { get; set; }
        /// <summary>控制输出延时</summary>
        public UInt16 DelayOutput { get; set; }
        /// <summary>存储模式</summary>
        public UInt16 SaveType { get; set; }
        /// <summary>记录周期</summary>
        public UInt16 SaveFrq { get; set; }

        /// <summary>控制输出上下限与回差</summary>
        public float TempAlarmMax { get; set; }
        public float TempAlarmMin { get; set; }
        public float HumiAlarmMax { get; set; }
        public float HumiAlarmMin { get; set; }
        public float Temp_Error_Max { get; set; }
        public float Temp_Error_Min { get; set; }
        public float Humi_Error_Max { get; set; }
        public float Humi_Error_Min { get; set; }

        /// <summary>校正值</summary>
        public float Temp_Adjust { get; set; }
        /// <summary>
        /// Transducer.Packet adds these offsets to RS485 readings only when SoftAdjust is set;
        /// ScanNet applies neither offset.
        /// </summary>
        public float Humi_Adjust { get; set; }

        /// <summary>报警器设置：报警值与启用</summary>
        public float TempBuzzerVal_Max { get; set; }
        /// <summary>
        /// A threshold takes effect only when its matching Ctl flag is true. Otherwise Transducer
        /// widens that side to float.MaxValue or float.MinValue, so that side never alarms.
        /// </summary>
        public float TempBuzzerVal_Min { get; set; }
        public float HumiBuzzerVal_Max { get; set; }
        public float HumiBuzzerVal_Min { get; set; }
        public bool TempBuzzerCtl_Max { get; set; }
        public bool TempBuzzerCtl_Min { get; set; }
        public bool HumiBuzzerCtl_Max { get; set; }
        public bool HumiBuzzerCtl_Min { get; set; }
    }
}
