/*
 * Polls temperature and humidity transducers on thread-pool workers, one worker per connection
 * kind (Program.RS485_TYPE and Program.WIFI_TYPE over the serial port, Program.ETH_TYPE over UDP,
 * Program.NEWPORT through ScanNet), and raises alarms and saves history from the readings. Each
 * reader walks Program.SysParam.Transducer once a second. It decodes or stores HumiValue and
 * TempValue, posts display and chart updates to the UI thread with BeginInvoke, and most of them
 * queue AlarmScan whenever its flag is clear. AlarmScan sends throttled per-transducer
 * notifications, ScanAlarmStatus drives the relays and sets the SoundAlarm flag that AlarmScan
 * plays, and Recorder writes history rows at the configured interval. AddThreadWork, reached
 * through RestScan, sets Program.SysExit to true and queues every worker whose b_*_state flag is
 * clear. A failed read goes through ErrCount; a transducer in Error is skipped, shown as timed out
 * once, and re-enabled ResetTime minutes after BadDateTime.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using ZedGraph;
using Module;
using BLL;
using WeifenLuo.WinFormsUI.Docking;


namespace ZenmeFen
{
    public partial class frmList : DockContent
    {
        /// <summary>
        /// Sends alarm notifications for every readable transducer whose HAlarm or TAlarm is set,
        /// passing over them once a second while Program.SysExit is true. Humidity and temperature
        /// alarms are handled separately and each has its own last-alarm time, so a transducer can
        /// raise both in the same pass.
        /// </summary>
        private void AlarmScan(object state)
        {
            // The readers test this flag to decide whether to queue this scan again; a scan they
            // queued while this one was waiting to start ends here. It clears when the scan ends.
            if (this.b_Alarm_Scan_state) return;
            this.b_Alarm_Scan_state = true;
            try
            {
                Console.WriteLine("报警扫描线程启动\n");
                // Program.SysExit works as a run flag: true keeps this loop going, and
                // AddThreadWork sets it to true before it queues the workers.
                while (Program.SysExit)
                {
                    // SoundAlarm is recomputed every second by ScanAlarmStatus; this scan only
                    // passes the current value to PlaySound on each pass, whether or not an alarm
                    // fires here.
                    this.PlaySound(Program.SysParam.SoundAlarm);
                    for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                    {
                        // Only readable transducers are checked. A non-null HAlarm means a
                        // humidity alarm is pending, and it stays pending on every pass until
                        // other code clears it.
                        if (Program.SysParam.Transducer[i].Read)
                        {
                            if (Program.SysParam.Transducer[i].HAlarm != null)
                            {
                                // The address format depends on AddrType. Type 10, RS485_TYPE and
                                // WIFI_TYPE log the numeric Param.Address in decimal, and every
                                // other type logs Param.IPAddress converted to a dotted string by
                                // LongToString. The same test is repeated before each log line
                                // below.
                                if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                    Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                    Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                {
                                    Console.WriteLine("湿度报警 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                }
                                else
                                {
                                    Console.WriteLine(
                                        "湿度报警 地址码：{0:s}\n",
                                        IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                        );
                                }
                                DateTime now = DateTime.Now;
                                // Throttle: a notification goes out only after AlarmFrequency
                                // minutes have passed since HumidLastAlarmTime. For example, with
                                // AlarmFrequency 5 and a last alarm at 10:00:00, passes at 10:03
                                // and at exactly 10:05:00 only log, because the test is strictly
                                // greater, and the first pass after 10:05:00 fires.
                                if (now > Program.SysParam.Transducer[i].HumidLastAlarmTime.AddMinutes(Program.SysParam.Transducer[i].AlarmFrequency))
                                {
                                    // AllAlarmState is only set in this file, never cleared.
                                    this.AllAlarmState = true;
                                    // The time is stamped before RecordAlarm and the notifications
                                    // run. If one of them throws, the exception ends this whole
                                    // scan, but the throttle still counts the alarm as sent.
                                    Program.SysParam.Transducer[i].HumidLastAlarmTime = DateTime.Now;
                                    this.RecordAlarm(Program.SysParam.Transducer[i].HAlarm);
                                    if (Program.SysParam.Transducer[i].SMSAlarm)
                                    {
                                        if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                            Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                            Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                        {
                                            Console.WriteLine("湿度报警发送短信 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                        }
                                        else
                                        {
                                            Console.WriteLine(
                                                "湿度报警发送短信 地址码：{0:s}\n",
                                                IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                                );
                                        }
                                        // BuildSMS receives the whole transducer, not the alarm
                                        // object, so it gets the transducer's own data.
                                        this.BuildSMS(Program.SysParam.Transducer[i]);
                                    }
                                    if (Program.SysParam.Transducer[i].RingAlarm)
                                    {
                                        if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                            Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                            Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                        {
                                            Console.WriteLine(
                                                "湿度报警电话报警 地址码：{0:d}\n",
                                                Program.SysParam.Transducer[i].Param.Address
                                                );
                                        }
                                        else
                                        {
                                            Console.WriteLine(
                                                "湿度报警电话报警 地址码：{0:s}\n",
                                                IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                                );
                                        }
                                        // Each ring alarm goes on its own thread-pool item so this
                                        // scan does not wait for it. A humidity and a temperature
                                        // alarm fired in the same pass queue two ring items.
                                        ThreadPool.QueueUserWorkItem(this.RingAlarm);
                                    }
                                    if (Program.SysParam.Transducer[i].EmailAlarm)
                                    {
                                        if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                            Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                            Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                        {
                                            Console.WriteLine("湿度报警发送邮件 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                        }
                                        else
                                        {
                                            Console.WriteLine(
                                                "湿度报警发送邮件 地址码：{0:s}\n",
                                                IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                                );
                                        }
                                        this.BuildEmail(Program.SysParam.Transducer[i]);
                                    }
                                }
                                else
                                {
                                    // While the throttle holds, this "not yet time" line is logged
                                    // once a second for as long as the alarm stays set.
                                    if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                        Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                        Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                    {
                                        Console.WriteLine("湿度报警但未到时间 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                    }
                                    else
                                    {
                                        Console.WriteLine(
                                            "湿度报警但未到时间 地址码：{0:s}\n",
                                            IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                            );
                                    }
                                }
                            }
                            // Temperature mirrors the humidity branch above but uses TAlarm and
                            // TempLastAlarmTime, so the two throttles run independently.
                            if (Program.SysParam.Transducer[i].TAlarm != null)
                            {
                                if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                    Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                    Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                {
                                    Console.WriteLine("温度报警 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                }
                                else
                                {
                                    Console.WriteLine(
                                        "温度报警 地址码：{0:s}\n",
                                        IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                        );
                                }
                                DateTime now = DateTime.Now;
                                // Same strict test as for humidity, with TempLastAlarmTime; for
                                // example, a last temperature alarm at 10:00 and AlarmFrequency 1
                                // allow the next one after 10:01:00.
                                if (now > Program.SysParam.Transducer[i].TempLastAlarmTime.AddMinutes(Program.SysParam.Transducer[i].AlarmFrequency))
                                {
                                    this.AllAlarmState = true;
                                    Program.SysParam.Transducer[i].TempLastAlarmTime = DateTime.Now;
                                    this.RecordAlarm(Program.SysParam.Transducer[i].TAlarm);
                                    if (Program.SysParam.Transducer[i].SMSAlarm)
                                    {
                                        if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                            Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                            Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                        {
                                            Console.WriteLine("温度报警发送短信 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                        }
                                        else
                                        {
                                            Console.WriteLine(
                                                "温度报警发送短信 地址码：{0:s}\n",
                                                IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                                );
                                        }
                                        this.BuildSMS(Program.SysParam.Transducer[i]);
                                    }
                                    if (Program.SysParam.Transducer[i].RingAlarm)
                                    {
                                        if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                            Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                            Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                        {
                                            Console.WriteLine(
                                                "温度报警电话报警 地址码：{0:d}\n",
                                                Program.SysParam.Transducer[i].Param.Address
                                                );
                                        }
                                        else
                                        {
                                            Console.WriteLine(
                                                "温度报警电话报警 地址码：{0:s}\n",
                                                IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                                );
                                        }
                                        ThreadPool.QueueUserWorkItem(this.RingAlarm);
                                    }
                                    if (Program.SysParam.Transducer[i].EmailAlarm)
                                    {
                                        if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                            Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                            Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                        {
                                            Console.WriteLine("温度报警发送邮件 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                        }
                                        else
                                        {
                                            Console.WriteLine(
                                                "温度报警发送邮件 地址码：{0:s}\n",
                                                IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                                );
                                        }
                                        this.BuildEmail(Program.SysParam.Transducer[i]);
                                    }
                                }
                                else
                                {
                                    if (Program.SysParam.Transducer[i].AddrType == 10 ||
                                        Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE ||
                                        Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE)
                                    {
                                        Console.WriteLine("温度报警但未到时间 地址码：{0:d}\n", Program.SysParam.Transducer[i].Param.Address);
                                    }
                                    else
                                    {
                                        Console.WriteLine(
                                            "温度报警但未到时间 地址码：{0:s}\n",
                                            IPAddress.LongToString(Program.SysParam.Transducer[i].Param.IPAddress)
                                            );
                                    }
                                }
                            }
                        }
                    }
                    // One full pass over the list, then a one-second pause.
                    Thread.Sleep(1000);
                }
                // Reached only when Program.SysExit turns false; clearing the flag lets a later
                // reading or AddThreadWork queue the scan again.
                this.b_Alarm_Scan_state = false;
            }
            catch (Exception exception)
            {
                // Any exception logs its message and ends the scan. The next good reading from a
                // reader that queues AlarmScan starts it again, because the flag is cleared here.
                Console.WriteLine("报警扫描线程异常退出{0:s}\n", exception.Message);
                this.b_Alarm_Scan_state = false;
            }
        }

        /// <summary>
        /// Polls WIFI_TYPE transducers over the shared serial port, one request per transducer per
        /// pass. It expects an 11-byte reply and decodes humidity and temperature from it. It also
        /// handles the timeout display and timed recovery for every transducer it does not poll.
        /// </summary>
        private void Read_5433_Transducer(object state)
        {
            try
            {
                // The flag is set when the worker starts, so AddThreadWork does not queue a second
                // copy after this one is running.
                this.b_Wifi_Scan_state = true;
                byte[] request = new byte[6];
                // This loop does not check Program.SysExit. Together with the per-pass catch, it
                // keeps the worker alive for the life of the process.
                while (true)
                {
                    try
                    {
                        for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                        {
                            // A transducer is polled only when it is readable, has the WIFI type
                            // and is not in Error; every other transducer goes to the else branch
                            // at the end of the loop.
                            if (Program.SysParam.Transducer[i].Read && Program.SysParam.Transducer[i].AddrType == Program.WIFI_TYPE && !Program.SysParam.Transducer[i].Error)
                            {
                                // The request is built from the transducer's WFGroupAddress and
                                // Address.
                                request = m_protocol.Read5433Command(Program.SysParam.Transducer[i].Param.WFGroupAddress, Program.SysParam.Transducer[i].Param.Address);
                                if (this.OnMessageInfo != null)
                                {
                                    // OnMessageInfo is raised with "run" before each request, if
                                    // anything is subscribed.
                                    this.OnMessageInfo("", "run");
                                }
                                try
                                {
                                    // With the port closed, the worker waits 5 s and calls
                                    // InitComm with the saved _config. The transducer gets no
                                    // request in this pass and is tried again on the next one.
                                    if (!port.IsOpen)
                                    {
                                        Thread.Sleep(5000);
                                        this.InitComm(this._config);
                                    }
                                    else
                                    {
                                        // A 5 ms gap separates requests on the serial line.
                                        Thread.Sleep(5);
                                        byte[] reply = new byte[11];
                                        // writePort fills reply and is given the expected length
                                        // 11 and the DelayTime_485 wait.
                                        int length = writePort(request, ref reply, 11, DelayTime_485);
                                        // A null reply, or one that is not exactly 11 bytes, is
                                        // dropped here without calling ErrCount. The transducer is
                                        // then simply tried again on the next pass.
                                        if (reply != null && reply.Length == 11)
                                        {
                                            if (this.m_protocol.checkCRC(ref reply, reply.Length))
                                            {
                                                // A reply that passes the CRC check clears TimeOut,
                                                // even when its byte 4 reports a failure.
                                                Program.SysParam.Transducer[i].TimeOut = false;
                                                // Byte 4 must equal 1 for the values to be used; any
                                                // other value is counted through ErrCount as a
                                                // failed read.
                                                if (reply[4] != 1)
                                                {
                                                    Program.SysParam.Transducer[i].ErrCount();
                                                    if (Program.SysParam.Transducer[i].Error)
                                                    {
                                                        if (!Program.SysParam.Transducer[i].TimeOut)
                                                        {
                                                            Program.SysParam.Transducer[i].TimeOut = true;
                                                            this.BeginInvoke(new UpdateInfo(this.DisplayTimeOut), new object[] { i });
                                                        }
                                                        // Recovery on this path clears only Error. TimeOut
                                                        // is cleared by the next reply that passes the CRC
                                                        // check.
                                                        if (Program.SysParam.Transducer[i].BadDateTime.AddMinutes(this.ResetTime) < DateTime.Now)
                                                        {
                                                            Program.SysParam.Transducer[i].Error = false;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    float huminity;
                                                    float temperature;
                                                    // Humidity is bytes 5 and 6 as a big-endian unsigned
                                                    // value in tenths. For example, 0x02 0x3A gives 570,
                                                    // which becomes 57.0 after the division below.
                                                    ushort raw = reply[5];
                                                    raw = (ushort)(raw << 8);
                                                    raw = (ushort)(raw | reply[6]);
                                                    huminity = raw;
                                                    // Temperature uses the top bit of byte 7 as a sign
                                                    // and the other 15 bits with byte 8 as the size in
                                                    // tenths. For example, 0x80 0x64 gives -100, which
                                                    // becomes -10.0, and 0x00 0xFA gives 25.0. Byte 7 is
                                                    // masked in place, so reply no longer holds the sign
                                                    // bit afterwards.
                                                    if ((reply[7] & 0x80) == 0x80)
                                                    {
                                                        reply[7] = (byte)(reply[7] & 0x7f);
                                                        raw = reply[7];
                                                        raw = (ushort)(raw << 8);
                                                        raw = (ushort)(raw | reply[8]);
                                                        temperature = raw * -1f;
                                                    }
                                                    else
                                                    {
                                                        raw = reply[7];
                                                        raw = (ushort)(raw << 8);
                                                        raw = (ushort)(raw | reply[8]);
                                                        temperature = raw;
                                                    }
                                                    huminity /= 10f;
                                                    temperature /= 10f;
                                                    // Values outside 0 to 100 for humidity, or -100 to
                                                    // 150 for temperature, are dropped, and the
                                                    // transducer keeps its previous value. The display
                                                    // update below still runs.
                                                    if ((huminity <= 100f) && (huminity >= 0f))
                                                    {
                                                        // Each value is written while holding a lock on the
                                                        // transducer object itself.
                                                        lock (Program.SysParam.Transducer[i])
                                                        {
                                                            Program.SysParam.Transducer[i].HumiValue = huminity;
                                                        }
                                                    }
                                                    if ((temperature >= -100f) && (temperature <= 150f))
                                                    {
                                                        lock (Program.SysParam.Transducer[i])
                                                        {
                                                            Program.SysParam.Transducer[i].TempValue = temperature;
                                                        }
                                                    }
                                                    // BeginInvoke posts UpdateDispay to the UI thread
                                                    // with the index and returns without waiting for it
                                                    // to run.
                                                    this.BeginInvoke(new UpdateInfo(this.UpdateDispay), new object[] { i });
                                                    Program.SysParam.Transducer[i].TimeOut = false;
                                                    // Only the transducer on CurrentLine feeds the
                                                    // chart. Convert.ToInt32 rounds half to even, so
                                                    // 22.5 becomes 22 and 23.5 becomes 24.
                                                    if (this.CurrentLine == i)
                                                    {
                                                        int x = Convert.ToInt32(Program.SysParam.Transducer[i].TempValue);
                                                        int y = Convert.ToInt32(Program.SysParam.Transducer[i].HumiValue);
                                                        ShowLine line = new ShowLine(this.OnShowLine);
                                                        this.BeginInvoke(line, new object[] { x, y });
                                                    }
                                                }
                                                // AlarmScan is queued after any reply that passes
                                                // the CRC check, including one whose status byte
                                                // reported a failure.
                                                if (!this.b_Alarm_Scan_state)
                                                {
                                                    ThreadPool.QueueUserWorkItem(this.AlarmScan);
                                                }
                                            }
                                            else
                                            {
                                                // A CRC failure counts as a failed read. If ErrCount
                                                // has put the transducer in Error, the timeout is
                                                // shown once, and both flags clear when ResetTime
                                                // minutes have passed since BadDateTime.
                                                Program.SysParam.Transducer[i].ErrCount();
                                                if (Program.SysParam.Transducer[i].Error)
                                                {
                                                    if (!Program.SysParam.Transducer[i].TimeOut)
                                                    {
                                                        Program.SysParam.Transducer[i].TimeOut = true;
                                                        this.BeginInvoke(new UpdateInfo(this.DisplayTimeOut), new object[] { i });
                                                    }
                                                    if (Program.SysParam.Transducer[i].BadDateTime.AddMinutes(this.ResetTime) < DateTime.Now)
                                                    {
                                                        Program.SysParam.Transducer[i].Error = false;
                                                        Program.SysParam.Transducer[i].TimeOut = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                // This branch runs for every transducer not polled above, of any
                                // type. A transducer in Error is shown as timed out once, and the
                                // Ethernet and NEWPORT workers do the same for it.
                                if (Program.SysParam.Transducer[i].Error && !Program.SysParam.Transducer[i].TimeOut)
                                {
                                    Program.SysParam.Transducer[i].TimeOut = true;
                                    this.BeginInvoke(new UpdateInfo(this.DisplayTimeOut), new object[] { i });
                                }
                                //提前恢复  无线
                                if (Program.SysParam.Transducer[i].Error && Program.SysParam.Transducer[i].BadDateTime.AddMinutes(this.ResetTime) < DateTime.Now)
                                {
                                    Program.SysParam.Transducer[i].Error = false;
                                    Program.SysParam.Transducer[i].TimeOut = false;
                                }
                            }
                        }
                        // The pause between passes. An exception anywhere in a pass is caught
                        // below before this point, so the next pass starts at once.
                        Thread.Sleep(1000);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
                // Clearing the flag here lets AddThreadWork queue the worker again.
                this.b_Wifi_Scan_state = false;
            }
        }

        /// <summary>
        /// Polls ETH_TYPE transducers over UDP, one datagram per transducer per pass, and expects a
        /// 9-byte reply. It decodes humidity and temperature with the same sign-bit rule as the
        /// WIFI reader.
        /// </summary>
        private void Read_5045_Transducer(object state)
        {
            // The flag is set when the worker starts; AddThreadWork checks it before queueing
            // another copy.
            this.b_Eth_Scan_state = true;
            byte[] ip = new byte[4];
            byte[] request = new byte[6];
            try
            {
                while (true)
                {
                    for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                    {
                        if (Program.SysParam.Transducer[i].Read && Program.SysParam.Transducer[i].AddrType == Program.ETH_TYPE && !Program.SysParam.Transducer[i].Error)
                        {
                            byte[] reply = new byte[0];
                            try
                            {
                                // The four address bytes come from Param.IPAddress through IP_1 to
                                // IP_4 and are placed in that order to build the endpoint.
                                ip[0] = IPAddress.IP_1(Program.SysParam.Transducer[i].Param.IPAddress);
                                ip[1] = IPAddress.IP_2(Program.SysParam.Transducer[i].Param.IPAddress);
                                ip[2] = IPAddress.IP_3(Program.SysParam.Transducer[i].Param.IPAddress);
                                ip[3] = IPAddress.IP_4(Program.SysParam.Transducer[i].Param.IPAddress);
                                IPEndPoint remoteEP = new IPEndPoint(new System.Net.IPAddress(ip), Program.SysParam.Transducer[i].Param.Port);
                                // A new UdpClient is made and disposed for each request, so no
                                // socket is shared between transducers or passes.
                                using (UdpClient client = new UdpClient())
                                {
                                    // ReceiveTimeout is in milliseconds; when it passes, Receive
                                    // throws, the empty catch below swallows it, and reply stays
                                    // empty.
                                    client.Client.ReceiveTimeout = DelayTime_UDP;
                                    // The request is built from the value that IP_4 returns for
                                    // this transducer's address.
                                    request = this.m_protocol.Command(IPAddress.IP_4(Program.SysParam.Transducer[i].Param.IPAddress));
                                    client.Send(request, request.Length, remoteEP);
                                    // Receive overwrites remoteEP with the sender's endpoint.
                                    reply = client.Receive(ref remoteEP);
                                }
                            }
                            catch
                            {
                            }
                            // Anything other than a 9-byte reply, including the empty array left
                            // by a timeout or socket error, is counted through ErrCount below.
                            if (reply != null && reply.Length == 9)
                            {
                                // This reader checks the CRC with the static CRCStuff.checkCRC,
                                // not with m_protocol.
                                if (CRCStuff.checkCRC(ref reply, reply.Length))
                                {
                                    float humidity;
                                    float temperature;
                                    // Here the values start at byte 3. For example, bytes 3 to 6
                                    // of 0x01 0xF4 0x80 0x32 give humidity 500 (50.0) and
                                    // temperature -50 (-5.0).
                                    ushort raw = reply[3];
                                    raw = (ushort)(raw << 8);
                                    raw = (ushort)(raw | reply[4]);
                                    humidity = raw;
                                    if ((reply[5] & 0x80) == 0x80)
                                    {
                                        reply[5] = (byte)(reply[5] & 0x7f);
                                        raw = reply[5];
                                        raw = (ushort)(raw << 8);
                                        raw = (ushort)(raw | reply[6]);
                                        temperature = raw * -1f;
                                    }
                                    else
                                    {
                                        raw = reply[5];
                                        raw = (ushort)(raw << 8);
                                        raw = (ushort)(raw | reply[6]);
                                        temperature = raw;
                                    }
                                    humidity /= 10f;
                                    temperature /= 10f;
                                    // Out-of-range values are dropped and the previous value is
                                    // kept, as in the WIFI reader.
                                    if ((humidity <= 100f) && (humidity >= 0f))
                                    {
                                        lock (Program.SysParam.Transducer[i])
                                        {
                                            Program.SysParam.Transducer[i].HumiValue = humidity;
                                        }
                                    }
                                    if ((temperature >= -100f) && (temperature <= 150f))
                                    {
                                        lock (Program.SysParam.Transducer[i])
                                        {
                                            Program.SysParam.Transducer[i].TempValue = temperature;
                                        }
                                    }
                                    this.BeginInvoke(new UpdateInfo(this.UpdateDispay), new object[] { i });
                                    Program.SysParam.Transducer[i].TimeOut = false;
                                    // Only the transducer on CurrentLine feeds the chart; its
                                    // values are rounded to whole numbers first.
                                    if (this.CurrentLine == i)
                                    {
                                        int x = Convert.ToInt32(Program.SysParam.Transducer[i].TempValue);
                                        int y = Convert.ToInt32(Program.SysParam.Transducer[i].HumiValue);
                                        ShowLine line = new ShowLine(this.OnShowLine);
                                        this.BeginInvoke(line, new object[] { x, y });
                                    }
                                    // AlarmScan is queued only after a reply that passes the CRC
                                    // check.
                                    if (!this.b_Alarm_Scan_state)
                                    {
                                        ThreadPool.QueueUserWorkItem(this.AlarmScan);
                                    }
                                }
                                else
                                {
                                    // A reply with a bad CRC is a failed read too.
                                    Program.SysParam.Transducer[i].ErrCount();
                                }
                            }
                            else
                            {
                                // No timeout is shown on this path. Once ErrCount sets Error, the
                                // next pass sends the transducer to the else branch, which shows
                                // it.
                                Program.SysParam.Transducer[i].ErrCount();
                            }
                        }
                        else
                        {
                            // This branch runs for every transducer not polled above, of any type.
                            // It shows the timeout once, and after ResetTime minutes past
                            // BadDateTime it clears Error and TimeOut so polling resumes.
                            if (Program.SysParam.Transducer[i].Error)
                            {
                                if (!Program.SysParam.Transducer[i].TimeOut)
                                {
                                    this.BeginInvoke(new UpdateInfo(this.DisplayTimeOut), new object[] { i });
                                    Program.SysParam.Transducer[i].TimeOut = true;
                                }
                                if (Program.SysParam.Transducer[i].BadDateTime.AddMinutes(this.ResetTime) < DateTime.Now)
                                {
                                    Program.SysParam.Transducer[i].Error = false;
                                    Program.SysParam.Transducer[i].TimeOut = false;
                                }
                            }
                        }
                    }
                    // The pause between passes.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception)
            {
                // This reader has no catch per pass. An exception outside the UDP block, for
                // example from BeginInvoke, ends the loop here and clears the flag so
                // AddThreadWork can queue it again.
                this.b_Eth_Scan_state = false;
            }
        }

        // 专用的NEWPORT接受解析函数  模拟网络连接
        private void Read_NEWPORT_Transducer(object state)
        {
            // The pass repeats while Program.SysExit is true. The empty catch below keeps the loop
            // alive after a failing pass, which then skips the one-second pause.
            while (Program.SysExit)
            {
                try
                {
                    // The flag is set again on every pass, not only when the worker starts.
                    this.b_NEWPORT_Scan_state = true;

                    for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                    {
                        // NEWPORT transducers are polled only when readable and not in Error.
                        if ((Program.SysParam.Transducer[i].AddrType == Program.NEWPORT) && !Program.SysParam.Transducer[i].Error && Program.SysParam.Transducer[i].Read)
                        {
                            Console.Write("正在连接" + i.ToString() + '\r');
                            // ScanNet is given the list index and returns whether the read worked.
                            // On success the display uses whatever TempValue and HumiValue hold
                            // afterwards.
                            if (Program.SysParam.Transducer[i].ScanNet(i))
                            {
                                this.BeginInvoke(new UpdateInfo(this.UpdateDispay), new object[] { i });
                                if (this.CurrentLine == i)
                                {
                                    int x = Convert.ToInt32(Program.SysParam.Transducer[i].TempValue);
                                    int y = Convert.ToInt32(Program.SysParam.Transducer[i].HumiValue);
                                    ShowLine line = new ShowLine(this.OnShowLine);
                                    this.BeginInvoke(line, new object[] { x, y });
                                }
                            }
                            else
                            {
                                // A failed ScanNet counts as a failed read; if it sets Error, the
                                // check below shows the timeout in the same pass.
                                Program.SysParam.Transducer[i].ErrCount();
                                Console.Write("连接失败 " + i.ToString() + '\r');
                            }

                        }
                        // This check runs for every transducer in the list, whatever its type, so
                        // a transducer in Error from any reader gets its timeout shown and its
                        // recovery here as well.
                        if (Program.SysParam.Transducer[i].Error)
                        {
                            if (!Program.SysParam.Transducer[i].TimeOut)
                            {
                                Program.SysParam.Transducer[i].TimeOut = true;
                                this.BeginInvoke(new UpdateInfo(this.DisplayTimeOut), new object[] { i });
                                Console.WriteLine("变送器超时状态 地址码：{0:d}\n", i);
                            }
                            // For example, a BadDateTime of 10:00 and a ResetTime of 30 keep the
                            // transducer in Error until the first pass after 10:30, when both
                            // flags clear and it is polled again.
                            if (Program.SysParam.Transducer[i].BadDateTime.AddMinutes(this.ResetTime) < DateTime.Now)
                            {
                                Console.WriteLine("变送器定时恢复扫描 地址码：{0:d}\n", i);
                                Program.SysParam.Transducer[i].Error = false;
                                Program.SysParam.Transducer[i].TimeOut = false;
                            }
                        }
                    }
                    // The pause between passes. No AlarmScan is queued from this worker.
                    Thread.Sleep(1000);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 读取485变送器数据
        /// </summary>
        /// <param name="state"></param>
        private void Read_5485_Transducer(object state)
        {
            try
            {
                // The flag is set when the worker starts, so AddThreadWork does not queue a second
                // copy after this one is running.
                this.b_Rs485_Scan_state = true;
                byte[] request = new byte[6];
                // Unlike the WIFI and Ethernet readers, this loop ends when Program.SysExit turns
                // false.
                while (Program.SysExit)
                {
                    try
                    {
                        for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                        {
                            // Only RS485_TYPE transducers are handled here, in both the read
                            // branch and the recovery branch.
                            if (Program.SysParam.Transducer[i].AddrType == Program.RS485_TYPE)
                            {
                                if (Program.SysParam.Transducer[i].Read && !Program.SysParam.Transducer[i].Error)
                                {
                                    //读湿度值指令
                                    request = m_protocol.ReadRegister(Program.SysParam.Transducer[i].Param.Address, 0, 6);
                                    // OnMessageInfo is raised with "run" before each request, if
                                    // anything is subscribed.
                                    if (this.OnMessageInfo != null)
                                    {
                                        this.OnMessageInfo("", "run");
                                    }
                                    try
                                    {
                                        // With the port closed, the worker waits 5 s and reopens
                                        // it through InitComm; the transducer is tried again on
                                        // the next pass.
                                        if (!port.IsOpen)
                                        {                                          
                                            Thread.Sleep(5000);
                                            this.InitComm(this._config);
                                        }
                                        else
                                        {
                                            // ScanDelay from the settings is the wait in
                                            // milliseconds before each request.
                                            Thread.Sleep(Program.SysParam.Setting.ScanDelay);
                                            byte[] reply = new byte[17];
                                            // The reply must be exactly 17 bytes; a shorter or
                                            // null reply is dropped here without calling ErrCount.
                                            int length = writePort(request, ref reply, 17, DelayTime_485);
                                            // A fixed 20 ms pause follows each exchange, before
                                            // the reply is checked.
                                            Thread.Sleep(20);
                                            if (reply != null && reply.Length == 17)
                                            {
                                                if (this.m_protocol.checkCRC(ref reply, reply.Length))
                                                {
                                                    // Packet receives the whole checked reply; the
                                                    // display and chart below read TempValue and
                                                    // HumiValue after it returns.
                                                    Program.SysParam.Transducer[i].Packet(reply);
                                                    this.BeginInvoke(new UpdateInfo(this.UpdateDispay), new object[] { i });
                                                    Program.SysParam.Transducer[i].TimeOut = false;
                                                    if (this.CurrentLine == i)
                                                    {
                                                        int x = Convert.ToInt32(Program.SysParam.Transducer[i].TempValue);
                                                        int y = Convert.ToInt32(Program.SysParam.Transducer[i].HumiValue);
                                                        ShowLine line = new ShowLine(this.OnShowLine);
                                                        this.BeginInvoke(line, new object[] { x, y });
                                                    }
                                                    // AlarmScan is queued after each reply that passes
                                                    // the CRC check, unless it is already running.
                                                    if (!this.b_Alarm_Scan_state)
                                                    {
                                                        ThreadPool.QueueUserWorkItem(this.AlarmScan);
                                                    }
                                                }
                                                else
                                                {
                                                    // A CRC failure counts as a failed read. When it
                                                    // puts the transducer in error, the timeout is shown
                                                    // here, once; TimeOut records that it is shown.
                                                    Program.SysParam.Transducer[i].ErrCount();
                                                    if (Program.SysParam.Transducer[i].Error)
                                                    {
                                                        if (!Program.SysParam.Transducer[i].TimeOut)
                                                        {
                                                            Program.SysParam.Transducer[i].TimeOut = true;
                                                            this.BeginInvoke(new UpdateInfo(this.DisplayTimeOut), new object[] { i });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                else
                                {
                                    // Reached for RS485 transducers that are not readable or are
                                    // in Error. The timeout is shown once, then cleared with Error
                                    // after ResetTime minutes past BadDateTime.
                                    if (Program.SysParam.Transducer[i].Error)
                                    {
                                        if (!Program.SysParam.Transducer[i].TimeOut)
                                        {
                                            Program.SysParam.Transducer[i].TimeOut = true;
                                            this.BeginInvoke(new UpdateInfo(this.DisplayTimeOut), new object[] { i });
                                        }
                                        if (Program.SysParam.Transducer[i].BadDateTime.AddMinutes(this.ResetTime) < DateTime.Now)
                                        {
                                            Program.SysParam.Transducer[i].Error = false;
                                            Program.SysParam.Transducer[i].TimeOut = false;
                                        }
                                    }
                                }
                            }
                        }
                        // The pause between passes; an exception caught below skips it.
                        Thread.Sleep(1000);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
                // Clearing the flag lets AddThreadWork queue this reader again.
                this.b_Rs485_Scan_state = false;
            }
        }

        /// <summary>
        /// Restarts scanning: reopens the serial port if it is closed, reloads the devices with
        /// LoadDev, then queues the workers that are not running.
        /// </summary>
        public void RestScan()
        {
            if (!port.IsOpen)
            {
                InitComm(_config);
            }
            LoadDev();
            AddThreadWork();
        }

        /// <summary>
        /// 启动各执行线程
        /// </summary>
        /// <returns></returns>
        private bool AddThreadWork()
        {
            // Setting Program.SysExit to true is what keeps the worker loops running; it must
            // happen before they are queued, or they would exit at once.
            Program.SysExit = true;
            // Each flag is set by its worker once it starts, so these checks see only workers that
            // have started, not ones queued and still waiting.
            if (!this.b_Read_state)
            {
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(this.Recorder), this))
                {
                    // A failed queue returns false at once and leaves the workers after it
                    // unqueued.
                    return false;
                }
            }
            if (!this.b_Rs485_Scan_state)
            {
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(this.Read_5485_Transducer), this))
                {
                    return false;
                }
            }
            if (!this.b_NEWPORT_Scan_state)
            {
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(this.Read_NEWPORT_Transducer), this))
                {
                    return false;
                }
            }
            if (!this.b_Eth_Scan_state)
            {
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(this.Read_5045_Transducer), this))
                {
                    return false;
                }
            }
            if (!this.b_Wifi_Scan_state)
            {
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(this.Read_5433_Transducer), this))
                {
                    return false;
                }
            }
            // The two alarm workers are queued without checking the result of QueueUserWorkItem;
            // both return early if their flag is already set.
            if (!this.b_Alarm_Scan_state)
            {
                ThreadPool.QueueUserWorkItem(this.AlarmScan);
            }
            if (!this.b_Alarm_Status_state)
            {
                ThreadPool.QueueUserWorkItem(this.ScanAlarmStatus);
            } 
            // True means each of the five reader and recorder workers that needed queueing was
            // accepted by the thread pool.
            return true;
        }

        /// <summary>
        /// Drives both relays and the alarm sound once a second. They are on while any readable
        /// transducer has a pending alarm or GetSystemPower is true, and off otherwise. The relay
        /// errors are swallowed so that the loop keeps running.
        /// </summary>
        private void ScanAlarmStatus(object state)
        {
            // AddThreadWork queues this only while the flag is false; one queued again before
            // this one set it ends here. It clears when the loop ends.
            if (this.b_Alarm_Status_state) return;
            // The flag stays set for the life of the loop and clears only when Program.SysExit
            // turns false.
            this.b_Alarm_Status_state = true;
            while (Program.SysExit)
            {
                try {
                // A pending alarm is a non-null HAlarm or TAlarm on a readable transducer; the
                // loop stops at the first one it finds.
                bool anyAlarm = false;
                    for (int i = 0; i < Program.SysParam.Transducer.Count; i++)
                    {
                        if (Program.SysParam.Transducer[i].Read)
                        {
                            if (Program.SysParam.Transducer[i].HAlarm != null)
                            {
                                anyAlarm = true;
                                break;
                            }
                            if (Program.SysParam.Transducer[i].TAlarm != null)
                            {
                                anyAlarm = true;
                                break;
                            }
                        }
                    }
                    // AlarmScan reads this flag on each of its passes and passes it to PlaySound.
                    Program.SysParam.SoundAlarm = anyAlarm;
                    // The relays are switched on if any alarm is pending, or if GetSystemPower is
                    // true even with no alarm.
                    if (anyAlarm || Program.Broad.GetSystemPower)
                    {
                        try
                        {
                            Program.Broad.RelayCtrlA(true);
                            Program.Broad.RelayCtrlB(true);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            Program.Broad.RelayCtrlA(false);
                            Program.Broad.RelayCtrlB(false);
                        }
                        catch
                        {
                        }
                    } 
                }
                catch {}
                Thread.Sleep(1000);
            } 
            // Clearing the flag lets AddThreadWork queue this loop again after a restart.
            this.b_Alarm_Status_state = false;
        }

        private void thread_updatedisplay(object state)
        {
            this.b_Display_state = true;
            while (true)
            {
                try
                {
                    Thread.Sleep(1000);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes one history row for a transducer when the database was set up successfully. Every
        /// exception is swallowed, so a failed insert does not stop the Recorder loop.
        /// </summary>
        private void SaveHistoryData(Module.Transducer trans)
        {
            try
            {
                // If DataBaseSucceed is false, the method returns without building anything.
                if (!Program.SysParam.Setting.DataBaseSucceed)
                    return;

                // A new DataItem is made for each row from the connection string and database type
                // in the settings.
                DataItem dataitem = new DataItem(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
                DataItemInfo info = new DataItemInfo();
                info.DevID = trans.GetKey;
                // The stored address is the dotted IP string for ETH_TYPE, and the decimal
                // Param.Address for every other type, including NEWPORT.
                if (trans.AddrType == Program.ETH_TYPE)
                    info.DevAddress = IPAddress.LongToString(trans.Param.IPAddress);
                else
                    info.DevAddress = trans.Param.Address.ToString();
                info.DevLocation = trans.FullPath;
                info.DevModel = trans.Param.DevType;
                info.DevName = trans.Name;
                info.DevType = trans.AddrType;
                info.Humi = trans.HumiValue;
                info.Temp = trans.TempValue;
                // The ranges are stored as text, for example a minimum of 20 and a maximum of 30
                // give "20 ～ 30".
                info.TempRange = trans.Param.TempBuzzerVal_Min.ToString() + " ～ " + trans.Param.TempBuzzerVal_Max.ToString();
                info.HumiRange = trans.Param.HumiBuzzerVal_Min.ToString() + " ～ " + trans.Param.HumiBuzzerVal_Max.ToString();
                // The row is stamped with the time of the save, not the time of the reading.
                info.ReadTime = DateTime.Now;
                dataitem.Add(info);
            }
            catch { }
        }

        /// <summary>
        /// Saves history for every readable transducer that is not in Error, once every
        /// HighFrequency minutes. When Setting.Fixed is set, it saves only inside a daily time
        /// window.
        /// </summary>
        private void Recorder(object state)
        {
            // The first save waits 10 s after the worker starts, and b_Read_state stays clear
            // during that wait.
            Thread.Sleep(10000);
            this.b_Read_state = true;
            // A missing Setting is replaced with a new default one, so the loop below can read its
            // fields.
            if (Program.SysParam.Setting == null)
                Program.SysParam.Setting = new Setting();
            while (Program.SysExit)
            {
                try
                {
                    int i;
                    // If Fixed is false, every readable transducer not in timeout is saved on each interval. If
                    // Fixed is true, saves are limited to the daily time window, and also to
                    // CollectionDate when OneDay is false.
                    if (!Program.SysParam.Setting.Fixed)
                    {
                        for (i = 0; i < Program.SysParam.Transducer.Count; i++)
                        {
                            if (Program.SysParam.Transducer[i].Read && !Program.SysParam.Transducer[i].Error)
                            {
                                SaveHistoryData(Program.SysParam.Transducer[i]);
                            }
                        }
                    }
                    else
                    {
                        // Both ends of the window are built as text from today's date and the hour
                        // and minute settings and parsed with Convert.ToDateTime. For example,
                        // eHour 17 and eMinute 30 give today at 17:30.
                        DateTime endTime = Convert.ToDateTime(
                            DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day + " " + Program.SysParam.Setting.eHour + ":" + Program.SysParam.Setting.eMinute
                            );
                        DateTime startTime = Convert.ToDateTime(
                            DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day + " " + Program.SysParam.Setting.sHour + ":" + Program.SysParam.Setting.sMinute
                            );
                        if (Program.SysParam.Setting.OneDay)
                        {
                            // The window includes both ends. With a start of 08:00 and an end of
                            // 17:30, a pass at 17:30:00 saves and one at 17:30:01 does not.
                            if ((DateTime.Compare(DateTime.Now, startTime) >= 0) && (DateTime.Compare(DateTime.Now, endTime) <= 0))
                            {
                                for (i = 0; i < Program.SysParam.Transducer.Count; i++)
                                {
                                    if (Program.SysParam.Transducer[i].Read && !Program.SysParam.Transducer[i].Error)
                                    {
                                        SaveHistoryData(Program.SysParam.Transducer[i]);
                                    }
                                }
                            }
                        }
                        else if (Program.SysParam.Setting.CollectionDate == DateTime.Now.Date)
                        {
                            // This branch runs only on the day CollectionDate names; the
                            // comparison with DateTime.Now.Date matches only if CollectionDate has
                            // no time part.
                            if ((DateTime.Compare(DateTime.Now, startTime) >= 0) && (DateTime.Compare(DateTime.Now, endTime) <= 0))
                            {
                                for (i = 0; i < Program.SysParam.Transducer.Count; i++)
                                {
                                    if (Program.SysParam.Transducer[i].Read && !Program.SysParam.Transducer[i].Error)
                                    {
                                        SaveHistoryData(Program.SysParam.Transducer[i]);
                                    }
                                }
                            }
                        }
                    }
                    // The interval is in minutes. A HighFrequency of 5 sleeps 5 × 60 × 1000 =
                    // 300000 ms, and 0 starts the next pass at once. An exception earlier in a
                    // pass skips this sleep.
                    Thread.Sleep((Program.SysParam.Setting.HighFrequency * 60) * 1000);
                }
                catch
                {
                }
            }
            // Reached only when Program.SysExit turns false.
            this.b_Read_state = false;
        }

        /// <summary>
        /// Reopens the serial port only when the new settings differ from the open port's settings.
        /// </summary>
        public void UpdateComm(CommBase com)
        {
            // Port names are compared without regard to case, and baud rate, stop bits and parity
            // are compared directly; any difference triggers InitComm.
            if ((((com.PortName.ToUpper() != port.PortName.ToUpper()) || (com.Baudrate != port.BaudRate)) || (com.StopBit != port.StopBits)) || (com.Parity != port.Parity))
            {
                this.InitComm(com);
            }
        }

        private void frmList_Load(object sender, EventArgs e)
        {
            // Init runs first, then subscribers are told that start-up is done, with the "stop"
            // state.
            Init();
            if (this.OnMessageInfo != null)
            {
                this.OnMessageInfo("初始化完成", "stop");
            }
        }

        private void menu_restScan_Click(object sender, EventArgs e)
        {
            // The menu restart calls ScanDrv.
            ScanDrv();
        }        
    }
}
