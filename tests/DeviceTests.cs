/*
 * Tests network sensors served over UDP by devices.py. The UdpDevices fixture starts that script
 * once per test class with a control file naming two devices: one that answers and one that
 * refuses writes. DeviceTests aims Transducer objects at a loopback host and the fixture's port,
 * reads them with ScanNet, downloads parameters with CallDownload5045Param, and reads them back
 * through frmList's private upload routine. Each test widens frmList's private UDP delay and
 * restores it afterwards, and resets Program.SysParam, because the upload looks sensors up there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Module;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>Runs stubs/devices/devices.py with UDP sensors only: 127.0.0.9 answers, 127.0.0.8 refuses writes.</summary>
    public sealed class UdpDevices : IDisposable
    {
        /// <summary>
        /// A random port makes clashes with another run less likely. Both devices share it and are
        /// told apart by the last octet of their address.
        /// </summary>
        public readonly int Port = new Random().Next(20000, 40000);
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly Process stand;

        public UdpDevices()
        {
            Directory.CreateDirectory(dir);
            // The control file has to exist before the script starts, because its path is passed
            // on the command line.
            Control(-12.5, 60.5);
            // Four levels up from the test output folder is taken as the repository root that
            // holds the stubs folder.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            stand = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" -c \"{1}\"",
                Path.Combine(root, "stubs/devices/devices.py"), Path.Combine(dir, "control.json"))) { UseShellExecute = false });
            string log = Path.Combine(dir, "frames.log");
            Func<string, bool> bound = ip => File.Exists(log) && File.ReadAllText(log).Contains("udp device on " + ip + ":" + Port);
            // Waits up to 100 × 100 ms, about ten seconds, for frames.log to report both devices
            // bound. If they never bind, the loop simply ends and the tests fail on their own
            // reads.
            for (int i = 0; i < 100 && !(bound("127.0.0.8") && bound("127.0.0.9")); i++) Thread.Sleep(100);
        }

        /// <summary>Sets the reading of the sensor at 127.0.0.9; devices.py re-reads the file on each request.</summary>
        public void Control(double temp, double humi)
        {
            // InvariantCulture keeps -12.5 written with a dot in every locale. The doubled braces
            // are literal JSON braces inside the format string.
            string json = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{{\"log\": \"{0}/frames.log\", \"modem_log\": \"{0}/modem.log\", \"udp\": {{" +
                "\"127.0.0.9:{1}\": {{\"temp\": {2}, \"humi\": {3}, \"type\": \"5045\", \"id\": 5009}}, " +
                "\"127.0.0.8:{1}\": {{\"temp\": 20, \"humi\": 50, \"locked\": true}}}}}}", dir, Port, temp, humi);
            string file = Path.Combine(dir, "control.json");
            File.WriteAllText(file + ".tmp", json); // swapped in whole: devices.py may read it at any moment
            // On later calls File.Replace swaps the finished file in one step. The first call has
            // nothing to replace, so Move is used instead.
            if (File.Exists(file)) File.Replace(file + ".tmp", file, null); else File.Move(file + ".tmp", file);
        }

        public void Dispose()
        {
            // Kill stops the script, and WaitForExit makes sure it has exited before its folder is
            // deleted.
            stand.Kill();
            stand.WaitForExit();
            Directory.Delete(dir, true);
        }
    }

    public class DeviceTests : IClassFixture<UdpDevices>, IDisposable
    {
        static readonly FieldInfo UdpDelay = typeof(frmList).GetField("DelayTime_UDP", BindingFlags.NonPublic | BindingFlags.Static);
        readonly UdpDevices devices;
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the original delay
        /// before the constructor overwrites it with 500. Dispose puts the captured value back.
        /// </summary>
        readonly object delay = UdpDelay.GetValue(null);

        public DeviceTests(UdpDevices devices)
        {
            this.devices = devices;
            UdpDelay.SetValue(null, 500); // 10 ms is too tight for a python stand-in on a busy test machine
            Program.SysParam = new Config();
        }

        public void Dispose() { UdpDelay.SetValue(null, delay); }

        Transducer Sensor(int addrType, byte lastOctet)
        {
            Transducer t = new Transducer { AddrType = addrType, Name = "Net " + lastOctet };
            // 0x7F000000 puts 127 in the first octet, and ORing in the last octet picks the
            // device: 9 is the one that answers, 8 the one that refuses writes.
            t.Param.IPAddress = 0x7F000000 | lastOctet;
            t.Param.Port = devices.Port;
            return t;
        }

        [Fact]
        public void ScanNet_reads_temperature_and_humidity_including_below_zero()
        {
            Transducer t = Sensor(Program.NEWPORT, 9);
            devices.Control(-12.5, 60.5);
            Assert.True(t.ScanNet(0));
            // The negative reading checks that a below-zero temperature survives the frame. The
            // second Control call, with different values, shows each ScanNet makes a fresh read.
            Assert.Equal(new[] { -12.5f, 60.5f }, new[] { t.TempValue, t.HumiValue });
            devices.Control(23.4, 45.6);
            Assert.True(t.ScanNet(0));
            Assert.Equal(new[] { 23.4f, 45.6f }, new[] { t.TempValue, t.HumiValue });
        }

        [Fact]
        public void Parameters_downloaded_to_a_network_sensor_read_back_the_same()
        {
            Transducer t = Sensor(Program.ETH_TYPE, 9), back = Sensor(Program.ETH_TYPE, 9);
            Param p = t.Param;
            p.TempBuzzerVal_Max = 35.5f; p.TempBuzzerVal_Min = -10.5f; p.HumiBuzzerVal_Max = 85; p.HumiBuzzerVal_Min = 15.5f;
            p.TempBuzzerCtl_Max = true; p.TempBuzzerCtl_Min = false; p.HumiBuzzerCtl_Max = false; p.HumiBuzzerCtl_Min = true;
            p.SaveFrq = 10; p.SaveType = 2; p.TempAlarmMin = -5; p.Temp_Error_Min = 1.5f; p.HumiAlarmMax = 70;
            p.Humi_Error_Max = 2; p.HumiAlarmMin = 30; p.Humi_Error_Min = 2.5f; p.DelayOutput = 3; p.Temp_Adjust = -1.5f; p.Humi_Adjust = 2.5f;
            Assert.True(frmList.CallDownload5045Param(t));

            // read back as the upload menu does (frmList.GetDev5045Param), into a fresh sensor of the same key
            Program.SysParam.Transducer.Add(back);
            using (new ParamFileGuard())
            using (frmList form = new frmList())
            {
                typeof(frmList).GetField("m_protocol", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new Modbus());
                // Any window that opens is closed and its caption collected. An empty list means
                // the upload finished without showing a box.
                Assert.Empty(FrmListTests.Answering(() => typeof(frmList).GetMethod("GetDev5045Param", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { back }), box => box.Close()));
            }
            foreach (string name in new[] { "TempBuzzerVal_Max", "TempBuzzerVal_Min", "HumiBuzzerVal_Max", "HumiBuzzerVal_Min",
                "TempBuzzerCtl_Max", "TempBuzzerCtl_Min", "HumiBuzzerCtl_Max", "HumiBuzzerCtl_Min", "SaveFrq", "SaveType", "TempAlarmMin",
                "Temp_Error_Min", "HumiAlarmMax", "Humi_Error_Max", "HumiAlarmMin", "Humi_Error_Min", "DelayOutput", "Temp_Adjust", "Humi_Adjust" })
                Assert.True(Equals(typeof(Param).GetProperty(name).GetValue(p), typeof(Param).GetProperty(name).GetValue(back.Param)), name);
        }

        [Fact]
        public void Download_fails_for_a_dead_address_and_a_sensor_refusing_writes()
        {
            // Last octet 10 has no device behind it and 8 is configured as locked, so both
            // downloads must return false.
            Assert.False(frmList.CallDownload5045Param(Sensor(Program.ETH_TYPE, 10)));
            Assert.False(frmList.CallDownload5045Param(Sensor(Program.ETH_TYPE, 8)));
        }
    }
}
