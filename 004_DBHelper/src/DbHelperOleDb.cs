/*
 * Runs SQL against the Access file named by the static connectionString, opening a new OLE DB
 * connection for each call. ExecuteSql, Query and Exists dispose their connection before
 * returning. ExecuteReader leaves its connection open and ties it to the returned reader, so
 * callers must close or dispose that reader. Parameters are OleDbParameter objects added in order
 * to each command.
 */
using System.Data;
using System.Data.OleDb;

namespace DBHelper
{
    /// <summary>
    /// Access 数据库访问类（每次使用独立连接）
    /// </summary>
    public abstract class DbHelperOleDb
    {
        #region 按连接字符串执行（每次使用独立连接）
        /// <summary>
        /// 数据库文件路径（与 ACCESS.ConnectDB 相同）
        /// </summary>
        public static string connectionString = string.Empty;
        private static string ConnectString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connectionString; }
        }
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectString))
            using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
            {
                cmd.Parameters.AddRange(cmdParms);
                connection.Open();
                int rows = cmd.ExecuteNonQuery();
                // Detaching the parameters lets callers pass the same OleDbParameter objects to
                // another command, since a parameter may belong to only one collection at a time.
                cmd.Parameters.Clear();
                return rows;
            }
        }
        /// <summary>
        /// 执行查询语句，返回OleDbDataReader（关闭reader时关闭连接）
        /// </summary>
        public static OleDbDataReader ExecuteReader(string strSQL, params OleDbParameter[] cmdParms)
        {
            OleDbConnection connection = new OleDbConnection(ConnectString);
            OleDbCommand cmd = new OleDbCommand(strSQL, connection);
            cmd.Parameters.AddRange(cmdParms);
            try
            {
                connection.Open();
                // CloseConnection makes closing the reader also close the connection, which is why
                // the connection is not disposed here.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If Open or ExecuteReader throws, no reader owns the connection, so it is closed
                // here before the exception is rethrown.
                connection.Close();
                throw;
            }
        }
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectString))
            using (OleDbDataAdapter da = new OleDbDataAdapter(SQLString, connection))
            {
                da.SelectCommand.Parameters.AddRange(cmdParms);
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself; the results land in a table named
                // "ds".
                da.Fill(ds, "ds");
                da.SelectCommand.Parameters.Clear();
                return ds;
            }
        }
        /// <summary>
        /// 查询是否有记录
        /// </summary>
        public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectString))
            using (OleDbCommand cmd = new OleDbCommand(strSql, connection))
            {
                cmd.Parameters.AddRange(cmdParms);
                connection.Open();
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read, so the result means at least one row came back,
                    // whatever its values; an aggregate such as COUNT returns a row even when the
                    // count is 0.
                    bool has = reader.Read();
                    cmd.Parameters.Clear();
                    return has;
                }
            }
        }
        #endregion
    }
}
