// JRO stand-in: Microsoft's Jet replication COM library (JRO.JetEngineClass) is part of the Jet
// engine, which can't be had on this machine (Debian + Mono), so this plain class takes its place
// and lets 007_DatabaseMaster build and run. It cannot compact a Jet file: CompactDatabase copies
// the source file to the destination file unchanged.
using System.Data.Common;
using System.IO;

namespace JRO
{
    public class JetEngineClass
    {
        /// <summary>
        /// Takes two OLE DB connection strings and copies the file named by the source's Data
        /// Source to the destination's; like the real one it fails when the destination exists.
        /// </summary>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            File.Copy(FileOf(SourceConnection), FileOf(Destconnection), false);
        }

        static string FileOf(string connection)
        {
            var b = new DbConnectionStringBuilder();
            b.ConnectionString = connection;
            return (string)b["Data Source"];
        }
    }
}
