/*
 * Answers remote queries for sensor readings and alarms by turning a caller's device-id list,
 * numeric ranges and time window into a SQL WHERE condition. Configuration lives in static fields
 * shared by every instance: the connection string and a flag choosing Access (true) or SQL Server
 * (false). Both must be set through the write-only properties before GetData or GetAlarm runs. The
 * device list arrives as text such as "[_number]='0:1' or [_number]='0:2' or "; Ids parses it,
 * Placeholders rewrites it as @id0, @id1 and Parameters builds matching parameter objects, so the
 * ids never enter the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Module;
using BLL;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Agent
{
    /// <summary>
    /// Calls from another application domain reach this object through a proxy, but every call
    /// reads the same static configuration and device list.
    /// </summary>
    public class AgentObj : MarshalByRefObject
    {
        /// <summary>
        /// database type
        /// true is Access, false is SQL Server
        /// </summary>
        private static bool dbtype;
        public static string ConnectionString
        {
            set { connectionString = value; }
        }
        public static bool DataBaseType
        {
            set { dbtype = value; }
        }

        /// <summary>
        /// 检查与agent组件的连接
        /// </summary>
        /// <returns></returns>
        public  bool Check()
        {
            // Returns true unconditionally, so a successful call is the only signal the caller
            // gets.
            return true;
        }

        /// <summary>
        /// Device list shared by all instances; it is null until assigned through GetDev, and
        /// GetDevInfo hands back the same reference.
        /// </summary>
        private static IList<Transducer> lst_DHT;
        /// <summary>
        /// getter and setter
        /// </summary>
        public static IList<Transducer> GetDev
        {
            get
            {
                return lst_DHT;
            }
            set
            {
                lst_DHT = value;
            }
        }
        /// <summary>
        /// 获取Dev头信息
        /// </summary>
        /// <returns></returns>
        public IList<Transducer> GetDevInfo()
        {
            return lst_DHT;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="devid"></param>
        /// <param name="tMax"></param>
        /// <param name="tMin"></param>
        /// <param name="hMax"></param>
        /// <param name="hMin"></param>
        /// <param name="sT"></param>
        /// <param name="eT"></param>
        /// <returns></returns>
        public IList<DataItemInfo> GetData(string devid, float tMax, float tMin, float hMax, float hMin, DateTime sT, DateTime eT)
        {
            DataItem di = new DataItem(connectionString, dbtype);
            // The condition and the parameters are built from the same devid and column, so each
            // @idN placeholder has exactly one parameter at the same index; the string passed on
            // is only a condition, not a full statement.
            return di.GetDataItems(GetSqlString(devid, tMax, tMin, hMax, hMin, sT, eT), Parameters(devid, "DevID"));
        }

        /// <summary>
        /// 获取警报信息
        /// </summary>
        /// <param name="devid"></param>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="type"></param>
        /// <param name="sT"></param>
        /// <param name="eT"></param>
        /// <returns></returns>
        public IList<AlarmDHT> GetAlarm(string devid, float max, float min, string type, DateTime sT, DateTime eT)
        {
            Alarm al = new Alarm(connectionString, dbtype);
            // Same pairing as GetData, but the id column is [_number] and the range applies to the
            // alarm value.
            return al.GetModule(GetAlarmSqlString(devid, max, min, type, sT, eT), Parameters(devid, "[_number]"));
        }

        /// <summary>
        /// 设备号列表 "[_number]='0:1' or [_number]='0:2' or " 中的设备号
        /// </summary>
        private static string[] Ids(string devid, string column)
        {
            // Null or empty devid gives no ids, so the built condition has no device filter and
            // every device matches.
            if (string.IsNullOrEmpty(devid))
                return new string[0];
            // The whole string must be zero or more repetitions of column = 'value' or, with
            // optional brackets around the column and any letter case; each quoted value lands in
            // group 1, where a doubled quote stands for one quote. A whitespace-only string
            // matches with zero captures.
            Match m = Regex.Match(devid, @"^\s*(?:\[?" + Regex.Escape(column.Trim('[', ']')) + @"\]?\s*=\s*'((?:[^']|'')*)'\s*or\s*)*$", RegexOptions.IgnoreCase);
            // A list that does not end in "or", names another column or has an unquoted value is
            // rejected rather than passed on.
            if (!m.Success)
                throw new ArgumentException("设备号列表格式错误: " + devid);
            string[] ids = new string[m.Groups[1].Captures.Count];
            // Each repetition leaves one capture, in order; "DevID='a''b' or DevID='c' or " yields
            // a'b and c once doubled quotes are undone.
            for (int i = 0; i < ids.Length; i++)
                ids[i] = m.Groups[1].Captures[i].Value.Replace("''", "'");
            return ids;
        }

        /// <summary>
        /// 设备号列表改为参数占位 "[_number]=@id0 or [_number]=@id1 or "
        /// </summary>
        private static string Placeholders(string devid, string column)
        {
            StringBuilder sb = new StringBuilder();
            string[] ids = Ids(devid, column);
            // The column is written exactly as given, so "[_number]" keeps its brackets; the
            // result ends in " or ", which the callers trim.
            for (int i = 0; i < ids.Length; i++)
                sb.Append(column + "=@id" + i + " or ");
            return sb.ToString();
        }

        /// <summary>
        /// 设备号列表的参数 @id0, @id1 ...
        /// </summary>
        private static IDataParameter[] Parameters(string devid, string column)
        {
            string[] ids = Ids(devid, column);
            IDataParameter[] parms = new IDataParameter[ids.Length];
            // Names follow the placeholder index; OleDb binds parameters by position rather than
            // by name, so this array order must equal the order of @idN in the condition.
            for (int i = 0; i < ids.Length; i++)
                parms[i] = dbtype ? (IDataParameter)new OleDbParameter("@id" + i, ids[i]) : new SqlParameter("@id" + i, ids[i]);
            return parms;
        }

        /// <summary>
        /// 组合alarm sql语句
        /// </summary>
        /// <param name="devid"></param>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="type"></param>
        /// <param name="sT"></param>
        /// <param name="eT"></param>
        /// <returns></returns>
        public string GetAlarmSqlString(string devid, float max, float min, string type, DateTime sT, DateTime eT)
        {
            string d_id;
            StringBuilder sb = new StringBuilder();
            d_id = Placeholders(devid, "[_number]");
            if (!string.IsNullOrEmpty(d_id))
            {
                d_id = "(" + d_id;
                // With two ids d_id is "([_number]=@id0 or [_number]=@id1 or "; cutting the last
                // three characters drops "or ", leaving "([_number]=@id0 or [_number]=@id1 )".
                d_id = d_id.Substring(0, d_id.Length - 3);
                d_id += ")";
                sb.Append(d_id);
                sb.Append(" and ");
            }
            // Bounds are inclusive; a min above max matches no rows.
            sb.Append(" ([_value] >= " + min + " and  [_value] <=" + max + ")");
            // Access takes date literals between # signs, while SQL Server gets the same text cast
            // to datetime.
            if (dbtype)//acess
            {
                sb.Append(" and [_alarmtime]>=#" + ConvterTime(sT) + "# and [_alarmtime]<=#" + ConvterTime(eT) + "# ");
            }
            else//mssql
            {
                sb.Append(" and _alarmtime between cast('" + ConvterTime(sT) + "' as datetime) and cast('" + ConvterTime(eT) + "' as datetime) ");
            }
            if (!string.IsNullOrEmpty(type))
            {
                // Quotes in type are doubled so the value stays a single string literal; a null or
                // empty type leaves the alarm type unfiltered.
                sb.Append("and  [_type]='" + type.Replace("'", "''") + "'");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 时间转为 2013-06-10 11:39:00
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private string ConvterTime(DateTime t)
        {
            StringBuilder str = new StringBuilder();
            // Produces a 24-hour "yyyy-MM-dd HH:mm:ss" string; fractional seconds are dropped, so
            // 11:39:00.5 becomes 11:39:00.
            str.Append(t.Date.ToString("yyyy-MM-dd"));
            str.Append(" ");
            str.Append(t.Hour.ToString("00"));
            str.Append(":");
            str.Append(t.Minute.ToString("00"));
            str.Append(":");
            str.Append(t.Second.ToString("00"));
            return str.ToString();
        }
        /// <summary>
        /// table sql string
        /// </summary>
        /// <param name="Devid"></param>
        /// <param name="tMax"></param>
        /// <param name="tMin"></param>
        /// <param name="hMax"></param>
        /// <param name="hMin"></param>
        /// <param name="sT"></param>
        /// <param name="eT"></param>
        /// <returns></returns>
        private string GetSqlString(string Devid, float tMax, float tMin, float hMax, float hMin, DateTime sT, DateTime eT)
        {
            string d_id;
            StringBuilder sb = new StringBuilder();
            // Same id handling as the alarm condition, against the DevID column.
            d_id = Placeholders(Devid, "DevID");
            if (!string.IsNullOrEmpty(d_id))
            {
                d_id = "(" + d_id;
                d_id = d_id.Substring(0, d_id.Length - 3);
                d_id += ")";
                sb.Append(d_id);
                sb.Append(" and ");
            }
            sb.Append(" ([temp] >= " + tMin + " and  [temp] <=" + tMax + ")");
            // The humidity group is left open here; each branch below starts with ")" to close it,
            // so any new branch must do the same.
            sb.Append(" and (humi >=" + hMin + " and humi<=" + hMax + "");
            if (dbtype)//access
            {
                sb.Append(") and (ReadTime>=#" + ConvterTime(sT) + "# and ReadTime<=#" + ConvterTime(eT) + "#)");
            }
            else//mssql
            {
                sb.Append(") and ReadTime between cast('" + ConvterTime(sT) + "' as datetime) and cast('" + ConvterTime(eT) + "' as datetime) ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 数据库连接
        /// </summary>
        private static string connectionString = string.Empty;
        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString)
        {
            // Runs a non-query with the shared connection string and returns the affected row
            // count; the using blocks dispose command and connection on every path.
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        return cmd.ExecuteNonQuery();
                    }
                    catch (OleDbException ex)
                    {
                        connection.Close();
                        // An OleDb failure reaches the caller as a plain Exception carrying only
                        // the message.
                        throw new Exception(ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// 执行sql 返回reader
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public static OleDbDataReader ExecuteReader(string strSQL)
        {
            // The connection is not disposed here because it has to stay open while the caller
            // reads.
            OleDbConnection connection = new OleDbConnection(connectionString);
            OleDbCommand cmd = new OleDbCommand(strSQL, connection);
            try
            {
                connection.Open();
                // CloseConnection ties the connection to the reader, so the caller must close or
                // dispose the returned reader to release it.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (OleDbException e)
            {
                // On a failure no reader exists to close the connection, so it is closed here
                // before the exception propagates.
                connection.Close();
                throw new Exception(e.Message);
            }
            catch (System.Exception)
            {
                connection.Close();
                throw;
            }
        }
    }
}
