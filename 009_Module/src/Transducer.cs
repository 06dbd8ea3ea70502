/*
 * Extends DHT with live-monitoring state for one device: its Param, address type, error and alarm
 * flags, and running minimum and maximum. Readings from Packet (an RS485 frame) or ScanNet (UDP)
 * pass through the HumiValue and TempValue setters. Each setter calls Prepare to derive the limits
 * from Param, sets the out-of-range flags and keeps one pending AlarmDHT per quantity. GetKey
 * identifies the device in Config and is copied into ID on each reading.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Module
{
    /// <summary>
    /// 实时监控的变送器：DHT 的报警规则加上设备参数和运行状态
    /// </summary>
    [Serializable]
    public class Transducer : DHT
    {
        /// <summary>
        /// Counts consecutive read failures; Prepare zeroes it on every reading, so only ten
        /// failures in a row mark the device as failed.
        /// </summary>
        private int _errors;
        /// <summary>
        /// Records whether a first reading has seeded min and max, so the starting 0 is never taken
        /// as an extreme.
        /// </summary>
        private bool _hasTemp;
        private bool _hasHumi;
        private AlarmDHT _tPending;
        private AlarmDHT _hPending;

        public Transducer()
        {
            Param = new Param();
            FullPath = string.Empty;
            AlarmFrequency = 5;
        }

        /// <summary>设备参数</summary>
        public Param Param { get; set; }
        /// <summary>设备类型：0 RS485，1 网络(5045)，2 NEWPORT，3 无线(433)</summary>
        public int AddrType { get; set; }
        /// <summary>扫描得到的设备</summary>
        public bool AutoScan { get; set; }
        /// <summary>屏蔽湿度/温度报警</summary>
        public bool DisableHumi { get; set; }
        public bool DisableTemp { get; set; }
        /// <summary>软件校正</summary>
        public bool SoftAdjust { get; set; }
        /// <summary>通信失败</summary>
        public bool Error { get; set; }
        /// <summary>已显示超时</summary>
        public bool TimeOut { get; set; }
        /// <summary>失去连接的时间</summary>
        public new DateTime BadDateTime { get; set; }
        /// <summary>报警输出（超出报警值）与方向（true 为超上限）</summary>
        public bool Temp_Sound_Out { get; set; }
        public bool Temp_Alarm { get; set; }
        public bool Humi_Sound_Out { get; set; }
        public bool Humi_Alarm { get; set; }
        /// <summary>报警次数</summary>
        public int AlarmCount { get; set; }
        public float TempMaxValue { get; set; }
        public float TempMinValue { get; set; }
        public float HumiMaxValue { get; set; }
        public float HumiMinValue { get; set; }
        /// <summary>最新曲线点</summary>
        public CurvePoint ChartPoint { get; set; }

        /// <summary>短信报警</summary>
        public bool SMSAlarm
        {
            get { return SendAlarm; }
            set { SendAlarm = value; }
        }

        /// <summary>报警频率（分钟）</summary>
        public int AlarmFrequency
        {
            get { return AlarmFreq; }
            set { AlarmFreq = value; }
        }

        /// <summary>
        /// 设备唯一键：类型加地址（网络设备为IP，无线设备为组号-地址）
        /// </summary>
        public string GetKey
        {
            get
            {
                // Examples: AddrType 0 with address 5 gives "0:5"; AddrType 3 with group 2 and
                // address 5 gives "3:2-5"; types 1 and 2 use the dotted IP built from
                // Param.IPAddress.
                if (AddrType == 1 || AddrType == 2)
                    return AddrType + ":" + new IPAddress(IPBytes()).ToString();
                if (AddrType == 3)
                    return AddrType + ":" + Param.WFGroupAddress + "-" + Param.Address;
                return AddrType + ":" + Param.Address;
            }
        }

        /// <summary>
        /// 温度：按报警器设置检查报警
        /// </summary>
        public float TempValue
        {
            get { return TValue; }
            set
            {
                // Prepare runs first, so the limits reflect the current Param and Disable flags
                // before the comparison.
                Prepare();
                TValue = value;
                // Comparisons are strict, so a value equal to a limit is in range. With limits 35
                // and 5, a reading of 36 sets Temp_Sound_Out and Temp_Alarm, while 4 sets only
                // Temp_Sound_Out, since Temp_Alarm marks the upper side.
                Temp_Sound_Out = value > tAlarmMax || value < tAlarmMin;
                Temp_Alarm = value > tAlarmMax;
                _tPending = Pending(base.TAlarm, _tPending, Temp_Sound_Out, value);
                if (_hasTemp) { TempMaxValue = Math.Max(TempMaxValue, value); TempMinValue = Math.Min(TempMinValue, value); }
                else { TempMaxValue = TempMinValue = value; _hasTemp = true; }
            }
        }

        /// <summary>
        /// 湿度：按报警器设置检查报警
        /// </summary>
        public float HumiValue
        {
            get { return HValue; }
            set
            {
                Prepare();
                HValue = value;
                Humi_Sound_Out = value > hAlarmMax || value < hAlarmMin;
                Humi_Alarm = value > hAlarmMax;
                _hPending = Pending(base.HAlarm, _hPending, Humi_Sound_Out, value);
                if (_hasHumi) { HumiMaxValue = Math.Max(HumiMaxValue, value); HumiMinValue = Math.Min(HumiMinValue, value); }
                else { HumiMaxValue = HumiMinValue = value; _hasHumi = true; }
            }
        }

        /// <summary>
        /// IP地址的四个字节（Param.IPAddress 的最高字节为第一段）
        /// </summary>
        private byte[] IPBytes()
        {
            long ip = Param.IPAddress;
            // Example: 167772418 yields 10, 0, 1, 2; bits above the low 32 are dropped by the byte
            // casts.
            return new byte[] { (byte)(ip >> 24), (byte)(ip >> 16), (byte)(ip >> 8), (byte)ip };
        }

        /// <summary>
        /// 读数前：同步键值、地址与报警限（屏蔽或未启用的一侧不报警）
        /// </summary>
        private void Prepare()
        {
            _errors = 0;
            ID = GetKey;
            Address = (Int16)Param.Address;
            // A disabled quantity or a cleared Ctl flag widens that limit to the float extreme,
            // which no finite reading passes. For example, TempBuzzerCtl_Max false makes tAlarmMax
            // float.MaxValue.
            tAlarmMax = !DisableTemp && Param.TempBuzzerCtl_Max ? Param.TempBuzzerVal_Max : float.MaxValue;
            tAlarmMin = !DisableTemp && Param.TempBuzzerCtl_Min ? Param.TempBuzzerVal_Min : float.MinValue;
            hAlarmMax = !DisableHumi && Param.HumiBuzzerCtl_Max ? Param.HumiBuzzerVal_Max : float.MaxValue;
            hAlarmMin = !DisableHumi && Param.HumiBuzzerCtl_Min ? Param.HumiBuzzerVal_Min : float.MinValue;
        }

        /// <summary>
        /// 温度报警：报警持续期间一直存在，报警扫描按报警频率重复通知
        /// </summary>
        public new AlarmDHT TAlarm
        {
            get { return _tPending; }
        }

        /// <summary>
        /// 湿度报警：同温度报警
        /// </summary>
        public new AlarmDHT HAlarm
        {
            get { return _hPending; }
        }

        /// <summary>
        /// 未处理的报警：DHT 新产生的报警记录；超限持续时沿用上一条记录并更新为当前读数；恢复正常时清除
        /// </summary>
        private AlarmDHT Pending(AlarmDHT record, AlarmDHT pending, bool outOfRange, float value)
        {
            // A non-null record from base.TAlarm or base.HAlarm wins: it is stamped with this
            // device's name and path and counted. Otherwise, an out-of-range value refreshes the
            // previous pending record's value and time. An in-range value, or no earlier record,
            // clears it to null.
            if (record != null)
            {
                record.Name = Name;
                record.FullPath = FullPath;
                AlarmCount++;
                return record;
            }
            if (!outOfRange || pending == null) return null;
            pending.AlarmValue = value;
            pending.AlarmTime = DateTime.Now.ToString();
            return pending;
        }

        /// <summary>
        /// 读值失败计数：连续10次失败判定为通信失败
        /// </summary>
        public new void ErrCount()
        {
            // Example: nine failures followed by a reading leave Error false, because Prepare
            // zeroes the counter. The tenth straight failure sets Error and BadDateTime and
            // restarts the count; Reset clears Error.
            _errors++;
            if (_errors >= 10)
            {
                _errors = 0;
                Error = true;
                BadDateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 初始化运行状态
        /// </summary>
        public void Reset()
        {
            // Leaves min, max and pending alarms untouched; InitSetValue clears those.
            ID = GetKey;
            _errors = 0;
            AlarmCount = 0;
            Error = false;
            TimeOut = false;
        }

        /// <summary>
        /// 重置报警事件与最大最小值：下一次超限读数重新报警，报警重复时间保留
        /// </summary>
        public void InitSetValue()
        {
            _hasTemp = _hasHumi = false;
            _tPending = _hPending = null;
            Prepare();
            ResetAlarm();
            AlarmState = false;
        }

        /// <summary>
        /// 解析RS485读数应答（功能码03，6个寄存器，17字节）：
        /// [3..4] 湿度，[5..6] 温度（最高位为符号），单位0.1
        /// </summary>
        public void Packet(byte[] buff)
        {
            // The caller must pass at least 7 bytes, and only bytes 3 to 6 are read. Example:
            // bytes 0x02, 0x58, 0x80, 0xFA give humidity 600/10 = 60.0 and temperature -(250/10) =
            // -25.0, since the sign bit is masked off before scaling.
            float humi = (buff[3] << 8 | buff[4]) / 10f;
            float temp = ((buff[5] & 0x7F) << 8 | buff[6]) / 10f;
            if ((buff[5] & 0x80) != 0) temp = -temp;
            if (SoftAdjust)
            {
                humi += Param.Humi_Adjust;
                temp += Param.Temp_Adjust;
            }
            HumiValue = humi;
            TempValue = temp;
        }

        /// <summary>
        /// 读取NEWPORT网络设备（与网络型设备同一UDP读数帧，9字节应答）
        /// </summary>
        public bool ScanNet(int index)
        {
            // Byte 0 is the low byte of Param.IPAddress, the last dotted part; the CRC over the
            // first six bytes fills bytes 6 and 7.
            byte[] cmd = { (byte)Param.IPAddress, 0x03, 0x00, 0x00, 0x00, 0x02, 0, 0 };
            byte[] crc = CRCStuff.calculateCRC(ref cmd, 6);
            cmd[6] = crc[0];
            cmd[7] = crc[1];
            try
            {
                IPEndPoint iep = new IPEndPoint(new IPAddress(IPBytes()), Param.Port);
                using (UdpClient udp = new UdpClient())
                {
                    // With a 500 ms timeout, a missing reply makes Receive throw. The catch turns
                    // that, like any send or address error, into false.
                    udp.Client.ReceiveTimeout = 500;
                    udp.Send(cmd, cmd.Length, iep);
                    byte[] rcv = udp.Receive(ref iep);
                    // Only a 9-byte reply with a valid CRC is accepted. Its bytes 3 to 6 use
                    // Packet's layout and sign bit, but no software adjustment is applied.
                    if (rcv.Length != 9 || !CRCStuff.checkCRC(ref rcv, rcv.Length)) return false;
                    float temp = ((rcv[5] & 0x7F) << 8 | rcv[6]) / 10f;
                    HumiValue = (rcv[3] << 8 | rcv[4]) / 10f;
                    TempValue = (rcv[5] & 0x80) != 0 ? -temp : temp;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
