using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The tests share the program's static state (Program.SysParam and the like), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenmeFen.Tests
{
    /// <summary>Starts the SQL Server stand-in (stubs/SqlServer, built beforehand) on a free port when first asked.</summary>
    public sealed class SqlStandIn : IDisposable
    {
        Process server;
        int port;
        readonly string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public int Port { get { if (server == null) Start(); return port; } }

        void Start()
        {
            // The repository root is taken as four levels above the test assembly's output
            // directory.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            string exe = Path.Combine(root, "stubs/SqlServer/bin/Debug/net48/SqlServerStub.exe");
            if (!File.Exists(exe)) throw new FileNotFoundException("build stubs/SqlServer first", exe);
            // Binding port 0 lets the system pick a free port; the listener is stopped so the
            // server can bind it.
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            string args = string.Format("\"{0}\" --port {1} --data \"{2}\" --user sa --password secret --create ZenmeFen --schema \"{3}\"",
                exe, port, data, Path.Combine(root, "010_ZenmeFen/DB/ZenmeFen.sql"));
            server = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for the server's "listening" line so callers of Port get a server that accepts
            // connections.
            while (!server.StandardOutput.ReadLine().StartsWith("listening")) { }
        }

        public void Dispose()
        {
            // Nothing to stop when Port was never read.
            if (server == null) return;
            server.Kill();
            server.WaitForExit();
            Directory.Delete(data, true);
        }
    }
}
