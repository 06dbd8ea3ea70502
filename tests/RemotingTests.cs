using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Module;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>The monitor's remoting server (frmList.InitServer, there on port 1983) asked by a client over TCP.</summary>
    public class RemotingTests : IClassFixture<SqlStandIn>
    {
        readonly string cs;

        public RemotingTests(SqlStandIn sql) { cs = "Data Source=127.0.0.1," + sql.Port + ";Initial Catalog=ZenmeFen;User ID=sa;Password=secret"; }

        [Fact]
        public void A_remote_client_gets_the_sensors_their_data_and_their_alarms()
        {
            DateTime now = DateTime.Now;
            var history = new BLL.DataItem(cs, false);
            // Two readings for 0:1 (ten minutes and two hours ago) and one for 0:2; the
            // two-hour-old reading falls outside the window queried below.
            foreach (var row in new[] { Tuple.Create("0:1", 21.5f, -10), Tuple.Create("0:2", 22f, -10), Tuple.Create("0:1", 23f, -120) })
                history.Add(new DataItemInfo { DevID = row.Item1, DevType = 0, DevAddress = "1", DevModel = "5485", DevName = "Probe", DevLocation = "Room",
                    Temp = row.Item2, Humi = 50, TempRange = "5-30", HumiRange = "20-80", ReadTime = now.AddMinutes(row.Item3) });
            var alarms = new BLL.Alarm(cs, false);
            foreach (var a in new[] { Tuple.Create("0:1", "温度"), Tuple.Create("0:1", "湿度"), Tuple.Create("0:2", "温度") })
                alarms.AddAlarm(new AlarmDHT { Number = a.Item1, Type = a.Item2, AlarmValue = 35, Bound = "5─30", AlarmTime = now.ToString("yyyy-MM-dd HH:mm:ss"),
                    SMS = "True", Name = "Probe", FullPath = "Room" });
            Transducer t = new Transducer { Name = "Probe 1", FullPath = "Room 1" };
            t.Param.Address = 1;
            t.TempValue = 21.5f;
            t.HumiValue = 50;

            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the server channel can take that port.
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0); l.Start(); int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            // as frmList.InitServer registers it, on a free port
            TcpServerChannel channel = new TcpServerChannel(port);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(Agent.AgentObj), "MonitorServerUrl", WellKnownObjectMode.SingleCall);
            Agent.AgentObj.ConnectionString = cs;
            Agent.AgentObj.DataBaseType = false;
            // These statics are set after registration but before any call, and each SingleCall
            // instance reads them when a call arrives.
            Agent.AgentObj.GetDev = new[] { t }.ToList();
            // the client's own channel; under a name of its own, as the server's "tcp" is in this same process
            TcpClientChannel client = new TcpClientChannel("client", null);
            ChannelServices.RegisterChannel(client, false);
            try
            {
                var agent = (Agent.AgentObj)Activator.GetObject(typeof(Agent.AgentObj), "tcp://127.0.0.1:" + port + "/MonitorServerUrl");
                // A transparent proxy shows that the calls below cross the channel rather than
                // running on a local object.
                Assert.True(RemotingServices.IsTransparentProxy(agent));
                Assert.True(agent.Check());
                Transducer got = Assert.Single(agent.GetDevInfo());
                // The transducer comes back serialized by value, a copy, with the key 0:1 built
                // from address 1.
                Assert.NotSame(t, got);
                Assert.Equal(new object[] { "0:1", "Probe 1", 21.5f, 50f }, new object[] { got.GetKey, got.Name, got.TempValue, got.HumiValue });

                // Only 0:1's ten-minute-old reading passes: 0:2 is left out by the filter, and
                // 0:1's two-hour-old row by the one-hour window.
                var data = agent.GetData("DevID='0:1' or ", 100, -40, 100, 0, now.AddHours(-1), now.AddMinutes(1));
                Assert.Equal(new[] { "0:1 21.5" }, data.Select(d => d.DevID + " " + d.Temp));
                // Since the start of today, 0:1 has two alarms and 0:2 has one; the number filter
                // plus the type argument leave a single one.
                var today = agent.GetAlarm("[_number]='0:1' or ", 100, -40, "温度", now.Date, now.AddMinutes(1));
                Assert.Equal(new[] { "0:1 温度" }, today.Select(a => a.Number + " " + a.Type));

                // a scan saved with 全部更新 replaces the list; the server hands out the new one
                Transducer found = new Transducer { Name = "Probe 2" };
                found.Param.Address = 2;
                Program.SysParam = new Config();
                using (new ParamFileGuard())
                using (var form = new frmList())
                {
                    typeof(frmList).GetField("tmp_Transducer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new List<Transducer> { found });
                    // tmp_Transducer is filled by reflection as a scan would leave it, and
                    // SaveToDatabase is invoked directly, without showing the form.
                    typeof(frmList).GetMethod("SaveToDatabase", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                }
                // The same proxy is used, and the new SingleCall instance reads the replaced
                // static list, which now holds only address 2.
                Assert.Equal(new[] { "0:2" }, agent.GetDevInfo().Select(d => d.GetKey));
            }
            finally
            {
                // Unregistering frees the port and both channel names; the well-known service type
                // stays registered for the process.
                ChannelServices.UnregisterChannel(client);
                ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
