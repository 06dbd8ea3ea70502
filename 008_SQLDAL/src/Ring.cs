/*
 * Reads and writes tab_ring records whose asktime, askcontex and ringnumber columns map to
 * RingInfo's RingTime, AskContex and Number. As with CurData, the constructor sets the connection
 * string shared by every SQLHelper call. Each database call is wrapped so that a failure
 * resurfaces as a plain Exception carrying only the original message. Delete and GetModule look
 * rows up by the id column, which AddItem never writes, so ids come from the table itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using DBHelper;
using Module;
using System.Collections.Generic;
using System.Data.Common;

namespace SQLDAL
{
	/// <summary>
	/// 接返给用户的数据层。
	/// </summary>
    public class Ring : IDisposable, IDAL.IRing
    {
        #region IDisposable 成员

        /// <summary>
        /// There is nothing to release, so wrapping a Ring in a using block has no effect.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        public Ring(string conn)
        {
            // This overwrites the same static field that CurData's constructor sets, so the
            // instance constructed last picks the database for both.
            DBHelper.SQLHelper.connectionString = conn;
        }

        /// <summary>
        /// 按条件删除类型列表
        /// </summary>
        /// <param name="id"></param>
        public void Delete(string id)
        {
            try
            {
                // The parameter's SQL type is inferred from the string value, so the id is sent as
                // Unicode text and compared against the id column.
                string sql = "delete from tab_ring where [id]=@_id";
                SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@_id", id),
                };
                // The affected row count is ignored, so deleting an id that does not exist
                // completes silently.
                DBHelper.SQLHelper.ExecuteSql(sql, param);
            }
            catch (Exception err)
            {
                // Callers receive a plain Exception with the message text only; the SqlException
                // type, error number and stack trace of the failure are not kept.
                throw new Exception(err.Message);
            }
        }



        /// <summary>
        /// (数据查询接口实现)根据where条件获取记录返回Rings
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public IList<RingInfo> GetMoudles(string where)
        {
            string sql;
            // Null or empty returns the whole table; a whitespace-only string is not caught here
            // and is appended after "where".
            if (string.IsNullOrEmpty(where))
            {
                sql = "select * from tab_ring";
            }
            else
            {
               sql = "select * from tab_ring where " + where;
            }

            IList<RingInfo> Rings = new List<RingInfo>();
            try
            {
                using (SqlDataReader reader = DBHelper.SQLHelper.ExecuteReader(sql))
                {
                    // A null reader makes the method return null rather than an empty list, so
                    // callers must handle both results.
                    if (reader != null)
                    {

                        while (reader.Read())
                        {
                            RingInfo ringInfo = new RingInfo();
                            // Database nulls become empty strings through ToString, so RingInfo
                            // fields are never null here.
                            ringInfo.AskContex = reader["askcontex"].ToString();
                            ringInfo.Number = reader["ringnumber"].ToString();
                            ringInfo.RingTime = reader["asktime"].ToString();
                            Rings.Add(ringInfo);
                        }
                        return Rings;
                    }
                    return null;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }


        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="item"></param>
        public bool AddItem(RingInfo item)
        {
            //向表中添加记录
            //字符串
            string strSql = "insert into tab_ring (asktime,askcontex,ringnumber) values(@asktime,@askcontex,@ringnumber)";
            SqlParameter[] param = new SqlParameter[]
				{
					new SqlParameter("@asktime",SqlDbType.NVarChar,50),
					new SqlParameter("@askcontex",SqlDbType.NVarChar,50),
					new SqlParameter("@ringnumber",SqlDbType.NVarChar,50),
				};
            param[0].Value = item.RingTime;
            param[1].Value = item.AskContex;
            param[2].Value = item.Number;
            try
            {
                int rows = DBHelper.SQLHelper.ExecuteSql(strSql, param);
                // Any count below one, such as zero when nothing is inserted, becomes false; a
                // failure becomes an exception.
                if (rows < 1) return false;
                return true;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }


        public RingInfo GetModule(string id)
        {
            // The id is embedded as a quoted literal with each single quote doubled, so O'Neil
            // becomes 'O''Neil'; a null id searches for the empty string.
            string sql = "select * from tab_ring where id='" + (id ?? string.Empty).Replace("'", "''") + "'";
            try
            {
                using (SqlDataReader reader = DBHelper.SQLHelper.ExecuteReader(sql))
                {
                    if (reader != null)
                    {

                        // The loop returns on the first row read, so only one RingInfo is built;
                        // with no rows it falls through to null.
                        while (reader.Read())
                        {
                            RingInfo ringInfo = new RingInfo();
                            ringInfo.AskContex = reader["askcontex"].ToString();
                            ringInfo.Number = reader["ringnumber"].ToString();
                            ringInfo.RingTime = reader["asktime"].ToString();
                            return ringInfo;
                        }
                    }
                    return null;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }
    }
}
