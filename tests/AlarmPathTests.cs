/*
 * Drives one out-of-range sensor through frmList's private AlarmScan loop on a worker thread and
 * records what the form asks its event handlers to build and send. The constructor installs a
 * fresh Program.SysParam holding a single Transducer at address 5. It points SMTP at a loopback
 * port that is already closed and gives the modem a port name that cannot open, so every send
 * fails quickly. Scan starts and stops the loop through the static Program.SysExit, then pumps
 * messages so that sender reports reach OnInsertRing. Tests check the asked, recorded and sent
 * lists to see what fired and how often.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Module;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>
    /// A reading out of range, through frmList.AlarmScan, to the alarm record, SMS and e-mail the senders report
    /// (no modem or SMTP server here, so they report failure; the target and content are what count).
    /// </summary>
    public class AlarmPathTests : IDisposable
    {
        readonly frmList form;
        readonly Transducer trans = new Transducer { Name = "Cold room", FullPath = "Floor 2", SMSAlarm = true, EmailAlarm = true,
            PhoneCode = "13800000000|13900000000|", EmailAddress = "a@example.com,", AlarmFrequency = 5 };
        readonly List<AlarmDHT> asked = new List<AlarmDHT>(), recorded = new List<AlarmDHT>();
        readonly List<string> sent = new List<string>();

        public AlarmPathTests()
        {
            // Port 0 lets the OS pick a free port, and stopping the listener at once leaves it
            // closed, so the SMTP connect is refused instead of hanging.
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0); l.Start();
            int closed = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            Program.SysParam = new Config();
            Setting s = Program.SysParam.Setting;
            s.EmailAddress = "monitor@example.com"; s.SmtpAddress = "127.0.0.1"; s.SmtpPort = (uint)closed;
            s.AlarmTel = "13700000000";
            Program.SysParam.CommunicationInfo.Modem_Comm.PortName = "/nonexistent/modem";
            trans.Param.Address = 5;
            // With both max controls on, the thresholds are 30 for temperature and 80 for
            // humidity, so readings of 35, 40 or 90 are out of range.
            trans.Param.TempBuzzerCtl_Max = trans.Param.HumiBuzzerCtl_Max = true;
            trans.Param.TempBuzzerVal_Max = 30; trans.Param.HumiBuzzerVal_Max = 80;
            Program.SysParam.Transducer.Add(trans);
            form = new frmList();
            // Reading Handle forces the window handle to exist, and BeginInvoke throws without
            // one.
            IntPtr handle = form.Handle; // the senders report back through BeginInvoke
            form.OnMessageInfo += (value, style) => { };
            // Each alarm the form asks about is logged, and the sensor's whole PhoneCode string is
            // handed back as the target, so each pipe-separated number gets its own SMS report.
            form.OnBulidSms += (AlarmDHT alarm, out string sms, out string pn) =>
            {
                asked.Add(alarm);
                sms = frmList.AlarmText(alarm);
                pn = Program.SysParam.GetTransducer(alarm.Number).PhoneCode;
            };
            form.OnBulidAlarmInfo += (AlarmDHT alarm, out string info) => { recorded.Add(alarm); info = frmList.AlarmText(alarm); };
            // Each report is flattened to "mode target content" so the assertions can compare
            // plain strings.
            form.OnInsertRing += (mode, target, content, state) => sent.Add(mode + " " + target + " " + content);
        }

        public void Dispose()
        {
            // Clearing SysExit and disposing the form keep any loop or handle from outliving the
            // test.
            Program.SysExit = false;
            form.Dispose();
        }

        /// <summary>Runs AlarmScan for about 1.5 s, then pumps messages until `reports` sender reports have come in.</summary>
        void Scan(int reports)
        {
            Program.SysExit = true;
            // AlarmScan is non-public, so it is reached by reflection; it keeps running while
            // SysExit is true, and clearing it after 1.5 s lets Join return.
            var scan = new Thread(() => typeof(frmList).GetMethod("AlarmScan", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null }));
            scan.Start();
            DateTime end = DateTime.Now.AddSeconds(1.5);
            // DoEvents lets callbacks posted by the loop run on this thread, which owns the form.
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            Program.SysExit = false;
            scan.Join();
            end = DateTime.Now.AddSeconds(15);
            // Waits up to 15 s for at least `reports` reports and for que_SMS and que_Email to
            // drain; with 0 it only waits for the queues to empty.
            while (DateTime.Now < end && (sent.Count < reports || Program.que_SMS.Count + Program.que_Email.Count > 0)) { Application.DoEvents(); Thread.Sleep(20); }
            // The pause and the last DoEvents catch late reports, so that an extra send would show
            // up in the counts.
            Thread.Sleep(300);
            Application.DoEvents();
        }

        [Fact]
        public void An_out_of_range_reading_is_recorded_texted_and_mailed_once_per_alarm_frequency()
        {
            trans.RingAlarm = true;
            trans.TempValue = 35;
            // Four reports: one e-mail, one ring to the system AlarmTel, and one SMS for each of
            // the two numbers in PhoneCode.
            Scan(4);
            AlarmDHT alarm = Assert.Single(asked);
            Assert.Equal(35f, alarm.AlarmValue);
            Assert.Equal("温度", alarm.Type);
            Assert.Same(alarm, Assert.Single(recorded));
            string text = frmList.AlarmText(alarm);
            // The ordinal sort makes the check independent of which sender reports first; the
            // e-mail target no longer carries the trailing comma from EmailAddress.
            Assert.Equal(new[] { "Email a@example.com 温湿度报警：Cold room", "Ring 13700000000 报警电话", "SMS 13800000000 " + text, "SMS 13900000000 " + text },
                sent.OrderBy(s => s, StringComparer.Ordinal));

            form.SetDisplayMode("List"); // 视图 → 列表显示 again
            trans.TempValue = 40;
            // Within the 5-minute AlarmFrequency, a new and higher reading of 40 adds no request,
            // record or send.
            Scan(0);
            Assert.Single(asked);
            Assert.Single(recorded);
            Assert.Equal(4, sent.Count);

            // Moving the last alarm time 6 minutes back passes AlarmFrequency, so the next scan
            // alarms again and the total reaches 8 sends.
            trans.TempLastAlarmTime = DateTime.Now.AddMinutes(-6);
            Scan(8);
            Assert.Equal(40f, asked.Last().AlarmValue);
            Assert.Equal(2, recorded.Count);
            Assert.Equal(8, sent.Count);
        }

        [Fact]
        public void Humidity_and_temperature_alarms_are_throttled_apart()
        {
            trans.HumiValue = 90;
            trans.TempValue = 35;
            // Temperature's own last-alarm time throttles it, while humidity keeps a separate
            // timestamp and still alarms, so only the "湿度" alarm is asked for.
            trans.TempLastAlarmTime = DateTime.Now;
            Scan(3);
            Assert.Equal(new[] { "湿度" }, asked.Select(a => a.Type));
            Assert.Equal(90f, asked[0].AlarmValue);
        }
    }
}
