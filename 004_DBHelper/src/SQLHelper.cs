/*
 * Wraps ADO.NET SqlClient calls to SQL Server in static methods with the same split as the OleDb
 * helper. Overloads that take a connection string open and close their own SqlConnection on each
 * call. Overloads that take a SqlConnection run on the caller's connection and do not close it.
 * ConnectDB keeps one shared connection in static fields, built from the connection string exactly
 * as given, and callers read it through Connect. A last group of methods reads its connection
 * string from the public connectionString field instead of an argument, so that field must be
 * assigned before any of them is called.
 */
using System;
using System.Data.SqlClient;
using System.Data;


namespace DBHelper
{
    /// <summary>
    /// SQL数据库访问类
    /// </summary>
    public abstract class SQLHelper
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        public static SqlConnection _Connect = null;
        /// <summary>
        /// 当前连接所用的连接字符串
        /// </summary>
        private static string _ConnectString = null;
        /// <summary>
        /// 连接
        /// </summary>
        public static SqlConnection Connect
        {
            // Null until ConnectDB has been called with a non-empty string. If Open then failed,
            // it holds a connection that is not open.
            get
            {
                return _Connect;
            }
        }
        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="connstring">连接字符串</param>
        /// <returns></returns>
        public static bool ConnectDB(string connstring)
        {
            try
            {
                // This message never reaches the caller: the catch below replaces it with the
                // fixed connection-failed exception.
                if (string.IsNullOrEmpty(connstring))
                {
                    throw new Exception("数据库连接字符串为空");
                }
                // The string is used unchanged, with no provider prefix as in the Access helper,
                // so connstring must be a complete SQL Server connection string. Changes are
                // detected by exact text, so the same server written with another key order counts
                // as a new string and replaces the connection.
                string SConnectString =connstring;
                // The connection is built on the first call and again, in place of the old one,
                // when the string differs. The same string only reopens it if it is not open.
                if (_Connect == null || SConnectString != _ConnectString)
                {
                    if (_Connect != null)
                    {
                        // The replaced connection is closed before the field is overwritten, so
                        // any caller still holding the old object through Connect now has a closed
                        // connection.
                        _Connect.Close();
                    }
                    _Connect = new SqlConnection(SConnectString);
                    _ConnectString = SConnectString;
                }
                // This also reopens the shared connection after a caller has closed it, so calling
                // ConnectDB again with the same string restores it.
                if (_Connect.State != ConnectionState.Open)
                {
                    _Connect.Open();
                }
                return true;
            }
            catch
            {
                // Every cause of failure, including a bad string or an unreachable server,
                // surfaces as this one exception type with a fixed message.
                throw new Exception("连接数据库失败");
            }
        }
        /// <summary>
        /// 事务 数据库事务
        /// </summary>
        /// <param name="connstring">连接字符串</param>
        /// <param name="sql">sql执行串</param>
        /// <returns></returns>
        public static bool ExecuteTransaction(string connstring, string[] sql)
        {
            // A null array throws here. An empty one returns false before any connection is
            // created.
            if (sql.Length == 0)
            {
                return false;
            }
            if (string.IsNullOrEmpty(connstring))
            {
                return false;
            }

            SqlTransaction transaction = null;
            // The connection is opened before the try, so a failure to open reaches the caller as
            // an exception rather than as false.
            SqlConnection myTraCon = new SqlConnection(connstring);
            if (myTraCon.State != ConnectionState.Open)
            {
                myTraCon.Open();
            }
            try
            {
                SqlCommand myTraCom = new SqlCommand();
                // Every statement shares this transaction. For example, if the second of three
                // statements throws, the first is rolled back, the third never runs and the method
                // returns false.
                transaction = myTraCon.BeginTransaction();
                myTraCom.Connection = myTraCon;
                myTraCom.Transaction = transaction;
                for (int i = 0; i < sql.Length; i++)
                {
                    // Empty strings are skipped. A null element throws inside the try and so leads
                    // to rollback and false.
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
                    // throws. The inner catch returns false in that case too.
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
        /// <param name="conn"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool ExecuteTransaction(SqlConnection conn, string[] sql)
        {
            SqlTransaction transaction = null;
            if (sql.Length == 0)
            {
                return false;
            }
            if (conn == null)
            {
                return false;
            }
            // Only the Closed state is rejected. conn is never opened or closed here, so ownership
            // stays with the caller.
            if (conn.State == ConnectionState.Closed)
            {
                return false;
            }
            try
            {
                using (SqlCommand myTraCom = new SqlCommand())
                {
                    // SqlConnection does not support parallel transactions. If conn already has
                    // one in progress, this throws, transaction stays null, the Rollback below
                    // throws too, and the method returns false.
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
                    transaction.Commit();
                    return true;
                }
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
        /// <param name="strsql">SQL语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回读取器</returns>
        public static SqlDataReader ExecuteReader(string connectstring, string strsql, params SqlParameter[] param)
        {
            SqlCommand cmd = new SqlCommand();
            SqlDataReader sdr;
            // The connection is not disposed here because the returned reader reads through it.
            // Closing the reader closes it.
            SqlConnection myCon = new SqlConnection(connectstring);
            if (myCon.State != ConnectionState.Open)
            {
                // A new connection always starts closed, so it is always opened here. A failure to
                // open throws before the try below.
                myCon.Open();
            }
            if (param != null)
            {
                foreach (SqlParameter p in param)
                {
                    cmd.Parameters.Add(p);
                }
            }
            cmd.CommandText = strsql;
            cmd.Connection = myCon;
            try
            {
                // With CloseConnection, closing or disposing the returned reader also closes the
                // connection, so the caller must do that. On failure no reader exists, so the
                // catch closes the connection and rethrows.
                sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                myCon.Close();
                throw;
            }
            // This detaches the SqlParameter objects from the command. A parameter can belong to
            // only one collection at a time, so the caller can then pass the same objects to
            // another call.
            cmd.Parameters.Clear();
            return sdr;
        }
        /// <summary>
        /// 读取数据库 返回读取器
        /// </summary>
        /// <param name="conn">SQL委托链接</param>
        /// <param name="strsql">SQL语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回读取器</returns>
        public static SqlDataReader ExecuteReader(SqlConnection conn, string strsql, params SqlParameter[] param)
        {
            // Any failure, such as a closed conn or bad SQL, yields null instead of an exception,
            // so callers must check for null.
            try
            {
                SqlCommand cmd = new SqlCommand();
                if (param != null)
                {
                    foreach (SqlParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = conn;
                // The reader is opened without CloseConnection, so closing it leaves conn open.
                // Unless MultipleActiveResultSets is enabled in the connection string, conn cannot
                // run another command until this reader is closed.
                SqlDataReader sdr = cmd.ExecuteReader();
                cmd.Parameters.Clear();
                return sdr;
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
        /// <param name="strsql">SQL语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回几行受影响</returns>
        public static int ExecuteNonQuery(string connectstring, string strsql, params SqlParameter[] param)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection myCon = new SqlConnection(connectstring))
            {
                if (myCon.State != ConnectionState.Open)
                {
                    myCon.Open();
                }
                if (param != null)
                {
                    foreach (SqlParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = myCon;
                // Returns the number of rows the statement changed. The using block closes the
                // connection on return or on an exception, which still propagates.
                int result = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return result;
            }
        }
        /// <summary>
        /// 执行查询 并返回DataTable
        /// </summary>
        /// <param name="conn">委托连接</param>
        /// <param name="strsql">SQL语句</param>
        /// <param name="tabName">Dt名称</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回DataTable</returns>
        public static DataTable ExecuteTable(SqlConnection conn, string strsql, string tabName, params SqlParameter[] param)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            SqlCommand cmd = new SqlCommand();
            DataTable dt = new DataTable(tabName);
            if (param != null)
            {
                foreach (SqlParameter p in param)
                {
                    cmd.Parameters.Add(p);
                }
            }
            cmd.CommandText = strsql;
            cmd.Connection = conn;
            sda.SelectCommand = cmd;
            // Fill opens a closed conn for the query and closes it again afterwards. An already
            // open conn stays open. The rows go into a table named tabName.
            sda.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 执行查询 并返回DataTable
        /// </summary>
        /// <param name="connectstring">连接字符串</param>
        /// <param name="strsql">SQL语句</param>
        /// <param name="tabName">DataTable表名</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回DataTable</returns>
        public static DataTable ExecuteTable(string connectstring, string strsql, string tabName, params SqlParameter[] param)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            SqlCommand cmd = new SqlCommand();
            DataTable dt = new DataTable(tabName);
            using (SqlConnection myCon = new SqlConnection(connectstring))
            {
                if (myCon.State != ConnectionState.Open)
                {
                    myCon.Open();
                }
                if (param != null)
                {
                    foreach (SqlParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = myCon;
                sda.SelectCommand = cmd;
                // The connection was opened explicitly, so Fill leaves it open, and the using
                // block closes it after filling.
                sda.Fill(dt);
                return dt;
            }
        }
        /// <summary>
        /// 执行非查询Sql
        /// </summary>
        /// <param name="conn">SQL委托连接</param>
        /// <param name="strsql">SQL语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回行数</returns>
        public static int ExecuteNonQuery(SqlConnection conn, string strsql, params SqlParameter[] param)
        {
            // The using block disposes only the command. conn must already be open and remains
            // open afterwards.
            using (SqlCommand cmd = new SqlCommand())
            {
                if (param != null)
                {
                    foreach (SqlParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = conn;
                return cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 查询第一行第一列
        /// </summary>
        /// <param name="connectstring">连接字符串</param>
        /// <param name="strsql">SQL语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回值 需要转换</returns>
        public static object ExecuteScalar(string connectstring, string strsql, params SqlParameter[] param)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection myCon = new SqlConnection(connectstring))
            {
                if (myCon.State != ConnectionState.Open)
                {
                    myCon.Open();
                }
                if (param != null)
                {
                    foreach (SqlParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                cmd.CommandText = strsql;
                cmd.Connection = myCon;
                // Returns the first column of the first row. It is null when no rows come back and
                // DBNull.Value when that cell is null, so callers should test for both before
                // converting.
                object result = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return result;
            }
        }
        /// <summary>
        /// 查询第一行第一列
        /// </summary>
        /// <param name="conn">SQL链接</param>
        /// <param name="strsql">SQL语句</param>
        /// <param name="param">参数列表</param>
        /// <returns>返回值 需要转换</returns>
        public static object ExecuteScalar(SqlConnection conn, string strsql, params SqlParameter[] param)
        {
            SqlCommand cmd = new SqlCommand();
            if (param != null)
            {
                foreach (SqlParameter p in param)
                {
                    cmd.Parameters.Add(p);
                }
            }
            cmd.CommandText = strsql;
            cmd.Connection = conn;
            // Follows the same result rules as the string overload. conn must be open beforehand
            // and is not closed here.
            object result = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return result;
        }

        #region 按连接字符串执行（每次使用独立连接）
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string connectionString = string.Empty;
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            // Reads the connectionString field at call time, so one assignment serves every later
            // call in this group. The field starts empty and must be set first.
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                // With no parameters the params array is empty and nothing is added. An explicit
                // null argument makes AddRange throw ArgumentNullException.
                cmd.Parameters.AddRange(cmdParms);
                connection.Open();
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }
        /// <summary>
        /// 执行查询语句，返回SqlDataReader（关闭reader时关闭连接）
        /// </summary>
        public static SqlDataReader ExecuteReader(string strSQL, params SqlParameter[] cmdParms)
        {
            // A call with one SQL string plus parameters binds to this overload. A call with two
            // strings binds to the connection-string overload above, which treats the first string
            // as the connection string.
            SqlConnection connection = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(strSQL, connection);
            cmd.Parameters.AddRange(cmdParms);
            try
            {
                connection.Open();
                // Here the Open call is inside the try as well, so a failure to open also closes
                // the connection before rethrowing. On success the caller must close the reader to
                // release the connection.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
        }
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            // The adapter opens the closed connection for the Fill and closes it again. The first
            // result set lands in a table named "ds" inside the returned DataSet, and further
            // result sets become ds1, ds2 and so on.
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlDataAdapter da = new SqlDataAdapter(SQLString, connection))
            {
                da.SelectCommand.Parameters.AddRange(cmdParms);
                DataSet ds = new DataSet();
                da.Fill(ds, "ds");
                da.SelectCommand.Parameters.Clear();
                return ds;
            }
        }
        /// <summary>
        /// 查询是否有记录
        /// </summary>
        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            // The reader and the connection are both disposed before the method returns, so only
            // the bool leaves it.
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(strSql, connection))
            {
                cmd.Parameters.AddRange(cmdParms);
                connection.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // True when the query returns at least one row, whatever its values. SELECT
                    // COUNT(*) always yields one row, so it gives true even when the count is 0.
                    // The query itself must return no rows for the result to be false.
                    bool has = reader.Read();
                    cmd.Parameters.Clear();
                    return has;
                }
            }
        }
        #endregion
    }
}
