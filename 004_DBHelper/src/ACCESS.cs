/*
 * Wraps ADO.NET OleDb calls to Access databases in static methods of two kinds. Overloads that
 * take a connection string build, open and close their own connection on each call. Overloads that
 * take an OleDbConnection run on the caller's connection and leave it in the open state they found
 * it. ConnectDB keeps one shared connection in static fields, built from a file path with the Jet
 * 4.0 provider, which callers read through Connect and pass to the connection overloads. Each
 * method copies the given parameters into a fresh command. The ExecuteTransaction overloads run a
 * batch of statements in one transaction and report a failed statement as false.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace DBHelper
{
    /// <summary>
    /// Access 数据库访问类
    /// </summary>
    public abstract class ACCESS
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        public static OleDbConnection _Connect = null;
        /// <summary>
        /// 当前连接所用的连接字符串
        /// </summary>
        private static string _ConnectString = null;
        /// <summary>
        /// 连接
        /// </summary>
        public static OleDbConnection Connect
        {
            // Null until ConnectDB has been called with a non-empty path. If Open then failed, it
            // holds a connection that is not open.
            get
            {
                return _Connect;
            }
        }
        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="connstring">文件路径</param>
        /// <returns></returns>
        public static bool ConnectDB(string connstring)
        {
            try
            {
                // A null or empty path is caught by the catch below, so the caller sees the same
                // fixed "open failed" exception as for an unreadable file.
                if (string.IsNullOrEmpty(connstring))
                {
                    throw new Exception("数据库文件不存在");
                }
                // The argument is only the data source, and the provider is prefixed here. So
                // ConnectDB takes a file path, while ExecuteTransaction's connstring must be a
                // complete connection string. For example, a.mdb becomes
                // Provider=Microsoft.Jet.OLEDB.4.0;Data Source=a.mdb. Paths are compared by exact
                // text, so the same file written another way counts as a new path.
                string SConnectString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connstring;
                // The connection is built on the first call and again, in place of the old one,
                // for another path. The same path only reopens it if it is not open.
                if (_Connect == null || SConnectString != _ConnectString)
                {
                    if (_Connect != null)
                    {
                        // The replaced connection is closed before the field is overwritten, so
                        // any caller still holding the old object through Connect now has a closed
                        // connection.
                        _Connect.Close();
                    }
                    _Connect = new OleDbConnection(SConnectString);
                    _ConnectString = SConnectString;
                }
                // This also reopens the shared connection after a caller has closed it, so calling
                // ConnectDB again with the same path restores it without building a new one.
                if (_Connect.State != ConnectionState.Open)
                {
                    _Connect.Open();
                }
                return true;
            }
            catch
            {
                // Every cause of failure, including the empty-path check, surfaces as this one
                // exception type with a fixed message.
                throw new Exception("打开连接失败");
            }
        }
        /// <summary>
        /// 数据库事务
        /// </summary>
        /// <param name="connstring"></param>
        /// <param name="sql">执行文本串</param>
        /// <returns>成功失败</returns>
        public static bool ExecuteTransaction(string connstring, string[] sql)
        {
            // A null array throws here. An empty one returns false before any connection is
            // opened.
            if (sql.Length == 0)
            {
                return false;
            }
            if (string.IsNullOrEmpty(connstring))
            {
                return false;
            }

            OleDbTransaction transaction = null;
            // connstring is a full OleDb connection string, not a file path as in ConnectDB. The
            // connection is opened before the try, so a failure to open reaches the caller as an
            // exception rather than as false.
            OleDbConnection myTraCon = new OleDbConnection(connstring);
            if (myTraCon.State != ConnectionState.Open)
            {
                myTraCon.Open();
            }
            try
            {
                OleDbCommand myTraCom = new OleDbCommand();
                // Every statement runs in this one transaction, and any exception rolls back those
                // already run. For example, with three statements where the second fails, the
                // first is undone, the third never runs and the result is false.
                transaction = myTraCon.BeginTransaction();
                myTraCom.Connection = myTraCon;
                myTraCom.Transaction = transaction;
                for (int i = 0; i < sql.Length; i++)
                {
                    // Empty strings are skipped, so { "", "DELETE ..." } runs a single statement.
                    // A null element throws inside the try and so leads to rollback and false.
                    if (sql[i].Length != 0)
                    {
                        myTraCom.CommandText = sql[i];
                        myTraCom.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    // If BeginTransaction itself failed, transaction is still null and this call
                    // throws. The inner catch turns that into false as well.
                    transaction.Rollback();
                    return false;
                }
                catch
                {
                    return false;
                }
            }
            finally
            {
                // Runs after each return above, so the connection is closed whether the batch
                // committed or rolled back.
                myTraCon.Close();
            }
        }
        /// <summary>
        /// 事务 数据库事务
        /// </summary>
        /// <param name="conn">连接</param>
        /// <param name="sql">查询串</param>
        /// <returns></returns>
        public static bool ExecuteTransaction(OleDbConnection conn, string[] sql)
        {
            OleDbTransaction transaction = null;
            if (sql.Length == 0)
            {
                return false;
            }
            if (conn == null)
            {
                return false;
            }
            // Only the Closed state is rejected. This overload never opens or closes conn, so it
            // stays open for the caller's next call, for example the shared Connect after
            // ConnectDB.
            if (conn.State == ConnectionState.Closed)
            {
                return false;
            }
            try
            {
                OleDbCommand myTraCom = new OleDbCommand();
                transaction = conn.BeginTransaction();
                myTraCom.Connection = conn;
                myTraCom.Transaction = transaction;
                for (int i = 0; i < sql.Length; i++)
                {
                    if (sql[i].Length != 0)
                    {
                        myTraCom.CommandText = sql[i];
                        myTraCom.ExecuteNonQuery();
                    }
                }
                // The same rules apply as in the string overload: empty statements are skipped,
                // and any exception rolls back the whole batch and returns false.
                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    transaction.Rollback();
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 读取数据库 返回读取器
        /// </summary>
        /// <param name="connectstring">连接字符串</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回读取器</returns>
        public static OleDbDataReader ExecuteReader(string connectstring, string strsql, params OleDbParameter[] param)
        {
            OleDbCommand cmd = new OleDbCommand();
            OleDbDataReader sdr;
            // The connection is not disposed here because the returned reader reads through it.
            // Closing the reader closes it.
            OleDbConnection myCon = new OleDbConnection(connectstring);
            // A new connection always starts closed, so this check always opens it. A failure to
            // open throws before the try below.
            if (myCon.State != ConnectionState.Open)
            {
                myCon.Open();
            }
            if (param != null)
            {
                foreach (OleDbParameter p in param)
                {
                    cmd.Parameters.Add(p);
                }
            }
            cmd.CommandText = strsql;
            cmd.Connection = myCon;
            try
            {
                // CloseConnection ties the connection to the reader: the caller must close or
                // dispose the reader to release it. If execution throws, no reader exists to do
                // that, so the catch closes the connection and rethrows.
                sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                myCon.Close();
                throw;
            }
            // This detaches the caller's OleDbParameter objects from the command. ADO.NET lets a
            // parameter belong to only one collection at a time, so clearing lets the caller add
            // the same objects to a later command.
            cmd.Parameters.Clear();
            return sdr;
        }
        /// <summary>
        /// 读取数据库 返回读取器
        /// </summary>
        /// <param name="conn">委托链接</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回读取器</returns>
        public static OleDbDataReader ExecuteReader(OleDbConnection conn, string strsql, params OleDbParameter[] param)
        {
            // Any failure, such as a closed conn or bad SQL, returns null instead of throwing, so
            // callers must test the result for null before reading.
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (param != null)
                    {
                        foreach (OleDbParameter p in param)
                        {
                            cmd.Parameters.Add(p);
                        }
                    }
                    cmd.CommandText = strsql;
                    cmd.Connection = conn;
                    // The reader is opened without CloseConnection, so closing it leaves conn
                    // open. The caller keeps ownership of the connection.
                    OleDbDataReader sdr = cmd.ExecuteReader();
                    cmd.Parameters.Clear();
                    return sdr;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 执行非查询Sql
        /// </summary>
        /// <param name="connectstring">连接字符串</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回几行受影响</returns>
        public static int ExecuteNonQuery(string connectstring, string strsql, params OleDbParameter[] param)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection myCon = new OleDbConnection(connectstring))
            {
                if (myCon.State != ConnectionState.Open)
                {
                    myCon.Open();
                }
                if (param != null)
                {
                    foreach (OleDbParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = myCon;
                // Returns the number of rows the statement changed. The using block closes the
                // connection both on return and when execution throws, and the exception still
                // reaches the caller.
                int result = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return result;
            }
        }
        /// <summary>
        /// 执行查询 并返回DataTable
        /// </summary>
        /// <param name="conn">连接</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="tabName">DataTable表名</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回DataTable</returns>
        public static DataTable ExecuteTable(OleDbConnection conn, string strsql, string tabName, params OleDbParameter[] param)
        {
            OleDbDataAdapter sda = new OleDbDataAdapter();
            OleDbCommand cmd = new OleDbCommand();
            DataTable dt = new DataTable(tabName);
            if (param != null)
            {
                foreach (OleDbParameter p in param)
                {
                    cmd.Parameters.Add(p);
                }
            }
            cmd.CommandText = strsql;
            cmd.Connection = conn;
            sda.SelectCommand = cmd;
            // Fill opens conn itself if it is closed and closes it again afterwards. An open conn
            // is left open. The rows go into a table named tabName.
            sda.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 执行查询 并返回DataTable
        /// </summary>
        /// <param name="connectstring">连接</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="tabName">DataTable表名</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回DataTable</returns>
        public static DataTable ExecuteTable(string connectstring, string strsql, string tabName, params OleDbParameter[] param)
        {
            OleDbDataAdapter sda = new OleDbDataAdapter();
            OleDbCommand cmd = new OleDbCommand();
            DataTable dt = new DataTable(tabName);
            using (OleDbConnection myCon = new OleDbConnection(connectstring))
            {
                if (myCon.State != ConnectionState.Open)
                {
                    myCon.Open();
                }
                if (param != null)
                {
                    foreach (OleDbParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = myCon;
                sda.SelectCommand = cmd;
                // The connection was opened explicitly, so Fill leaves it open, and the using
                // block closes it once the table is filled.
                sda.Fill(dt);
                return dt;
            }
        }
        /// <summary>
        /// 执行非查询Sql
        /// </summary>
        /// <param name="conn">连接</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回行</returns>
        public static int ExecuteNonQuery(OleDbConnection conn, string strsql, params OleDbParameter[] param)
        {
            OleDbCommand cmd = new OleDbCommand();
            if (param != null)
            {
                foreach (OleDbParameter p in param)
                {
                    cmd.Parameters.Add(p);
                }
            }
            cmd.CommandText = strsql;
            cmd.Connection = conn;
            // Runs on the caller's conn, which must already be open. The connection is left open
            // and any exception propagates.
            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 查询第一行第一列
        /// </summary>
        /// <param name="connectstring">连接字符串</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回object对象 需要拆箱</returns>
        public static object ExecuteScalar(string connectstring, string strsql, params OleDbParameter[] param)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection myCon = new OleDbConnection(connectstring))
            {
                if (myCon.State != ConnectionState.Open)
                {
                    myCon.Open();
                }
                if (param != null)
                {
                    foreach (OleDbParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = myCon;
                // Returns the first column of the first row. It is null when the query returns no
                // rows and DBNull.Value when that cell is null, so callers should test for both
                // before casting.
                object result = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return result;
            }
        }
        /// <summary>
        /// 查询第一行第一列
        /// </summary>
        /// <param name="conn">连接</param>
        /// <param name="strsql">SQL查询语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回object对象 需要拆箱</returns>
        public static object ExecuteScalar(OleDbConnection conn, string strsql, params OleDbParameter[] param)
        {
            OleDbCommand cmd = new OleDbCommand();
            if (param != null)
            {
                foreach (OleDbParameter p in param)
                {
                    cmd.Parameters.Add(p);
                }
            }
            cmd.CommandText = strsql;
            cmd.Connection = conn;
            // Follows the same result rules as the string overload, but conn must already be open
            // and it stays open afterwards.
            object result = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return result;
        }
    }
}
