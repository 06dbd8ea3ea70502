using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Module;

namespace RemotingClient
{
    /// <summary>
    /// Asks the monitor's remoting server (enabled by Setting.Netsrv, frmList.InitServer) for its sensors,
    /// the last hour of data of the first one and its alarms of today.
    /// Usage: RemotingClient.exe [host] [port]   (defaults 127.0.0.1 1983)
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "127.0.0.1";
            string port = args.Length > 1 ? args[1] : "1983";
            ChannelServices.RegisterChannel(new TcpClientChannel(), false);
            var agent = (Agent.AgentObj)Activator.GetObject(typeof(Agent.AgentObj), "tcp://" + host + ":" + port + "/MonitorServerUrl");
            try
            {
                agent.Check();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("cannot reach the monitor at {0}:{1}: {2}", host, port, ex.Message);
                return 1;
            }

            IList<Transducer> devices = agent.GetDevInfo() ?? new List<Transducer>();
            Console.WriteLine("{0} device(s)", devices.Count);
            foreach (Transducer t in devices)
                Console.WriteLine("  {0,-16} {1,-14} {2,6:0.0} °C {3,6:0.0} %RH", t.Name, t.GetKey, t.TempValue, t.HumiValue);
            if (devices.Count == 0) return 0;

            Transducer first = devices[0];
            DateTime now = DateTime.Now;
            // the id list is "DevID='<key>' or " per device: the server takes the keys from it as query parameters
            IList<DataItemInfo> data = agent.GetData("DevID='" + first.GetKey + "' or ", 200, -200, 100, 0, now.AddHours(-1), now);
            Console.WriteLine("data of {0} over the last hour: {1} reading(s)", first.Name, data.Count);
            foreach (DataItemInfo d in data)
                Console.WriteLine("  {0:yyyy-MM-dd HH:mm}  {1,6:0.0} °C {2,6:0.0} %RH", d.ReadTime, d.Temp, d.Humi);

            IList<AlarmDHT> alarms = agent.GetAlarm("[_number]='" + first.GetKey + "' or ", 10000, -10000, null, now.Date, now);
            Console.WriteLine("alarms of {0} today: {1}", first.Name, alarms.Count);
            foreach (AlarmDHT a in alarms)
                Console.WriteLine("  {0}  {1} {2} (range {3})", a.AlarmTime, a.Type, a.AlarmValue, a.Bound);
            return 0;
        }
    }
}
