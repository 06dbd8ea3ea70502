/*
 * Holds one serializable alarm record for a sensor: what was exceeded, by which value and when,
 * plus the device's parameters.
 */
using System;

namespace Module
{
    /// <summary>
    /// 报警记录
    /// </summary>
    [Serializable]
    public class AlarmDHT
    {
        /// <summary>
        /// Creating Param here lets Address be read or set on a new record without a null check.
        /// </summary>
        public AlarmDHT() { Param = new Param(); }

        /// <summary>记录ID</summary>
        public string ID { get; set; }
        /// <summary>传感器编号</summary>
        public string Number { get; set; }
        /// <summary>报警类型（温度/湿度）</summary>
        public string Type { get; set; }
        /// <summary>报警值</summary>
        public float AlarmValue { get; set; }
        /// <summary>报警范围</summary>
        public string Bound { get; set; }
        /// <summary>报警时间</summary>
        public string AlarmTime { get; set; }
        /// <summary>是否发送短信</summary>
        public string SMS { get; set; }
        /// <summary>设备名称</summary>
        public string Name { get; set; }
        /// <summary>设备位置</summary>
        public string FullPath { get; set; }
        /// <summary>设备参数</summary>
        public Param Param { get; set; }

        /// <summary>
        /// 设备地址：与 Param.Address 是同一个值
        /// </summary>
        public Int16 Address
        {
            // The casts reinterpret the same 16 bits: Param.Address 65535 reads as -1, and setting
            // -1 stores 65535; values 0 to 32767 pass through unchanged.
            get { return (Int16)Param.Address; }
            set { Param.Address = (UInt16)value; }
        }
    }
}
